/*
 * Describes an authentication provider module on top of the ProviderModule base, with a timeout,
 * optional anonymous credentials, a domain id and an array of AuthenticationMethod entries.
 * Setters run the constraint check for their named field, store the value and call Modify, while
 * AddAuthenticationMethod grows the array one element at a time. Dirty tracking and resetting to
 * the unmodified state cascade from the module to each method entry. Clone copies the base, the
 * scalar fields and every entry into a new array. Equals compares the scalar fields and treats the
 * method arrays as unordered collections.
 */
namespace DallaDex.Management.BusinessObjects {
    using System;
    using Common;
    using Common.Constraints;
    
    
    #region BusinessObject Definition and Implementation
    [System.Serializable()]  
    public class AuthenticationModule : ProviderModule {
        
        #region Constructor
        [RequiredConstraint()]
        private int m_moduleId;
        
        [RequiredConstraint()]
        private short m_authTimeout;
        
        [StringMaxLengthConstraint(256)]
        private string m_anonymUsername;
        
        [StringMaxLengthConstraint(128)]
        private string m_anonymPassword;
        
        private int m_domainId;
        
        /// <summary>
        /// This stays null until a method is added or the property is set. Equals treats null and
        /// an empty array as different.
        /// </summary>
        private AuthenticationMethod[] m_authMethods;
        
        /// <summary>
        /// The anonymous credentials start as null and the domain id as Int32.MinValue, and
        /// ApplyFieldDefaults runs after these assignments.
        /// </summary>
        public AuthenticationModule() {
            m_anonymUsername = null;
            m_anonymPassword = null;
            m_domainId = Int32.MinValue;
            DefaultValue.ApplyFieldDefaults(this);
        }
        #endregion
        
        #region Visitor
        /// <summary>
        /// The call binds to the visitor overload for AuthenticationModule at compile time, so each
        /// subclass overrides Accept to reach its own Visit.
        /// </summary>
        public override void Accept(IProviderModuleVisitor visitor) {
            visitor.Visit(this);
        }
        #endregion
        
        #region Cloneable
        /// <summary>Aggressively replicates this object.</summary>
        public override object Clone() {
            AuthenticationModule copy = new AuthenticationModule();
            Clone(copy);
            return copy;
        }
        public void Clone(AuthenticationModule copy) {
            // The state comes from this object, and ProviderModule's Clone then copies the base
            // fields into the same copy.
            copy.m_state = m_state;
            // Clone base type
            base.Clone((DallaDex.Management.BusinessObjects.ProviderModule) copy);
            // Clone fields
            copy.m_moduleId = (Int32) BusinessObject.SmartClone(m_moduleId);
            copy.m_authTimeout = (Int16) BusinessObject.SmartClone(m_authTimeout);
            copy.m_anonymUsername = (String) BusinessObject.SmartClone(m_anonymUsername);
            copy.m_anonymPassword = (String) BusinessObject.SmartClone(m_anonymPassword);
            copy.m_domainId = (Int32) BusinessObject.SmartClone(m_domainId);
            // The copy always gets its own new array, so the two objects never share one array
            // instance. A null array stays null.
            if (m_authMethods != null) {
                copy.m_authMethods = new AuthenticationMethod[m_authMethods.Length];
                int i = 0; 
                foreach (AuthenticationMethod subObject in m_authMethods) {
                    copy.m_authMethods[i] = (AuthenticationMethod)BusinessObject.SmartClone(subObject);
                    i++;
                }
            }
            else {
                copy.m_authMethods = null;
            }
        }
        #endregion
        
