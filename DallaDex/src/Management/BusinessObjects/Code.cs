/*
 * Holds one coded value, keyed by language, code type and code, with an optional short and long
 * description, as a serializable and cloneable BusinessObject. Each property setter passes the
 * incoming value and its backing field's name to ConstraintAttribute.CheckFieldValue, then stores
 * the value and calls Modify. Cloning builds a fresh instance and copies the state marker and
 * every field through SmartClone. Equals and GetHashCode both cover all five fields.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    [Serializable()]
    public class Code
    	:	BusinessObject
    	,	ICloneable
    {
        /// <summary>
        /// The DefaultValue attribute names 1 as this field's starting value. Unlike the string
        /// fields it can never be null, so Equals compares it with != instead of object.Equals.
        /// </summary>
        [DefaultValue((System.Int16)1)]
        [RequiredConstraint()]
        private System.Int16 m_langId;

        [RequiredConstraint()]
        [StringMaxLengthConstraint( 32 )]
        private System.String m_codeType;

        [RequiredConstraint()]
        [StringMaxLengthConstraint( 64 )]
        private System.String m_code;

        /// <summary>
        /// Optional, with no RequiredConstraint, so it may stay null. Equals and GetHashCode both
        /// accept null here.
        /// </summary>
        [StringMaxLengthConstraint( 32 )]
        private System.String m_shortDesc;

        [StringMaxLengthConstraint( 512 )]
        private System.String m_description;

        public Code()
        : base()
        {
            // Neither description has a DefaultValue attribute, so both are set to null here
            // before ApplyFieldDefaults runs last.
            m_shortDesc = null;
            
            m_description = null;
            
            DefaultValue.ApplyFieldDefaults(this);    
        }

        public virtual object Clone()
        {
            // The new instance has already run its constructor defaults. Clone(copy) then
            // overwrites every field, so none of those defaults survive on the copy.
            Code copy = new Code();
            Clone(copy);

            return copy;
        }

        public void Clone(Code copy)
        {
            // Copying the state marker gives the clone this object's state rather than whatever
            // the fresh constructor left in it.
            copy.m_state = this.m_state;
            
            copy.m_langId = (System.Int16)BusinessObject.SmartClone(this.m_langId);
            
            copy.m_codeType = (System.String)BusinessObject.SmartClone(this.m_codeType);
            
            copy.m_code = (System.String)BusinessObject.SmartClone(this.m_code);
            
            copy.m_shortDesc = (System.String)BusinessObject.SmartClone(this.m_shortDesc);
            
            copy.m_description = (System.String)BusinessObject.SmartClone(this.m_description);
            
        }

        /// <summary>
        /// The language, code type, code and the two descriptions are compared. object.Equals treats
        /// two nulls as equal and a null against a value as different.
        /// </summary>
        public override bool Equals(object other) 
        {
			// GetType() must match exactly, so an instance of a subclass is never equal to a Code,
			// even when all fields match.
			if (other == null || other.GetType() != typeof(Code)) 
			{
				return false;
			}

			Code impl = (Code) other;

			if (m_langId != impl.m_langId)
			   return false;

			if (!object.Equals(m_codeType, impl.m_codeType))
			   return false;

			if (!object.Equals(m_code, impl.m_code))
			   return false;

			if (!object.Equals(m_shortDesc, impl.m_shortDesc))
			   return false;
            
			if (!object.Equals(m_description, impl.m_description))
			   return false;
            
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode() 
        {
            // unchecked lets the multiply-by-31 chain wrap on overflow instead of throwing. A null
            // string adds 0, so two objects that Equals treats as equal get the same hash.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + m_langId.GetHashCode();
                hash = hash * 31 + (m_codeType == null ? 0 : m_codeType.GetHashCode());
                hash = hash * 31 + (m_code == null ? 0 : m_code.GetHashCode());
                hash = hash * 31 + (m_shortDesc == null ? 0 : m_shortDesc.GetHashCode());
                hash = hash * 31 + (m_description == null ? 0 : m_description.GetHashCode());
                return hash;
            }
        }



        public System.Int16 langId
        {
            get { return this.m_langId; }
            set 
            {
                // The check runs before the assignment, so if it throws, the old value and the
                // modified state stay as they were. The field name goes in as a string literal and
                // must be changed along with any rename of the field.
                ConstraintAttribute.CheckFieldValue(typeof(Code), "m_langId", value);
                this.m_langId = (System.Int16)value;
                // Modify is called on every successful set, even when the new value equals the old
                // one, since nothing compares them first.
                this.Modify();
            }
        }
        
        public System.String codeType
        {
            get { return this.m_codeType; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Code), "m_codeType", value);
                this.m_codeType = (System.String)value;
                this.Modify();
            }
        }
        
        public System.String code
        {
            get { return this.m_code; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Code), "m_code", value);
                this.m_code = (System.String)value;
                this.Modify();
            }
        }
        
        public System.String shortDesc
        {
            get { return this.m_shortDesc; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Code), "m_shortDesc", value);
                this.m_shortDesc = (System.String)value;
                this.Modify();
            }
        }
        
        public System.String description
        {
            get { return this.m_description; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(Code), "m_description", value);
                this.m_description = (System.String)value;
                this.Modify();
            }
        }
        
    }
}
