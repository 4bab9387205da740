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
            // Any two instances of exactly this type are equal, whatever their base fields hold.
            if (other.GetType() != typeof(CustomProviderModule)) {
                return false;
            }
            CustomProviderModule cObj = (CustomProviderModule) other;
            return true;
        }
        #endregion
        
        #region GetHashCode
        /// <summary>Calculates a hash code for this object.</summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        #endregion
    }
    #endregion
}
