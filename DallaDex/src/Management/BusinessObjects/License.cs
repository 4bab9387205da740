/*
 * Holds one license record as a validated, change-tracked business object, together with the
 * per-user keys issued under it. Every property setter passes the new value to
 * ConstraintAttribute.CheckFieldValue under the field's name, stores it and calls Modify, so the
 * attributes on the fields drive validation. Clone builds a fresh instance through the
 * constructor, then copies base state, scalars and the user array through SmartClone. Equals and
 * GetHashCode use the descriptive fields and leave out both ids, while isDirty and
 * SetUnmodifiedState reach down into each held UserLicenseKey.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Common;
using Common.Constraints;


namespace DallaDex.Management.BusinessObjects
{
	[Serializable]
	public class License : BusinessObject, ICloneable
	{
		/// <summary>
		/// The setters and AddUserLicenseKey name these fields by string, so renaming a field also
		/// means changing the string that refers to it.
		/// </summary>
		[ RequiredConstraint()  ]
		private int m_licGroupId;
		private int m_licId;
		[ StringMaxLengthConstraint(64) , RequiredConstraint()  ]
		private string m_description;
		[ StringMaxLengthConstraint(10) , RequiredConstraint()  ]
		private string m_licType;
		[ StringMaxLengthConstraint(512)  ]
		private string m_licKey;
		[ DefaultValue(true) , RequiredConstraint()  ]
		private bool m_enabled;
		private DateTime m_expiryDate;
		/// <summary>
		/// The declared range is 1 to 32767, while the constructor starts this field at
		/// Int16.MinValue (-32768), a value outside that range.
		/// </summary>
		[ IntegerRangeConstraint(1, 32767)  ]
		private short m_daysValid;
		/// <summary>
		/// The field is an int, but its declared range stops at 32767.
		/// </summary>
		[ IntegerRangeConstraint(1, 32767)  ]
		private int m_totalQty;
		private int m_availQty;
		[ IntegerRangeConstraint(0, 32767)  ]
		private short m_minTime;
		/// <summary>
		/// The upper bound is Int32.MaxValue, while minTime is a short capped at 32767.
		/// </summary>
		[ IntegerRangeConstraint(1, 2147483647)  ]
		private int m_maxTime;
		/// <summary>
		/// This is null until a key is added or the array is set. Equals keeps null distinct from
		/// an empty array, and the other methods skip a null array.
		/// </summary>
		private UserLicenseKey[] m_users;

		//
		// Constructor
		//
		
		public License()
		{
		    this.m_licKey = null;
		    // Each optional date and number starts at its type's minimum. For example, daysValid
		    // starts at -32768 and maxTime at -2147483648, and the range attributes above exclude
		    // both.
		    this.m_expiryDate = DateTime.MinValue;
		    this.m_daysValid = Int16.MinValue;
		    this.m_totalQty = Int32.MinValue;
		    this.m_availQty = Int32.MinValue;
		    this.m_minTime = Int16.MinValue;
		    this.m_maxTime = Int32.MinValue;
		    // This runs after the assignments above, so any default it writes is not overwritten
		    // by them; m_enabled carries DefaultValue(true).
		    DefaultValue.ApplyFieldDefaults(this);
		}

		//
		// Public methods for ICloneable
		//
		
		public virtual object Clone()
		{
		    // The constructor runs first, so sentinels and defaults are in place before
		    // Clone(License) overwrites every field.
		    License returnObj = new License();
		    Clone(returnObj);
		    return returnObj;
		}

		//
		// Clone BusinessObjectDerived
		//
		
		public void Clone(License copy)
		{
		    // The base state is carried over, so the copy does not keep the state the constructor
		    // gave it.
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
		    if (this.m_users != null)
		    {
		        // A new array of the same length is built, so replacing or growing the clone's
		        // array leaves the source's array as it was. Each element still goes through
		        // SmartClone.
		        copy.m_users = new UserLicenseKey[this.m_users.Length];
		        int ndx = 0;
		        foreach (UserLicenseKey item in this.m_users)
		        {
		            copy.m_users[ndx] = (UserLicenseKey) BusinessObject.SmartClone(item);
		            ndx += 1;
		        }
		    }
		    else
		    {
		        // A null source list stays null rather than becoming empty, which keeps Equals
		        // true between source and copy.
		        copy.m_users = null;
		    }
		}

		//
		// Public methods for equality
		//
		public override bool Equals(object other)
		{
		    // The type must be exactly License, so an instance of a derived class never compares
		    // equal here.
		    if (other == null || other.GetType() != typeof(License))
		    {
		        return false;
		    }
		    License otherData = (License) other;
		    // Both id fields are left out, so two licenses that differ only in licGroupId or licId
		    // compare equal.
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
		    // A null user list matches only another null list. Otherwise the lengths must match
		    // and each key needs its own equal key in the other list, in any order.
		    if ((this.m_users != null) || (otherData.m_users != null))
		    {
		        if (this.m_users == null)
		        {
		            return false;
		        }
		        if (otherData.m_users == null)
		        {
		            return false;
		        }
		        if (this.m_users.Length != otherData.m_users.Length)
		        {
		            return false;
		        }
		        // Each slot of the other list can be claimed once, so duplicates count. For
		        // example, [A, A] against [A, B] claims slot 0 for the first A, finds no free
		        // equal slot for the second, and returns false.
		        bool[] matchedUsers = new bool[otherData.m_users.Length];
		        foreach (UserLicenseKey item in this.m_users)
		        {
		            bool foundMatch = false;
		            for (int j = 0; j < otherData.m_users.Length; j++)
		            {
		                if (!matchedUsers[j] && item.Equals(otherData.m_users[j]))
		                {
		                    matchedUsers[j] = true;
		                    foundMatch = true;
		                    break;
		                }
		            }
		            if (!foundMatch)
		            {
		                return false;
		            }
		        }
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
		        // This folds the fields Equals compares except the user list, so equal licenses
		        // hash alike. For example, a null description turns the seed 17 into 17*31+0 = 527
		        // before the next field is added.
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
		// Public methods for dirty objects
		//
		
		public override bool isDirty()
		{
		    // The method returns true if the license itself changed or if any held key did, and it
		    // stops at the first dirty key.
		    if (base.isDirty())
		    {
		        return true;
		    }
		    if (this.users != null)
		    {
		        foreach (UserLicenseKey subObj in this.users)
		        {
		            if (subObj.isDirty() == true)
		            {
		                return true;
		            }
		        }
		    }
		    return false;
		}

		//
		// Public methods for marking status
		//
		
		public override void SetUnmodifiedState()
		{
		    // Clears the license first and then every held key, the same set that isDirty
		    // inspects.
		    base.SetUnmodifiedState();
		    if (this.users != null)
		    {
		        foreach (UserLicenseKey subObj in this.users)
		        {
		            subObj.SetUnmodifiedState();
		        }
		    }
		}

		//
		// Public method to easily add elements to array type fields
		//
		
		public void AddUserLicenseKey(UserLicenseKey newItem)
		{
		    System.Type myType = typeof(License);
		    // The check runs before the array is touched, and it finds the constraint by the exact
		    // field name m_users.
		    ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_users", newItem);
		    if (this.m_users == null)
		    {
		        this.m_users = new UserLicenseKey[1];
		        this.m_users[0] = newItem;
		        Modify();
		        return;
		    }
		    // The array grows by one slot per call and every existing key is copied. With 3 keys
		    // held, the new array has length 4 and the item lands at index 3.
		    UserLicenseKey[] oldArray = this.m_users;
		    this.m_users = new UserLicenseKey[oldArray.Length + 1];
		    int ndx = 0;
		    foreach (UserLicenseKey oldItem in oldArray)
		    {
		        this.m_users[ndx] = oldItem;
		        ndx += 1;
		    }
		    this.m_users[this.m_users.Length - 1] = newItem;
		    // Both paths call Modify, so an add marks the license changed.
		    Modify();
		    return;
		}

		//
		// Public properties
		//
		public int licGroupId
		{
		    get { return this.m_licGroupId; }
		    set { 
		        // Every setter here follows the same steps: validate against the named field's
		        // attributes, store the value, then call Modify.
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_licGroupId", value); 
		        this.m_licGroupId = value; 
		        Modify(); 
		    }
		}

		public int licId
		{
		    get { return this.m_licId; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_licId", value); 
		        this.m_licId = value; 
		        Modify(); 
		    }
		}

		public string description
		{
		    get { return this.m_description; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_description", value); 
		        this.m_description = value; 
		        Modify(); 
		    }
		}

		public string licType
		{
		    get { return this.m_licType; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_licType", value); 
		        this.m_licType = value; 
		        Modify(); 
		    }
		}

		public string licKey
		{
		    get { return this.m_licKey; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_licKey", value); 
		        this.m_licKey = value; 
		        Modify(); 
		    }
		}

		public bool enabled
		{
		    get { return this.m_enabled; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_enabled", value); 
		        this.m_enabled = value; 
		        Modify(); 
		    }
		}

		public DateTime expiryDate
		{
		    get { return this.m_expiryDate; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_expiryDate", value); 
		        this.m_expiryDate = value; 
		        Modify(); 
		    }
		}

		public short daysValid
		{
		    get { return this.m_daysValid; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_daysValid", value); 
		        this.m_daysValid = value; 
		        Modify(); 
		    }
		}

		public int totalQty
		{
		    get { return this.m_totalQty; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_totalQty", value); 
		        this.m_totalQty = value; 
		        Modify(); 
		    }
		}

		public int availQty
		{
		    get { return this.m_availQty; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_availQty", value); 
		        this.m_availQty = value; 
		        Modify(); 
		    }
		}

		public short minTime
		{
		    get { return this.m_minTime; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_minTime", value); 
		        this.m_minTime = value; 
		        Modify(); 
		    }
		}

		public int maxTime
		{
		    get { return this.m_maxTime; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_maxTime", value); 
		        this.m_maxTime = value; 
		        Modify(); 
		    }
		}

		public UserLicenseKey[] users
		{
		    get { return this.m_users; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(License), "m_users", value); 
		        // The caller's array reference is stored as it is, so later changes made through
		        // that reference show up in this license.
		        this.m_users = value; 
		        Modify(); 
		    }
		}

	}
}
