/*
 * Holds one package record: a GUID, an integer id, a name, and three child arrays of versions,
 * application summaries and lineage entries. It adds copy, equality, hashing and change tracking
 * on top of the BusinessObject base. Each property setter checks the value against the field's
 * constraints, stores it, then calls Modify. The Add methods grow an array by one after an
 * array-constraint check. isDirty and SetUnmodifiedState walk all three arrays, so child objects
 * take part in change tracking. Equals treats each array as an unordered collection whose elements
 * must pair off one to one.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Common;
    using Common.Constraints;
    
    
    [SerializableAttribute()]
    public class ManagedPackage : BusinessObject, ICloneable {
        
        /// <summary>
        /// Together with m_name1, this GUID is one of only two scalars that Equals and GetHashCode
        /// use.
        /// </summary>
        [RequiredConstraint()]
        private System.Guid m_packageGUID;
        
        /// <summary>
        /// Clone copies this field and its setter checks it, but Equals and GetHashCode leave it
        /// out, so two packages that differ only here compare equal and hash alike.
        /// </summary>
        private int m_package_id;
        
        /// <summary>
        /// The setter passes this field's name to CheckFieldValue as the literal "m_name1", so
        /// renaming the field means updating that string too; the same holds for every field and
        /// its setter or Add method.
        /// </summary>
        [StringMaxLengthConstraint(64)]
        [RequiredConstraint()]
        private string m_name1;
        
        /// <summary>
        /// Null and empty are distinct states: Clone keeps null as null, and Equals treats a null
        /// array as unequal to any non-null array, even an empty one.
        /// </summary>
        private PackageVersions[] m_versions;
        
        private ManagedAppSummary[] m_applications;
        
        /// <summary>
        /// PackageLineage.Equals compares only versionGUID, so when packages are compared, lineage
        /// entries pair up by that GUID alone.
        /// </summary>
        private PackageLineage[] m_versionLineage;
        
        public ManagedPackage() {
            // This also runs for the fresh object that Clone() creates, before Clone(copy)
            // overwrites its state and all six fields.
            DefaultValue.ApplyFieldDefaults(this);
        }
        
        public virtual object Clone() {
            // The new instance is filled through the typed Clone overload, so both cloning paths
            // share one field list.
            ManagedPackage tmpobj = new ManagedPackage();
            this.Clone(tmpobj);
            return tmpobj;
        }
        
        // use this method to clone if you have an instance of ManagedPackage
        public void Clone(ManagedPackage copy) {
            // State
            copy.m_state = m_state;

            // Cloning primitive fields

            copy.m_packageGUID = (System.Guid) SmartClone(m_packageGUID);
            copy.m_package_id = (int) SmartClone(m_package_id);
            copy.m_name1 = (string) SmartClone(m_name1);

            // Cloning array fields
            if ((m_versions != null)) {
                // The copy gets its own array of the same length. Later Add calls, or replacing an
                // element on one object, leave the other object's array untouched. What each
                // element becomes is decided by SmartClone.
                copy.m_versions = new PackageVersions[m_versions.Length];
                // The counter walks in step with the foreach, so element i of the source lands at
                // index i of the copy and order is kept.
                int i_versions = 0;
                foreach (PackageVersions it_versions in m_versions) {
                    copy.m_versions[i_versions] = ((PackageVersions)(SmartClone(it_versions)));
                    i_versions = (i_versions + 1);
                }
            }
            else {
                // A null source stays null rather than becoming an empty array, which matters
                // because Equals treats the two differently.
                copy.m_versions = null;
            }
            if ((m_applications != null)) {
                // The applications array uses the same length-preserving, per-element copy as the
                // versions array.
                copy.m_applications = new ManagedAppSummary[m_applications.Length];
                int i_applications = 0;
                foreach (ManagedAppSummary it_applications in m_applications) {
                    copy.m_applications[i_applications] = ((ManagedAppSummary)(SmartClone(it_applications)));
                    i_applications = (i_applications + 1);
                }
            }
            else {
                copy.m_applications = null;
            }
            if ((m_versionLineage != null)) {
                // The lineage array is copied the same way, keeping element order.
                copy.m_versionLineage = new PackageLineage[m_versionLineage.Length];
                int i_versionLineage = 0;
                foreach (PackageLineage it_versionLineage in m_versionLineage) {
                    copy.m_versionLineage[i_versionLineage] = ((PackageLineage)(SmartClone(it_versionLineage)));
                    i_versionLineage = (i_versionLineage + 1);
                }
            }
            else {
                copy.m_versionLineage = null;
            }
        }
        
        // Compares ID's for Serializble and NonSerializable's
        public override bool Equals(object other) {
            // Initially only equal if the types are the same
            if ((other == null) || (other.GetType() != typeof(ManagedPackage))) {
                // The types must match exactly, so an instance of a subclass never equals a
                // ManagedPackage, even with identical fields.
                return false;
            }

            ManagedPackage typedOther = ((ManagedPackage)(other));
            // When an array element finds no partner, this flag is set instead of returning at
            // once. The later arrays still get their null and length checks, and those checks can
            // only return false earlier.
            bool equalityValid = true;

            // Compare primitive fields

            if (m_packageGUID != typedOther.m_packageGUID) {
                // This branch is reached only when the GUIDs differ, and the Equals call below
                // then returns false, so any GUID difference makes the packages unequal.
                if ((m_packageGUID == null) || (typedOther.m_packageGUID == null)) {
                    return false;
                }
                if (!m_packageGUID.Equals(typedOther.m_packageGUID)) {
                    return false;
                }
            }
            // For strings, != compares contents, so this branch is entered only when the names
            // differ in text or exactly one of them is null. The Equals below is ordinal and
            // case-sensitive.
            if (m_name1 != typedOther.m_name1) {
                if ((m_name1 == null) || (typedOther.m_name1 == null)) {
                    return false;
                }
                if (!m_name1.Equals(typedOther.m_name1)) {
                    return false;
                }
            }

            // Array comparisons
            if ((m_versions != null) || (typedOther.m_versions != null)) {
                // ensure both not null
                if ((m_versions == null) || (typedOther.m_versions == null)) {
                    // If one side is null and the other is not, the packages are unequal, even
                    // when the non-null array is empty.
                    return false;
                }

                // ensure same length (no need for elementwise comparison
                // since array identifier is not serialized
                if (m_versions.Length != typedOther.m_versions.Length) {
                    return false;
                }

                // need to compare each element
                bool[] matchedVersions = new bool[typedOther.m_versions.Length];
                foreach (PackageVersions compVal1 in m_versions) {
                    bool foundSameElement = false;
                    for (int j = 0; j < typedOther.m_versions.Length; j++) {
                        // comparison on the type
                        if (!matchedVersions[j] && compVal1.Equals(typedOther.m_versions[j])) {
                            matchedVersions[j] = true;
                            foundSameElement = true;
                            break;
                        }
                    }
                    if (!foundSameElement) {
                        equalityValid = false;
                        break;
                    }
                }
            }
            // The applications array goes through the same null, length and unordered one-to-one
            // matching, using ManagedAppSummary.Equals.
            if ((m_applications != null) || (typedOther.m_applications != null)) {
                // ensure both not null
                if ((m_applications == null) || (typedOther.m_applications == null)) {
                    return false;
                }

                // ensure same length (no need for elementwise comparison
                // since array identifier is not serialized
                if (m_applications.Length != typedOther.m_applications.Length) {
                    return false;
                }

                // need to compare each element
                bool[] matchedApplications = new bool[typedOther.m_applications.Length];
                foreach (ManagedAppSummary compVal1 in m_applications) {
                    bool foundSameElement = false;
                    for (int j = 0; j < typedOther.m_applications.Length; j++) {
                        // comparison on the type
                        if (!matchedApplications[j] && compVal1.Equals(typedOther.m_applications[j])) {
                            matchedApplications[j] = true;
                            foundSameElement = true;
                            break;
                        }
                    }
                    if (!foundSameElement) {
                        equalityValid = false;
                        break;
                    }
                }
            }
            if ((m_versionLineage != null) || (typedOther.m_versionLineage != null)) {
                // ensure both not null
                if ((m_versionLineage == null) || (typedOther.m_versionLineage == null)) {
                    return false;
                }

                // ensure same length (no need for elementwise comparison
                // since array identifier is not serialized
                if (m_versionLineage.Length != typedOther.m_versionLineage.Length) {
                    return false;
                }

                // need to compare each element
                bool[] matchedLineage = new bool[typedOther.m_versionLineage.Length];
                // Pairing here uses PackageLineage.Equals, so entries that differ only in
                // versionNumber or packageID still pair as long as their versionGUIDs match.
                foreach (PackageLineage compVal1 in m_versionLineage) {
                    bool foundSameElement = false;
                    for (int j = 0; j < typedOther.m_versionLineage.Length; j++) {
                        // comparison on the type
                        if (!matchedLineage[j] && compVal1.Equals(typedOther.m_versionLineage[j])) {
                            matchedLineage[j] = true;
                            foundSameElement = true;
                            break;
                        }
                    }
                    if (!foundSameElement) {
                        equalityValid = false;
                        break;
                    }
                }
            }
            // The result is true only if both scalars matched and every element in all three
            // arrays found a distinct partner.
            return equalityValid;
        }
        
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                // Only the GUID and the name feed the hash, and Equals requires both to match, so
                // equal packages hash alike whatever their arrays hold. With a null name and GUID
                // hash g, the result is (17*31 + g)*31 = 16337 + 31g, wrapping silently on
                // overflow.
                hash = hash * 31 + m_packageGUID.GetHashCode();
                hash = hash * 31 + (m_name1 == null ? 0 : m_name1.GetHashCode());
                return hash;
            }
        }
        
        public override bool isDirty() {
            // The object's own state is checked first. Then each child in the three arrays is
            // checked, stopping at the first dirty one, so a change inside any version,
            // application or lineage entry marks the package dirty.
            if ((base.isDirty() == true)) {
                return true;
            }
            // The properties here return the fields directly, so reading through them has no side
            // effects.
            if ((versions != null)) {
                foreach (PackageVersions tmpelt in versions) {
                    if (tmpelt.isDirty()) {
                        return true;
                    }
                }
            }
            if ((applications != null)) {
                foreach (ManagedAppSummary tmpelt in applications) {
                    if (tmpelt.isDirty()) {
                        return true;
                    }
                }
            }
            if ((versionLineage != null)) {
                foreach (PackageLineage tmpelt in versionLineage) {
                    if (tmpelt.isDirty()) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        public override void SetUnmodifiedState() {
            // The object's own state is reset first, then the reset cascades to every element of
            // the three arrays, mirroring the walk in isDirty.
            base.SetUnmodifiedState();
            if ((versions != null)) {
                foreach (PackageVersions tmpelt in versions) {
                    tmpelt.SetUnmodifiedState();
                }
            }
            if ((applications != null)) {
                foreach (ManagedAppSummary tmpelt in applications) {
                    tmpelt.SetUnmodifiedState();
                }
            }
            if ((versionLineage != null)) {
                foreach (PackageLineage tmpelt in versionLineage) {
                    tmpelt.SetUnmodifiedState();
                }
            }
        }
        
        // Array fields we have 'add' methods for
        public void AddPackageVersions(PackageVersions newItem) {
            // Applies the array constraints on this operation
            System.Type myType = typeof(ManagedPackage);
            // The constraint check runs before any change, so if it throws, the array is left as
            // it was.
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_versions", newItem);
            // A null array becomes a one-element array instead of failing.
            if ((m_versions == null)) {
                m_versions = new PackageVersions[1];
                m_versions[0] = newItem;
            }
            else {
                // The array grows by exactly one: a 3-element array becomes a new 4-element array
                // with the old items at 0 to 2 and newItem at index 3. The whole array is copied
                // on each add, and this path does not call Modify, unlike the versions setter.
                PackageVersions[] tempArray = new PackageVersions[(m_versions.Length + 1)];
                int i = 0;
                foreach (PackageVersions tempItem in m_versions) {
                    tempArray[i] = tempItem;
                    i = (i + 1);
                }
                tempArray[(tempArray.Length - 1)] = newItem;
                m_versions = tempArray;
            }
        }
        
        // Array fields we have 'add' methods for
        public void AddManagedAppSummary(ManagedAppSummary newItem) {
            // Applies the array constraints on this operation
            System.Type myType = typeof(ManagedPackage);
            // The applications array uses the same check-then-grow-by-one pattern as
            // AddPackageVersions.
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_applications", newItem);
            if ((m_applications == null)) {
                m_applications = new ManagedAppSummary[1];
                m_applications[0] = newItem;
            }
            else {
                ManagedAppSummary[] tempArray = new ManagedAppSummary[(m_applications.Length + 1)];
                int i = 0;
                foreach (ManagedAppSummary tempItem in m_applications) {
                    tempArray[i] = tempItem;
                    i = (i + 1);
                }
                tempArray[(tempArray.Length - 1)] = newItem;
                m_applications = tempArray;
            }
        }
        
        // Array fields we have 'add' methods for
        public void AddPackageLineage(PackageLineage newItem) {
            // Applies the array constraints on this operation
            System.Type myType = typeof(ManagedPackage);
            // The lineage array uses the same check-then-grow-by-one pattern, with newItem always
            // appended last.
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_versionLineage", newItem);
            if ((m_versionLineage == null)) {
                m_versionLineage = new PackageLineage[1];
                m_versionLineage[0] = newItem;
            }
            else {
                PackageLineage[] tempArray = new PackageLineage[(m_versionLineage.Length + 1)];
                int i = 0;
                foreach (PackageLineage tempItem in m_versionLineage) {
                    tempArray[i] = tempItem;
                    i = (i + 1);
                }
                tempArray[(tempArray.Length - 1)] = newItem;
                m_versionLineage = tempArray;
            }
        }
        
        // Access methods for fields and properties

        public System.Guid packageGUID {
            get {
                return this.m_packageGUID;
            }
            set {
                // The value is checked before it is stored. If the check throws, both the field
                // and the modified state stay unchanged. Modify runs on every successful set, even
                // when the new value equals the old one.
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_packageGUID", value);
                this.m_packageGUID = value;
                Modify();
            }
        }
        public int package_id {
            get {
                return this.m_package_id;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_package_id", value);
                this.m_package_id = value;
                Modify();
            }
        }
        public string name1 {
            get {
                return this.m_name1;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_name1", value);
                this.m_name1 = value;
                Modify();
            }
        }
        public PackageVersions[] versions {
            get {
                return this.m_versions;
            }
            set {
                // The setter stores the caller's array reference, not a copy, so later element
                // changes made through that reference show up here without any call to Modify.
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_versions", value);
                this.m_versions = value;
                Modify();
            }
        }
        public ManagedAppSummary[] applications {
            get {
                return this.m_applications;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_applications", value);
                this.m_applications = value;
                Modify();
            }
        }
        public PackageLineage[] versionLineage {
            get {
                return this.m_versionLineage;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ManagedPackage), "m_versionLineage", value);
                this.m_versionLineage = value;
                Modify();
            }
        }
    }
}
