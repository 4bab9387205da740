using System;
using Common;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{
	[Serializable]
	public class ManagedAppSummary : BusinessObject, ICloneable
	{
		private int m_appId;							//direct mapping with AppId
		[RequiredConstraint]
		[StringMaxLengthConstraint(64)]
		private String m_name;								//direct mapping
		/// <summary>
		/// The field is private, so CheckFields never sees these; only the setters check them.
		/// </summary>
		[RequiredConstraint]
		[DefaultValue(true)]
		private Boolean m_enabled;							//Enabled
		[StringMaxLengthConstraint(512)]
		private String m_osdFile;								//DefaultOsd
		[RequiredConstraint]
		[StringMaxLengthConstraint(16)]
		private String m_version;							//VersionString
		private Int32 m_appGroupId;							//AppGroupId
		private String m_package;							//PackageName
		private String m_licensePool;						//LicensingGroup
		private String m_serverGroup;						//SoftGroup
		[StringMaxLengthConstraint(512)]
		private String m_description;						//Description
		[StringMaxLengthConstraint(512)]
		private String m_iconPath;							//IconPath

		/// <summary>
		/// Object leaves m_appGroupId at 0, so it is set here to the unset sentinel; the base
		/// constructor has already applied defaults.
		/// </summary>
		public ManagedAppSummary()
		{
			m_osdFile = null;
			m_appGroupId = Int32.MinValue;
			m_description = null;
			m_iconPath = null;

			// Applied again because m_enabled is private and is not touched by the base pass,
			// which covers only public fields.
			DefaultValue.ApplyFieldDefaults( this );
		}

		#region Implement ICloneable

		public virtual Object Clone() {
			// The new object starts Added with defaults; Clone(copy) then overwrites its state and
			// fields.
			ManagedAppSummary cloneSummary = new ManagedAppSummary(); 
			this.Clone( cloneSummary );
			return cloneSummary;
		}

		public void Clone ( ManagedAppSummary copy)
		{
			// State is copied directly so the clone is dispatched the same way as the source.
			copy.m_state = this.m_state;

			copy.m_appId = (int)SmartClone(this.m_appId);
			copy.m_name = (String)SmartClone(this.m_name);
			copy.m_enabled = (Boolean)SmartClone(this.m_enabled);
			copy.m_osdFile = (String)SmartClone(this.m_osdFile);
			copy.m_version = (String)SmartClone(this.m_version);
			// Copied and compared by Equals.
			copy.m_appGroupId = (Int32)SmartClone(this.m_appGroupId);
			copy.m_package = (String)SmartClone(this.m_package);
			copy.m_licensePool = (String)SmartClone(this.m_licensePool);
			copy.m_serverGroup = (String)SmartClone(this.m_serverGroup);
			copy.m_description = (String)SmartClone(this.m_description);
			copy.m_iconPath = (String)SmartClone(this.m_iconPath);
		}

		#endregion

		#region Override Equals

		public override bool Equals( object other ) {
			// The exact type is required, so a subclass instance never equals a ManagedAppSummary.
			if ( other == null || other.GetType() != typeof( ManagedAppSummary ) ) {
				return false;
			}
			ManagedAppSummary otherRef = (ManagedAppSummary)other;

			//strings OK, they may be null
			if ( this.m_name != otherRef.m_name ) {
				return false;
			}
			
			if ( this.m_enabled != otherRef.m_enabled ) {
				return false;
			}
			if ( this.m_osdFile != otherRef.m_osdFile ) {
				return false;
			}
			if ( this.m_version != otherRef.m_version ) {
				return false;
			}
			if ( this.m_appGroupId != otherRef.m_appGroupId ) {
				return false;
			}
			if ( this.m_package != otherRef.m_package ) {
				return false;
			}
			if ( this.m_licensePool != otherRef.m_licensePool ) {
				return false;
			}
			if ( this.m_serverGroup != otherRef.m_serverGroup ) {
				return false;
			}
			if ( this.m_description != otherRef.m_description ) {
				return false;
			}
			if ( this.m_iconPath != otherRef.m_iconPath ) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			// Hash built from fields that Equals compares, so equal summaries hash alike.
			int hash = m_enabled.GetHashCode() ^ m_appGroupId.GetHashCode();
			if ( m_name != null ) {
				hash ^= m_name.GetHashCode();
			}
			if ( m_version != null ) {
				hash ^= m_version.GetHashCode();
			}
			return hash;
		}

		#endregion

		#region Property Accessors

		/// <summary>
		/// Gets or sets the AppId for this object.  Note that the
		/// AppId is only used internally in the DallaDex Server, and
		/// the AppName is an actual field.  The application id is
		/// used for the data management.
		/// </summary>
		public int appId
		{
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_appId", value );
				// The value is stored before Modify, so setting a Deleted item throws only after
				// the field has already changed.
				m_appId = value; Modify();
			}
			get { return m_appId; }
		}

		/// <summary>
		/// Gets or sets the App Name for this object. 
		/// </summary>
		public string name
		{
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_name", value );
				m_name = value; 
				Modify();
			}
			get { return m_name; }
		}

		/// <summary>
		/// Gets or sets if the package is enabled to be launched.
		/// </summary>
		public bool enabled {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_enabled", value );
				m_enabled = value; 
				Modify();
			}
			get { return m_enabled; }
		}
		
		/// <summary>
		/// Gets or sets the location of the default .osd file.  This value is particular to the
		/// server where the bus object is located.
		/// </summary>
		public string osdFile {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_osdFile", value );
				m_osdFile = value; 
				Modify();
			}
			get { return m_osdFile; }
		}

		/// <summary>
		/// Gets or sets the string representation of the package's version.
		/// </summary>
		public string version {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_version", value );
				m_version = value; 
				Modify();
			}
			get { return m_version; }
		}

		/// <summary>
		/// The application group for this application.  A value of null
		///	means that it is not a member of an application group.  This
		/// value is a foreign key.
		/// </summary>
		public int appGroupId {			
			set { 
				// No constraint is declared on m_appGroupId, so any int, including Int32.MinValue
				// for "no group", passes.
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_appGroupId", value );
				m_appGroupId = value; 
				Modify();
			}
			get { return m_appGroupId; }
		}

		/// <summary>
		/// This is the name of the package after it is put in content management.
		/// It is a foreign key that specifies one of the revisions available
		/// that the app to use.
		/// </summary>
		public string package {		  
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_package", value );
				m_package = value; 
				Modify();
			}
			get { return m_package; }
		}

		/// <summary>
		/// This is the name of the license pool that the package
		/// will fetch from.  It is a foreign key that points to an
		/// existing license pool.
		/// </summary>
		public string licensePool {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_licensePool", value );
				m_licensePool = value; 
				Modify();
			}
			get { return m_licensePool; }
		}

		/// <summary>
		/// This specifies which server group the Dalladex assignment
		/// will apply to.  It is a primary key that points to an existing
		/// server group.
		/// </summary>
		public string serverGroup {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_serverGroup", value );
				m_serverGroup = value; 
				Modify();
			}
			get { return m_serverGroup; }
		}

		/// <summary>
		/// This is a descriptive string describing the purpose of the package.
		/// Compared to softgird 3, this field is not limited to 256.
		/// </summary>
		public string description {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_description", value );
				m_description = value; 
				Modify();
			}
			get { return m_description; }
		}

		/// <summary>
		/// This is the relative path to the desired icon.  This value
		/// is server-specific.
		/// </summary>
		public string iconPath {
			set { 
				ConstraintAttribute.CheckFieldValue( typeof( ManagedAppSummary ), "m_iconPath", value );
				m_iconPath = value; 
				Modify();
			}
			get { return m_iconPath; }
		}

		#endregion

	}
}
