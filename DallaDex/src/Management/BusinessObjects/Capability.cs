using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a capability
	/// </summary>
	[Serializable]
	public class Capability : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// Both fields form the whole identity, and both take part in Equals.
		/// </summary>
		[RequiredConstraint]
		private int m_appAssignId;
		
		/// <summary>
		/// The capability text is limited to 10 characters by its constraint.
		/// </summary>
		[StringMaxLengthConstraint(10)][RequiredConstraint]
		private string m_capability;

		/// <summary>
		/// Constructor - creates a new Capability instance
		/// </summary>
		public Capability()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			Capability obj = new Capability();
			Clone(obj);
			return obj;

		}

		public void Clone(Capability copy)
		{
			copy.m_state = this.m_state;
			copy.m_appAssignId = (int)(BusinessObject.SmartClone(this.m_appAssignId));
			
			copy.m_capability = (string)(BusinessObject.SmartClone(this.m_capability));
			
		}
	
		/// <summary>
		/// Equality is exact-type; a null argument returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(Capability))
				return false;
			Capability castedObj = (Capability)other;
			if (!Object.Equals(this.m_appAssignId, castedObj.m_appAssignId))
				return false;
			
			if (!Object.Equals(this.m_capability, castedObj.m_capability))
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
				hash = hash * 31 + m_appAssignId.GetHashCode();
				hash = hash * 31 + (m_capability == null ? 0 : m_capability.GetHashCode());
				return hash;
			}
		}
		
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int appAssignId
		{
			get{ return m_appAssignId; }
			set{
			Type objType = typeof(Capability);
		ConstraintAttribute.CheckFieldValue(objType, "m_appAssignId", value);
				m_appAssignId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string capability
		{
			get{ return m_capability; }
			set{ 
			Type objType = typeof(Capability);
		ConstraintAttribute.CheckFieldValue(objType, "m_capability", value);
				m_capability = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
