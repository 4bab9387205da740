/*
 * Defines two serializable business objects that tie a domain to a data source. The summary holds
 * the domain and data source identity, and the full form adds username, password and port. In
 * both, the constructor passes the new instance to Common.DefaultValue.ApplyFieldDefaults. Each
 * property setter checks the new value with ConstraintAttribute.CheckFieldValue against the
 * attributes on the matching private field, stores it, then calls Modify. Clone copies the
 * base-class state and every field into a fresh instance. Equals and GetHashCode compare every
 * field except m_domainId.
 */
using System;

using Common.Constraints;


namespace DallaDex.Management.BusinessObjects
{
    /// <summary>
    /// Required and max-length constraints are declared on the private fields rather than on the
    /// properties, and each setter names the field whose constraints it checks.
    /// </summary>
    [Serializable]
    public class AccountAuthoritySummary : BusinessObject, ICloneable
    {
        /// <summary>
        /// m_domainId has no constraints and is left out of Equals and GetHashCode, so changing
        /// only this value never changes equality or the hash.
        /// </summary>
        private int m_domainId;

        [StringMaxLengthConstraint(256)]
        [RequiredConstraint]
        private string m_domainName;
        [RequiredConstraint]
        private int m_dataSourceId;
        private string m_dataSourceType;

        /// <summary>
        /// Field initializers have already run, so the defaults are applied to an object whose
        /// fields hold 0 and null.
        /// </summary>
        public AccountAuthoritySummary()
        {
            Common.DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// The ICloneable entry point builds an empty instance and lets the typed overload fill it.
        /// </summary>
        public virtual object Clone()
        {
            AccountAuthoritySummary copy = new AccountAuthoritySummary();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Writes straight to the fields rather than through the properties, so the copy gets no
        /// constraint checks and no Modify call; its state is taken from m_state as it stands.
        /// </summary>
        public void Clone(AccountAuthoritySummary copy)
        {
            // Base-class fields
            copy.m_state = this.m_state;
            // Fields
            copy.m_domainId = (int) SmartClone(m_domainId);
            copy.m_domainName = (string) SmartClone(m_domainName);
            copy.m_dataSourceId = (int) SmartClone(m_dataSourceId);
            copy.m_dataSourceType = (string) SmartClone(m_dataSourceType);
        }

        public override bool Equals(object other)
        {
            // An exact type match is required, so a null argument or an instance of any subclass
            // is unequal even when every field matches.
            if (other == null || other.GetType() != typeof (AccountAuthoritySummary))
                return false;
            AccountAuthoritySummary that = (AccountAuthoritySummary) other;
            #region Field Comparison
            // Object.Equals treats two null names as equal, which matches the 0 that GetHashCode
            // uses for a null string.
            if (!Object.Equals(this.m_domainName, that.m_domainName))
                return false;
            // Both ints are boxed and compared by value.
            if (!Object.Equals(this.m_dataSourceId, that.m_dataSourceId))
                return false;
            if (!Object.Equals(this.m_dataSourceType, that.m_dataSourceType))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Hash built from the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The multiply-and-add may overflow, and unchecked makes it wrap instead of throwing
            // in a checked build.
            unchecked
            {
                int hash = 17;
                // Example: a null domainName gives 17*31+0=527. A dataSourceId of 5 then gives
                // 527*31+5=16342, because an int hashes to its own value. A null dataSourceType
                // gives 16342*31=506602.
                hash = hash * 31 + (m_domainName == null ? 0 : m_domainName.GetHashCode());
                hash = hash * 31 + m_dataSourceId.GetHashCode();
                hash = hash * 31 + (m_dataSourceType == null ? 0 : m_dataSourceType.GetHashCode());
                return hash;
            }
        }

        public int domainId
        {
            get
            {
                return m_domainId;
            }
            set
            {
                // The check runs before the assignment, and its field-name string must match the
                // private field so the constraints declared on that field are the ones applied.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthoritySummary),
                                                      "m_domainId", value);
                m_domainId = value;
                // Modify is reached only after the check has returned and the new value is stored.
                Modify();
            }
        }

        public string domainName
        {
            get
            {
                return m_domainName;
            }
            set
            {
                // m_domainName carries Required and a 256-character limit, so this is the setter
                // in this class with a length check.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthoritySummary),
                                                      "m_domainName", value);
                m_domainName = value;
                Modify();
            }
        }

        public int dataSourceId
        {
            get
            {
                return m_dataSourceId;
            }
            set
            {
                // m_dataSourceId is an int marked Required, so any meaning of Required for a value
                // type is decided inside the check.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthoritySummary),
                                                      "m_dataSourceId", value);
                m_dataSourceId = value;
                Modify();
            }
        }

