using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a file type action
	/// </summary>
	[Serializable]
	public class FileTypeAction : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// The ids m_id, m_appId and m_fileTypeId are not compared in Equals; only the action's
		/// content decides equality.
		/// </summary>
		private int m_id;
		
		[RequiredConstraint]
		private int m_appId;
		
		[RequiredConstraint]
		private int m_fileTypeId;
		
		[StringMaxLengthConstraint(128)][RequiredConstraint]
		private string m_displayName;
		
		[StringMaxLengthConstraint(128)][RequiredConstraint]
		private string m_name;
		
		[StringMaxLengthConstraint(256)]
		private string m_parameters = null;
		
		[RequiredConstraint]
		private bool m_isDefault;
		
		/// <summary>
		/// m_useDDE is stored separately from the dde* strings; nothing here requires those strings
		/// when it is true, or clears them when it is false.
		/// </summary>
		[RequiredConstraint]
		private bool m_useDDE;
		
		[StringMaxLengthConstraint(256)]
		private string m_ddeApplication = null;
		
		[StringMaxLengthConstraint(256)]
		private string m_ddeTopic = null;
		
		[StringMaxLengthConstraint(512)]
		private string m_ddeCommand = null;
		
		/// <summary>
		/// Unlike the other strings, the dde fields are optional and default to null, so both null
		/// and a value are valid states.
		/// </summary>
		[StringMaxLengthConstraint(512)]
		private string m_ddeIfexecCommand = null;

		/// <summary>
		/// Constructor - creates a new FileTypeAction instance
		/// </summary>
		public FileTypeAction()
		{
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			FileTypeAction obj = new FileTypeAction();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the state and every field, ids included, so a clone keeps the same database
		/// identity.
		/// </summary>
		public void Clone(FileTypeAction copy)
		{
			copy.m_state = this.m_state;
			copy.m_id = (int)(BusinessObject.SmartClone(this.m_id));
			
			copy.m_appId = (int)(BusinessObject.SmartClone(this.m_appId));
			
			copy.m_fileTypeId = (int)(BusinessObject.SmartClone(this.m_fileTypeId));
			
			copy.m_displayName = (string)(BusinessObject.SmartClone(this.m_displayName));
			
			copy.m_name = (string)(BusinessObject.SmartClone(this.m_name));
			
			copy.m_parameters = (string)(BusinessObject.SmartClone(this.m_parameters));
			
			copy.m_isDefault = (bool)(BusinessObject.SmartClone(this.m_isDefault));
			
			copy.m_useDDE = (bool)(BusinessObject.SmartClone(this.m_useDDE));
			
			copy.m_ddeApplication = (string)(BusinessObject.SmartClone(this.m_ddeApplication));
			
			copy.m_ddeTopic = (string)(BusinessObject.SmartClone(this.m_ddeTopic));
			
			copy.m_ddeCommand = (string)(BusinessObject.SmartClone(this.m_ddeCommand));
			
			copy.m_ddeIfexecCommand = (string)(BusinessObject.SmartClone(this.m_ddeIfexecCommand));
			
		}
	
		/// <summary>
		/// Fields are compared in declaration order, stopping at the first difference. The type
		/// must match exactly, and a null argument returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(FileTypeAction))
				return false;
			FileTypeAction castedObj = (FileTypeAction)other;
			if (!Object.Equals(this.m_displayName, castedObj.m_displayName))
				return false;
			
			if (!Object.Equals(this.m_name, castedObj.m_name))
				return false;
			
			if (!Object.Equals(this.m_parameters, castedObj.m_parameters))
				return false;
			
			if (!Object.Equals(this.m_isDefault, castedObj.m_isDefault))
				return false;
			
			if (!Object.Equals(this.m_useDDE, castedObj.m_useDDE))
				return false;
			
			if (!Object.Equals(this.m_ddeApplication, castedObj.m_ddeApplication))
				return false;
			
			if (!Object.Equals(this.m_ddeTopic, castedObj.m_ddeTopic))
				return false;
			
			if (!Object.Equals(this.m_ddeCommand, castedObj.m_ddeCommand))
				return false;
			
			if (!Object.Equals(this.m_ddeIfexecCommand, castedObj.m_ddeIfexecCommand))
				return false;
			
			return true;
		} // Equals

		
		/// <summary>
		/// The hash is built from the same fields that Equals compares, so hash-keyed lookups follow this Equals.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (m_displayName == null ? 0 : m_displayName.GetHashCode());
				hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
				hash = hash * 31 + (m_parameters == null ? 0 : m_parameters.GetHashCode());
				hash = hash * 31 + m_isDefault.GetHashCode();
				hash = hash * 31 + m_useDDE.GetHashCode();
				hash = hash * 31 + (m_ddeApplication == null ? 0 : m_ddeApplication.GetHashCode());
				hash = hash * 31 + (m_ddeTopic == null ? 0 : m_ddeTopic.GetHashCode());
				hash = hash * 31 + (m_ddeCommand == null ? 0 : m_ddeCommand.GetHashCode());
				hash = hash * 31 + (m_ddeIfexecCommand == null ? 0 : m_ddeIfexecCommand.GetHashCode());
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
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_id", value);
				m_id = value; 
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
			Type objType = typeof(FileTypeAction);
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
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_fileTypeId", value);
				m_fileTypeId = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string displayName
		{
			get{ return m_displayName; }
			set{ 
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_displayName", value);
				m_displayName = value; 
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
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_name", value);
				m_name = value; 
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
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_parameters", value);
				m_parameters = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - BIT
		/// </summary>
		public bool isDefault
		{
			// The setter only stores the flag; nothing here makes sure just one action per file
			// type is the default.
			get{ return m_isDefault; }
			set{
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_isDefault", value);
				m_isDefault = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - BIT
		/// </summary>
		public bool useDDE
		{
			get{ return m_useDDE; }
			set{
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_useDDE", value);
				m_useDDE = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string ddeApplication
		{
			get{ return m_ddeApplication; }
			set{ 
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_ddeApplication", value);
				m_ddeApplication = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string ddeTopic
		{
			get{ return m_ddeTopic; }
			set{ 
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_ddeTopic", value);
				m_ddeTopic = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string ddeCommand
		{
			get{ return m_ddeCommand; }
			set{ 
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_ddeCommand", value);
				m_ddeCommand = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string ddeIfexecCommand
		{
			get{ return m_ddeIfexecCommand; }
			set{ 
			Type objType = typeof(FileTypeAction);
		ConstraintAttribute.CheckFieldValue(objType, "m_ddeIfexecCommand", value);
				m_ddeIfexecCommand = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
