/*
 * Holds a named group of licenses as a validated, change-tracked business object, with summaries
 * of its licenses and of the managed applications tied to it. Setters check the value against the
 * field's constraint attributes, store it and call Modify. Clone copies base state and scalars and
 * rebuilds both arrays through SmartClone. Equals compares name, warning time and both arrays as
 * unordered lists, GetHashCode folds only name and warning time, and isDirty and
 * SetUnmodifiedState walk both child arrays.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using Common;
using Common.Constraints;


namespace DallaDex.Management.BusinessObjects
{
	[Serializable]
	public class LicenseGroup : BusinessObject, ICloneable
	{
		/// <summary>
		/// This field is not part of Equals or GetHashCode, so groups that differ only in id
		/// compare equal.
		/// </summary>
		private int m_licGroupId;
		[ RequiredConstraint() , StringMaxLengthConstraint(64)  ]
		private string m_name;
		/// <summary>
		/// The range is 0 to 32767, and DefaultValue((short) 15) is declared for ApplyFieldDefaults
		/// in the constructor.
		/// </summary>
		[ RequiredConstraint() , IntegerRangeConstraint(0, 32767) , DefaultValue((short) 15)  ]
		private short m_clientWarnTime;
		/// <summary>
		/// Both arrays stay null until they are set or added to, and Equals treats null and empty
		/// as different.
		/// </summary>
		private LicenseSummary[] m_licenses;
		private ManagedAppSummary[] m_applications;

		//
		// Constructor
		//
		
		public LicenseGroup()
		{
		    // No sentinels are assigned here, so fields start from the language defaults (0 and
		    // null) before ApplyFieldDefaults runs.
		    DefaultValue.ApplyFieldDefaults(this);
		}

		//
		// Public methods for ICloneable
		//
		
		public virtual object Clone()
		{
		    // The constructor runs first, and Clone(LicenseGroup) then overwrites every field.
		    LicenseGroup returnObj = new LicenseGroup();
		    Clone(returnObj);
		    return returnObj;
		}

		//
		// Clone BusinessObjectDerived
		//
		
		public void Clone(LicenseGroup copy)
		{
		    // The base state is carried over along with the fields.
		    copy.m_state = m_state;
		    copy.m_licGroupId = (int) BusinessObject.SmartClone(this.m_licGroupId);
		    copy.m_name = (string) BusinessObject.SmartClone(this.m_name);
		    copy.m_clientWarnTime = (short) BusinessObject.SmartClone(this.m_clientWarnTime);
		    if (this.m_licenses != null)
		    {
		        // Each array is rebuilt at the same length, so the clone's arrays are separate
		        // objects from the source's. A null array stays null.
		        copy.m_licenses = new LicenseSummary[this.m_licenses.Length];
		        int ndx = 0;
		        foreach (LicenseSummary item in this.m_licenses)
		        {
		            copy.m_licenses[ndx] = (LicenseSummary) BusinessObject.SmartClone(item);
		            ndx += 1;
		        }
		    }
		    else
		    {
		        copy.m_licenses = null;
		    }
		    if (this.m_applications != null)
		    {
		        copy.m_applications = new ManagedAppSummary[this.m_applications.Length];
		        int ndx = 0;
		        foreach (ManagedAppSummary item in this.m_applications)
		        {
		            copy.m_applications[ndx] = (ManagedAppSummary) BusinessObject.SmartClone(item);
		            ndx += 1;
		        }
		    }
		    else
		    {
		        copy.m_applications = null;
		    }
		}

		//
		// Public methods for equality
		//
		public override bool Equals(object other)
		{
		    // Only an object of exactly this type can compare equal.
		    if (other == null || other.GetType() != typeof(LicenseGroup))
		    {
		        return false;
		    }
		    LicenseGroup otherData = (LicenseGroup) other;
		    // m_licGroupId is skipped. The comparison runs through name, warning time, licenses
		    // and then applications, and returns at the first difference.
		    if (!Object.Equals(this.m_name, otherData.m_name))
		    {
		        return false;
		    }
		    if (!Object.Equals(this.m_clientWarnTime, otherData.m_clientWarnTime))
		    {
		        return false;
		    }
		    if ((this.m_licenses != null) || (otherData.m_licenses != null))
		    {
		        if (this.m_licenses == null)
		        {
		            return false;
		        }
		        if (otherData.m_licenses == null)
		        {
		            return false;
		        }
		        if (this.m_licenses.Length != otherData.m_licenses.Length)
		        {
		            return false;
		        }
		        // Order is ignored. Each license needs its own equal license in the other array,
		        // so [A, B] equals [B, A].
		        bool[] matchedLicenses = new bool[otherData.m_licenses.Length];
		        foreach (LicenseSummary item in this.m_licenses)
		        {
		            bool foundMatch = false;
		            for (int j = 0; j < otherData.m_licenses.Length; j++)
		            {
		                if (!matchedLicenses[j] && item.Equals(otherData.m_licenses[j]))
		                {
		                    matchedLicenses[j] = true;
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
		    // Applications use the same unordered matching as licenses. A null array equals only
		    // another null, the lengths must match, and each item claims one unused equal slot, so
		    // [X, X] against [X, Y] is false.
		    if ((this.m_applications != null) || (otherData.m_applications != null))
		    {
		        if (this.m_applications == null)
		        {
		            return false;
		        }
		        if (otherData.m_applications == null)
		        {
		            return false;
		        }
		        if (this.m_applications.Length != otherData.m_applications.Length)
		        {
		            return false;
		        }
		        bool[] matchedApplications = new bool[otherData.m_applications.Length];
		        foreach (ManagedAppSummary item in this.m_applications)
		        {
		            bool foundMatch = false;
		            for (int j = 0; j < otherData.m_applications.Length; j++)
		            {
		                if (!matchedApplications[j] && item.Equals(otherData.m_applications[j]))
		                {
		                    matchedApplications[j] = true;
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
		    // Only name and warning time are hashed, so groups that differ just in their arrays
		    // share a hash, and Equals still tells them apart. For example, a null name gives
		    // 17*31+0 = 527, then 527*31 plus the hash of clientWarnTime.
		    unchecked
		    {
		        int hash = 17;
		        hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
		        hash = hash * 31 + m_clientWarnTime.GetHashCode();
		        return hash;
		    }
		}

		//
		// Public methods for dirty objects
		//
		
		public override bool isDirty()
		{
		    // The method checks its own state first, then licenses, then applications, and returns
		    // true at the first dirty one.
		    if (base.isDirty())
		    {
		        return true;
		    }
		    if (this.licenses != null)
		    {
		        foreach (LicenseSummary subObj in this.licenses)
		        {
		            if (subObj.isDirty() == true)
		            {
		                return true;
		            }
		        }
		    }
		    if (this.applications != null)
		    {
		        foreach (ManagedAppSummary subObj in this.applications)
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
		    // Clears the group and then every license summary and application summary, which
		    // matches what isDirty visits.
		    base.SetUnmodifiedState();
		    if (this.licenses != null)
		    {
		        foreach (LicenseSummary subObj in this.licenses)
		        {
		            subObj.SetUnmodifiedState();
		        }
		    }
		    if (this.applications != null)
		    {
		        foreach (ManagedAppSummary subObj in this.applications)
		        {
		            subObj.SetUnmodifiedState();
		        }
		    }
		}

		//
		// Public method to easily add elements to array type fields
		//
		
		public void AddLicenseSummary(LicenseSummary newItem)
		{
		    System.Type myType = typeof(LicenseGroup);
		    // The new item is validated against the m_licenses constraints before any change is
		    // made.
		    ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_licenses", newItem);
		    if (this.m_licenses == null)
		    {
		        // When the array is null, a one-element array holding the new item is created.
		        this.m_licenses = new LicenseSummary[1];
		        this.m_licenses[0] = newItem;
		        return;
		    }
		    LicenseSummary[] oldArray = this.m_licenses;
		    // All existing entries are copied into an array one slot longer, and the new item goes
		    // last. With 2 held, it lands at index 2.
		    this.m_licenses = new LicenseSummary[oldArray.Length + 1];
		    int ndx = 0;
		    foreach (LicenseSummary oldItem in oldArray)
		    {
		        this.m_licenses[ndx] = oldItem;
		        ndx += 1;
		    }
		    this.m_licenses[this.m_licenses.Length - 1] = newItem;
		    return;
		}

		//
		// Public method to easily add elements to array type fields
		//
		
		public void AddManagedAppSummary(ManagedAppSummary newItem)
		{
		    System.Type myType = typeof(LicenseGroup);
		    // Uses the same grow-by-one copy as AddLicenseSummary, with its own check against
		    // m_applications.
		    ArrayConstraintAttribute.CheckFieldArrayAdd(this, myType, "m_applications", newItem);
		    if (this.m_applications == null)
		    {
		        this.m_applications = new ManagedAppSummary[1];
		        this.m_applications[0] = newItem;
		        return;
		    }
		    ManagedAppSummary[] oldArray = this.m_applications;
		    this.m_applications = new ManagedAppSummary[oldArray.Length + 1];
		    int ndx = 0;
		    foreach (ManagedAppSummary oldItem in oldArray)
		    {
		        this.m_applications[ndx] = oldItem;
		        ndx += 1;
		    }
		    this.m_applications[this.m_applications.Length - 1] = newItem;
		    return;
		}

		//
		// Public properties
		//
		public int licGroupId
		{
		    get { return this.m_licGroupId; }
		    set { 
		        // Each setter checks the value, stores it, then calls Modify.
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseGroup), "m_licGroupId", value); 
		        this.m_licGroupId = value; 
		        Modify(); 
		    }
		}

		public string name
		{
		    get { return this.m_name; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseGroup), "m_name", value); 
		        this.m_name = value; 
		        Modify(); 
		    }
		}

		public short clientWarnTime
		{
		    get { return this.m_clientWarnTime; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseGroup), "m_clientWarnTime", value); 
		        this.m_clientWarnTime = value; 
		        Modify(); 
		    }
		}

		public LicenseSummary[] licenses
		{
		    get { return this.m_licenses; }
		    set { 
		        // The array reference is stored without copying it.
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseGroup), "m_licenses", value); 
		        this.m_licenses = value; 
		        Modify(); 
		    }
		}

		public ManagedAppSummary[] applications
		{
		    get { return this.m_applications; }
		    set { 
		        ConstraintAttribute.CheckFieldValue(typeof(LicenseGroup), "m_applications", value); 
		        this.m_applications = value; 
		        Modify(); 
		    }
		}

	}
}