        #region Equals
        public override bool Equals(Object other) {
            // Only an exact type match can be equal, so a subclass instance never equals a base
            // instance. A null argument returns false.
            if (other == null || other.GetType() != typeof(AuthenticationModule)) {
                return false;
            }
            AuthenticationModule cObj = (AuthenticationModule) other;
            // Handle Basic Properties
            if (!m_authTimeout.Equals(cObj.m_authTimeout)) {
                return false;
            }
            if (!Object.Equals(m_anonymUsername, cObj.m_anonymUsername)) {
                return false;
            }
            if (!Object.Equals(m_anonymPassword, cObj.m_anonymPassword)) {
                return false;
            }
            if (!m_domainId.Equals(cObj.m_domainId)) {
                return false;
            }
            // Handle Array Properties
            if ((m_authMethods != null) || (cObj.m_authMethods != null)) {
                if (m_authMethods == null) {
                    return false;
                }
                if (cObj.m_authMethods == null) {
                    return false;
                }
                if (m_authMethods.Length != cObj.m_authMethods.Length) {
                    return false;
                }
                // Each entry here must claim a distinct, unclaimed entry of the other array, so
                // order does not matter but duplicates must match in number. For example, [A, B]
                // equals [B, A]. [A, A] against [A, B] fails, because the second A finds the only
                // A already claimed. Entries compare by their method string alone.
                bool[] matchedAuthMethods = new bool[cObj.m_authMethods.Length];
                foreach (AuthenticationMethod subObject in m_authMethods) {
                    bool foundMatch = false;
                    for (int j = 0; j < cObj.m_authMethods.Length; j++) {
                        if (!matchedAuthMethods[j] && subObject.Equals(cObj.m_authMethods[j])) {
                            matchedAuthMethods[j] = true;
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
            // This combines the same scalar fields that Equals compares, multiplying by 31 at each
            // step and letting overflow wrap. The method array is left out, which still keeps
            // equal objects on equal hashes.
            unchecked {
                int hash = 17;
                hash = hash * 31 + m_authTimeout.GetHashCode();
                hash = hash * 31 + (m_anonymUsername == null ? 0 : m_anonymUsername.GetHashCode());
                hash = hash * 31 + (m_anonymPassword == null ? 0 : m_anonymPassword.GetHashCode());
                hash = hash * 31 + m_domainId.GetHashCode();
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
                // The string must match the private field name exactly, because the check is keyed
                // by that name. The value is stored only after the check returns.
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_moduleId", value);
                m_moduleId = value;
                Modify();
            }
        }
        
        public short authTimeout {
            get {
                return m_authTimeout;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_authTimeout", value);
                m_authTimeout = value;
                Modify();
            }
        }
        
        public string anonymUsername {
            get {
                return m_anonymUsername;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_anonymUsername", value);
                m_anonymUsername = value;
                Modify();
            }
        }
        
        public string anonymPassword {
            get {
                return m_anonymPassword;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_anonymPassword", value);
                m_anonymPassword = value;
                Modify();
            }
        }
        
        public int domainId {
            get {
                return m_domainId;
            }
            set {
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_domainId", value);
                m_domainId = value;
                Modify();
            }
        }
        
        public AuthenticationMethod[] authMethods {
            get {
                return m_authMethods;
            }
            set {
                // The array reference is stored as given, not copied, so later changes to the
                // caller's array show through this property.
                ConstraintAttribute.CheckFieldValue(typeof(AuthenticationModule), "m_authMethods", value);
                m_authMethods = value;
                Modify();
            }
        }
        #endregion
        
        #region State Accessors and Utilities
        /// <summary>
        /// The module is dirty if the base reports a change or any method entry does, so editing an
        /// entry directly marks the module dirty even when none of the module's own setters ran.
        /// </summary>
        public override bool isDirty() {
            if (base.isDirty()) { 
                return true;
            }
            if (authMethods != null) {
                foreach (AuthenticationMethod subObject in authMethods) {
                    if (subObject.isDirty()) {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// The base state is reset first and then each entry, so the entries no longer hold isDirty
        /// at true.
        /// </summary>
        public override void SetUnmodifiedState() {
            base.SetUnmodifiedState();
            if (authMethods != null) {
                foreach (AuthenticationMethod subObject in authMethods) {
                    subObject.SetUnmodifiedState();
                }
            }
        }
        
        /// <summary>
        /// The add is checked against the array constraints before anything changes. The array is
        /// then rebuilt one slot longer each time: with two entries, a three-slot array is made,
        /// the old entries go to slots 0 and 1, and newItem goes to slot 2.
        /// </summary>
        public void AddAuthenticationMethod(AuthenticationMethod newItem) {
            Type declaringType = typeof(AuthenticationModule);
            ArrayConstraintAttribute.CheckFieldArrayAdd(this, declaringType, "m_authMethods", newItem);
            if (m_authMethods == null) {
                m_authMethods = new AuthenticationMethod[1];
                m_authMethods[0] = newItem;
                return;
            }
            AuthenticationMethod[] tempArray = new AuthenticationMethod[m_authMethods.Length + 1];
            int i = 0;
            foreach (AuthenticationMethod element in m_authMethods) {
                tempArray[i] = element;
                i++;
            }
            tempArray[tempArray.Length - 1] = newItem;
            m_authMethods = tempArray;
        }
        #endregion
    }
    #endregion
}
