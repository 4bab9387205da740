/*
 * Holds a new file extension tied to an existing or new FileType. Assigning fileType copies the
 * type's id and icon path, picks the opening application through GetOpeningApp and marks the
 * object modified. The appId and iconPath setters also mark it modified, and iconPath is checked
 * against its 512-character constraint before it is stored. int.MinValue in m_appId means no
 * application has been chosen.
 */
using System;
using System.Resources;
using Common.Constraints;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	internal class FileAssociationNewWrap : FileExtension
	{
		private FileType			m_fileType;

		[RequiredConstraint]
		private int					m_appId = int.MinValue;

		[StringMaxLengthConstraint(512)]
		private string				m_iconPath;

		public FileType				fileType
		{
			get { return m_fileType; }
			set 
			{ 
				// value must not be null, since its id and actions are read at once.
				m_fileType = value;
				this.fileTypeId = m_fileType.id;
				this.m_iconPath = m_fileType.iconPath;
				m_appId = GetOpeningApp(m_fileType);
				this.Modify();
			}
		}

		public int					appId
		{
			get { return m_appId; }
			set 
				{ 
					m_appId = value;
					this.Modify();
				}
		}

		public string				iconPath
		{
			get { return m_iconPath; }
			set { ConstraintAttribute.CheckFieldValue(typeof(FileAssociationNewWrap), "m_iconPath", value); m_iconPath = value; Modify(); }
		}

		/// <summary>
		/// Picks an application from the type's non-deleted actions in order: the first default
		/// action wins at once, else the first action named "open" in any case, else the first
		/// action seen while none is chosen. For [edit app 5, Open app 7] with no default, edit
		/// sets 5 and Open then replaces it with 7. Returns int.MinValue when there are no actions
		/// or all are deleted.
		/// </summary>
		public static int GetOpeningApp(FileType ft)
		{
			int openingApp = int.MinValue;
			bool openFound = false;
			if ( ft.fileTypeActions == null )
				return openingApp;
			foreach ( FileTypeAction action in ft.fileTypeActions )
			{
				if ( !action.isDeleted() )
				{
					if ( action.isDefault )
						return action.appId;
					else if ( !openFound && action.name.ToLower().Equals("open") )
					{
						openFound = true;
						openingApp = action.appId;
					}
					else if ( openingApp < 0 )
					{
						openingApp = action.appId;
					}
				}
			}
			return openingApp;
		}

	}
}
