using System;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects.Constraints
{
    /// <summary>
    /// Attribute that can be applied to validate that an array is not null or empty.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=true, Inherited=true)]
    public class ArrayMustNotBeEmptyAttribute : ConstraintAttribute
    {
        /// <summary>
        /// Constructor of ArrayMustNotBeEmptyAttribute.
        /// </summary>
        /// <param name="exceptionType">The exception type that will be thrown if a non-conformance occurs.</param>
        public ArrayMustNotBeEmptyAttribute(Type exceptionType) : base() {
            this.m_exceptionType = exceptionType;
        }

        /// <summary>
        /// Validates the array field passed is within the constraint rules.  Throws an exception if validation fails.
        /// </summary>
        /// <param name="theValue">The value to be verified.</param>
        public override void Validate(Object theValue)
        {
            IModifiable[] val = theValue as IModifiable[];
            if (val == null) {
                // Unlike the uniqueness check, a null array, or one that is not IModifiable[],
                // fails validation instead of passing.
                throw (Exception)Activator.CreateInstance(this.m_exceptionType);
            }
            // Items marked deleted do not count, so an array holding only deleted items is treated
            // as empty.
            bool isEmpty = true;
            foreach (IModifiable m in val) {
                if (!m.isDeleted()) {
                    isEmpty = false;
                    break;
                }
            }
            if (isEmpty)
                throw (Exception)Activator.CreateInstance(this.m_exceptionType);
        }

        /// <summary>
        /// Return a detailed description of the attribute that should appear in the documentation.
        /// </summary>
        public override string Description {
            get { return "Ensures an array field to have at least one or more child items.  Throws " + m_exceptionType.FullName + " if validation fails."; }
        }
    }
}
