namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// A provider module with no fields beyond those of ProviderModule.
    /// </summary>
    [System.Serializable()]  
    public class CustomProviderModule : ProviderModule {
        
        #region Constructor
        public CustomProviderModule() {
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Visitor
        public override void Accept(IProviderModuleVisitor visitor) {
            visitor.Visit(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public override object Clone() {
            CustomProviderModule copy = new CustomProviderModule();
            Clone(copy);
            return copy;
        }
        public void Clone(CustomProviderModule copy) {
            // Copies the tracking state first, then the base fields, which are the only data this
            // type has.
            copy.m_state = m_state;
            // Clone base type
            base.Clone((DallaDex.Management.BusinessObjects.ProviderModule) copy);
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Two instances of exactly this type are equal when their base fields are equal.
            if (other == null || other.GetType() != typeof(CustomProviderModule)) {
                return false;
            }
            CustomProviderModule cObj = (CustomProviderModule) other;
            // ProviderModule.Equals accepts only its own exact type, so the base fields are
            // compared here through their properties.
            return Object.Equals(moduleType, cObj.moduleType)
                && Object.Equals(sortOrder, cObj.sortOrder)
                && Object.Equals(libraryFile, cObj.libraryFile);
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            unchecked {
                int hash = 17;
                hash = hash * 31 + (moduleType == null ? 0 : moduleType.GetHashCode());
                hash = hash * 31 + sortOrder.GetHashCode();
                hash = hash * 31 + (libraryFile == null ? 0 : libraryFile.GetHashCode());
                return hash;
            }
        }
        #endregion
    }
    #endregion
}
