/*
 * Holds one report row: a server id, a server group id, a date, a daily user total and a
 * concurrent user count. It has constraint-checked setters that call Modify, a field-by-field
 * Clone and value equality. Equals requires all five fields to match, and GetHashCode mixes the
 * same five, starting from 17. Rows for one server and date with different user counts are
 * distinct keys.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class RptSystemDailyUsers : BusinessObject, ICloneable {
        
        private int m_serverId;

        private int m_serverGroupId;
        
        /// <summary>
        /// The full DateTime is compared, time of day included; equality compares ticks and ignores
        /// Kind.
        /// </summary>
        private System.DateTime m_date;
        
        private int m_totalDailyUsers;
        
        private int m_concurrentUsers;

        public RptSystemDailyUsers() {
            // This also runs for the object that Clone() creates, before Clone(copy) overwrites
            // its state and all five fields.
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone() {
            RptSystemDailyUsers tmpobj = new RptSystemDailyUsers();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of RptSystemDailyUsers
        public void Clone(RptSystemDailyUsers copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_serverId = (int) SmartClone(m_serverId);
            copy.m_serverGroupId = (int) SmartClone(m_serverGroupId);
            copy.m_date = (System.DateTime) SmartClone(m_date);
            copy.m_totalDailyUsers = (int) SmartClone(m_totalDailyUsers);
            copy.m_concurrentUsers = (int) SmartClone(m_concurrentUsers);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if (other == null || other.GetType() != typeof(RptSystemDailyUsers)) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            RptSystemDailyUsers typedOther = ((RptSystemDailyUsers)(other));
            // Compare primitive fields

            if (m_serverId != typedOther.m_serverId) {
                // For value fields the outer != decides. A difference in any of the five fields
                // leads to the Equals call below failing, and the method returns false.
                if ((m_serverId == null) || (typedOther.m_serverId == null)) {
                    return false;
                }
                if (!m_serverId.Equals(typedOther.m_serverId)) {
                    return false;
                }
            }
            if (m_serverGroupId != typedOther.m_serverGroupId) {
                if ((m_serverGroupId == null) || (typedOther.m_serverGroupId == null)) {
                    return false;
                }
                if (!m_serverGroupId.Equals(typedOther.m_serverGroupId)) {
                    return false;
                }
            }
            if (m_date != typedOther.m_date) {
                if ((m_date == null) || (typedOther.m_date == null)) {
                    return false;
                }
                if (!m_date.Equals(typedOther.m_date)) {
                    return false;
                }
            }
            if (m_totalDailyUsers != typedOther.m_totalDailyUsers) {
                if ((m_totalDailyUsers == null) || (typedOther.m_totalDailyUsers == null)) {
                    return false;
                }
                if (!m_totalDailyUsers.Equals(typedOther.m_totalDailyUsers)) {
                    return false;
                }
            }
            if (m_concurrentUsers != typedOther.m_concurrentUsers) {
                if ((m_concurrentUsers == null) || (typedOther.m_concurrentUsers == null)) {
                    return false;
                }
                if (!m_concurrentUsers.Equals(typedOther.m_concurrentUsers)) {
                    return false;
                }
            }
            // Reaching this line means all five fields matched.
            return true;
        }
        
        /// <summary>
        /// The hash is built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                // For serverId 1, group 2, date hash d, total 10 and concurrent 3, the steps give
                // 528, 16370, 507470 + d, 15731580 + 31d, and finally 487678983 + 961d. unchecked
                // wraps the result on overflow.
                int hash = 17;
                // The hash of an int is the int's own value, so each id enters the sum directly.
                hash = hash * 31 + m_serverId.GetHashCode();
                hash = hash * 31 + m_serverGroupId.GetHashCode();
                hash = hash * 31 + m_date.GetHashCode();
                hash = hash * 31 + m_totalDailyUsers.GetHashCode();
                hash = hash * 31 + m_concurrentUsers.GetHashCode();
                return hash;
            }
        }
        
        // Access methods for fields and properties

        public int serverId {
            get {
                return this.m_serverId;
            }
            set {
                // The value is checked before it is stored. If the check throws, the field and the
                // modified state stay unchanged. Modify runs on every successful set.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailyUsers), "m_serverId", value);
                this.m_serverId = value;
                Modify();
            }
        }
        public int serverGroupId {
            get {
                return this.m_serverGroupId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailyUsers), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }
        public System.DateTime date {
            get {
                return this.m_date;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailyUsers), "m_date", value);
                this.m_date = value;
                Modify();
            }
        }
        public int totalDailyUsers {
            get {
                return this.m_totalDailyUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailyUsers), "m_totalDailyUsers", value);
                this.m_totalDailyUsers = value;
                Modify();
            }
        }
        public int concurrentUsers {
            get {
                return this.m_concurrentUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailyUsers), "m_concurrentUsers", value);
                this.m_concurrentUsers = value;
                Modify();
            }
        }
    }
}
