using System;
using Common;
using Common.Constraints;

namespace DallaDex.Management {
    #region BusinessObject

    /// <summary>
	/// Base class for all the business objects in Dalladex. Classes derived from this
	/// deals with the real data in the database and it could get queries from database and
	/// set them... So you can treat business object as objects exist in database. Each BO,
	/// after fetched from dBase, are 'unit' in the sense that you cannot
    /// delete a single field or parameters w.r.t to a particular BO..
    /// 
    /// * Serialization of the object is mandatory when transferring them as
    /// part of the web services protocol.
    /// 
    /// </summary>
    [Serializable]
	public class BusinessObject : ModifiableItem {

		/// <summary>
		/// Runs before a derived constructor's body, so a derived class must apply defaults again
		/// if its body overwrites fields.
		/// </summary>
		public BusinessObject() {
			DefaultValue.ApplyFieldDefaults( this );
		}

        /// <summary>
        /// Validates the object.  By default, it checks the constraints of the fields. If your class has a 'Validate()' method, it should call this first.
        /// </summary>
        public virtual void Validate() {
            // Public fields only; private constrained fields are checked in their setters instead.
            ConstraintAttribute.CheckClass( this );
        }

        /// <summary>
        /// smart clone method: if source is cloneable, it will be cloned by calling clone() method 
        /// otherwise, it will return the source itself assuming source is immutable (all primitive types)
        /// </summary>
        public static Object SmartClone(Object source)
        {
            // Strings and boxed values are returned as is; only ICloneable sources are copied.
            ICloneable bj = source as ICloneable;

            if (bj != null)
                return bj.Clone();
            else
                return source;
        }
    }

    #endregion
}
