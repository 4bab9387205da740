/*
 * Presents one FileType, and optionally one of its extensions, as a flat set of editable
 * properties for the property pages. The constructor copies the given type into the wrapper and
 * selects the extension with the requested id. Content type, perceived type and New-menu flag then
 * read and write that extension directly, so they need one to be selected. The application is kept
 * as a single appId over the type's default actions, and two checkboxes map to bits of editFlags.
 */
using System;
using System.Collections;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	internal class FileAssociationPropertyWrap : FileType
	{
		private FileExtension	m_extension = null;
		private string			m_extName;
		private string			m_contentType;
		private string			m_perceivedType;
		private bool			m_pubNewMenu;
		private bool			m_confirmOpen;
		private bool			m_showExtension;
		private ManagedApp		m_currentApp = null;
		private int             m_appId = int.MinValue;
		
		public FileAssociationPropertyWrap( int extId, FileType ft ) : base()
		{
			// ft.Clone(this) fills this wrapper from ft, and the search below runs over the copied
			// extensions. An extId that matches none, such as int.MinValue, leaves extension null,
			// and the whole type is edited.
			ft.Clone( this );
			if ( this.fileExtensions != null )
			{
				for ( int i=0; i < this.fileExtensions.Length; i++ )
				{
					if ( extId == this.fileExtensions[i].id )
					{
						m_extension = this.fileExtensions[i];
						return;
					}
				}
			}
		}

		public FileExtension extension
		{
			get { return m_extension; }
		}

		public string extName
		{
			get 
			{ 
				// Recomputed on each read; "[none]" when no extension is selected.
				if ( m_extension == null )
					m_extName = "[none]";
				else
					m_extName = m_extension.name;
				return m_extName; 
			}
		}

		public string contentType
		{
			// Needs a selected extension, since m_extension is dereferenced directly; paAdvanced
			// unbinds this property and the next two when there is none.
			get { return m_extension.contentType; }
			set { m_extension.contentType = value; }
		}

		public string perceivedType
		{
			get { return m_extension.perceivedType; }
			set { m_extension.perceivedType = value; }
		}


		public bool pubNewMenu
		{
			get { return m_extension.pubNewMenu; }
			set { m_extension.pubNewMenu = value; }
		}

		public int appId
		{
			get 
			{
				// Keeps the stored m_appId while any default action uses it. Otherwise it adopts
				// the first default action's app, or failing that the first action's app of any
				// kind. With no actions at all the stored value is returned unchanged.
				FileTypeAction[] actions = defaultActions;
				if ( actions != null && actions.Length > 0 )
				{
					foreach ( FileTypeAction action in actions )
					{
						if ( action.appId == m_appId )
						{
							return m_appId;
						}
					}
					m_appId = actions[0].appId;
				}
				else if ( this.fileTypeActions != null && this.fileTypeActions.Length > 0 )
				{
					m_appId = this.fileTypeActions[0].appId;
				}
				return m_appId;
			}

			set 
			{						
				// Compares through the getter, which may first realign m_appId with the current
				// actions, so oldAppId below is the realigned value.
				if ( this.appId == value )
					return;
				int oldAppId = m_appId;
				m_appId = value;
				bool addAction = true;
				FileTypeAction[] actions = defaultActions;
				if ( actions != null && actions.Length > 0 )
				{
					// Default actions for the old app are deleted only if they were added in this
					// edit (isAdded); stored ones stay, and hasConflict then reports more than one
					// default. Example: defaults [app 3, added], set 9: the app 3 action is
					// deleted and a new default "open" action for app 9 is added.
					foreach ( FileTypeAction action in actions )
					{
						if ( action.appId == m_appId )
						{
							addAction = false;
						}
						else if ( action.appId == oldAppId && action.isAdded() )
						{
							action.Delete();
						}
					}
				}
				// No action is added when a default action already uses the new app, or when the
				// id is not positive, as with int.MinValue for no app.
				if ( addAction && m_appId > 0 )
				{
					FileTypeAction action = new FileTypeAction();
					action.appId = m_appId;
					action.displayName = "&Open";
					action.name = "open";
					action.isDefault = true;
					this.AddFileTypeAction( action );
				}
			}
		}

		public bool confirmOpen
		{
			get
			{
				// Inverted sense: confirmOpen is true while bit 0x10000 is clear, and setting it
				// true clears that bit; other bits of editFlags are kept.
				m_confirmOpen = !((this.editFlags & 0x10000) != 0);
				return m_confirmOpen;
			}
			set
			{
				m_confirmOpen = value;
				if ( m_confirmOpen )
					this.editFlags &= (~0x10000);
				else
					this.editFlags |= 0x10000;
			}
		}

		public bool showExtension
		{
			get
			{
				// Direct sense: true while bit 0x40000 is set.
				m_showExtension = ((this.editFlags & 0x40000) != 0);
				return m_showExtension;
			}
			set
			{
				m_showExtension = value;
				if ( m_showExtension )
					this.editFlags |= 0x40000;
				else
					this.editFlags &= (~0x40000);
			}
		}

		public bool hasConflict
		{
			get
			{
				FileTypeAction[] actions = this.defaultActions;
				// More than one default action counts as a conflict. When there are no defaults,
				// more than one non-deleted "open" action also counts.
				if ( actions != null && actions.Length > 1 )
					return true;
				return false;
			}
		}

		public ManagedApp currentApp
		{
			get { return m_currentApp; }
			set { m_currentApp = value; }
		}

		public FileTypeAction[] defaultActions
		{
			get
			{
				// Deleted actions are ignored. Explicit defaults take priority; only when none
				// exist are actions named "open" in any case returned. Null means there are no
				// actions or no candidate.
				if ( this.fileTypeActions == null || this.fileTypeActions.Length == 0 )
					return null;
				ArrayList actions = new ArrayList(this.fileTypeActions.Length);
				ArrayList defaultings = new ArrayList(this.fileTypeActions.Length);
				foreach ( FileTypeAction action in this.fileTypeActions )
				{
					if (!action.isDeleted() )
					{
						if ( action.isDefault )
							actions.Add(action);
						else if ( action.name.ToLower().Equals("open") )
							defaultings.Add( action );
					}
				}
				if ( actions.Count > 0 )
					return  (FileTypeAction[])actions.ToArray(typeof(FileTypeAction));
				if ( defaultings.Count > 0 )
					return (FileTypeAction[])defaultings.ToArray(typeof(FileTypeAction));
				return null;
			}
		}
	}
}
