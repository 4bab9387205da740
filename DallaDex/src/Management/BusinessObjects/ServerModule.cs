/*
 * Represents one module entry of a pipeline as a serializable business object with change
 * tracking: its ID, the owning pipeline ID, a type code of up to 10 characters, a sort position
 * and an optional library file path. The constructor applies attribute defaults, and each setter
 * runs CheckFieldValue on the named field before storing the value and calling Modify. Clone
 * copies the tracking state and every field into a new instance through SmartClone. Equality and
 * hashing use only moduleType, sortOrder and libraryFile, so matching entries that belong to
 * different pipelines compare equal.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// A module entry within a pipeline. sortOrder sets its position and libraryFile is an optional
    /// path of up to 512 characters.
    /// </summary>
    [System.Serializable()]  
    public class ServerModule : BusinessObject, ICloneable {
        
        #region Constructor
        private int m_moduleId;
        
        [RequiredConstraint()]
        private int m_pipelineId;
        
        [RequiredConstraint()] 
        [StringMaxLengthConstraint(10)]
        private string m_moduleType;
        
        [RequiredConstraint()]
        private short m_sortOrder;
        
        [StringMaxLengthConstraint(512)]
        private string m_libraryFile;
        
        public ServerModule() {
            // Null means no library file. ApplyFieldDefaults below may still override it.
            m_libraryFile = null;
            // This runs last, so declared defaults would win over the assignment above; none of
            // the five fields declares a DefaultValue.
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public virtual object Clone() {
            // Starts from a default-constructed instance, whose state and fields the overload
            // below then replaces.
            ServerModule copy = new ServerModule();
            Clone(copy);
            return copy;
        }
        /// <summary>
        /// Subclasses call this first to copy the base fields, then copy their own.
        /// </summary>
        public void Clone(ServerModule copy) {
            copy.m_state = m_state;
            // Clone fields
            copy.m_moduleId = (Int32) BusinessObject.SmartClone(m_moduleId);
            copy.m_pipelineId = (Int32) BusinessObject.SmartClone(m_pipelineId);
            copy.m_moduleType = (String) BusinessObject.SmartClone(m_moduleType);
            // SmartClone returns object; if that is the boxed short, only an Int16 cast unboxes
            // it, so a change to the field's type must also be made here.
            copy.m_sortOrder = (Int16) BusinessObject.SmartClone(m_sortOrder);
            copy.m_libraryFile = (String) BusinessObject.SmartClone(m_libraryFile);
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Because of the exact-type test, an instance of a subclass never equals a
            // ServerModule.
            if (other == null || other.GetType() != typeof(ServerModule)) {
                return false;
            }
            ServerModule cObj = (ServerModule) other;
            // Handle Basic Properties
            if (!Object.Equals(m_moduleType, cObj.m_moduleType)) {
                return false;
            }
            if (!m_sortOrder.Equals(cObj.m_sortOrder)) {
                return false;
            }
            if (!Object.Equals(m_libraryFile, cObj.m_libraryFile)) {
                return false;
            }
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            unchecked {
                // With moduleType and libraryFile null and sortOrder 0, the steps give 527, then
                // 16337, then 506447.
                int hash = 17;
                hash = hash * 31 + (m_moduleType == null ? 0 : m_moduleType.GetHashCode());
                hash = hash * 31 + m_sortOrder.GetHashCode();
                hash = hash * 31 + (m_libraryFile == null ? 0 : m_libraryFile.GetHashCode());
                return hash;
            }
        }
        #endregion
        
        #region Getters and Setters
        public int moduleId {
            get {
                return m_moduleId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerModule), "m_moduleId", value);
                m_moduleId = value;
                // Modify runs after every accepted set, even when the value is unchanged.
                Modify();
            }
        }
        
        public int pipelineId {
            get {
                return m_pipelineId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerModule), "m_pipelineId", value);
                m_pipelineId = value;
                Modify();
            }
        }
        
        public string moduleType {
            get {
                return m_moduleType;
            }
            set {
                // Before it is stored, the type code must pass RequiredConstraint and the
                // 10-character maximum.
                ConstraintAttribute.CheckFieldValue(typeof(ServerModule), "m_moduleType", value);
                m_moduleType = value;
                Modify();
            }
        }
        
        public short sortOrder {
            get {
                return m_sortOrder;
            }
            set {
                // m_sortOrder has no range attribute, so RequiredConstraint is the only rule
                // declared for it.
                ConstraintAttribute.CheckFieldValue(typeof(ServerModule), "m_sortOrder", value);
                m_sortOrder = value;
                Modify();
            }
        }
        
        public string libraryFile {
            get {
                return m_libraryFile;
            }
            set {
                // Null clears the path, since m_libraryFile carries no RequiredConstraint.
                ConstraintAttribute.CheckFieldValue(typeof(ServerModule), "m_libraryFile", value);
                m_libraryFile = value;
                Modify();
            }
        }
        #endregion
    }
    #endregion
}
