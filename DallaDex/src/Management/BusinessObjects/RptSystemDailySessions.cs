/*
 * Holds one report row: a server id, a server group id, a date, a daily session total and a
 * concurrent session count. It has constraint-checked setters that call Modify, a field-by-field
 * Clone and value equality. Equals requires all five fields to match, and GetHashCode folds the
 * same five into one int. Two rows for the same server and date but with different counts are
 * therefore different keys.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class RptSystemDailySessions : BusinessObject, ICloneable {
        
        private int m_serverId;

        /// <summary>
        /// Both ids take part in equality, so the same server listed under two groups gives two
        /// distinct rows.
        /// </summary>
        private int m_serverGroupId;
        
        /// <summary>
        /// The full DateTime is compared, time of day included; equality compares ticks and ignores
        /// Kind.
        /// </summary>
        private System.DateTime m_date;
        
        private int m_totalDailySessions;
        
        private int m_concurrentSessions;
        
        public RptSystemDailySessions() {
            // This also runs for the object that Clone() creates, before Clone(copy) overwrites
            // its state and all five fields.
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone() {
            RptSystemDailySessions tmpobj = new RptSystemDailySessions();
            this.Clone(tmpobj);
            return tmpobj;
        }

        // use this method to clone if you have an instance of RptSystemDailySessions
        public void Clone(RptSystemDailySessions copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_serverId = (int) SmartClone(m_serverId);
            copy.m_serverGroupId = (int) SmartClone(m_serverGroupId);
            copy.m_date = (System.DateTime) SmartClone(m_date);
            copy.m_totalDailySessions = (int) SmartClone(m_totalDailySessions);
            copy.m_concurrentSessions = (int) SmartClone(m_concurrentSessions);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if ((other == null) || (other.GetType() != typeof(RptSystemDailySessions))) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            RptSystemDailySessions typedOther = ((RptSystemDailySessions)(other));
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
            if (m_totalDailySessions != typedOther.m_totalDailySessions) {
                if ((m_totalDailySessions == null) || (typedOther.m_totalDailySessions == null)) {
                    return false;
                }
                if (!m_totalDailySessions.Equals(typedOther.m_totalDailySessions)) {
                    return false;
                }
            }
            if (m_concurrentSessions != typedOther.m_concurrentSessions) {
                if ((m_concurrentSessions == null) || (typedOther.m_concurrentSessions == null)) {
                    return false;
                }
                if (!m_concurrentSessions.Equals(typedOther.m_concurrentSessions)) {
                    return false;
                }
            }
            // Reaching this line means all five fields matched.
            return true;
        }
        
        public override int GetHashCode() {
            // The fields are folded left to right, multiplying by 31 at each step, with no
            // constant seed. For serverId 1, group 2, date hash d, total 3 and concurrent 4:
            // ((33*31 + d)*31 + 3)*31 + 4 = 983200 + 961d. unchecked lets large values wrap
            // instead of throwing.
            return unchecked((((m_serverId * 31 + m_serverGroupId) * 31 + m_date.GetHashCode()) * 31 + m_totalDailySessions) * 31 + m_concurrentSessions);
        }
        
        // Access methods for fields and properties

        public int serverId {
            get {
                return this.m_serverId;
            }
            set {
                // The value is checked before it is stored. If the check throws, the field and the
                // modified state stay unchanged. Modify runs on every successful set.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailySessions), "m_serverId", value);
                this.m_serverId = value;
                Modify();
            }
        }
        public int serverGroupId {
            get {
                return this.m_serverGroupId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailySessions), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }
        public System.DateTime date {
            get {
                return this.m_date;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailySessions), "m_date", value);
                this.m_date = value;
                Modify();
            }
        }
        public int totalDailySessions {
            get {
                return this.m_totalDailySessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailySessions), "m_totalDailySessions", value);
                this.m_totalDailySessions = value;
                Modify();
            }
        }
        public int concurrentSessions {
            get {
                return this.m_concurrentSessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemDailySessions), "m_concurrentSessions", value);
                this.m_concurrentSessions = value;
                Modify();
            }
        }
    }
}
