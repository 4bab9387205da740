/*
 * Holds one report row: an application id, a date, a daily session total and a concurrent session
 * count. It has constraint-checked setters that call Modify, a field-by-field Clone and value
 * equality. Equals compares all four fields and GetHashCode combines the same four, so two rows
 * match as keys only when every figure matches.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class RptAppDailySessions : BusinessObject, ICloneable {
        
        private int m_appId;
        
        /// <summary>
        /// The full DateTime is compared and hashed, time of day included, so two rows for the same
        /// day at different times are unequal. DateTime equality compares ticks and ignores Kind.
        /// </summary>
        private System.DateTime m_date;
        
        private int m_totalDailySessions;
        
        private int m_concurrentSessions;

        public RptAppDailySessions() {
            // This also runs for the object that Clone() creates, before Clone(copy) overwrites
            // its state and every field.
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone() {
            RptAppDailySessions tmpobj = new RptAppDailySessions();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of RptAppDailySessions
        public void Clone(RptAppDailySessions copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_appId = (int) SmartClone(m_appId);
            copy.m_date = (System.DateTime) SmartClone(m_date);
            copy.m_totalDailySessions = (int) SmartClone(m_totalDailySessions);
            copy.m_concurrentSessions = (int) SmartClone(m_concurrentSessions);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if (other == null || other.GetType() != typeof(RptAppDailySessions)) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            RptAppDailySessions typedOther = ((RptAppDailySessions)(other));

            // Compare primitive fields

            if (m_appId != typedOther.m_appId) {
                // For value fields like this one, the outer != decides. When the values differ,
                // the Equals call below returns false, so a difference in any of the four fields
                // ends the comparison with false.
                if ((m_appId == null) || (typedOther.m_appId == null)) {
                    return false;
                }
                if (!m_appId.Equals(typedOther.m_appId)) {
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
            // Reaching this line means all four fields matched.
            return true;
        }
        
        /// <summary>
        /// The hash is computed from the same fields that the value equality above compares.
        /// Grouping rows by key in a hash table needs its own key.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                // The hash is seeded with appId itself rather than a constant. For appId 2, date
                // hash d, total 5 and concurrent 1: ((2*31 + d)*31 + 5)*31 + 1 = 59738 + 961d,
                // wrapping silently on overflow.
                int hash = m_appId;
                hash = (hash * 31) + m_date.GetHashCode();
                hash = (hash * 31) + m_totalDailySessions;
                hash = (hash * 31) + m_concurrentSessions;
                return hash;
            }
        }

        public int appId {
            get {
                return this.m_appId;
            }
            set {
                // The value is checked before it is stored. If the check throws, the field and the
                // modified state stay unchanged. Modify runs on every successful set, even for an
                // unchanged value.
                ConstraintAttribute.CheckFieldValue(typeof(RptAppDailySessions), "m_appId", value);
                this.m_appId = value;
                Modify();
            }
        }
        public System.DateTime date {
            get {
                return this.m_date;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptAppDailySessions), "m_date", value);
                this.m_date = value;
                Modify();
            }
        }
        public int totalDailySessions {
            get {
                return this.m_totalDailySessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptAppDailySessions), "m_totalDailySessions", value);
                this.m_totalDailySessions = value;
                Modify();
            }
        }
        public int concurrentSessions {
            get {
                return this.m_concurrentSessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptAppDailySessions), "m_concurrentSessions", value);
                this.m_concurrentSessions = value;
                Modify();
            }
        }
    }
}
