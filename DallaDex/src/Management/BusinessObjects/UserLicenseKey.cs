/*
 * Holds one user's key under a license, identified by a user reference and a domain id, as a
 * validated, change-tracked business object. Setters check the value against the field's
 * attributes, store it and call Modify. Clone copies base state and every field through
 * SmartClone. Equals and GetHashCode cover every field except the two ids, and License uses this
 * Equals to match its user lists.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Common;
using Common.Constraints;


namespace DallaDex.Management.BusinessObjects
{
	[Serializable]
	public class UserLicenseKey : BusinessObject, ICloneable
	{
		/// <summary>
		/// Like m_licId, this field is neither compared nor hashed.
		/// </summary>
		private int m_userLicKey;
		[ RequiredConstraint()  ]
		private int m_licId;
		[ StringMaxLengthConstraint(256) , RequiredConstraint()  ]
		private string m_userRef;
		[ RequiredConstraint()  ]
		private int m_domainId;
		[ StringMaxLengthConstraint(512)  ]
		private string m_licKey;
		[ RequiredConstraint() , DefaultValue(true)  ]
		private bool m_enabled;
		private DateTime m_expiryDate;
		/// <summary>
		/// The range is 0 to Int32.MaxValue, and the constructor starts this field at
		/// Int32.MinValue, which is outside that range.
		/// </summary>
		[ IntegerRangeConstraint(0, 2147483647)  ]
		private int m_timeLeft;
		/// <summary>
		/// These two names carry no constraint attributes, yet both take part in Equals and
		/// GetHashCode.
		/// </summary>
		private string m_displayName;
		private string m_samName;

		//
		// Constructor
		//
		
		public UserLicenseKey()
		{
		    // Only licKey, expiryDate and timeLeft get starting values here before defaults are
		    // applied.
		    this.m_licKey = null;
		    this.m_expiryDate = DateTime.MinValue;
		    this.m_timeLeft = Int32.MinValue;
		    // This runs last, so the defaults it writes, such as the one on m_enabled, are not
		    // overwritten by the assignments above.
		    DefaultValue.ApplyFieldDefaults(this);
		}

		//
		// Public methods for ICloneable
		//
		
		public virtual object Clone()
		{
		    // The constructor runs first, and Clone(UserLicenseKey) then overwrites every field.
		    UserLicenseKey returnObj = new UserLicenseKey();
		    Clone(returnObj);
		    return returnObj;
		}

		//
		// Clone BusinessObjectDerived
		//
		
		public void Clone(UserLicenseKey copy)
		{
		    // The base state is carried over along with the fields.
		    copy.m_state = m_state;
		    copy.m_userLicKey = (int) BusinessObject.SmartClone(this.m_userLicKey);
		    copy.m_licId = (int) BusinessObject.SmartClone(this.m_licId);
		    copy.m_userRef = (string) BusinessObject.SmartClone(this.m_userRef);
		    copy.m_domainId = (int) BusinessObject.SmartClone(this.m_domainId);
		    copy.m_licKey = (string) BusinessObject.SmartClone(this.m_licKey);
		    copy.m_enabled = (bool) BusinessObject.SmartClone(this.m_enabled);
		    copy.m_expiryDate = (DateTime) BusinessObject.SmartClone(this.m_expiryDate);
		    copy.m_timeLeft = (int) BusinessObject.SmartClone(this.m_timeLeft);
		    copy.m_displayName = (string) BusinessObject.SmartClone(this.m_displayName);
		    copy.m_samName = (string) BusinessObject.SmartClone(this.m_samName);
		}

		//
		// Public methods for equality
		//
		public override bool Equals(object other)
		{
		    // Only an object of exactly this type can compare equal.
		    if (other == null || other.GetType() != typeof(UserLicenseKey))
		    {
		        return false;
		    }
		    UserLicenseKey otherData = (UserLicenseKey) other;
		    // m_userLicKey and m_licId are skipped, so keys with the same user, domain and values
		    // under different ids compare equal. In License's list matching, either one can then
		    // claim the other's slot.
		    if (!Object.Equals(this.m_userRef, otherData.m_userRef))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_domainId, otherData.m_domainId))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_licKey, otherData.m_licKey))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_enabled, otherData.m_enabled))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_expiryDate, otherData.m_expiryDate))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_timeLeft, otherData.m_timeLeft))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_displayName, otherData.m_displayName))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_samName, otherData.m_samName))
		    {
		        return false;
		    }
		    return true;
		}

		//
		// Public methods for object
		//
		
		public override int GetHashCode()
		{
		    // unchecked lets the running product wrap on overflow instead of throwing.
		    unchecked
		    {
		        // The fold hashes the same eight fields Equals compares, in the same order. For
		        // example, a null userRef gives 17*31+0 = 527, then a domainId of 2 gives 527*31+2
		        // = 16339.
		        int hash = 17;
		        hash = hash * 31 + (m_userRef == null ? 0 : m_userRef.GetHashCode());
		        hash = hash * 31 + m_domainId.GetHashCode();
		        hash = hash * 31 + (m_licKey == null ? 0 : m_licKey.GetHashCode());
		        hash = hash * 31 + m_enabled.GetHashCode();
		        hash = hash * 31 + m_expiryDate.GetHashCode();
		        hash = hash * 31 + m_timeLeft.GetHashCode();
		        hash = hash * 31 + (m_displayName == null ? 0 : m_displayName.GetHashCode());
		        hash = hash * 31 + (m_samName == null ? 0 : m_samName.GetHashCode());
		        return hash;
		    }
		}

		//
		// Public properties
		//
		public int userLicKey
		{
		    get { return this.m_userLicKey; }
		    set { 
		        // Each setter checks the value against the named field's attributes, stores it,
		        // then calls Modify.
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_userLicKey", value); 
		        this.m_userLicKey = value; 
		        Modify(); 
		    }
		}

		public int licId
		{
		    get { return this.m_licId; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_licId", value); 
		        this.m_licId = value; 
		        Modify(); 
		    }
		}

		public string userRef
		{
		    get { return this.m_userRef; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_userRef", value); 
		        this.m_userRef = value; 
		        Modify(); 
		    }
		}

		public int domainId
		{
		    get { return this.m_domainId; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_domainId", value); 
		        this.m_domainId = value; 
		        Modify(); 
		    }
		}

		public string licKey
		{
		    get { return this.m_licKey; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_licKey", value); 
		        this.m_licKey = value; 
		        Modify(); 
		    }
		}

		public bool enabled
		{
		    get { return this.m_enabled; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_enabled", value); 
		        this.m_enabled = value; 
		        Modify(); 
		    }
		}

		public DateTime expiryDate
		{
		    get { return this.m_expiryDate; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_expiryDate", value); 
		        this.m_expiryDate = value; 
		        Modify(); 
		    }
		}

		public int timeLeft
		{
		    get { return this.m_timeLeft; }
		    set { 
		        // The value is checked against 0 to Int32.MaxValue, so any negative value falls
		        // outside the declared range.
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_timeLeft", value); 
		        this.m_timeLeft = value; 
		        Modify(); 
		    }
		}

		public string displayName
		{
		    get { return this.m_displayName; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_displayName", value); 
		        this.m_displayName = value; 
		        Modify(); 
		    }
		}

		public string samName
		{
		    get { return this.m_samName; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(UserLicenseKey), "m_samName", value); 
		        this.m_samName = value; 
		        Modify(); 
		    }
		}

	}
}
