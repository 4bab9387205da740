/*
 * Holds one authentication method entry as a serializable business object: an id, a module id
 * marked required, and a method string marked required and limited by its attribute to ten
 * characters. Each property setter passes the new value to the constraint check for its private
 * field, stores it, then calls Modify. Clone copies the tracked state and each field through
 * SmartClone. Equals and GetHashCode both rest on the method string alone.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    [System.Serializable()]  
    public class AuthenticationMethod : BusinessObject, ICloneable {
        
        #region Constructor
        private int m_id;
        
        [RequiredConstraint()]
        private int m_moduleId;
        
        [StringMaxLengthConstraint(10)] 
        [RequiredConstraint()]
        private string m_authMethod;
        
        /// <summary>
        /// Every new instance gets its field defaults from ApplyFieldDefaults, including the blank
        /// object that Clone then fills in.
        /// </summary>
        public AuthenticationMethod() {
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public virtual object Clone() {
            AuthenticationMethod copy = new AuthenticationMethod();
            Clone(copy);
            return copy;
        }
        public void Clone(AuthenticationMethod copy) {
            // The tracked state is copied along with the fields, so the copy keeps the original's
            // state.
            copy.m_state = m_state;
            // Clone fields
            copy.m_id = (Int32) BusinessObject.SmartClone(m_id);
            copy.m_moduleId = (Int32) BusinessObject.SmartClone(m_moduleId);
            copy.m_authMethod = (String) BusinessObject.SmartClone(m_authMethod);
        }
        #endregion
        
        #region Equals
        /// <summary>
        /// Only the method string is compared, and id and moduleId are ignored, so an entry "X"
        /// under module 1 equals an entry "X" under module 2. A null argument returns false, and so
        /// does any other runtime type, subclasses included.
        /// </summary>
        public override bool Equals(Object other) {
            if (other == null || other.GetType() != typeof(AuthenticationMethod)) {
                return false;
            }
            AuthenticationMethod cObj = (AuthenticationMethod) other;
            // Handle Basic Properties
            if (!Object.Equals(m_authMethod, cObj.m_authMethod)) {
                return false;
            }
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            // This hashes the same single field that Equals compares, so equal objects share a
            // hash, and a null string hashes to 0.
            return (m_authMethod == null) ? 0 : m_authMethod.GetHashCode();
        }
        #endregion
        
        #region Getters and Setters
        public int id {
            get {
                return m_id;
            }
            set {
                // The string must match the private field name exactly, because the check is keyed
                // by that name. The value is stored only after the check returns.
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationMethod), "m_id", value);
                m_id = value;
                Modify();
            }
        }
        
        public int moduleId {
            get {
                return m_moduleId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationMethod), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
        
        public string authMethod {
            get {
                return m_authMethod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationMethod), "m_authMethod", value);
                m_authMethod = value;
                Modify();
            }
        }
        #endregion
    }
    #endregion
}
