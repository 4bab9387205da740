/*
 * Holds one server group's name, enabled flag, provider name and hostname as a serializable
 * business object with change tracking. The constructor fills in attribute-declared defaults, and
 * every property setter passes the value to ConstraintAttribute.CheckFieldValue for that field
 * before storing it and calling Modify. Clone builds a fresh instance and copies the tracking
 * state and each field through SmartClone. Equals and GetHashCode use the same four fields and
 * leave out m_serverGroupId, so two summaries that differ only in their ID compare equal and hash
 * alike.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// A summary of a server group. It is enabled by default through the attribute on m_enabled.
    /// </summary>
    [System.Serializable()]  
    public class ServerGroupSummary : BusinessObject, ICloneable {
        
        #region Constructor
        private int m_serverGroupId;
        
        [RequiredConstraint()] 
        [StringMaxLengthConstraint(64)]
        private string m_name;
        
        [RequiredConstraint()]
        [DefaultValue(true)]
        private bool m_enabled;
        
        /// <summary>
        /// Has no length constraint, unlike the other strings in this class.
        /// </summary>
        private string m_providerName;
        
        [StringMaxLengthConstraint(256)]
        private string m_hostname;
        
        public ServerGroupSummary() {
            // Defaults are applied after this line, so a DefaultValue attribute on m_hostname
            // would replace this null; none is declared, and hostname is not marked required.
            m_hostname = null;
            // This is where m_enabled becomes true from its DefaultValue attribute; without this
            // call it would keep the language default of false.
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public virtual object Clone() {
            // The new instance already carries its defaults, but Clone(copy) then overwrites the
            // state and all five fields.
            ServerGroupSummary copy = new ServerGroupSummary();
            Clone(copy);
            return copy;
        }
        public void Clone(ServerGroupSummary copy) {
            // The tracking state is copied so the clone's dirty status matches the original.
            copy.m_state = m_state;
            // Clone fields
            copy.m_serverGroupId = (Int32) BusinessObject.SmartClone(m_serverGroupId);
            copy.m_name = (String) BusinessObject.SmartClone(m_name);
            copy.m_enabled = (Boolean) BusinessObject.SmartClone(m_enabled);
            copy.m_providerName = (String) BusinessObject.SmartClone(m_providerName);
            copy.m_hostname = (String) BusinessObject.SmartClone(m_hostname);
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Because of the exact-type test, an instance of a subclass never equals a
            // ServerGroupSummary, even when every field matches.
            if (other == null || other.GetType() != typeof(ServerGroupSummary)) {
                return false;
            }
            ServerGroupSummary cObj = (ServerGroupSummary) other;
            // Handle Basic Properties
            if (!Object.Equals(m_name, cObj.m_name)) {
                return false;
            }
            if (!m_enabled.Equals(cObj.m_enabled)) {
                return false;
            }
            if (!Object.Equals(m_providerName, cObj.m_providerName)) {
                return false;
            }
            if (!Object.Equals(m_hostname, cObj.m_hostname)) {
                return false;
            }
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            // Overflow of the running product wraps around instead of throwing, even in a checked
            // build.
            unchecked {
                // With all three strings null and enabled true, the steps give 17*31 = 527, then
                // 527*31 = 16337 plus 1 for true = 16338, then 506478, then 15700818.
                int hash = 17;
                hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
                hash = hash * 31 + m_enabled.GetHashCode();
                hash = hash * 31 + (m_providerName == null ? 0 : m_providerName.GetHashCode());
                hash = hash * 31 + (m_hostname == null ? 0 : m_hostname.GetHashCode());
                return hash;
            }
        }
        #endregion
        
        #region Getters and Setters
        public int serverGroupId {
            get {
                return m_serverGroupId;
            }
            set {
                // The check runs before the store, so a value it rejects by throwing never reaches
                // the field and Modify is not reached.
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroupSummary), "m_serverGroupId", value);
                m_serverGroupId = value;
                // Modify runs on every set that passes the check, even when the value is unchanged
                // and even though this ID plays no part in equality.
                Modify();
            }
        }
        
        public string name {
            get {
                return m_name;
            }
            set {
                // The rules checked here are RequiredConstraint and the 64-character maximum
                // declared on m_name.
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroupSummary), "m_name", value);
                m_name = value;
                Modify();
            }
        }
        
        public bool enabled {
            get {
                return m_enabled;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroupSummary), "m_enabled", value);
                m_enabled = value;
                Modify();
            }
        }
        
        public string providerName {
            get {
                return m_providerName;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroupSummary), "m_providerName", value);
                m_providerName = value;
                Modify();
            }
        }
        
        public string hostname {
            get {
                return m_hostname;
            }
            set {
                // Limited to 256 characters; m_hostname has no RequiredConstraint.
                ConstraintAttribute.CheckFieldValue(typeof(ServerGroupSummary), "m_hostname", value);
                m_hostname = value;
                Modify();
            }
        }
        #endregion
    }
    #endregion
}
