using System;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects.Constraints
{
    /// <summary>
    /// Constraint attribute that allows validation about whether or not child array classes must be unique
    /// within the array based on some field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=true, Inherited=true)]
    public class ArrayFieldMustBeUniqueAttribute : ArrayConstraintAttribute
    {
        private String m_fieldName;

        public ArrayFieldMustBeUniqueAttribute(String fieldName, Type exceptionType) : base() {
            this.m_fieldName = fieldName;
            this.m_exceptionType = exceptionType;
        }

        /// <summary>
        /// Validates the array field passed is in the constraint rules.  The array must also
        /// contain only modifiable objects.  Throws an exception if validation fails.
        /// </summary>
        /// <param name="theValue">The value to be verified.</param>
        public override void Validate(Object theValue)
        {
            IModifiable[] val = theValue as IModifiable[];
            // A null array passes; requiring a non-empty array is left to
            // ArrayMustNotBeEmptyAttribute.
            if (val == null)
                return;

            Object fieldVal1;
            Object fieldVal2;
            foreach (IModifiable child1 in val) {
                if (!child1.isDeleted()) {
                    fieldVal1 = ConstraintAttribute.GetFieldValue(child1, m_fieldName);
                    foreach (IModifiable child2 in val) {
                        if (!child2.isDeleted()) {
                            fieldVal2 = ConstraintAttribute.GetFieldValue(child2, m_fieldName);
                            // Comparing against every other item costs O(n²), and each duplicate
                            // pair is found from both sides; the check stops at the first one.
                            if (!Object.ReferenceEquals(child1, child2) && Object.Equals(fieldVal1, fieldVal2)) {
                                throw (Exception)Activator.CreateInstance(m_exceptionType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check, prior to insertion, that a new item being added to the array is valid.  Throws
        /// an exception if the operation cannot be performed.
        /// </summary>
        /// <param name="array">The current array.</param>
        /// <param name="newVal">The new value to be added.</param>
        public override void ValidateAdd(Object[] array, Object newVal)
        {
            IModifiable[] modArray = array as IModifiable[];
            if (modArray == null)
                return;
            IModifiable iMod = newVal as IModifiable;
            // A new item that is not IModifiable skips the uniqueness check entirely.
            if (iMod == null)
                return;

            Object fieldVal1;
            Object fieldVal2;
            foreach (IModifiable child1 in modArray) {
                if (!child1.isDeleted()) {
                    fieldVal1 = ConstraintAttribute.GetFieldValue(child1, m_fieldName);
                    // The new item's value is read again on every pass because it does not change;
                    // two nulls count as duplicates.
                    fieldVal2 = ConstraintAttribute.GetFieldValue(iMod, m_fieldName);
                    if (Object.Equals(fieldVal1, fieldVal2)) {
                        throw (Exception)Activator.CreateInstance(m_exceptionType);
                    }
                }
            }
        }
        /// <summary>
        /// Return a detailed description of the attribute that should appear in the documentation.
        /// </summary>
        public override string Description {
            get { return "Validates that the " + m_fieldName + " field is unique in the array.  Throws " +
                         m_exceptionType.FullName + " if validation fails."; }
        }
    }
}
