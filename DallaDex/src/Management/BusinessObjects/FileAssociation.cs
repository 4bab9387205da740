using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a file association
	/// </summary>
	[Serializable]
	public class FileAssociation : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// The appId is part of Equals here, unlike in the other classes, so the same association
		/// under two apps compares unequal.
		/// </summary>
		private int m_appId;
		
		/// <summary>
		/// int.MinValue is the starting value for the ids, which lets an unset id be told apart
		/// from 0.
		/// </summary>
		private int m_fileTypeId = int.MinValue;
		
		[StringMaxLengthConstraint(64)]
		private string m_fileTypeName = null;
		
		[StringMaxLengthConstraint(512)]
		private string m_iconPath = null;
		
		/// <summary>
		/// This id has no RequiredConstraint, so int.MinValue can stay in place after construction.
		/// </summary>
		private int m_fileExtId = int.MinValue;
		
		[StringMaxLengthConstraint(16)]
		private string m_fileExtName = null;

		/// <summary>
		/// Constructor - creates a new FileAssociation instance
		/// </summary>
		public FileAssociation()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			FileAssociation obj = new FileAssociation();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the state, and copies the MinValue placeholders as they are.
		/// </summary>
		public void Clone(FileAssociation copy)
		{
			copy.m_state = this.m_state;
			copy.m_appId = (int)(BusinessObject.SmartClone(this.m_appId));
			
			copy.m_fileTypeId = (int)(BusinessObject.SmartClone(this.m_fileTypeId));
			
			copy.m_fileTypeName = (string)(BusinessObject.SmartClone(this.m_fileTypeName));
			
			copy.m_iconPath = (string)(BusinessObject.SmartClone(this.m_iconPath));
			
			copy.m_fileExtId = (int)(BusinessObject.SmartClone(this.m_fileExtId));
			
			copy.m_fileExtName = (string)(BusinessObject.SmartClone(this.m_fileExtName));
			
		}
	
		/// <summary>
		/// Every field is compared, ids included, and the type must match exactly; a null argument
		/// returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(FileAssociation))
				return false;
			FileAssociation castedObj = (FileAssociation)other;
			if (!Object.Equals(this.m_appId, castedObj.m_appId))
				return false;
			
			if (!Object.Equals(this.m_fileTypeId, castedObj.m_fileTypeId))
				return false;
			
			if (!Object.Equals(this.m_fileTypeName, castedObj.m_fileTypeName))
				return false;
			
			if (!Object.Equals(this.m_iconPath, castedObj.m_iconPath))
				return false;
			
			if (!Object.Equals(this.m_fileExtId, castedObj.m_fileExtId))
				return false;
			
			if (!Object.Equals(this.m_fileExtName, castedObj.m_fileExtName))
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
				int hash = m_appId;
				hash = hash * 31 + m_fileTypeId;
				hash = hash * 31 + (m_fileTypeName == null ? 0 : m_fileTypeName.GetHashCode());
				hash = hash * 31 + (m_iconPath == null ? 0 : m_iconPath.GetHashCode());
				hash = hash * 31 + m_fileExtId;
				hash = hash * 31 + (m_fileExtName == null ? 0 : m_fileExtName.GetHashCode());
				return hash;
			}
		}
		
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int appId
		{
			get{ return m_appId; }
			set{
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_appId", value);
				m_appId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int fileTypeId
		{
			get{ return m_fileTypeId; }
			set{
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileTypeId", value);
				m_fileTypeId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string fileTypeName
		{
			get{ return m_fileTypeName; }
			set{ 
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileTypeName", value);
				m_fileTypeName = value; 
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
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_iconPath", value);
				m_iconPath = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int fileExtId
		{
			get{ return m_fileExtId; }
			set{
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileExtId", value);
				m_fileExtId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string fileExtName
		{
			get{ return m_fileExtName; }
			set{ 
			Type objType = typeof(FileAssociation);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileExtName", value);
				m_fileExtName = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
