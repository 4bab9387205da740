namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    
    
    #region BusinessObject Definition and Implementation
    /// <summary>
    /// Carries no fields of its own. Everything it holds lives in ProviderModule.
    /// </summary>
    [System.Serializable()]  
    public class AuthorizationModule : ProviderModule {
        
        #region Constructor
        public AuthorizationModule() {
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
            AuthorizationModule copy = new AuthorizationModule();
            Clone(copy);
            return copy;
        }
        public void Clone(AuthorizationModule copy) {
            // Copies the tracking state first, then the base fields, which are the only data this
            // type has.
            copy.m_state = m_state;
            // Clone base type
            base.Clone((DallaDex.Management.BusinessObjects.ProviderModule) copy);
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Any two instances of exactly this type are equal, since it has no fields of its own
            // to compare.
            if (other.GetType() != typeof(AuthorizationModule)) {
                return false;
            }
            AuthorizationModule cObj = (AuthorizationModule) other;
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
