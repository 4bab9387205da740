/*
 * Holds a lightweight package record of GUID, integer id and name, with constraint-checked setters
 * that call Modify, cloning and value equality, but no child arrays. Equals and GetHashCode use
 * only the GUID and the name.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class ManagedPackageSummary : BusinessObject, ICloneable {
        
        [RequiredConstraint()]
        private System.Guid m_packageGUID;
        
        /// <summary>
        /// Clone copies this field, but Equals and GetHashCode ignore it.
        /// </summary>
        private int m_package_id;
        
        /// <summary>
        /// This field is required, with a 64-character limit, the same attributes the full
        /// package's name field carries.
        /// </summary>
        [RequiredConstraint()]
        [StringMaxLengthConstraint(64)]
        private string m_name;
        
        public ManagedPackageSummary() {
            // This also runs for the object that Clone() creates, before Clone(copy) overwrites
            // its state and all three fields.
            DefaultValue.ApplyFieldDefaults(this);
        }
        
        public virtual object Clone() {
            ManagedPackageSummary tmpobj = new ManagedPackageSummary();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of ManagedPackageSummary
        public void Clone(ManagedPackageSummary copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_packageGUID = (System.Guid) SmartClone(m_packageGUID);
            // Only the state and the three scalars are copied, since this type has no arrays to
            // duplicate.
            copy.m_package_id = (int) SmartClone(m_package_id);
            copy.m_name = (string) SmartClone(m_name);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if (other == null || other.GetType() != typeof(ManagedPackageSummary)) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            ManagedPackageSummary typedOther = ((ManagedPackageSummary)(other));
            // Compare primitive fields

            if (m_packageGUID != typedOther.m_packageGUID) {
                if ((m_packageGUID == null) || (typedOther.m_packageGUID == null)) {
                    return false;
                }
                if (!m_packageGUID.Equals(typedOther.m_packageGUID)) {
                    return false;
                }
            }
            // For strings, != already compares contents, so this branch is reached only when the
            // names differ in text or exactly one is null. The comparison is ordinal and
            // case-sensitive.
            if (m_name != typedOther.m_name) {
                if ((m_name == null) || (typedOther.m_name == null)) {
                    return false;
                }
                if (!m_name.Equals(typedOther.m_name)) {
                    return false;
                }
            }
            // Reaching this line means both the GUID and the name matched; package_id plays no
            // part.
            return true;
        }
        
        /// <summary>
        /// Equals compares field values, and the hash is built from the same fields, so records
        /// that compare equal hash alike in a dictionary or set.
        /// </summary>
        public override int GetHashCode() {
            // The two hashes are combined by XOR, so with a null name the result is just the
            // GUID's hash.
            return m_packageGUID.GetHashCode() ^ (m_name == null ? 0 : m_name.GetHashCode());
        }
        
        // Access methods for fields and properties

        public System.Guid packageGUID {
            get {
                return this.m_packageGUID;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackageSummary), "m_packageGUID", value);
                this.m_packageGUID = value;
                Modify();
            }
        }
        public int package_id {
            get {
                return this.m_package_id;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackageSummary), "m_package_id", value);
                this.m_package_id = value;
                Modify();
            }
        }
        public string name {
            get {
                return this.m_name;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackageSummary), "m_name", value);
                this.m_name = value;
                Modify();
            }
        }
    }
}
