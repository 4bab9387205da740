namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;

    /// <summary>
    /// Information about systems that use the server, hour by hour.
    ///
    /// </summary>
    [Serializable()]
    public class RptSystemHourOfDayUsers : BusinessObject, ICloneable
    {
        private int m_serverId;
        private int m_serverGroupId;
        private int m_hourOfDay;
        private int m_averageDailyUsers;

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public RptSystemHourOfDayUsers()
            : base()
        {
            // Fields start from whatever defaults their attributes declare, not from the zero
            // values the language would give them.
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Clone an instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemHourOfDayUsers"/> with all fields deep copied.
        /// </summary>
        /// <returns>An instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemHourOfDayUsers"/>.</returns>
        public virtual object Clone()
        {
            RptSystemHourOfDayUsers copy = new RptSystemHourOfDayUsers();
            // The copy starts from the default constructor, so any field that Clone(copy) skips
            // keeps its declared default rather than this instance's value.
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Deep copy all object values into another instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemHourOfDayUsers"/>.
        /// </summary>
        /// <param name="copy">The instance which will receive the copies.</param>
        public void Clone(RptSystemHourOfDayUsers copy)
        {
            // The modification state is copied along with the values, so a clone of a modified
            // object is itself seen as modified.
            copy.m_state = this.m_state;
            // Each value goes through SmartClone and is cast back; a field added to the class must
            // also be added here or the copy silently keeps its default.
            copy.m_serverId = (int)SmartClone(this.m_serverId);
            copy.m_serverGroupId = (int)SmartClone(this.m_serverGroupId);
            copy.m_hourOfDay = (int)SmartClone(this.m_hourOfDay);
            copy.m_averageDailyUsers = (int)SmartClone(this.m_averageDailyUsers);
        }

        /// <summary>
        /// Indicate whether the <paramref name="other"/> object is equal to this object.
        /// Two instances of <see cref="DallaDex.Management.BusinessObjects.RptSystemHourOfDayUsers"/>
        /// are equal if each of their values are equal.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns><b>true</b> if the instances have equal fields, <b>false</b> if not.</returns>
        public override bool Equals(Object other)
        {
            // Only the exact type compares equal; a subclass instance never equals a base instance
            // even when every field matches.
            if (other == null || other.GetType() != typeof(RptSystemHourOfDayUsers))
                return false;

            RptSystemHourOfDayUsers o = (RptSystemHourOfDayUsers)other;

            // Check each field for equality
            if (!Object.Equals(this.m_serverId, o.m_serverId))
                return false;
            if (!Object.Equals(this.m_serverGroupId, o.m_serverGroupId))
                return false;
            if (!Object.Equals(this.m_hourOfDay, o.m_hourOfDay))
                return false;
            if (!Object.Equals(this.m_averageDailyUsers, o.m_averageDailyUsers))
                return false;

            return true;
        }

        /// <summary>
        /// Get the hash code of this instance.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + m_serverId.GetHashCode();
                hash = hash * 31 + m_serverGroupId.GetHashCode();
                hash = hash * 31 + m_hourOfDay.GetHashCode();
                hash = hash * 31 + m_averageDailyUsers.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The ServerId number.
        /// </summary>
        public int serverId {
            get {
                return this.m_serverId;
            }
            set {
                // The field's constraint attributes are checked before assignment, so a rejected
                // value throws and leaves both the field and the modified state unchanged.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDayUsers), "m_serverId", value);
                this.m_serverId = value;
                // Modify is called even when the new value equals the old one, so any assignment
                // marks the object as changed.
                Modify();
            }
        }

        /// <summary>
        /// The ServerGroupId number.
        /// </summary>
        public int serverGroupId {
            get {
                return this.m_serverGroupId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDayUsers), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }

        /// <summary>
        /// The HourOfDay.
        /// </summary>
        public int hourOfDay {
            get {
                return this.m_hourOfDay;
            }
            set {
                // Any range on the hour comes only from constraint attributes on the field; this
                // setter itself accepts any int.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDayUsers), "m_hourOfDay", value);
                this.m_hourOfDay = value;
                Modify();
            }
        }

        /// <summary>
        /// The AverageDailyUsers.
        /// </summary>
        public int averageDailyUsers {
            get {
                return this.m_averageDailyUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemHourOfDayUsers), "m_averageDailyUsers", value);
                this.m_averageDailyUsers = value;
                Modify();
            }
        }

    }


    /// <summary>
    /// Summary of the sessions on the specified server.
    ///
    /// </summary>
    [Serializable()]
    public class RptSystemSessionUsageSummary : BusinessObject, ICloneable
    {
        private int m_serverId;
        private int m_serverGroupId;
        private int m_distinctUsers;
        private int m_sessionsStartedBeforePeriod;
        private int m_sessionsStartedWithinPeriod;
        private int m_sessions;
        private int m_totalSessionDuration;
        private int m_averageSessionDuration;

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public RptSystemSessionUsageSummary()
            : base()
        {
            // Fields start from whatever defaults their attributes declare, not from the zero
            // values the language would give them.
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Clone an instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemSessionUsageSummary"/> with all fields deep copied.
        /// </summary>
        /// <returns>An instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemSessionUsageSummary"/>.</returns>
        public virtual object Clone()
        {
            RptSystemSessionUsageSummary copy = new RptSystemSessionUsageSummary();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Deep copy all object values into another instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemSessionUsageSummary"/>.
        /// </summary>
        /// <param name="copy">The instance which will receive the copies.</param>
        public void Clone(RptSystemSessionUsageSummary copy)
        {
            // The modification state is copied along with the values, so a clone of a modified
            // object is itself seen as modified.
            copy.m_state = this.m_state;
            // Every field listed in the class must appear here; a field left out keeps the default
            // set by the constructor in the copy.
            copy.m_serverId = (int)SmartClone(this.m_serverId);
            copy.m_serverGroupId = (int)SmartClone(this.m_serverGroupId);
            copy.m_distinctUsers = (int)SmartClone(this.m_distinctUsers);
            copy.m_sessionsStartedBeforePeriod = (int)SmartClone(this.m_sessionsStartedBeforePeriod);
            copy.m_sessionsStartedWithinPeriod = (int)SmartClone(this.m_sessionsStartedWithinPeriod);
            copy.m_sessions = (int)SmartClone(this.m_sessions);
            copy.m_totalSessionDuration = (int)SmartClone(this.m_totalSessionDuration);
            copy.m_averageSessionDuration = (int)SmartClone(this.m_averageSessionDuration);
        }

        /// <summary>
        /// Indicate whether the <paramref name="other"/> object is equal to this object.
        /// Two instances of <see cref="DallaDex.Management.BusinessObjects.RptSystemSessionUsageSummary"/>
        /// are equal if each of their values are equal.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns><b>true</b> if the instances have equal fields, <b>false</b> if not.</returns>
        public override bool Equals(Object other)
        {
            // Only the exact type compares equal, so a subclass instance never equals this class.
            if (other == null || other.GetType() != typeof(RptSystemSessionUsageSummary))
                return false;

            RptSystemSessionUsageSummary o = (RptSystemSessionUsageSummary)other;

            // Check each field for equality
            if (!Object.Equals(this.m_serverId, o.m_serverId))
                return false;
            if (!Object.Equals(this.m_serverGroupId, o.m_serverGroupId))
                return false;
            if (!Object.Equals(this.m_distinctUsers, o.m_distinctUsers))
                return false;
            if (!Object.Equals(this.m_sessionsStartedBeforePeriod, o.m_sessionsStartedBeforePeriod))
                return false;
            if (!Object.Equals(this.m_sessionsStartedWithinPeriod, o.m_sessionsStartedWithinPeriod))
                return false;
            if (!Object.Equals(this.m_sessions, o.m_sessions))
                return false;
            if (!Object.Equals(this.m_totalSessionDuration, o.m_totalSessionDuration))
                return false;
            if (!Object.Equals(this.m_averageSessionDuration, o.m_averageSessionDuration))
                return false;

            return true;
        }

        /// <summary>
        /// Get the hash code of this instance.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + m_serverId.GetHashCode();
                hash = hash * 31 + m_serverGroupId.GetHashCode();
                hash = hash * 31 + m_distinctUsers.GetHashCode();
                hash = hash * 31 + m_sessionsStartedBeforePeriod.GetHashCode();
                hash = hash * 31 + m_sessionsStartedWithinPeriod.GetHashCode();
                hash = hash * 31 + m_sessions.GetHashCode();
                hash = hash * 31 + m_totalSessionDuration.GetHashCode();
                hash = hash * 31 + m_averageSessionDuration.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The ServerId number.
        /// </summary>
        public int serverId {
            get {
                return this.m_serverId;
            }
            set {
                // Constraint checks run before assignment, so a rejected value throws and leaves
                // both the field and the modified state unchanged.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_serverId", value);
                this.m_serverId = value;
                Modify();
            }
        }

        /// <summary>
        /// The ServerGroupId number.
        /// </summary>
        public int serverGroupId {
            get {
                return this.m_serverGroupId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }

        /// <summary>
        /// The DistinctUsers.
        /// </summary>
        public int distinctUsers {
            get {
                return this.m_distinctUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_distinctUsers", value);
                this.m_distinctUsers = value;
                Modify();
            }
        }

        /// <summary>
        /// The SessionsStartedBeforePeriod.
        /// </summary>
        public int sessionsStartedBeforePeriod {
            get {
                return this.m_sessionsStartedBeforePeriod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_sessionsStartedBeforePeriod", value);
                this.m_sessionsStartedBeforePeriod = value;
                Modify();
            }
        }

        /// <summary>
        /// The SessionsStartedWithinPeriod.
        /// </summary>
        public int sessionsStartedWithinPeriod {
            get {
                return this.m_sessionsStartedWithinPeriod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_sessionsStartedWithinPeriod", value);
                this.m_sessionsStartedWithinPeriod = value;
                Modify();
            }
        }

        /// <summary>
        /// The Sessions.
        /// </summary>
        public int sessions {
            get {
                return this.m_sessions;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_sessions", value);
                this.m_sessions = value;
                Modify();
            }
        }

        /// <summary>
        /// The TotalSessionDuration.
        /// </summary>
        public int totalSessionDuration {
            get {
                return this.m_totalSessionDuration;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_totalSessionDuration", value);
                this.m_totalSessionDuration = value;
                Modify();
            }
        }

        /// <summary>
        /// The AverageSessionDuration.
        /// </summary>
        public int averageSessionDuration {
            get {
                return this.m_averageSessionDuration;
            }
            set {
                // The average is stored as given and is not recomputed from the total and session
                // count, so a caller that changes one must keep the others consistent.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemSessionUsageSummary), "m_averageSessionDuration", value);
                this.m_averageSessionDuration = value;
                Modify();
            }
        }

    }

    /// <summary>
    /// Summary of the users on the specified server.
    ///
    /// </summary>
    [Serializable()]
    public class RptSystemUserUsageSummary : BusinessObject, ICloneable
    {
        private int m_serverId;
        private int m_serverGroupId;
        private int m_distinctUsers;
        private int m_peakConcurrentUsers;
        private int m_usersActiveBeforePeriod;
        private int m_usersActivatedWithinPeriod;
        private int m_users;

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public RptSystemUserUsageSummary()
            : base()
        {
            // Fields start from whatever defaults their attributes declare.
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Clone an instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemUserUsageSummary"/> with all fields deep copied.
        /// </summary>
        /// <returns>An instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemUserUsageSummary"/>.</returns>
        public virtual object Clone()
        {
            RptSystemUserUsageSummary copy = new RptSystemUserUsageSummary();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Deep copy all object values into another instance of <see cref="DallaDex.Management.BusinessObjects.RptSystemUserUsageSummary"/>.
        /// </summary>
        /// <param name="copy">The instance which will receive the copies.</param>
        public void Clone(RptSystemUserUsageSummary copy)
        {
            // The modification state travels with the copy as well as the values.
            copy.m_state = this.m_state;
            copy.m_serverId = (int)SmartClone(this.m_serverId);
            copy.m_serverGroupId = (int)SmartClone(this.m_serverGroupId);
            copy.m_distinctUsers = (int)SmartClone(this.m_distinctUsers);
            copy.m_peakConcurrentUsers = (int)SmartClone(this.m_peakConcurrentUsers);
            copy.m_usersActiveBeforePeriod = (int)SmartClone(this.m_usersActiveBeforePeriod);
            copy.m_usersActivatedWithinPeriod = (int)SmartClone(this.m_usersActivatedWithinPeriod);
            copy.m_users = (int)SmartClone(this.m_users);
        }

        /// <summary>
        /// Indicate whether the <paramref name="other"/> object is equal to this object.
        /// Two instances of <see cref="DallaDex.Management.BusinessObjects.RptSystemUserUsageSummary"/>
        /// are equal if each of their values are equal.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns><b>true</b> if the instances have equal fields, <b>false</b> if not.</returns>
        public override bool Equals(Object other)
        {
            // Only the exact type compares equal, so a subclass instance never equals this class.
            if (other == null || other.GetType() != typeof(RptSystemUserUsageSummary))
                return false;

            RptSystemUserUsageSummary o = (RptSystemUserUsageSummary)other;

            // Check each field for equality
            if (!Object.Equals(this.m_serverId, o.m_serverId))
                return false;
            if (!Object.Equals(this.m_serverGroupId, o.m_serverGroupId))
                return false;
            if (!Object.Equals(this.m_distinctUsers, o.m_distinctUsers))
                return false;
            if (!Object.Equals(this.m_peakConcurrentUsers, o.m_peakConcurrentUsers))
                return false;
            if (!Object.Equals(this.m_usersActiveBeforePeriod, o.m_usersActiveBeforePeriod))
                return false;
            if (!Object.Equals(this.m_usersActivatedWithinPeriod, o.m_usersActivatedWithinPeriod))
                return false;
            if (!Object.Equals(this.m_users, o.m_users))
                return false;

            return true;
        }

        /// <summary>
        /// Get the hash code of this instance.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + m_serverId.GetHashCode();
                hash = hash * 31 + m_serverGroupId.GetHashCode();
                hash = hash * 31 + m_distinctUsers.GetHashCode();
                hash = hash * 31 + m_peakConcurrentUsers.GetHashCode();
                hash = hash * 31 + m_usersActiveBeforePeriod.GetHashCode();
                hash = hash * 31 + m_usersActivatedWithinPeriod.GetHashCode();
                hash = hash * 31 + m_users.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The ServerId number.
        /// </summary>
        public int serverId {
            get {
                return this.m_serverId;
            }
            set {
                // Constraint checks run before assignment, so a rejected value throws and leaves
                // both the field and the modified state unchanged.
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_serverId", value);
                this.m_serverId = value;
                Modify();
            }
        }

        /// <summary>
        /// The ServerGroupId number.
        /// </summary>
        public int serverGroupId {
            get {
                return this.m_serverGroupId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_serverGroupId", value);
                this.m_serverGroupId = value;
                Modify();
            }
        }

        /// <summary>
        /// The DistinctUsers.
        /// </summary>
        public int distinctUsers {
            get {
                return this.m_distinctUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_distinctUsers", value);
                this.m_distinctUsers = value;
                Modify();
            }
        }

        /// <summary>
        /// The PeakConcurrentUsers.
        /// </summary>
        public int peakConcurrentUsers {
            get {
                return this.m_peakConcurrentUsers;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_peakConcurrentUsers", value);
                this.m_peakConcurrentUsers = value;
                Modify();
            }
        }

        /// <summary>
        /// The UsersActiveBeforePeriod.
        /// </summary>
        public int usersActiveBeforePeriod {
            get {
                return this.m_usersActiveBeforePeriod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_usersActiveBeforePeriod", value);
                this.m_usersActiveBeforePeriod = value;
                Modify();
            }
        }

        /// <summary>
        /// The UsersActivatedWithinPeriod.
        /// </summary>
        public int usersActivatedWithinPeriod {
            get {
                return this.m_usersActivatedWithinPeriod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_usersActivatedWithinPeriod", value);
                this.m_usersActivatedWithinPeriod = value;
                Modify();
            }
        }

        /// <summary>
        /// The Users.
        /// </summary>
        public int users {
            get {
                return this.m_users;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptSystemUserUsageSummary), "m_users", value);
                this.m_users = value;
                Modify();
            }
        }

    }
}
