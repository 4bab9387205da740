namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;

    /// <summary>
    /// Represents a relationship between an application, file extension
    /// and file type.
    ///
    /// </summary>
    [Serializable()]
    public class RptFileAssociation : BusinessObject, ICloneable
    {
        private int m_appId;
        private string m_appName;
        private string m_appVersion;
        private string m_fileExtension;
        private string m_fileTypeName;

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public RptFileAssociation()
            : base()
        {
            // Fields start from whatever defaults their attributes declare, which may differ from
            // null for the strings.
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Clone an instance of <see cref="DallaDex.Management.BusinessObjects.RptFileAssociation"/> with all fields deep copied.
        /// </summary>
        /// <returns>An instance of <see cref="DallaDex.Management.BusinessObjects.RptFileAssociation"/>.</returns>
        public virtual object Clone()
        {
            RptFileAssociation copy = new RptFileAssociation();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Deep copy all object values into another instance of <see cref="DallaDex.Management.BusinessObjects.RptFileAssociation"/>.
        /// </summary>
        /// <param name="copy">The instance which will receive the copies.</param>
        public void Clone(RptFileAssociation copy)
        {
            // The modification state is copied along with the values, so a clone of a modified
            // object is itself seen as modified.
            copy.m_state = this.m_state;
            copy.m_appId = (int)SmartClone(this.m_appId);
            // Strings pass through SmartClone like the ints; a null name stays null in the copy.
            copy.m_appName = (string)SmartClone(this.m_appName);
            copy.m_appVersion = (string)SmartClone(this.m_appVersion);
            copy.m_fileExtension = (string)SmartClone(this.m_fileExtension);
            copy.m_fileTypeName = (string)SmartClone(this.m_fileTypeName);
        }

        /// <summary>
        /// Indicate whether the <paramref name="other"/> object is equal to this object.
        /// Two instances of <see cref="DallaDex.Management.BusinessObjects.RptFileAssociation"/>
        /// are equal if each of their values are equal.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns><b>true</b> if the instances have equal fields, <b>false</b> if not.</returns>
        public override bool Equals(Object other)
        {
            // Only the exact type compares equal, so a subclass instance never equals this class.
            if (other == null || other.GetType() != typeof(RptFileAssociation))
                return false;

            RptFileAssociation o = (RptFileAssociation)other;

            // Check each field for equality
            if (!Object.Equals(this.m_appId, o.m_appId))
                return false;
            // Object.Equals treats two null strings as equal and compares the rest by ordinal
            // value, with case counting.
            if (!Object.Equals(this.m_appName, o.m_appName))
                return false;
            if (!Object.Equals(this.m_appVersion, o.m_appVersion))
                return false;
            if (!Object.Equals(this.m_fileExtension, o.m_fileExtension))
                return false;
            if (!Object.Equals(this.m_fileTypeName, o.m_fileTypeName))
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
                hash = hash * 31 + m_appId.GetHashCode();
                hash = hash * 31 + (m_appName == null ? 0 : m_appName.GetHashCode());
                hash = hash * 31 + (m_appVersion == null ? 0 : m_appVersion.GetHashCode());
                hash = hash * 31 + (m_fileExtension == null ? 0 : m_fileExtension.GetHashCode());
                hash = hash * 31 + (m_fileTypeName == null ? 0 : m_fileTypeName.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// The AppId number.
        /// </summary>
        public int appId {
            get {
                return this.m_appId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptFileAssociation), "m_appId", value);
                this.m_appId = value;
                Modify();
            }
        }

        /// <summary>
        /// The AppName.
        /// </summary>
        public string appName {
            get {
                return this.m_appName;
            }
            set {
                // A null value also goes through the constraint check, so whether null is accepted
                // depends on the field's attributes.
                ConstraintAttribute.CheckFieldValue(typeof(RptFileAssociation), "m_appName", value);
                this.m_appName = value;
                Modify();
            }
        }

        /// <summary>
        /// The AppVersion.
        /// </summary>
        public string appVersion {
            get {
                return this.m_appVersion;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptFileAssociation), "m_appVersion", value);
                this.m_appVersion = value;
                Modify();
            }
        }

        /// <summary>
        /// The FileExtension.
        /// </summary>
        public string fileExtension {
            get {
                return this.m_fileExtension;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptFileAssociation), "m_fileExtension", value);
                this.m_fileExtension = value;
                Modify();
            }
        }

        /// <summary>
        /// The FileTypeName.
        /// </summary>
        public string fileTypeName {
            get {
                return this.m_fileTypeName;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptFileAssociation), "m_fileTypeName", value);
                this.m_fileTypeName = value;
                Modify();
            }
        }

    }

    /// <summary>
    /// Represents a relationship between an application and a shortcut
    /// location.
    ///
    /// </summary>
    [Serializable()]
    public class RptApplicationShortcut : BusinessObject, ICloneable
    {
        private int m_appId;
        private string m_appName;
        private string m_appVersion;
        private string m_shortcutLocation;

        /// <summary>
        /// Default constructor.  Initializes all fields to default values.
        /// </summary>
        public RptApplicationShortcut()
            : base()
        {
            // Fields start from whatever defaults their attributes declare.
            DefaultValue.ApplyFieldDefaults(this);
        }

        /// <summary>
        /// Clone an instance of <see cref="DallaDex.Management.BusinessObjects.RptApplicationShortcut"/> with all fields deep copied.
        /// </summary>
        /// <returns>An instance of <see cref="DallaDex.Management.BusinessObjects.RptApplicationShortcut"/>.</returns>
        public virtual object Clone()
        {
            RptApplicationShortcut copy = new RptApplicationShortcut();
            Clone(copy);
            return copy;
        }

        /// <summary>
        /// Deep copy all object values into another instance of <see cref="DallaDex.Management.BusinessObjects.RptApplicationShortcut"/>.
        /// </summary>
        /// <param name="copy">The instance which will receive the copies.</param>
        public void Clone(RptApplicationShortcut copy)
        {
            // The modification state is copied along with the values.
            copy.m_state = this.m_state;
            copy.m_appId = (int)SmartClone(this.m_appId);
            copy.m_appName = (string)SmartClone(this.m_appName);
            copy.m_appVersion = (string)SmartClone(this.m_appVersion);
            copy.m_shortcutLocation = (string)SmartClone(this.m_shortcutLocation);
        }

        /// <summary>
        /// Indicate whether the <paramref name="other"/> object is equal to this object.
        /// Two instances of <see cref="DallaDex.Management.BusinessObjects.RptApplicationShortcut"/>
        /// are equal if each of their values are equal.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns><b>true</b> if the instances have equal fields, <b>false</b> if not.</returns>
        public override bool Equals(Object other)
        {
            // Only the exact type compares equal, so a subclass instance never equals this class.
            if (other == null || other.GetType() != typeof(RptApplicationShortcut))
                return false;

            RptApplicationShortcut o = (RptApplicationShortcut)other;

            // Check each field for equality
            if (!Object.Equals(this.m_appId, o.m_appId))
                return false;
            if (!Object.Equals(this.m_appName, o.m_appName))
                return false;
            if (!Object.Equals(this.m_appVersion, o.m_appVersion))
                return false;
            // Two null locations count as equal; the comparison is case-sensitive.
            if (!Object.Equals(this.m_shortcutLocation, o.m_shortcutLocation))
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
                hash = hash * 31 + m_appId.GetHashCode();
                hash = hash * 31 + (m_appName == null ? 0 : m_appName.GetHashCode());
                hash = hash * 31 + (m_appVersion == null ? 0 : m_appVersion.GetHashCode());
                hash = hash * 31 + (m_shortcutLocation == null ? 0 : m_shortcutLocation.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// The AppId number.
        /// </summary>
        public int appId {
            get {
                return this.m_appId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptApplicationShortcut), "m_appId", value);
                this.m_appId = value;
                Modify();
            }
        }

        /// <summary>
        /// The AppName.
        /// </summary>
        public string appName {
            get {
                return this.m_appName;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptApplicationShortcut), "m_appName", value);
                this.m_appName = value;
                Modify();
            }
        }

        /// <summary>
        /// The AppVersion.
        /// </summary>
        public string appVersion {
            get {
                return this.m_appVersion;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(RptApplicationShortcut), "m_appVersion", value);
                this.m_appVersion = value;
                Modify();
            }
        }

        /// <summary>
        /// The ShortcutLocation.
        /// </summary>
        public string shortcutLocation {
            get {
                return this.m_shortcutLocation;
            }
            set {
                // A null value also goes through the constraint check before assignment.
                ConstraintAttribute.CheckFieldValue(typeof(RptApplicationShortcut), "m_shortcutLocation", value);
                this.m_shortcutLocation = value;
                Modify();
            }
        }

    }
}
