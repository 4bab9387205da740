/*
 * Holds three option values: a required maximum database size, a required usage-history value and
 * an optional default content path of up to 512 characters. Each setter passes the value and its
 * field name to CheckFieldValue, stores it and calls Modify. Clone copies the state marker and the
 * three fields into a new instance. Equals and GetHashCode both use all three fields.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    [Serializable()]
    public class SystemOption
    	:	BusinessObject
    	,	ICloneable
    {
        /// <summary>
        /// Required, with no range or DefaultValue attribute declared, and m_usageHistory below is
        /// declared the same way.
        /// </summary>
        [RequiredConstraint()]
        private System.Int32 m_maxDbSize;

        [RequiredConstraint()]
        private System.Int16 m_usageHistory;

        [StringMaxLengthConstraint( 512 )]
        private System.String m_defaultContentPath;

        public SystemOption()
        : base()
        {
            // The path is the only field given an explicit starting value here. It stays null
            // until it is set.
            m_defaultContentPath = null;
            
            DefaultValue.ApplyFieldDefaults(this);    
        }

        public virtual object Clone()
        {
            SystemOption copy = new SystemOption();
            Clone(copy);

            return copy;
        }

        public void Clone(SystemOption copy)
        {
            // Copying the state marker keeps the clone's state in line with this object rather
            // than the fresh constructor's.
            copy.m_state = this.m_state;
            
            copy.m_maxDbSize = (System.Int32)BusinessObject.SmartClone(this.m_maxDbSize);
            
            copy.m_usageHistory = (System.Int16)BusinessObject.SmartClone(this.m_usageHistory);
            
            copy.m_defaultContentPath = (System.String)BusinessObject.SmartClone(this.m_defaultContentPath);
            
        }

        public override bool Equals(object other) 
        {
			if (other == null || other.GetType() != typeof(SystemOption)) 
			{
				return false;
			}

			SystemOption impl = (SystemOption) other;

			if (!m_maxDbSize.Equals(impl.m_maxDbSize))
			   return false;
            
			if (!m_usageHistory.Equals(impl.m_usageHistory))
			   return false;
            
			// A null path on both sides counts as a match, while null against any string does not.
			if (!object.Equals(m_defaultContentPath, impl.m_defaultContentPath))
			   return false;
            
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode() 
        {
            unchecked
            {
                int hash = 17;
                // The hash is mixed with 17 and 31 in unchecked arithmetic. maxDbSize adds its own
                // value, so 1000 makes the first step 17*31+1000 = 1527. A null path adds 0.
                hash = hash * 31 + m_maxDbSize.GetHashCode();
                hash = hash * 31 + m_usageHistory.GetHashCode();
                hash = hash * 31 + (m_defaultContentPath == null ? 0 : m_defaultContentPath.GetHashCode());
                return hash;
            }
        }



        public System.Int32 maxDbSize
        {
            get { return this.m_maxDbSize; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(SystemOption), "m_maxDbSize", value);
                this.m_maxDbSize = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.Int16 usageHistory
        {
            get { return this.m_usageHistory; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(SystemOption), "m_usageHistory", value);
                this.m_usageHistory = (System.Int16)value;
                this.Modify();
            }
        }
        
        public System.String defaultContentPath
        {
            get { return this.m_defaultContentPath; }
            set 
            {
                // Unlike the two numeric options, this field carries no RequiredConstraint. The
                // check still runs before the store, and Modify follows it.
                ConstraintAttribute.CheckFieldValue(typeof(SystemOption), "m_defaultContentPath", value);
                this.m_defaultContentPath = (System.String)value;
                this.Modify();
            }
        }
        
    }
}
