/*
 * Links a role name to a group reference within a domain, plus an integer id, as a serializable
 * and cloneable BusinessObject. Setters pass each value and its field name to CheckFieldValue,
 * store it and call Modify. Clone copies the state marker and all four fields into a fresh
 * instance. Equals and GetHashCode use only the role, the group reference and the domain, and
 * leave the id out.
 */
using System;

using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects { 
    [Serializable()]
    public class RoleAssignment
    	:	BusinessObject
    	,	ICloneable
    {
        /// <summary>
        /// The only field with no constraint attribute. It plays no part in Equals or GetHashCode,
        /// so two assignments that differ only in id compare equal.
        /// </summary>
        private System.Int32 m_id;

        [RequiredConstraint()]
        [StringMaxLengthConstraint( 10 )]
        private System.String m_role;

        [RequiredConstraint()]
        [StringMaxLengthConstraint( 256 )]
        private System.String m_groupRef;

        [RequiredConstraint()]
        private System.Int32 m_domainId;

        public RoleAssignment()
        : base()
        {
            // The fields here carry no DefaultValue attributes. The call still runs so that every
            // business object is built the same way.
            DefaultValue.ApplyFieldDefaults(this);    
        }

        public virtual object Clone()
        {
            RoleAssignment copy = new RoleAssignment();
            Clone(copy);

            return copy;
        }

        public void Clone(RoleAssignment copy)
        {
            copy.m_state = this.m_state;
            
            // The id is copied even though equality ignores it, so the clone keeps the same
            // identity value as its source.
            copy.m_id = (System.Int32)BusinessObject.SmartClone(this.m_id);
            
            copy.m_role = (System.String)BusinessObject.SmartClone(this.m_role);
            
            copy.m_groupRef = (System.String)BusinessObject.SmartClone(this.m_groupRef);
            
            copy.m_domainId = (System.Int32)BusinessObject.SmartClone(this.m_domainId);
            
        }

        public override bool Equals(object other) 
        {
			// The type must match exactly, so an instance of a subclass never equals a
			// RoleAssignment.
			if (other == null || other.GetType() != typeof(RoleAssignment)) 
			{
				return false;
			}

			RoleAssignment impl = (RoleAssignment) other;

			if (!object.Equals(m_role, impl.m_role))
			   return false;
            
			if (!object.Equals(m_groupRef, impl.m_groupRef))
			   return false;
            
			// The domain is compared last, after both strings have matched.
			if (!m_domainId.Equals(impl.m_domainId))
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
                // Seeded with 17 and mixed by 31 in unchecked arithmetic, so overflow wraps
                // instead of throwing. A null role or group reference adds 0. The int domain id
                // adds its own value, so domain 5 adds 5 after the two string steps.
                int hash = 17;
                hash = hash * 31 + (m_role == null ? 0 : m_role.GetHashCode());
                hash = hash * 31 + (m_groupRef == null ? 0 : m_groupRef.GetHashCode());
                hash = hash * 31 + m_domainId.GetHashCode();
                return hash;
            }
        }



        public System.Int32 id
        {
            get { return this.m_id; }
            set 
            {
                // m_id has no constraint attributes, yet it still goes through the same check,
                // store and Modify path as the other setters.
                ConstraintAttribute.CheckFieldValue(typeof(RoleAssignment), "m_id", value);
                this.m_id = (System.Int32)value;
                this.Modify();
            }
        }
        
        public System.String role
        {
            get { return this.m_role; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(RoleAssignment), "m_role", value);
                this.m_role = (System.String)value;
                this.Modify();
            }
        }
        
        public System.String groupRef
        {
            get { return this.m_groupRef; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(RoleAssignment), "m_groupRef", value);
                this.m_groupRef = (System.String)value;
                this.Modify();
            }
        }
        
        public System.Int32 domainId
        {
            get { return this.m_domainId; }
            set 
            {
                ConstraintAttribute.CheckFieldValue(typeof(RoleAssignment), "m_domainId", value);
                this.m_domainId = (System.Int32)value;
                this.Modify();
            }
        }
        
    }
}
