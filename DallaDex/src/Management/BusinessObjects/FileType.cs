using System;
using System.Xml.Serialization;
using Common;
using Common.Constraints;
using DallaDex.Management.Interfaces;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Class that is used to represent a file type
	/// </summary>
	[Serializable]
	public class FileType : BusinessObject, System.ICloneable
	{ 
		/// <summary>
		/// m_id is excluded from Equals, so two FileTypes with different ids but the same content
		/// compare equal; a record loaded from the database matches an unsaved copy.
		/// </summary>
		private int m_id;
		
		[RequiredConstraint]
		[StringMaxLengthConstraint(64)]
		private string m_name;
		
		[StringMaxLengthConstraint(256)][RequiredConstraint]
		private string m_progId;
		
		[StringMaxLengthConstraint(512)]
		private string m_iconPath = null;
		
		/// <summary>
		/// DefaultValue(0) is applied by ApplyFieldDefaults in the constructor, so editFlags starts
		/// at 0 even before any setter runs.
		/// </summary>
		[DefaultValue(0)][RequiredConstraint]
		private int m_editFlags;

		//
		// Used for object associations
		//
		private FileExtension[] m_fileExtensions;
		private FileTypeAction[] m_fileTypeActions;

		/// <summary>
		/// Constructor - creates a new FileType instance
		/// </summary>
		public FileType()
		{
			// Field defaults must be applied here because the setters are bypassed; values set
			// this way do not call Modify().
			DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			FileType obj = new FileType();
			Clone(obj);
			return obj;

		}

		/// <summary>
		/// Copies the change-tracking state as well, so a clone of a dirty object is dirty too.
		/// Each array gets a new array whose elements are SmartClone'd, so adding to the copy's
		/// array never touches the original's.
		/// </summary>
		public void Clone(FileType copy)
		{
			copy.m_state = this.m_state;
			copy.m_id = (int)(BusinessObject.SmartClone(this.m_id));
			
			copy.m_name = (string)(BusinessObject.SmartClone(this.m_name));
			
			copy.m_progId = (string)(BusinessObject.SmartClone(this.m_progId));
			
			copy.m_iconPath = (string)(BusinessObject.SmartClone(this.m_iconPath));
			
			copy.m_editFlags = (int)(BusinessObject.SmartClone(this.m_editFlags));
			
			// A null array stays null in the copy rather than becoming empty; Equals treats null
			// and empty as different.
			if (m_fileExtensions != null)
			{
				copy.m_fileExtensions = new FileExtension[m_fileExtensions.Length];
				int i = 0;
				foreach(FileExtension obj in m_fileExtensions)
				{
					copy.m_fileExtensions[i] = (FileExtension)BusinessObject.SmartClone(obj);
					i++;
				}	
			}
			else
			{
				copy.m_fileExtensions = null;
			}
			
			if (m_fileTypeActions != null)
			{
				copy.m_fileTypeActions = new FileTypeAction[m_fileTypeActions.Length];
				int i = 0;
				foreach(FileTypeAction obj in m_fileTypeActions)
				{
					copy.m_fileTypeActions[i] = (FileTypeAction)BusinessObject.SmartClone(obj);
					i++;
				}	
			}
			else
			{
				copy.m_fileTypeActions = null;
			}
			
		}
	
		/// <summary>
		/// Equality is exact-type and value based; a subclass instance never equals a FileType.
		/// Passing null returns false.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other == null || other.GetType()!= typeof(FileType))
				return false;
			FileType castedObj = (FileType)other;
			if (!Object.Equals(this.m_name, castedObj.m_name))
				return false;
			
			if (!Object.Equals(this.m_progId, castedObj.m_progId))
				return false;
			
			if (!Object.Equals(this.m_iconPath, castedObj.m_iconPath))
				return false;
			
			if (!Object.Equals(this.m_editFlags, castedObj.m_editFlags))
				return false;
			
			// The child arrays compare as unordered: order is ignored, but lengths must match.
			// Duplicates are counted, so [a, a, b] does not equal [a, b, b], since every element
			// of this one must be paired with its own element in the other.
			if ((m_fileExtensions != null) || (castedObj.m_fileExtensions != null))
			{
				// One of the arrays is defined - cannot be equal if only one is defined
				if (this.m_fileExtensions == null)
					return false;
				if (castedObj.m_fileExtensions == null)
					return false;

				// Check array lengths
				if (this.m_fileExtensions.Length != castedObj.m_fileExtensions.Length)
					return false;

				// Quadratic in the array length: for each element the whole other array is
				// scanned.
				bool[] matchedFileExtensions = new bool[castedObj.m_fileExtensions.Length];
				foreach(FileExtension obj1 in m_fileExtensions)
				{
					bool found = false;
					for(int j = 0; j < castedObj.m_fileExtensions.Length; j++)
					{
						if (!matchedFileExtensions[j] && obj1.Equals(castedObj.m_fileExtensions[j]))
						{
							matchedFileExtensions[j] = true;
							found = true;
							break;
						}
					}
					if (!found)
						return false;
				}
							
			}
			
			if ((m_fileTypeActions != null) || (castedObj.m_fileTypeActions != null))
			{
				// One of the arrays is defined - cannot be equal if only one is defined
				if (this.m_fileTypeActions == null)
					return false;
				if (castedObj.m_fileTypeActions == null)
					return false;

				// Check array lengths
				if (this.m_fileTypeActions.Length != castedObj.m_fileTypeActions.Length)
					return false;

				bool[] matchedFileTypeActions = new bool[castedObj.m_fileTypeActions.Length];
				foreach(FileTypeAction obj1 in m_fileTypeActions)
				{
					bool found = false;
					for(int j = 0; j < castedObj.m_fileTypeActions.Length; j++)
					{
						if (!matchedFileTypeActions[j] && obj1.Equals(castedObj.m_fileTypeActions[j]))
						{
							matchedFileTypeActions[j] = true;
							found = true;
							break;
						}
					}
					if (!found)
						return false;
				}
							
			}
			
			return true;
		} // Equals

		
		/// <summary>
		/// The hash is built from the same fields that Equals compares, leaving out the arrays.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
				hash = hash * 31 + (m_progId == null ? 0 : m_progId.GetHashCode());
				hash = hash * 31 + (m_iconPath == null ? 0 : m_iconPath.GetHashCode());
				hash = hash * 31 + m_editFlags.GetHashCode();
				return hash;
			}
		}

		/// <summary>
		/// The object counts as dirty if it or any child extension or action is dirty. Children are
		/// checked through the properties, so a null array is skipped.
		/// </summary>
		public override bool isDirty()
		{
			if (base.isDirty())
				return true;

			if (fileExtensions != null)
			foreach(FileExtension obj in this.fileExtensions)
			{
				if (obj.isDirty())
					return true;
			}
			if (fileTypeActions != null)
			foreach(FileTypeAction obj in this.fileTypeActions)
			{
				if (obj.isDirty())
					return true;
			}
			
			return false;			
		}
		/// <summary>
		/// Clears the modified state on the children as well, so a later isDirty returns false
		/// across the whole graph.
		/// </summary>
		public override void SetUnmodifiedState()
		{
			base.SetUnmodifiedState ();

			if (fileExtensions != null)
				foreach(FileExtension obj in this.fileExtensions)
					obj.SetUnmodifiedState();
			if (fileTypeActions != null)
				foreach(FileTypeAction obj in this.fileTypeActions)
					obj.SetUnmodifiedState();
			
		}
		/// <summary>
		/// The constraint check runs before the array is touched, so a rejected item leaves the
		/// array unchanged. The array grows by one on each add, for example length 3 becomes 4 with
		/// the new item last. Add does not call Modify(), so the parent's own state is not changed
		/// by adding.
		/// </summary>
		public void AddFileExtension(FileExtension newItem)
		{
			Type objType = typeof(FileType);
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, objType, "m_fileExtensions", newItem);
			if (this.m_fileExtensions == null)
			{
				this.m_fileExtensions = new FileExtension[1];
				this.m_fileExtensions[0] = newItem;
				return;
			}	
			
			FileExtension[] tempArr = new FileExtension[m_fileExtensions.Length + 1];
			int i = 0;
			foreach(FileExtension obj in this.m_fileExtensions)
			{
				tempArr[i] = obj;
				i++;
			}
			tempArr[tempArr.Length - 1] = newItem;
			this.m_fileExtensions = tempArr;
		}
		
		public void AddFileTypeAction(FileTypeAction newItem)
		{
			Type objType = typeof(FileType);
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, objType, "m_fileTypeActions", newItem);
			if (this.m_fileTypeActions == null)
			{
				this.m_fileTypeActions = new FileTypeAction[1];
				this.m_fileTypeActions[0] = newItem;
				return;
			}	
			
			FileTypeAction[] tempArr = new FileTypeAction[m_fileTypeActions.Length + 1];
			int i = 0;
			foreach(FileTypeAction obj in this.m_fileTypeActions)
			{
				tempArr[i] = obj;
				i++;
			}
			tempArr[tempArr.Length - 1] = newItem;
			this.m_fileTypeActions = tempArr;
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - AUTOID
		/// </summary>
		public int id
		{
			get{ return m_id; }
			set{
			Type objType = typeof(FileType);
		ConstraintAttribute.CheckFieldValue(objType, "m_id", value);
				m_id = value; 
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
			Type objType = typeof(FileType);
		ConstraintAttribute.CheckFieldValue(objType, "m_name", value);
				m_name = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - TEXT
		/// </summary>
		public string progId
		{
			get{ return m_progId; }
			set{ 
			Type objType = typeof(FileType);
		ConstraintAttribute.CheckFieldValue(objType, "m_progId", value);
				m_progId = value; 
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
			Type objType = typeof(FileType);
		ConstraintAttribute.CheckFieldValue(objType, "m_iconPath", value);
				m_iconPath = value; 
				Modify();}
		}
		
		/// <summary>
		/// Def 22627: For Record Identification - mapping with database
		/// Type - INT
		/// </summary>
		public int editFlags
		{
			get{ return m_editFlags; }
			set{ 
			Type objType = typeof(FileType);
		ConstraintAttribute.CheckFieldValue(objType, "m_editFlags", value);
				m_editFlags = value; 
				Modify();}
		}
		/// <summary>
		/// Associated list of FileExtensions
		/// </summary>
		public FileExtension[] fileExtensions
		{
			// The live array is returned, not a copy; editing its elements changes this object
			// without calling Modify().
			get{ return m_fileExtensions; }
			set{ 
				Type objType = typeof(FileType);
				ConstraintAttribute.CheckFieldValue(objType, "m_fileExtensions", value);
				m_fileExtensions = value; 
				Modify();}
		}
		/// <summary>
		/// Associated list of FileTypeActions
		/// </summary>
		public FileTypeAction[] fileTypeActions
		{
			get{ return m_fileTypeActions; }
			set{ 
				Type objType = typeof(FileType);
				ConstraintAttribute.CheckFieldValue(objType, "m_fileTypeActions", value);
				m_fileTypeActions = value; 
				Modify();}
		}
		
	} // Class definition
} // namespace
