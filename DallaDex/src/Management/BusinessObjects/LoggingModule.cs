/*
 * Holds the logging settings of one server module: log method, level, consume flag, log file and
 * data source id. Each setter checks the new value against the field's constraint attributes,
 * stores it and then calls Modify. Clone copies the base-class fields first and then the fields
 * declared here. Equals and GetHashCode both use the same six fields declared here, so objects
 * that compare equal also get equal hash codes.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// A server module with logging settings. It declares its own m_moduleId, which hides the base
    /// field of the same name.
    /// </summary>
    [System.Serializable()]  
    public class LoggingModule : ServerModule {
        
        #region Constructor
        [RequiredConstraint()]
        private int m_moduleId;
        
        /// <summary>
        /// The log method is required and can be at most 10 characters long.
        /// </summary>
        [StringMaxLengthConstraint(10)] 
        [RequiredConstraint()]
        private string m_logMethod;
        
        /// <summary>
        /// A byte field with no range attribute, so any value from 0 to 255 passes the setter's
        /// check.
        /// </summary>
        [RequiredConstraint()]
        private byte m_logLevel;
        
        [RequiredConstraint()]
        private bool m_consume;
        
        /// <summary>
        /// Optional and can be up to 512 characters long; the constructor sets it to null.
        /// </summary>
        [StringMaxLengthConstraint(512)]
        private string m_logFile;
        
        /// <summary>
        /// This field has no constraint attributes, so any int is accepted, including the
        /// Int32.MinValue marker that means unset.
        /// </summary>
        private int m_dataSourceId;
        
        public LoggingModule() {
            m_logFile = null;
            // Int32.MinValue marks the data source as unset.
            m_dataSourceId = Int32.MinValue;
            // None of the fields declared here has a DefaultValue attribute, so the values set
            // above are left as they are.
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public override object Clone() {
            // Starts from a freshly constructed module and fills it through the typed overload
            // below.
            LoggingModule copy = new LoggingModule();
            Clone(copy);
            return copy;
        }
        public void Clone(LoggingModule copy) {
            // The state is set here and again inside the base Clone, with the same value both
            // times.
            copy.m_state = m_state;
            // Clone base type
            base.Clone((DallaDex.Management.BusinessObjects.ServerModule) copy);
            // Clone fields
            copy.m_moduleId = (Int32) BusinessObject.SmartClone(m_moduleId);
            copy.m_logMethod = (String) BusinessObject.SmartClone(m_logMethod);
            copy.m_logLevel = (Byte) BusinessObject.SmartClone(m_logLevel);
            copy.m_consume = (Boolean) BusinessObject.SmartClone(m_consume);
            copy.m_logFile = (String) BusinessObject.SmartClone(m_logFile);
            // The Int32.MinValue marker is copied like any other value, so an unset data source is
            // still unset in the copy.
            copy.m_dataSourceId = (Int32) BusinessObject.SmartClone(m_dataSourceId);
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // The check does not defer to the base Equals, so the base module type, sortOrder and
            // library file are not compared here.
            if (other == null || other.GetType() != typeof(LoggingModule)) {
                return false;
            }
            // The module id is part of equality, so two modules that differ only in moduleId
            // compare unequal.
            LoggingModule cObj = (LoggingModule) other;
            // Handle Basic Properties
            if (!m_moduleId.Equals(cObj.m_moduleId)) {
                return false;
            }
            if (!Object.Equals(m_logMethod, cObj.m_logMethod)) {
                return false;
            }
            if (!m_logLevel.Equals(cObj.m_logLevel)) {
                return false;
            }
            if (!m_consume.Equals(cObj.m_consume)) {
                return false;
            }
            if (!Object.Equals(m_logFile, cObj.m_logFile)) {
                return false;
            }
            // Two modules whose data sources are both unset hold Int32.MinValue and compare equal
            // on this field.
            if (!m_dataSourceId.Equals(cObj.m_dataSourceId)) {
                return false;
            }
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            // Unchecked lets the multiply-and-add wrap around on overflow instead of throwing in a
            // checked build; a null string adds 0 to the hash.
            unchecked {
                int hash = 17;
                hash = hash * 31 + m_moduleId.GetHashCode();
                hash = hash * 31 + (m_logMethod == null ? 0 : m_logMethod.GetHashCode());
                hash = hash * 31 + m_logLevel.GetHashCode();
                hash = hash * 31 + m_consume.GetHashCode();
                hash = hash * 31 + (m_logFile == null ? 0 : m_logFile.GetHashCode());
                hash = hash * 31 + m_dataSourceId.GetHashCode();
                return hash;
            }
        }
        #endregion
        
        #region Getters and Setters
        /// <summary>
        /// This hides ServerModule.moduleId. A caller holding a ServerModule reference reads and
        /// writes the base field instead.
        /// </summary>
        public int moduleId {
            get {
                return m_moduleId;
            }
            set {
                // Only this class's own m_moduleId is checked and written. If the check rejects
                // the value, the field and the dirty state stay unchanged.
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
        
        public string logMethod {
            get {
                return m_logMethod;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_logMethod", value);
                m_logMethod = value;
                Modify();
            }
        }
        
        public byte logLevel {
            get {
                return m_logLevel;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_logLevel", value);
                m_logLevel = value;
                Modify();
            }
        }
        
        public bool consume {
            get {
                return m_consume;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_consume", value);
                m_consume = value;
                Modify();
            }
        }
        
        public string logFile {
            get {
                return m_logFile;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_logFile", value);
                m_logFile = value;
                Modify();
            }
        }
        
        public int dataSourceId {
            get {
                return m_dataSourceId;
            }
            set {
                // With no attributes on the field, this check never rejects a value, so callers
                // can store any int here, including the unset marker.
                ConstraintAttribute.CheckFieldValue(typeof(LoggingModule), "m_dataSourceId", value);
                m_dataSourceId = value;
                Modify();
            }
        }
        #endregion
    }
    #endregion
}
