using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a file extension
	/// </summary>
	[Serializable]
	public class FileExtension : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// m_id and m_fileTypeId take no part in Equals, so the same extension attached to
		/// different file types compares equal.
		/// </summary>
		private int m_id;
		
		[RequiredConstraint]
		private int m_fileTypeId;
		
		/// <summary>
		/// Names are limited to 16 characters and may not contain dots, backslashes, colons,
		/// wildcards, pipes, slashes, quotes or angle brackets, so an entry like "txt" passes but
		/// ".txt" is rejected.
		/// </summary>
		[StringMaxLengthConstraint(16)][RegularExpressionConstraint(@"^[^\.\\:\*\?\|/""<>]+$")][RequiredConstraint]
		private string m_name;
		
		[StringMaxLengthConstraint(128)]
		private string m_contentType = null;
		
		[StringMaxLengthConstraint(64)]
		private string m_perceivedType = null;
		
		[RequiredConstraint]
		private bool m_pubNewMenu;

		/// <summary>
		/// Constructor - creates a new FileExtension instance
		/// </summary>
		public FileExtension()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			FileExtension obj = new FileExtension();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the state together with all fields; strings are passed through SmartClone like
		/// the other members.
		/// </summary>
		public void Clone(FileExtension copy)
		{
			copy.m_state = this.m_state;
			copy.m_id = (int)(BusinessObject.SmartClone(this.m_id));
			
			copy.m_fileTypeId = (int)(BusinessObject.SmartClone(this.m_fileTypeId));
			
			copy.m_name = (string)(BusinessObject.SmartClone(this.m_name));
			
			copy.m_contentType = (string)(BusinessObject.SmartClone(this.m_contentType));
			
			copy.m_perceivedType = (string)(BusinessObject.SmartClone(this.m_perceivedType));
			
			copy.m_pubNewMenu = (bool)(BusinessObject.SmartClone(this.m_pubNewMenu));
			
		}
	
		/// <summary>
		/// Equality is exact-type only, and a null argument returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(FileExtension))
				return false;
			FileExtension castedObj = (FileExtension)other;
			if (!Object.Equals(this.m_name, castedObj.m_name))
				return false;
			
			if (!Object.Equals(this.m_contentType, castedObj.m_contentType))
				return false;
			
			if (!Object.Equals(this.m_perceivedType, castedObj.m_perceivedType))
				return false;
			
			if (!Object.Equals(this.m_pubNewMenu, castedObj.m_pubNewMenu))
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
				hash = hash * 31 + (m_contentType == null ? 0 : m_contentType.GetHashCode());
				hash = hash * 31 + (m_perceivedType == null ? 0 : m_perceivedType.GetHashCode());
				hash = hash * 31 + m_pubNewMenu.GetHashCode();
				return hash;
			}
		}
		
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - AUTOID
		/// </summary>
		public int id
		{
			get{ return m_id; }
			set{
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_id", value);
				m_id = value; 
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
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileTypeId", value);
				m_fileTypeId = value; 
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
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_name", value);
				m_name = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string contentType
		{
			get{ return m_contentType; }
			set{ 
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_contentType", value);
				m_contentType = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string perceivedType
		{
			get{ return m_perceivedType; }
			set{ 
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_perceivedType", value);
				m_perceivedType = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - BIT
		/// </summary>
		public bool pubNewMenu
		{
			get{ return m_pubNewMenu; }
			set{
			Type objType = typeof(FileExtension);
		ConstraintAttribute.CheckFieldValue(objType, "m_pubNewMenu", value);
				m_pubNewMenu = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
