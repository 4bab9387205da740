/*
 * Defines DataSourceSummary and DataSource, two serializable business objects for data source
 * connection settings. They declare the same eight fields with the same constraints and behave the
 * same way. Each class carries SqlDataSourcesRequireOdbcDriver, and its fields carry required and
 * max-length constraints. The property setters check each new value with
 * ConstraintAttribute.CheckFieldValue, store it, then call Modify. Each constructor sets
 * odbcDriver, hostname and serviceName to null and port to Int32.MinValue before calling
 * Common.DefaultValue.ApplyFieldDefaults. Clone copies the base state and all fields without going
 * through the setters. Equals and GetHashCode compare every field except m_dataSourceId.
 */
using System;

using Common.Constraints;


using DallaDex.Management.BusinessObjects.Constraints;

namespace DallaDex.Management.BusinessObjects
{
    /// <summary>
    /// SqlDataSourcesRequireOdbcDriver is applied to the class as a whole, unlike the other
    /// constraints, which sit on single fields.
    /// </summary>
    [Serializable]
    [SqlDataSourcesRequireOdbcDriver]
    public class DataSourceSummary : BusinessObject, ICloneable
    {
        /// <summary>
        /// m_dataSourceId has no constraints and is excluded from Equals and GetHashCode, so two
        /// instances that differ only in this id compare equal and hash alike.
        /// </summary>
        private int m_dataSourceId;

        /// <summary>
        /// The type is required and limited to 10 characters.
        /// </summary>
        [StringMaxLengthConstraint(10)]
        [RequiredConstraint]
        private string m_dataSourceType;

        /// <summary>
        /// odbcDriver is optional, limited to 64 characters and starts as null.
        /// </summary>
        [StringMaxLengthConstraint(64)]
        private string m_odbcDriver;

        [StringMaxLengthConstraint(256)]
        [RequiredConstraint]
        private string m_username;

        /// <summary>
        /// The password is required and limited to 128 characters, half the limit on username.
        /// </summary>
        [StringMaxLengthConstraint(128)]
        [RequiredConstraint]
        private string m_password;

        /// <summary>
        /// hostname and serviceName are optional, limited to 256 and 64 characters, and start as
        /// null.
        /// </summary>
        [StringMaxLengthConstraint(256)]
        private string m_hostname;

        [StringMaxLengthConstraint(64)]
        private string m_serviceName;

        /// <summary>
        /// port has no constraint attributes, so the setter accepts any int.
        /// </summary>
        private int m_port;

