/*
 * Holds a pipeline's type, its id and reference fields, and an ordered array of server modules,
 * with deep cloning, value equality and change tracking. Each setter runs the field's constraint
 * check, stores the value and calls Modify. AddServerModule grows the array without calling
 * Modify, but isDirty also walks the modules, so it still reflects changes made inside them.
 * Equality looks only at pipelineType and the modules, and the hash uses only pipelineType, so
 * objects that are equal always hash alike.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// A typed pipeline that owns an array of server modules. Cloning, equality and the dirty check
    /// all reach into those modules.
    /// </summary>
    [System.Serializable()]  
    public class ServerPipeline : BusinessObject, ICloneable {
        
        #region Constructor
        /// <summary>
        /// Not compared in Equals or used in GetHashCode.
        /// </summary>
        private int m_pipelineId;
        
        /// <summary>
        /// The setter enforces these attributes through CheckFieldValue.
        /// </summary>
        [RequiredConstraint()] 
        [StringMaxLengthConstraint(10)]
        private string m_pipelineType;
        
        private int m_providerId;
        
        private int m_serverId;
        
        /// <summary>
        /// Null and an empty array are different values: Equals treats a null array and a
        /// zero-length array as unequal.
        /// </summary>
        private ServerModule[] m_modules;
        
        public ServerPipeline() {
            // Int32.MinValue marks the provider and server references as unset.
            m_providerId = Int32.MinValue;
            m_serverId = Int32.MinValue;
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public virtual object Clone() {
            ServerPipeline copy = new ServerPipeline();
            Clone(copy);
            return copy;
        }
        public void Clone(ServerPipeline copy) {
            // The fields below are written directly rather than through the setters, so no
            // constraint checks run and Modify is not called. The copy keeps the copied state.
            copy.m_state = m_state;
            // Clone fields
            copy.m_pipelineId = (Int32) BusinessObject.SmartClone(m_pipelineId);
            copy.m_pipelineType = (String) BusinessObject.SmartClone(m_pipelineType);
            copy.m_providerId = (Int32) BusinessObject.SmartClone(m_providerId);
            copy.m_serverId = (Int32) BusinessObject.SmartClone(m_serverId);
            // Each module is cloned through SmartClone, so the copy does not share module
            // instances with this pipeline.
            if (m_modules != null) {
                // The copy has the same length and order as the source, including any null slots
                // passed through SmartClone.
                copy.m_modules = new ServerModule[m_modules.Length];
                int i = 0; 
                foreach (ServerModule subObject in m_modules) {
                    copy.m_modules[i] = (ServerModule)BusinessObject.SmartClone(subObject);
                    i++;
                }
            }
            else {
                copy.m_modules = null;
            }
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Requires an exact type match, so an instance of a subclass never equals a
            // ServerPipeline, and a null argument returns false.
            if (other == null || other.GetType() != typeof(ServerPipeline)) {
                return false;
            }
            ServerPipeline cObj = (ServerPipeline) other;
            // Handle Basic Properties
            if (!Object.Equals(m_pipelineType, cObj.m_pipelineType)) {
                return false;
            }
            // Handle Array Properties
            if ((m_modules != null) || (cObj.m_modules != null)) {
                if (m_modules == null) {
                    return false;
                }
                if (cObj.m_modules == null) {
                    return false;
                }
                if (m_modules.Length != cObj.m_modules.Length) {
                    return false;
                }
                // Matches the arrays regardless of order, and each element of the other array can
                // be used only once. For example, [A, A] against [A, B]: the first A takes index
                // 0, the second A cannot reuse it, B is not equal to A, so the result is false.
                // The cost is O(n²) comparisons.
                bool[] matchedModules = new bool[cObj.m_modules.Length];
                foreach (ServerModule subObject in m_modules) {
                    bool foundMatch = false;
                    for (int j = 0; j < cObj.m_modules.Length; j++) {
                        if (!matchedModules[j] && subObject.Equals(cObj.m_modules[j])) {
                            matchedModules[j] = true;
                            foundMatch = true;
                            break;
                        }
                    }
                    if (!foundMatch) {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            // The modules are left out, so reordering them changes neither equality nor the hash.
            return (m_pipelineType == null) ? 0 : m_pipelineType.GetHashCode();
        }
        #endregion
        
        #region Getters and Setters
        public int pipelineId {
            get {
                return m_pipelineId;
            }
            set {
                // If the constraint check throws, the value is not stored and Modify is not
                // called.
                ConstraintAttribute.CheckFieldValue(typeof(ServerPipeline), "m_pipelineId", value);
                m_pipelineId = value;
                Modify();
            }
        }
        
        public string pipelineType {
            get {
                return m_pipelineType;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerPipeline), "m_pipelineType", value);
                m_pipelineType = value;
                Modify();
            }
        }
        
        public int providerId {
            get {
                return m_providerId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerPipeline), "m_providerId", value);
                m_providerId = value;
                Modify();
            }
        }
        
        public int serverId {
            get {
                return m_serverId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerPipeline), "m_serverId", value);
                m_serverId = value;
                Modify();
            }
        }
        
        public ServerModule[] modules {
            get {
                return m_modules;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(ServerPipeline), "m_modules", value);
                // Stores the caller's array reference itself, so later writes to that array show
                // up here without another Modify call.
                m_modules = value;
                Modify();
            }
        }
        #endregion
        
        #region State Accessors and Utilities
        /// <summary>
        /// The pipeline counts as dirty when any of its modules is dirty.
        /// </summary>
        public override bool isDirty() {
            // The pipeline's own state is checked first. The modules are scanned only if that
            // reports clean.
            if (base.isDirty()) { 
                return true;
            }
            if (modules != null) {
                foreach (ServerModule subObject in modules) {
                    if (subObject.isDirty()) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Clears the modules as well, so isDirty returns false afterwards.
        /// </summary>
        public override void SetUnmodifiedState() {
            // The base state is cleared before the modules, and a null module array is skipped.
            base.SetUnmodifiedState();
            if (modules != null) {
                foreach (ServerModule subObject in modules) {
                    subObject.SetUnmodifiedState();
                }
            }
        }
        
        /// <summary>
        /// Appends by reallocating an array one element longer. Unlike the modules setter, this
        /// does not call Modify.
        /// </summary>
        public void AddServerModule(ServerModule newItem) {
            Type declaringType = typeof(ServerPipeline);
            // The constraint check happens before anything changes, so a rejected item leaves the
            // array as it was.
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, declaringType, "m_modules", newItem);
            if (m_modules == null) {
                m_modules = new ServerModule[1];
                m_modules[0] = newItem;
                return;
            }
            // Existing modules keep their positions and the new one goes last. For example, with
            // two modules the new array has length 3 and newItem lands at index 2.
            ServerModule[] tempArray = new ServerModule[m_modules.Length + 1];
            int i = 0;
            foreach (ServerModule element in m_modules) {
                tempArray[i] = element;
                i++;
            }
            tempArray[tempArray.Length - 1] = newItem;
            m_modules = tempArray;
        }
        #endregion
    }
    #endregion
}
