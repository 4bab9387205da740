/*
 * Holds one package version as a business object whose fields are set through property setters.
 * Each setter checks the new value against the field's constraint attributes, stores it and then
 * calls Modify to flag the change. Clone builds a fresh instance and then overwrites its change
 * state and all seven fields from the source, so the copy is a separate object in the same state.
 * Equals and GetHashCode use the same five fields, so records that compare equal also hash alike.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    /// <summary>
    /// Serializable record for one package version, holding its number, GUID, file path, date added
    /// and history strings.
    /// </summary>
    [SerializableAttribute()]
    public class PackageVersions : BusinessObject, ICloneable {
        
        /// <summary>
        /// packageID and versionNumber are copied but are not part of Equals. Equality uses the
        /// GUID, the file, the date and the two history strings.
        /// </summary>
        private int m_packageID;
        
        /// <summary>
        /// Because this field is also absent from GetHashCode, a version 1 and a version 2 record
        /// with the same GUID, file, date and histories share a hash code as well as comparing
        /// equal.
        /// </summary>
        [RequiredConstraint()]
        private int m_versionNumber;
        
        /// <summary>
        /// The field carries no constraint attribute. It is the first term of the hash, so it is
        /// the value every later step multiplies by 31.
        /// </summary>
        private System.Guid m_versionGUID;
        
        /// <summary>
        /// This value is required and may be at most 512 characters. The setter enforces both
        /// rules.
        /// </summary>
        [RequiredConstraint()]
        [StringMaxLengthConstraint(512)]
        private string m_belvofenFile;
        
        /// <summary>
        /// DateTime cannot be null, so a record whose date is never assigned keeps
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        [RequiredConstraint()]
        private System.DateTime m_date_added;
        
        /// <summary>
        /// Neither history string carries a constraint attribute, so unlike the file path they have
        /// no declared length limit. In Equals a null history matches only another null, and in the
        /// hash it counts as 0.
        /// </summary>
        private string m_versionHistory;
        
        private string m_versionNumberHistory;
        
        public PackageVersions() {
            // Assigning Guid.Empty here is explicit and happens before ApplyFieldDefaults, which
            // may still overwrite the value.
            m_versionGUID = System.Guid.Empty;
            DefaultValue.ApplyFieldDefaults(this);
        }
        
        /// <summary>
        /// The result is typed object to satisfy ICloneable and needs a cast back to
        /// PackageVersions.
        /// </summary>
        public virtual object Clone() {
            PackageVersions tmpobj = new PackageVersions();
            // The typed overload sets every field and the state, so no constructor default
            // survives in the returned copy.
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of PackageVersions
        public void Clone(PackageVersions copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_packageID = (int) SmartClone(m_packageID);
            copy.m_versionNumber = (int) SmartClone(m_versionNumber);
            copy.m_versionGUID = (System.Guid) SmartClone(m_versionGUID);
            copy.m_belvofenFile = (string) SmartClone(m_belvofenFile);
            copy.m_date_added = (System.DateTime) SmartClone(m_date_added);
            copy.m_versionHistory = (string) SmartClone(m_versionHistory);
            copy.m_versionNumberHistory = (string) SmartClone(m_versionNumberHistory);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if ((other == null) || (other.GetType() != typeof(PackageVersions))) {
                // A subclass instance or null never equals a PackageVersions, even when every
                // field matches.
                return false;
            }

            PackageVersions typedOther = ((PackageVersions)(other));
            // Compare primitive fields

            if (m_versionGUID != typedOther.m_versionGUID) {
                if ((m_versionGUID == null) || (typedOther.m_versionGUID == null)) {
                    return false;
                }
                if (!m_versionGUID.Equals(typedOther.m_versionGUID)) {
                    return false;
                }
            }
            // Each reference field follows the same test. Values that are the same, or both null,
            // pass. Exactly one null fails, and otherwise the string Equals call decides. For
            // example, "1.0" against null fails at the null test, while "1.0" against "1.0" skips
            // the block.
            if (m_belvofenFile != typedOther.m_belvofenFile) {
                if ((m_belvofenFile == null) || (typedOther.m_belvofenFile == null)) {
                    return false;
                }
                if (!m_belvofenFile.Equals(typedOther.m_belvofenFile)) {
                    return false;
                }
            }
            if (m_date_added != typedOther.m_date_added) {
                // DateTime is a value type and is never null, so the Equals call below decides the
                // result. DateTime equality compares ticks only and ignores Kind.
                if ((m_date_added == null) || (typedOther.m_date_added == null)) {
                    return false;
                }
                if (!m_date_added.Equals(typedOther.m_date_added)) {
                    return false;
                }
            }
            if (m_versionHistory != typedOther.m_versionHistory) {
                if ((m_versionHistory == null) || (typedOther.m_versionHistory == null)) {
                    return false;
                }
                if (!m_versionHistory.Equals(typedOther.m_versionHistory)) {
                    return false;
                }
            }
            if (m_versionNumberHistory != typedOther.m_versionNumberHistory) {
                if ((m_versionNumberHistory == null) || (typedOther.m_versionNumberHistory == null)) {
                    return false;
                }
                if (!m_versionNumberHistory.Equals(typedOther.m_versionNumberHistory)) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// With every string null the result is (((g*31 + 0)*31 + d)*31 + 0)*31 + 0, where g is the
        /// GUID hash and d is the date hash.
        /// </summary>
        public override int GetHashCode() {
            // Multiplying by 31 can exceed Int32.MaxValue. Under unchecked the product wraps
            // instead of throwing when the build has overflow checking turned on.
            unchecked {
                int hash = m_versionGUID.GetHashCode();
                hash = (hash * 31) + ((m_belvofenFile == null) ? 0 : m_belvofenFile.GetHashCode());
                hash = (hash * 31) + m_date_added.GetHashCode();
                hash = (hash * 31) + ((m_versionHistory == null) ? 0 : m_versionHistory.GetHashCode());
                hash = (hash * 31) + ((m_versionNumberHistory == null) ? 0 : m_versionNumberHistory.GetHashCode());
                return hash;
            }
        }
        
        // Access methods for fields and properties

        public int packageID {
            get {
                return this.m_packageID;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_packageID", value);
                this.m_packageID = value;
                // Modify is called without comparing against the old value, so assigning the
                // current ID again still flags the record as changed.
                Modify();
            }
        }
        public int versionNumber {
            get {
                return this.m_versionNumber;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_versionNumber", value);
                this.m_versionNumber = value;
                Modify();
            }
        }
        public System.Guid versionGUID {
            get {
                return this.m_versionGUID;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_versionGUID", value);
                this.m_versionGUID = value;
                Modify();
            }
        }
        public string belvofenFile {
            get {
                return this.m_belvofenFile;
            }
            set {
                // The check runs before the assignment, so a 513-character path is rejected and
                // the previous path stays in the field.
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_belvofenFile", value);
                this.m_belvofenFile = value;
                Modify();
            }
        }
        public System.DateTime date_added {
            get {
                return this.m_date_added;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_date_added", value);
                this.m_date_added = value;
                Modify();
            }
        }
        public string versionHistory {
            get {
                return this.m_versionHistory;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_versionHistory", value);
                this.m_versionHistory = value;
                Modify();
            }
        }
        public string versionNumberHistory {
            get {
                return this.m_versionNumberHistory;
            }
            set {
                // The history strings have no constraints, so any string, including null, is
                // stored and marks the record changed.
                ConstraintAttribute.CheckFieldValue(typeof(PackageVersions), "m_versionNumberHistory", value);
                this.m_versionNumberHistory = value;
                Modify();
            }
        }
    }
}