        /// <summary>
        /// The explicit assignments run before ApplyFieldDefaults, so that call sees these starting
        /// values. The three nulls equal what reference fields already hold, and port is the one
        /// value that changes, from 0 to Int32.MinValue.
        /// </summary>
        public DataSourceSummary()
        {
            // Sql-Column default value Overrides:
            m_odbcDriver = null;
            m_hostname = null;
            m_serviceName = null;
            // Because port starts at Int32.MinValue, a new instance is unequal to one whose port
            // was set to 0, and its hash term is -2147483648 rather than 0.
            m_port = Int32.MinValue;
            Common.DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Returns object to satisfy ICloneable; the typed overload does the copying.
        /// </summary>
        public virtual object Clone()
        {
            DataSourceSummary copy = new DataSourceSummary();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Assigns the fields directly, so the copy skips every constraint check, including those
        /// on Required fields that may still be null, and Modify is not called.
        /// </summary>
        public void Clone(DataSourceSummary copy)
        {
            // Base-class fields
            copy.m_state = this.m_state;
            // Fields
            copy.m_dataSourceId = (int) SmartClone(m_dataSourceId);
            copy.m_dataSourceType = (string) SmartClone(m_dataSourceType);
            copy.m_odbcDriver = (string) SmartClone(m_odbcDriver);
            copy.m_username = (string) SmartClone(m_username);
            copy.m_password = (string) SmartClone(m_password);
            copy.m_hostname = (string) SmartClone(m_hostname);
            copy.m_serviceName = (string) SmartClone(m_serviceName);
            copy.m_port = (int) SmartClone(m_port);
        }

        public override bool Equals(object other)
        {
            // Exact type matching means a DataSourceSummary and a DataSource never compare equal,
            // even with identical field values.
            if (other == null || other.GetType() != typeof (DataSourceSummary))
                return false;
            DataSourceSummary that = (DataSourceSummary) other;
            #region Field Comparison
            // Seven fields are compared, password and port included. Two nulls count as equal, and
            // the first mismatch returns false.
            if (!Object.Equals(this.m_dataSourceType, that.m_dataSourceType))
                return false;
            if (!Object.Equals(this.m_odbcDriver, that.m_odbcDriver))
                return false;
            if (!Object.Equals(this.m_username, that.m_username))
                return false;
            if (!Object.Equals(this.m_password, that.m_password))
                return false;
            if (!Object.Equals(this.m_hostname, that.m_hostname))
                return false;
            if (!Object.Equals(this.m_serviceName, that.m_serviceName))
                return false;
            if (!Object.Equals(this.m_port, that.m_port))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // Overflow wraps instead of throwing. Example: with all six strings null, the hash is
            // 17 multiplied by 31 six times, which is 15087562577 and wraps to -2092306607 before
            // the port term is folded in.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (m_dataSourceType == null ? 0 : m_dataSourceType.GetHashCode());
                hash = hash * 31 + (m_odbcDriver == null ? 0 : m_odbcDriver.GetHashCode());
                hash = hash * 31 + (m_username == null ? 0 : m_username.GetHashCode());
                hash = hash * 31 + (m_password == null ? 0 : m_password.GetHashCode());
                hash = hash * 31 + (m_hostname == null ? 0 : m_hostname.GetHashCode());
                hash = hash * 31 + (m_serviceName == null ? 0 : m_serviceName.GetHashCode());
                hash = hash * 31 + m_port.GetHashCode();
                return hash;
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
                // The check runs before the assignment. Its field-name string must match the
                // private field so the right constraints are applied.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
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
                // This enforces Required and the 10-character limit declared on m_dataSourceType.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_dataSourceType", value);
                m_dataSourceType = value;
                Modify();
            }
        }

        public string odbcDriver
        {
            get
            {
                return m_odbcDriver;
            }
            set
            {
                // odbcDriver may be null here; any class-level rule linking it to the data source
                // type comes from the class attribute, not this field check.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_odbcDriver", value);
                m_odbcDriver = value;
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
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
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
                // The 128-character limit is enforced here, before the value is stored and Modify
                // is called.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_password", value);
                m_password = value;
                Modify();
            }
        }

        public string hostname
        {
            get
            {
                return m_hostname;
            }
            set
            {
                // A null hostname passes, because m_hostname carries only a length limit.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_hostname", value);
                m_hostname = value;
                Modify();
            }
        }

        public string serviceName
        {
            get
            {
                return m_serviceName;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_serviceName", value);
                m_serviceName = value;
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
                // With no attributes on m_port, any int, including Int32.MinValue, is accepted.
                ConstraintAttribute.CheckFieldValue(typeof (DataSourceSummary),
                                                      "m_port", value);
                m_port = value;
                Modify();
            }
        }

    }
    #region BusinessObject
    /// <summary>
    /// Mirrors DataSourceSummary field for field, with the same constraints, constructor values and
    /// equality rules, so a change to one class needs the same change in the other to keep them
    /// matching.
    /// </summary>
    [Serializable]
    [SqlDataSourcesRequireOdbcDriver]
    public class DataSource : BusinessObject, ICloneable
    {
        private int m_dataSourceId;

        [StringMaxLengthConstraint(10)]
        [RequiredConstraint]
        private string m_dataSourceType;

        [StringMaxLengthConstraint(64)]
        private string m_odbcDriver;

        /// <summary>
        /// Required and the 256-character limit are listed in the opposite order from the summary,
        /// and both still apply.
        /// </summary>
        [RequiredConstraint]
        [StringMaxLengthConstraint(256)]
        private string m_username;

        [RequiredConstraint]
        [StringMaxLengthConstraint(128)]
        private string m_password;

