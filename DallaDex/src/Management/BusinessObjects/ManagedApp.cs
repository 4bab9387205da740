/*
 * Holds one managed application record: scalar settings plus four child arrays of assignments,
 * file associations, file types and publish targets. Setters check a new value against the field's
 * constraint attributes before storing it and calling Modify, and the Add methods check an item
 * against the array's rules before growing that array by one. Clone builds a fresh instance with
 * new arrays. Equals compares descriptive fields and matches each array without regard to order,
 * while GetHashCode covers the same scalars. isDirty and SetUnmodifiedState extend the base
 * object's tracking to every element of the four arrays.
 */
using System;
using DallaDex.Management.BusinessObjects.Constraints;
using DallaDex.Management.BusinessObjects;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
	[Serializable()]
	public class ManagedApp : BusinessObject, ICloneable
	{
		private int m_appId;
		[StringMaxLengthConstraint(64), RequiredConstraint]
		private string m_name;
		[RequiredConstraint, Common.DefaultValue(true)]
		private bool m_enabled;
		[StringMaxLengthConstraint(512)]
		private string m_osdFile;
		[RequiredConstraint, StringMaxLengthConstraint(16)]
		private string m_version;
		private int m_appGroupId;
		[RequiredConstraint]
		private int m_packageId;
		private int m_licensePoolId;
		private int m_serverGroupId;
		[StringMaxLengthConstraint(512)]
		private string m_description;
		[StringMaxLengthConstraint(512)]
		private string m_iconPath;
		/// <summary>
		/// Uniqueness on assignments is keyed on each element's m_groupRef and tied to an exception
		/// type; AddApplicationAssignment and the assignments setter both name this field when they
		/// call the constraint checks.
		/// </summary>
		[ArrayFieldMustBeUnique("m_groupRef", typeof(AccountAlreadyAssociatedWithApplicationException))]
		private ApplicationAssignment[] m_assignments;
		private FileAssociation[] m_fileAssociations;
		private FileType[] m_fileTypes;
		/// <summary>
		/// Publish targets are likewise keyed on each element's m_publishTo, with their own
		/// exception type.
		/// </summary>
		[ArrayFieldMustBeUnique("m_publishTo",typeof(DuplicateShortcutException)) ]
		private PublishTo[] m_publishTos;
		private Guid m_packageGuid;
		private String m_belvofenFile;

		public ManagedApp() : base()
		{
			// Optional strings are set to null and three ids to int.MinValue, all before
			// ApplyFieldDefaults runs; m_appId and m_packageId stay at 0.
			this.m_osdFile = null;
			this.m_appGroupId = int.MinValue;
			this.m_licensePoolId = int.MinValue;
			this.m_serverGroupId = int.MinValue;
			this.m_description = null;
			this.m_iconPath = null;
			Common.DefaultValue.ApplyFieldDefaults(this);
		}

		public virtual object Clone()
		{
			ManagedApp copy = new ManagedApp();
			Clone(copy);
			return copy;
		}

		public void Clone(ManagedApp copy)
		{
			// Every field is assigned directly, so setters, constraint checks and Modify are
			// skipped; scalars pass through SmartClone just as the array elements do.
			copy.m_state = this.m_state;
			copy.m_appId = (int) SmartClone(this.m_appId);
			copy.m_name = (string) SmartClone(this.m_name);
			copy.m_enabled = (bool) SmartClone(this.m_enabled);
			copy.m_osdFile = (string) SmartClone(this.m_osdFile);
			copy.m_version = (string) SmartClone(this.m_version);
			copy.m_appGroupId = (int) SmartClone(this.m_appGroupId);
			copy.m_packageId = (int) SmartClone(this.m_packageId);
			copy.m_licensePoolId = (int) SmartClone(this.m_licensePoolId);
			copy.m_serverGroupId = (int) SmartClone(this.m_serverGroupId);
			copy.m_description = (string) SmartClone(this.m_description);
			copy.m_iconPath = (string) SmartClone(this.m_iconPath);
			if(this.m_assignments != null)
			{
				// Each array is rebuilt at the same length, so the copy and the original never
				// share an array instance; a null array stays null rather than becoming empty.
				copy.m_assignments = new ApplicationAssignment[ this.m_assignments.Length ];
				int i = 0;
				foreach( ApplicationAssignment item in this.m_assignments )
				{
					copy.m_assignments[ i ] = (ApplicationAssignment) SmartClone(item);
					i++;
				}
			}
			else
			{
				copy.m_assignments = null;
			}

			if(this.m_fileAssociations != null)
			{
				copy.m_fileAssociations = new FileAssociation[ this.m_fileAssociations.Length ];
				int i = 0;
				foreach( FileAssociation item in this.m_fileAssociations )
				{
					copy.m_fileAssociations[ i ] = (FileAssociation) SmartClone(item);
					i++;
				}
			}
			else
			{
				copy.m_fileAssociations = null;
			}

			if(this.m_fileTypes != null)
			{
				copy.m_fileTypes = new FileType[ this.m_fileTypes.Length ];
				int i = 0;
				foreach( FileType item in this.m_fileTypes )
				{
					copy.m_fileTypes[ i ] = (FileType) SmartClone(item);
					i++;
				}
			}
			else
			{
				copy.m_fileTypes = null;
			}

			if(this.m_publishTos != null)
			{
				copy.m_publishTos = new PublishTo[ this.m_publishTos.Length ];
				int i = 0;
				foreach( PublishTo item in this.m_publishTos )
				{
					copy.m_publishTos[ i ] = (PublishTo) SmartClone(item);
					i++;
				}
			}
			else
			{
				copy.m_publishTos = null;
			}


			copy.m_packageGuid = (Guid) SmartClone(this.m_packageGuid);
			copy.m_belvofenFile = (string) SmartClone(this.m_belvofenFile);
		}

		public override bool Equals(object other)
		{
		    // The exact runtime type must match, and appId, appGroupId, packageId, licensePoolId
		    // and serverGroupId are not compared, so records with different ids but the same
		    // descriptive fields and children are equal.
		    if(other == null || other.GetType() != typeof(ManagedApp))
			{
				return false;
			}

			ManagedApp b = (ManagedApp) other;

			// Scalars are checked before the arrays, so a cheap mismatch returns before any nested
			// matching loop runs.
			if (!object.Equals(this.m_name, b.m_name))
			{
				return false;
			}
			if (!object.Equals(this.m_enabled, b.m_enabled))
			{
				return false;
			}
			if (!object.Equals(this.m_osdFile, b.m_osdFile))
			{
				return false;
			}
			if (!object.Equals(this.m_version, b.m_version))
			{
				return false;
			}
			if (!object.Equals(this.m_description, b.m_description))
			{
				return false;
			}
			if (!object.Equals(this.m_iconPath, b.m_iconPath))
			{
				return false;
			}
			if(this.m_assignments != null || b.m_assignments != null)
			{
				// A null array and an empty one are not equal: null against [] returns false here,
				// while two nulls skip the whole block and two empty arrays pass it.
				if (this.m_assignments == null)
				{
					return false;
				}
				if (b.m_assignments == null)
				{
					return false;
				}
				// After the lengths match, each element of this array must be paired with its own
				// equal element in the other array, so order does not matter. For example, [x, y]
				// equals [y, x].
				if (this.m_assignments.Length != b.m_assignments.Length)
				{
					return false;
				}

				bool[] matchedAssignments = new bool[b.m_assignments.Length];
				foreach (ApplicationAssignment anObject in this.m_assignments)
				{
					bool temp = false;
					for (int j = 0; j < b.m_assignments.Length; j++)
					{
						// Each assignment is compared with ApplicationAssignment.Equals, which
						// ignores assignId and appId, so assignments that differ only in those ids
						// still pair up.
						if (!matchedAssignments[j] && anObject.Equals(b.m_assignments[j]))
						{
							matchedAssignments[j] = true;
							temp = true;
							break;
						}
					}

					if (!temp)
					{
						return false;
					}
				}
			}

			// File associations use the same one-for-one pairing, and the nested loops take up to
			// length squared inner steps: 10 elements take up to 100.
			if(this.m_fileAssociations != null || b.m_fileAssociations != null)
			{
				if (this.m_fileAssociations == null)
				{
					return false;
				}
				if (b.m_fileAssociations == null)
				{
					return false;
				}
				if (this.m_fileAssociations.Length != b.m_fileAssociations.Length)
				{
					return false;
				}

				bool[] matchedFileAssociations = new bool[b.m_fileAssociations.Length];
				foreach (FileAssociation anObject in this.m_fileAssociations)
				{
					bool temp = false;
					for (int j = 0; j < b.m_fileAssociations.Length; j++)
					{
						if (!matchedFileAssociations[j] && anObject.Equals(b.m_fileAssociations[j]))
						{
							matchedFileAssociations[j] = true;
							temp = true;
							break;
						}
					}

					if (!temp)
					{
						return false;
					}
				}
			}

			// File types follow the same rules: null differs from empty, lengths must match, and
			// each element needs its own unused equal partner.
			if(this.m_fileTypes != null || b.m_fileTypes != null)
			{
				if (this.m_fileTypes == null)
				{
					return false;
				}
				if (b.m_fileTypes == null)
				{
					return false;
				}
				if (this.m_fileTypes.Length != b.m_fileTypes.Length)
				{
					return false;
				}

				bool[] matchedFileTypes = new bool[b.m_fileTypes.Length];
				foreach (FileType anObject in this.m_fileTypes)
				{
					bool temp = false;
					for (int j = 0; j < b.m_fileTypes.Length; j++)
					{
						if (!matchedFileTypes[j] && anObject.Equals(b.m_fileTypes[j]))
						{
							matchedFileTypes[j] = true;
							temp = true;
							break;
						}
					}

					if (!temp)
					{
						return false;
					}
				}
			}

			// Publish targets are matched the same way, so their order in either array does not
			// change the result.
			if(this.m_publishTos != null || b.m_publishTos != null)
			{
				if (this.m_publishTos == null)
				{
					return false;
				}
				if (b.m_publishTos == null)
				{
					return false;
				}
				if (this.m_publishTos.Length != b.m_publishTos.Length)
				{
					return false;
				}

				bool[] matchedPublishTos = new bool[b.m_publishTos.Length];
				foreach (PublishTo anObject in this.m_publishTos)
				{
					bool temp = false;
					for (int j = 0; j < b.m_publishTos.Length; j++)
					{
						if (!matchedPublishTos[j] && anObject.Equals(b.m_publishTos[j]))
						{
							matchedPublishTos[j] = true;
							temp = true;
							break;
						}
					}

					if (!temp)
					{
						return false;
					}
				}
			}

			// Guid is a struct, so object.Equals boxes both values and compares them by value.
			if (!object.Equals(this.m_packageGuid, b.m_packageGuid))
			{
				return false;
			}
			if (!object.Equals(this.m_belvofenFile, b.m_belvofenFile))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash is built from the same fields that Equals compares, leaving out the arrays.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked keeps the multiply and add from throwing on overflow even under a checked
			// build setting; the value simply wraps.
			unchecked
			{
				int hash = 17;
				hash = hash * 31 + (m_name == null ? 0 : m_name.GetHashCode());
				hash = hash * 31 + m_enabled.GetHashCode();
				hash = hash * 31 + (m_osdFile == null ? 0 : m_osdFile.GetHashCode());
				hash = hash * 31 + (m_version == null ? 0 : m_version.GetHashCode());
				hash = hash * 31 + (m_description == null ? 0 : m_description.GetHashCode());
				hash = hash * 31 + (m_iconPath == null ? 0 : m_iconPath.GetHashCode());
				hash = hash * 31 + m_packageGuid.GetHashCode();
				hash = hash * 31 + (m_belvofenFile == null ? 0 : m_belvofenFile.GetHashCode());
				return hash;
			}
		}

		
		public override bool isDirty()
		{
			// The object counts as dirty if its own state says so or any element of any of the
			// four arrays reports dirty; the search stops at the first dirty one.
			if (base.isDirty())
			{
				return true;
			}
			if(this.assignments != null)
			{
				// isDirty is called on every element, so the arrays must not hold null entries
				// while this runs.
				foreach (BusinessObject o in this.assignments)
				{
					if (o.isDirty())
					{
						return true;
					}
				}
			}
			if(this.fileAssociations != null)
			{
				foreach (BusinessObject o in this.fileAssociations)
				{
					if (o.isDirty())
					{
						return true;
					}
				}
			}
			if(this.fileTypes != null)
			{
				foreach (BusinessObject o in this.fileTypes)
				{
					if (o.isDirty())
					{
						return true;
					}
				}
			}
			if(this.publishTos != null)
			{
				foreach (BusinessObject o in this.publishTos)
				{
					if (o.isDirty())
					{
						return true;
					}
				}
			}
			return false;
		}

		public override void SetUnmodifiedState()
		{
			// This object's own state is reset first, then each element of all four arrays, which
			// is the same set of objects that isDirty inspects.
			base.SetUnmodifiedState();
			if(this.assignments != null)
			{
				foreach (BusinessObject o in this.assignments)
				{
					o.SetUnmodifiedState();
				}
			}
			if(this.fileAssociations != null)
			{
				foreach (BusinessObject o in this.fileAssociations)
				{
					o.SetUnmodifiedState();
				}
			}
			if(this.fileTypes != null)
			{
				foreach (BusinessObject o in this.fileTypes)
				{
					o.SetUnmodifiedState();
				}
			}
			if(this.publishTos != null)
			{
				foreach (BusinessObject o in this.publishTos)
				{
					o.SetUnmodifiedState();
				}
			}
		}

		

		public void AddApplicationAssignment(ApplicationAssignment newItem)
		{
			Type currentType = typeof(ManagedApp);
			// The check receives this object and the candidate, so the rules on m_assignments can
			// compare the item with the existing ones; if it throws, nothing is added.
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, currentType, "m_assignments", newItem);

			// the field is null
			if ( this.m_assignments == null )
			{
				// A null array becomes a one-element array rather than an error, so the first add
				// needs no prior setup.
				this.m_assignments = new ApplicationAssignment[ 1 ];
				this.m_assignments[ 0 ] = newItem;
				return;
			}
			
			// the array is expanding...we'll need a temp copy...
			ApplicationAssignment[] newArray = new ApplicationAssignment[ this.m_assignments.Length + 1 ];

			// fill in the new array...
			int count = 0;
			// Each add allocates an array one longer and copies every item: adding c to [a, b]
			// yields [a, b, c] of length 3. Unlike the assignments setter, this does not call
			// Modify.
			foreach( ApplicationAssignment item in this.m_assignments )
			{
				newArray[ count ] = item;
				count++;
			}

			// add the new value to the end...
			newArray[ newArray.Length - 1 ] = newItem;

			// pour the new array back into the old array...
			this.m_assignments = newArray;
		}


		public void AddFileAssociation(FileAssociation newItem)
		{
			Type currentType = typeof(ManagedApp);
			// File associations, file types and publish targets grow the same way, each passing
			// its own field name to the array check before anything changes.
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, currentType, "m_fileAssociations", newItem);

			// the field is null
			if ( this.m_fileAssociations == null )
			{
				this.m_fileAssociations = new FileAssociation[ 1 ];
				this.m_fileAssociations[ 0 ] = newItem;
				return;
			}
			
			// the array is expanding...we'll need a temp copy...
			FileAssociation[] newArray = new FileAssociation[ this.m_fileAssociations.Length + 1 ];

			// fill in the new array...
			int count = 0;
			foreach( FileAssociation item in this.m_fileAssociations )
			{
				newArray[ count ] = item;
				count++;
			}

			// add the new value to the end...
			newArray[ newArray.Length - 1 ] = newItem;

			// pour the new array back into the old array...
			this.m_fileAssociations = newArray;
		}


		public void AddFileType(FileType newItem)
		{
			Type currentType = typeof(ManagedApp);
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, currentType, "m_fileTypes", newItem);

			// the field is null
			if ( this.m_fileTypes == null )
			{
				this.m_fileTypes = new FileType[ 1 ];
				this.m_fileTypes[ 0 ] = newItem;
				return;
			}
			
			// the array is expanding...we'll need a temp copy...
			FileType[] newArray = new FileType[ this.m_fileTypes.Length + 1 ];

			// fill in the new array...
			int count = 0;
			foreach( FileType item in this.m_fileTypes )
			{
				newArray[ count ] = item;
				count++;
			}

			// add the new value to the end...
			newArray[ newArray.Length - 1 ] = newItem;

			// pour the new array back into the old array...
			this.m_fileTypes = newArray;
		}


		public void AddPublishTo(PublishTo newItem)
		{
			Type currentType = typeof(ManagedApp);
			// This check covers the field that carries the m_publishTo uniqueness attribute.
			ArrayConstraintAttribute.CheckFieldArrayAdd(this, currentType, "m_publishTos", newItem);

			// the field is null
			if ( this.m_publishTos == null )
			{
				this.m_publishTos = new PublishTo[ 1 ];
				this.m_publishTos[ 0 ] = newItem;
				return;
			}
			
			// the array is expanding...we'll need a temp copy...
			PublishTo[] newArray = new PublishTo[ this.m_publishTos.Length + 1 ];

			// fill in the new array...
			int count = 0;
			foreach( PublishTo item in this.m_publishTos )
			{
				newArray[ count ] = item;
				count++;
			}

			// add the new value to the end...
			newArray[ newArray.Length - 1 ] = newItem;

			// pour the new array back into the old array...
			this.m_publishTos = newArray;
		}


		public int appId
		{
			get
			{
				return this.m_appId;
			}
			set
			{
				// A constraint failure thrown here leaves both the field and the modified state
				// unchanged.
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_appId", value);
				this.m_appId = value;
				this.Modify();
			} 
		}

		public string name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_name", value);
				this.m_name = value;
				this.Modify();
			} 
		}

		public bool enabled
		{
			get
			{
				return this.m_enabled;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_enabled", value);
				this.m_enabled = value;
				this.Modify();
			} 
		}

		public string osdFile
		{
			get
			{
				return this.m_osdFile;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_osdFile", value);
				this.m_osdFile = value;
				this.Modify();
			} 
		}

		public string version
		{
			get
			{
				return this.m_version;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_version", value);
				this.m_version = value;
				this.Modify();
			} 
		}

		/// <summary>
		/// appGroupId, licensePoolId and serverGroupId start at int.MinValue, so reading one before
		/// it is set returns that value, not 0.
		/// </summary>
		public int appGroupId
		{
			get
			{
				return this.m_appGroupId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_appGroupId", value);
				this.m_appGroupId = value;
				this.Modify();
			} 
		}

		public int packageId
		{
			get
			{
				return this.m_packageId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_packageId", value);
				this.m_packageId = value;
				this.Modify();
			} 
		}

		public int licensePoolId
		{
			get
			{
				return this.m_licensePoolId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_licensePoolId", value);
				this.m_licensePoolId = value;
				this.Modify();
			} 
		}

		public int serverGroupId
		{
			get
			{
				return this.m_serverGroupId;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_serverGroupId", value);
				this.m_serverGroupId = value;
				this.Modify();
			} 
		}

		public string description
		{
			get
			{
				return this.m_description;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_description", value);
				this.m_description = value;
				this.Modify();
			} 
		}

		public string iconPath
		{
			get
			{
				return this.m_iconPath;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_iconPath", value);
				this.m_iconPath = value;
				this.Modify();
			} 
		}

		public ApplicationAssignment[] assignments
		{
			get
			{
				return this.m_assignments;
			}
			set
			{
				// Replacing a whole array goes through CheckFieldValue on the array, not the
				// per-item add check, and the caller's array is stored as is, not copied.
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_assignments", value);
				this.m_assignments = value;
				this.Modify();
			} 
		}

		public FileAssociation[] fileAssociations
		{
			get
			{
				return this.m_fileAssociations;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_fileAssociations", value);
				this.m_fileAssociations = value;
				this.Modify();
			} 
		}

		public FileType[] fileTypes
		{
			get
			{
				return this.m_fileTypes;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_fileTypes", value);
				this.m_fileTypes = value;
				this.Modify();
			} 
		}

		public PublishTo[] publishTos
		{
			get
			{
				return this.m_publishTos;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_publishTos", value);
				this.m_publishTos = value;
				this.Modify();
			} 
		}

		public Guid packageGuid
		{
			get
			{
				return this.m_packageGuid;
			}
			set
			{
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_packageGuid", value);
				this.m_packageGuid = value;
				this.Modify();
			} 
		}

		public String belvofenFile
		{
			get
			{
				return this.m_belvofenFile;
			}
			set
			{
				// Like the other strings, this one passes its own field name to the check, but it
				// has no length attribute, unlike osdFile and description.
				ConstraintAttribute.CheckFieldValue(typeof(ManagedApp), "m_belvofenFile", value);
				this.m_belvofenFile = value;
				this.Modify();
			} 
		}

	
	}
}
