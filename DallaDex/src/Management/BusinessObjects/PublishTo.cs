using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a target for an app
	/// </summary>
	[Serializable]
	public class PublishTo : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// m_publishToId and m_appId are left out of Equals, so the same target under different
		/// apps compares equal.
		/// </summary>
		private int m_publishToId;
		
		[RequiredConstraint]
		private int m_appId;
		
		/// <summary>
		/// The m_publishTo field has the same name as the class; the publishTo property maps to it.
		/// </summary>
		[RequiredConstraint][StringMaxLengthConstraint(512)]
		private string m_publishTo;
		
		[StringMaxLengthConstraint(512)][RequiredConstraint]
		private string m_name;
		
		[StringMaxLengthConstraint(512)]
		private string m_iconPath = null;
		
		[StringMaxLengthConstraint(512)]
		private string m_parameters = null;

		/// <summary>
		/// Constructor - creates a new PublishTo instance
		/// </summary>
		public PublishTo()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			PublishTo obj = new PublishTo();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the state and ids along with the content fields.
		/// </summary>
		public void Clone(PublishTo copy)
		{
			copy.m_state = this.m_state;
			copy.m_publishToId = (int)(BusinessObject.SmartClone(this.m_publishToId));
			
			copy.m_appId = (int)(BusinessObject.SmartClone(this.m_appId));
			
			copy.m_publishTo = (string)(BusinessObject.SmartClone(this.m_publishTo));
			
			copy.m_name = (string)(BusinessObject.SmartClone(this.m_name));
			
			copy.m_iconPath = (string)(BusinessObject.SmartClone(this.m_iconPath));
			
			copy.m_parameters = (string)(BusinessObject.SmartClone(this.m_parameters));
			
		}
	
		/// <summary>
		/// Equality is exact-type and compares only the target, name, icon and parameters; a null
		/// argument returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(PublishTo))
				return false;
			PublishTo castedObj = (PublishTo)other;
			if (!Object.Equals(this.m_publishTo, castedObj.m_publishTo))
				return false;
			
			if (!Object.Equals(this.m_name, castedObj.m_name))
				return false;
			
			if (!Object.Equals(this.m_iconPath, castedObj.m_iconPath))
				return false;
			
			if (!Object.Equals(this.m_parameters, castedObj.m_parameters))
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
				hash = hash * 31 + (m_publishTo == null ? 0 : m_publishTo.GetHashCode());
				hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
				hash = hash * 31 + (m_iconPath == null ? 0 : m_iconPath.GetHashCode());
				hash = hash * 31 + (m_parameters == null ? 0 : m_parameters.GetHashCode());
				return hash;
			}
		}
		
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - AUTOID
		/// </summary>
		public int publishToId
		{
			get{ return m_publishToId; }
			set{
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_publishToId", value);
				m_publishToId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int appId
		{
			get{ return m_appId; }
			set{
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_appId", value);
				m_appId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string publishTo
		{
			get{ return m_publishTo; }
			set{ 
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_publishTo", value);
				m_publishTo = value; 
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
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_name", value);
				m_name = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string iconPath
		{
			get{ return m_iconPath; }
			set{ 
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_iconPath", value);
				m_iconPath = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string parameters
		{
			get{ return m_parameters; }
			set{ 
			Type objType = typeof(PublishTo);
		ConstraintAttribute.CheckFieldValue(objType, "m_parameters", value);
				m_parameters = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