        [StringMaxLengthConstraint(256)]
        private string m_hostname;

        [StringMaxLengthConstraint(64)]
        private string m_serviceName;

        private int m_port;

        /// <summary>
        /// Same starting values as the summary's constructor, set before ApplyFieldDefaults runs.
        /// </summary>
        public DataSource()
        {
            // Sql-Column default value Overrides:
            m_odbcDriver = null;
            m_hostname = null;
            m_serviceName = null;
            // Int32.MinValue rather than 0 becomes the starting port, so a fresh instance differs
            // from one with port 0 in both Equals and the hash.
            m_port = Int32.MinValue;
            Common.DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone()
        {
            DataSource copy = new DataSource();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Copies base state and all eight fields directly, bypassing the setters' checks and
        /// Modify.
        /// </summary>
        public void Clone(DataSource copy)
        {
            // Base-class fields
            copy.m_state = this.m_state;
            // Fields
            copy.m_dataSourceId = (int) SmartClone(m_dataSourceId);
            copy.m_dataSourceType = (string) SmartClone(m_dataSourceType);
            copy.m_odbcDriver = (string) SmartClone(m_odbcDriver);
            copy.m_username = (string) SmartClone(m_username);
            copy.m_password = (string) SmartClone(m_password);
            copy.m_hostname = (string) SmartClone(m_hostname);
            copy.m_serviceName = (string) SmartClone(m_serviceName);
            copy.m_port = (int) SmartClone(m_port);
        }

        public override bool Equals(object other)
        {
            // An exact type match is required, so null and subclass instances compare unequal.
            if (other == null || other.GetType() != typeof (DataSource))
                return false;
            DataSource that = (DataSource) other;
            #region Field Comparison
            // Compares the same seven fields as the summary's Equals; dataSourceId is left out.
            if (!Object.Equals(this.m_dataSourceType, that.m_dataSourceType))
                return false;
            if (!Object.Equals(this.m_odbcDriver, that.m_odbcDriver))
                return false;
            if (!Object.Equals(this.m_username, that.m_username))
                return false;
            if (!Object.Equals(this.m_password, that.m_password))
                return false;
            if (!Object.Equals(this.m_hostname, that.m_hostname))
                return false;
            if (!Object.Equals(this.m_serviceName, that.m_serviceName))
                return false;
            if (!Object.Equals(this.m_port, that.m_port))
                return false;
            #endregion
            return true;
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses unchecked wrapping arithmetic over the same fields, in the same order, as
            // Equals.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (m_dataSourceType == null ? 0 : m_dataSourceType.GetHashCode());
                hash = hash * 31 + (m_odbcDriver == null ? 0 : m_odbcDriver.GetHashCode());
                hash = hash * 31 + (m_username == null ? 0 : m_username.GetHashCode());
                hash = hash * 31 + (m_password == null ? 0 : m_password.GetHashCode());
                hash = hash * 31 + (m_hostname == null ? 0 : m_hostname.GetHashCode());
                hash = hash * 31 + (m_serviceName == null ? 0 : m_serviceName.GetHashCode());
                hash = hash * 31 + m_port.GetHashCode();
                return hash;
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
                // Like the other setters, the check runs before the value is stored and before
                // Modify.
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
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
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_dataSourceType", value);
                m_dataSourceType = value;
                Modify();
            }
        }

        public string odbcDriver
        {
            get
            {
                return m_odbcDriver;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_odbcDriver", value);
                m_odbcDriver = value;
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
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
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
                // m_password is Required here, and its length is capped at 128.
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_password", value);
                m_password = value;
                Modify();
            }
        }

        public string hostname
        {
            get
            {
                return m_hostname;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_hostname", value);
                m_hostname = value;
                Modify();
            }
        }

        public string serviceName
        {
            get
            {
                return m_serviceName;
            }
            set
            {
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_serviceName", value);
                m_serviceName = value;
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
                // No attributes are declared on m_port, so every int passes this check.
                ConstraintAttribute.CheckFieldValue(typeof (DataSource),
                                                      "m_port", value);
                m_port = value;
                Modify();
            }
        }

    }
    #endregion

}
