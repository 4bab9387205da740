/*
 * Holds one lineage entry made of a package id, a version number and a version GUID, with
 * constraint-checked setters that call Modify and a field-by-field Clone. Equality and hashing
 * rest on the version GUID alone. ManagedPackage relies on this when it pairs lineage entries
 * during its own Equals.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class PackageLineage : BusinessObject, ICloneable {
        
        private int m_packageID;
        
        /// <summary>
        /// Of the three fields, only this one carries a required constraint.
        /// </summary>
        [RequiredConstraint()]
        private int m_versionNumber;
        
        private System.Guid m_versionGUID;
        
        public PackageLineage() {
            // packageID starts at Int32.MinValue rather than 0. Both assignments come before
            // ApplyFieldDefaults in the constructor.
            m_packageID = System.Int32.MinValue;
            m_versionGUID = System.Guid.Empty;
            DefaultValue.ApplyFieldDefaults(this);
        }
        
        public virtual object Clone() {
            PackageLineage tmpobj = new PackageLineage();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of PackageLineage
        public void Clone(PackageLineage copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_packageID = (int) SmartClone(m_packageID);
            copy.m_versionNumber = (int) SmartClone(m_versionNumber);
            // All three fields and the state are copied, even though only versionGUID takes part
            // in equality.
            copy.m_versionGUID = (System.Guid) SmartClone(m_versionGUID);
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if (other == null || other.GetType() != typeof(PackageLineage)) {
                // The types must match exactly, so a subclass instance never compares equal.
                return false;
            }

            PackageLineage typedOther = ((PackageLineage)(other));
            // Compare primitive fields

            if (m_versionGUID != typedOther.m_versionGUID) {
                // This branch is reached only when the GUIDs differ, and it then ends in false.
                // versionNumber and packageID are never compared, so entries that differ only in
                // those fields are equal.
                if ((m_versionGUID == null) || (typedOther.m_versionGUID == null)) {
                    return false;
                }
                if (!m_versionGUID.Equals(typedOther.m_versionGUID)) {
                    return false;
                }
            }
            return true;
        }
        
        public override int GetHashCode() {
            // The hash comes from versionGUID only, the single field that Equals compares, so
            // equal entries always hash alike.
            return m_versionGUID.GetHashCode();
        }
        
        // Access methods for fields and properties

        public int packageID {
            get {
                return this.m_packageID;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageLineage), "m_packageID", value);
                this.m_packageID = value;
                Modify();
            }
        }
        public int versionNumber {
            get {
                return this.m_versionNumber;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageLineage), "m_versionNumber", value);
                this.m_versionNumber = value;
                Modify();
            }
        }
        public System.Guid versionGUID {
            get {
                return this.m_versionGUID;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(PackageLineage), "m_versionGUID", value);
                this.m_versionGUID = value;
                Modify();
            }
        }
    }
}
