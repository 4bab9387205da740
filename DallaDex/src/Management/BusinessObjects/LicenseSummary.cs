/*
 * Holds the same scalar license fields as License, with the same attributes and sentinels but no
 * user-key array; LicenseGroup keeps these in its license list. Setters check the new value
 * against the field's attributes, store it and call Modify. Clone copies base state and every
 * field through SmartClone, and Equals and GetHashCode use the descriptive fields only, leaving
 * out both ids. The class has no child objects and does not override isDirty or
 * SetUnmodifiedState.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Common;
using Common.Constraints;


namespace DallaDex.Management.BusinessObjects
{
	[Serializable]
	public class LicenseSummary : BusinessObject, ICloneable
	{
		/// <summary>
		/// The setters below pass these field names as strings, so the names must match these
		/// declarations exactly.
		/// </summary>
		[ RequiredConstraint()  ]
		private int m_licGroupId;
		private int m_licId;
		[ StringMaxLengthConstraint(64)  , RequiredConstraint()  ]
		private string m_description;
		[ RequiredConstraint() , StringMaxLengthConstraint(10)  ]
		private string m_licType;
		[ StringMaxLengthConstraint(512)  ]
		private string m_licKey;
		[ RequiredConstraint() , DefaultValue(true)  ]
		private bool m_enabled;
		private DateTime m_expiryDate;
		/// <summary>
		/// The declared range is 1 to 32767, and the constructor starts this field at -32768, which
		/// is outside it.
		/// </summary>
		[ IntegerRangeConstraint(1, 32767)  ]
		private short m_daysValid;
		[ IntegerRangeConstraint(1, 32767)  ]
		private int m_totalQty;
		/// <summary>
		/// Unlike totalQty, this field has no range attribute; it starts at Int32.MinValue.
		/// </summary>
		private int m_availQty;
		[ IntegerRangeConstraint(0, 32767)  ]
		private short m_minTime;
		/// <summary>
		/// The upper bound is Int32.MaxValue, while minTime is a short capped at 32767.
		/// </summary>
		[ IntegerRangeConstraint(1, 2147483647)  ]
		private int m_maxTime;

		//
		// Constructor
		//
		
		public LicenseSummary()
		{
		    this.m_licKey = null;
		    // The unset date and numbers start at their type's minimum before defaults are
		    // applied.
		    this.m_expiryDate = DateTime.MinValue;
		    this.m_daysValid = Int16.MinValue;
		    this.m_totalQty = Int32.MinValue;
		    this.m_availQty = Int32.MinValue;
		    this.m_minTime = Int16.MinValue;
		    this.m_maxTime = Int32.MinValue;
		    // This is applied last, so any default it writes, such as the one declared on
		    // m_enabled, is not overwritten by the assignments above.
		    DefaultValue.ApplyFieldDefaults(this);
		}

		//
		// Public methods for ICloneable
		//
		
		public virtual object Clone()
		{
		    // The constructor runs first, and Clone(LicenseSummary) then overwrites all fields.
		    LicenseSummary returnObj = new LicenseSummary();
		    Clone(returnObj);
		    return returnObj;
		}

		//
		// Clone BusinessObjectDerived
		//
		
		public void Clone(LicenseSummary copy)
		{
		    // There are no arrays to rebuild, so each field is a single SmartClone call.
		    copy.m_state = m_state;
		    copy.m_licGroupId = (int) BusinessObject.SmartClone(this.m_licGroupId);
		    copy.m_licId = (int) BusinessObject.SmartClone(this.m_licId);
		    copy.m_description = (string) BusinessObject.SmartClone(this.m_description);
		    copy.m_licType = (string) BusinessObject.SmartClone(this.m_licType);
		    copy.m_licKey = (string) BusinessObject.SmartClone(this.m_licKey);
		    copy.m_enabled = (bool) BusinessObject.SmartClone(this.m_enabled);
		    copy.m_expiryDate = (DateTime) BusinessObject.SmartClone(this.m_expiryDate);
		    copy.m_daysValid = (short) BusinessObject.SmartClone(this.m_daysValid);
		    copy.m_totalQty = (int) BusinessObject.SmartClone(this.m_totalQty);
		    copy.m_availQty = (int) BusinessObject.SmartClone(this.m_availQty);
		    copy.m_minTime = (short) BusinessObject.SmartClone(this.m_minTime);
		    copy.m_maxTime = (int) BusinessObject.SmartClone(this.m_maxTime);
		}

		//
		// Public methods for equality
		//
		public override bool Equals(object other)
		{
		    // Only an object of exactly this type can compare equal.
		    if (other == null || other.GetType() != typeof(LicenseSummary))
		    {
		        return false;
		    }
		    LicenseSummary otherData = (LicenseSummary) other;
		    // licGroupId and licId are not compared, so summaries that differ only in those ids
		    // count as equal. LicenseGroup.Equals uses this method to match its list entries.
		    if (!Object.Equals(this.m_description, otherData.m_description))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_licType, otherData.m_licType))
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
		    if (!Object.Equals(this.m_daysValid, otherData.m_daysValid))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_totalQty, otherData.m_totalQty))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_availQty, otherData.m_availQty))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_minTime, otherData.m_minTime))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_maxTime, otherData.m_maxTime))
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
		    // This is the same fold as in License over the same ten fields in the same order, so a
		    // License and a LicenseSummary with equal fields hash alike, even though Equals never
		    // calls them equal across types.
		    unchecked
		    {
		        int hash = 17;
		        hash = hash * 31 + (m_description == null ? 0 : m_description.GetHashCode());
		        hash = hash * 31 + (m_licType == null ? 0 : m_licType.GetHashCode());
		        hash = hash * 31 + (m_licKey == null ? 0 : m_licKey.GetHashCode());
		        hash = hash * 31 + m_enabled.GetHashCode();
		        hash = hash * 31 + m_expiryDate.GetHashCode();
		        hash = hash * 31 + m_daysValid.GetHashCode();
		        hash = hash * 31 + m_totalQty.GetHashCode();
		        hash = hash * 31 + m_availQty.GetHashCode();
		        hash = hash * 31 + m_minTime.GetHashCode();
		        hash = hash * 31 + m_maxTime.GetHashCode();
		        return hash;
		    }
		}

		//
		// Public properties
		//
		public int licGroupId
		{
		    get { return this.m_licGroupId; }
		    set { 
		        // Each setter checks the value, stores it, then calls Modify.
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_licGroupId", value); 
		        this.m_licGroupId = value; 
		        Modify(); 
		    }
		}

		public int licId
		{
		    get { return this.m_licId; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_licId", value); 
		        this.m_licId = value; 
		        Modify(); 
		    }
		}

		public string description
		{
		    get { return this.m_description; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_description", value); 
		        this.m_description = value; 
		        Modify(); 
		    }
		}

		public string licType
		{
		    get { return this.m_licType; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_licType", value); 
		        this.m_licType = value; 
		        Modify(); 
		    }
		}

		public string licKey
		{
		    get { return this.m_licKey; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_licKey", value); 
		        this.m_licKey = value; 
		        Modify(); 
		    }
		}

		public bool enabled
		{
		    get { return this.m_enabled; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_enabled", value); 
		        this.m_enabled = value; 
		        Modify(); 
		    }
		}

		public DateTime expiryDate
		{
		    get { return this.m_expiryDate; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_expiryDate", value); 
		        this.m_expiryDate = value; 
		        Modify(); 
		    }
		}

		public short daysValid
		{
		    get { return this.m_daysValid; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_daysValid", value); 
		        this.m_daysValid = value; 
		        Modify(); 
		    }
		}

		public int totalQty
		{
		    get { return this.m_totalQty; }
		    set { 
		        // The value is checked against the 1 to 32767 range on m_totalQty, even though the
		        // field is an int.
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_totalQty", value); 
		        this.m_totalQty = value; 
		        Modify(); 
		    }
		}

		public int availQty
		{
		    get { return this.m_availQty; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_availQty", value); 
		        this.m_availQty = value; 
		        Modify(); 
		    }
		}

		public short minTime
		{
		    get { return this.m_minTime; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_minTime", value); 
		        this.m_minTime = value; 
		        Modify(); 
		    }
		}

		public int maxTime
		{
		    get { return this.m_maxTime; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseSummary), "m_maxTime", value); 
		        this.m_maxTime = value; 
		        Modify(); 
		    }
		}

	}
}