        public string dataSourceType
        {
            get
            {
                return m_dataSourceType;
            }
            set
            {
                // m_dataSourceType has no constraint attributes in either class in this file.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthoritySummary),
                                                      "m_dataSourceType", value);
                m_dataSourceType = value;
                Modify();
            }
        }

    }
    #region BusinessObject
    /// <summary>
    /// Holds the summary's four fields plus login details and port. Because Equals demands the
    /// exact type, a summary and a full instance never compare equal.
    /// </summary>
    [Serializable]
    public class AccountAuthority : BusinessObject, ICloneable
    {
        private int m_domainId;

        [StringMaxLengthConstraint(256)]
        [RequiredConstraint]
        private string m_domainName;
        [RequiredConstraint]
        private int m_dataSourceId;
        private string m_dataSourceType;

        /// <summary>
        /// username is Required but has no length limit here, unlike the username in the data
        /// source classes.
        /// </summary>
        [RequiredConstraint]
        private string m_username;
        /// <summary>
        /// m_password and m_port carry no constraint attributes.
        /// </summary>
        private string m_password;
        private int m_port;

        public AccountAuthority()
        {
            Common.DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            AccountAuthority copy = new AccountAuthority();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// All seven fields are copied, password included, without going through the setters.
        /// </summary>
        public void Clone(AccountAuthority copy)
        {
            // Base-class fields
            copy.m_state = this.m_state;
            // Fields
            copy.m_domainId = (int) SmartClone(m_domainId);
            copy.m_domainName = (string) SmartClone(m_domainName);
            copy.m_dataSourceId = (int) SmartClone(m_dataSourceId);
            copy.m_dataSourceType = (string) SmartClone(m_dataSourceType);
            copy.m_username = (string) SmartClone(m_username);
            copy.m_password = (string) SmartClone(m_password);
            copy.m_port = (int) SmartClone(m_port);
        }

        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof (AccountAuthority))
                return false;
            AccountAuthority that = (AccountAuthority) other;
            #region Field Comparison
            // Six fields are compared in turn, including password and port, and the first mismatch
            // ends the comparison; m_domainId is not among them.
            if (!Object.Equals(this.m_domainName, that.m_domainName))
                return false;
            if (!Object.Equals(this.m_dataSourceId, that.m_dataSourceId))
                return false;
            if (!Object.Equals(this.m_dataSourceType, that.m_dataSourceType))
                return false;
            if (!Object.Equals(this.m_username, that.m_username))
                return false;
            if (!Object.Equals(this.m_password, that.m_password))
                return false;
            if (!Object.Equals(this.m_port, that.m_port))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// Consistent with the field-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Folds in the same six fields, in the same order, as Equals, so equal instances
                // always get equal hashes.
                int hash = 17;
                hash = hash * 31 + (m_domainName == null ? 0 : m_domainName.GetHashCode());
                hash = hash * 31 + m_dataSourceId.GetHashCode();
                hash = hash * 31 + (m_dataSourceType == null ? 0 : m_dataSourceType.GetHashCode());
                hash = hash * 31 + (m_username == null ? 0 : m_username.GetHashCode());
                hash = hash * 31 + (m_password == null ? 0 : m_password.GetHashCode());
                hash = hash * 31 + m_port.GetHashCode();
                return hash;
            }
        }

        public int domainId
        {
            get
            {
                return m_domainId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_domainId", value);
                m_domainId = value;
                Modify();
            }
        }

        public string domainName
        {
            get
            {
                return m_domainName;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_domainName", value);
                m_domainName = value;
                Modify();
            }
        }

        public int dataSourceId
        {
            get
            {
                return m_dataSourceId;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_dataSourceId", value);
                m_dataSourceId = value;
                Modify();
            }
        }

        public string dataSourceType
        {
            get
            {
                return m_dataSourceType;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_dataSourceType", value);
                m_dataSourceType = value;
                Modify();
            }
        }

        public string username
        {
            get
            {
                return m_username;
            }
            set
            {
                // This is the only check in this class that enforces Required on a string with no
                // length limit.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_username", value);
                m_username = value;
                Modify();
            }
        }

        public string password
        {
            get
            {
                return m_password;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_password", value);
                m_password = value;
                Modify();
            }
        }

        public int port
        {
            get
            {
                return m_port;
            }
            set
            {
                // With no attributes on m_port, any int, including 0 or a negative value, is
                // accepted here.
                ConstraintAttribute.CheckFieldValue(typeof (AccountAuthority),
                                                      "m_port", value);
                m_port = value;
                Modify();
            }
        }

    }
    #endregion

}
