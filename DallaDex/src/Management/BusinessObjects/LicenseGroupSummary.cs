using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a license group summary report
	/// </summary>
	[Serializable]
	public class LicenseGroupSummary : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// m_licGroupId is not compared in Equals.
		/// </summary>
		private int m_licGroupId;
		
		[StringMaxLengthConstraint(64)][RequiredConstraint]
		private string m_name;
		
		/// <summary>
		/// The default is applied in the constructor, so a new summary starts at 15. The range
		/// check on set stops negative values, which a short would otherwise hold; 32767 is the
		/// short maximum.
		/// </summary>
		[RequiredConstraint][IntegerRangeConstraint(0,32767)][DefaultValue((short)15)]
		private short m_clientWarnTime;

		/// <summary>
		/// Constructor - creates a new LicenseGroupSummary instance
		/// </summary>
		public LicenseGroupSummary()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			LicenseGroupSummary obj = new LicenseGroupSummary();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the state and the id along with the name and warning time.
		/// </summary>
		public void Clone(LicenseGroupSummary copy)
		{
			copy.m_state = this.m_state;
			copy.m_licGroupId = (int)(BusinessObject.SmartClone(this.m_licGroupId));
			
			copy.m_name = (string)(BusinessObject.SmartClone(this.m_name));
			
			// SmartClone returns an object; the unboxing cast must be to short, or it fails at run
			// time.
			copy.m_clientWarnTime = (short)(BusinessObject.SmartClone(this.m_clientWarnTime));
			
		}
	
		/// <summary>
		/// Only the name and the warning time decide equality; a null argument returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(LicenseGroupSummary))
				return false;
			LicenseGroupSummary castedObj = (LicenseGroupSummary)other;
			if (!Object.Equals(this.m_name, castedObj.m_name))
				return false;
			
			if (!Object.Equals(this.m_clientWarnTime, castedObj.m_clientWarnTime))
				return false;
			
			return true;
		} // Equals

		
		/// <summary>
		/// The hash is built from the same fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
				hash = hash * 31 + m_clientWarnTime.GetHashCode();
				return hash;
			}
		}
		
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - AUTOID
		/// </summary>
		public int licGroupId
		{
			get{ return m_licGroupId; }
			set{
			Type objType = typeof(LicenseGroupSummary);
		ConstraintAttribute.CheckFieldValue(objType, "m_licGroupId", value);
				m_licGroupId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string name
		{
			get{ return m_name; }
			set{ 
			Type objType = typeof(LicenseGroupSummary);
		ConstraintAttribute.CheckFieldValue(objType, "m_name", value);
				m_name = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public short clientWarnTime
		{
			get{ return m_clientWarnTime; }
			set{
			Type objType = typeof(LicenseGroupSummary);
		ConstraintAttribute.CheckFieldValue(objType, "m_clientWarnTime", value);
				m_clientWarnTime = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
