/*
 * Holds one report row: a user name, a date, a daily session total and a concurrent session count.
 * It has constraint-checked setters that call Modify, a field-by-field Clone and value equality.
 * Equals compares all four fields, and GetHashCode mixes the same four starting from 17, with a
 * null name counting as 0.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class RptUserGroupDailySessions : BusinessObject, ICloneable {

        /// <summary>
        /// Rows are keyed by text, and comparisons are ordinal and case-sensitive, so "ABC" and
        /// "abc" form different rows. Null is allowed and equals only null.
        /// </summary>
        private string m_userName;

        /// <summary>
        /// The full DateTime is compared, time of day included; equality compares ticks and ignores
        /// Kind.
        /// </summary>
        private System.DateTime m_date;
        
        private int m_totalDailySessions;
        
        private int m_concurrentSessions;
        
        public RptUserGroupDailySessions() {
            // This also runs for the object that Clone() creates, before Clone(copy) overwrites
            // its state and all four fields.
            DefaultValue.ApplyFieldDefaults(this);
        }

        public virtual object Clone() {
            RptUserGroupDailySessions tmpobj = new RptUserGroupDailySessions();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of RptUserGroupDailySessions
        public void Clone(RptUserGroupDailySessions copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_userName = (string) SmartClone(m_userName);
            copy.m_date = (System.DateTime) SmartClone(m_date);
            copy.m_totalDailySessions = (int) SmartClone(m_totalDailySessions);
            copy.m_concurrentSessions = (int) SmartClone(m_concurrentSessions);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if (other == null || other.GetType() != typeof(RptUserGroupDailySessions)) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            RptUserGroupDailySessions typedOther = ((RptUserGroupDailySessions)(other));
            // Compare primitive fields

            if (m_userName != typedOther.m_userName) {
                // For strings, != already compares contents, so this branch is reached only when
                // the names differ in text or exactly one is null. Either way the method returns
                // false.
                if ((m_userName == null) || (typedOther.m_userName == null)) {
                    return false;
                }
                if (!m_userName.Equals(typedOther.m_userName)) {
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
            // For the two counts, any difference makes the Equals call below fail, and the method
            // returns false.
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
            // Reaching this line means the name, the date and both counts all matched.
            return true;
        }
        
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                // A null name adds 0, so it never throws. For a null name, date hash d, total 7
                // and concurrent 2, the steps give 16337, 506447 + d, 15699864 + 31d, and
                // 486695786 + 961d, wrapping on overflow.
                hash = hash * 31 + (m_userName == null ? 0 : m_userName.GetHashCode());
                hash = hash * 31 + m_date.GetHashCode();
                hash = hash * 31 + m_totalDailySessions.GetHashCode();
                hash = hash * 31 + m_concurrentSessions.GetHashCode();
                return hash;
            }
        }
        
        // Access methods for fields and properties

        public string userName {
            get {
                return this.m_userName;
            }
            set {
                // The value is checked before it is stored. If the check throws, the field and the
                // modified state stay unchanged. Modify runs on every successful set.
                ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupDailySessions), "m_userName", value);
                this.m_userName = value;
                Modify();
            }
        }
        public System.DateTime date {
            get {
                return this.m_date;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupDailySessions), "m_date", value);
                this.m_date = value;
                Modify();
            }
        }
        public int totalDailySessions {
            get {
                return this.m_totalDailySessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupDailySessions), "m_totalDailySessions", value);
                this.m_totalDailySessions = value;
                Modify();
            }
        }
        public int concurrentSessions {
            get {
                return this.m_concurrentSessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptUserGroupDailySessions), "m_concurrentSessions", value);
                this.m_concurrentSessions = value;
                Modify();
            }
        }
    }
}
