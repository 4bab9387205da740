/*
 * Collects a new extension and its application into a FileAssociationNewWrap through two wizard
 * pages, then saves it into its file type. A type with no id yet is created with the icon path and
 * a default "open" action for the chosen application. An existing type gets the extension added
 * and its icon path and application updated through FileAssociationPropertyWrap, after
 * confirmation when other extensions share the type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	/// <summary>
	/// add/edit a file type association
	/// </summary>
	public class NewAssociationWizard : Wizard
	{
		private System.ComponentModel.IContainer components = null;

		public NewAssociationWizard(ManagementSession session, object busobj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_session = session;
			m_busobj = busobj;
			this.AddPage( new pgNewAssociation() );
			this.AddPage( new pgApplication() );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override bool SubmitChanges()
		{
			FileAssociationNewWrap busobj = m_busobj as FileAssociationNewWrap;
			FileType ft = busobj.fileType.Clone() as FileType;
			FileExtension fe = busobj.Clone() as FileExtension;
			// Works on clones: ft gets the extension appended, while busobj stays unchanged until
			// a new type is saved.
			ft.AddFileExtension( fe );
			// An id below 1 means the type has not been stored yet.
			if ( ft.id < 1 )
			{
				// this is a new type
				ft.iconPath = busobj.iconPath;
				FileTypeAction action = new FileTypeAction();
				action.appId = busobj.appId;
				action.displayName = "&Open";
				action.name = "open";
				action.isDefault = true;
				ft.AddFileTypeAction( action );
				// The id from AddFileType is written back. Reassigning fileType then re-derives
				// the icon path and app from the saved type and marks busobj modified.
				int newId = m_session.AddFileType( ft );
				ft.id = newId;
				busobj.fileType = ft;
			}
			else
			{
				// The count includes the extension just added, so more than one means at least one
				// other extension already uses this type. The prompt appears only if the icon path
				// or opening app would change.
				if ( ft.fileExtensions.Length > 1 )
				{
					if ( string.Compare( busobj.iconPath, ft.iconPath ) != 0 || busobj.appId != FileAssociationNewWrap.GetOpeningApp(ft) )
					{
						string msg = "Changing the Application and/or Icon Path will affect the following extension(s) that are also of file type \"";
						msg += ft.name;
						msg += "\":\n";
						foreach ( FileExtension ext in ft.fileExtensions )
						{
							// Only extensions with a positive id are listed, so ones not yet
							// stored are left out.
							if ( ext.id > 0 )
							{
								msg += "                " + ext.name + "\n";
							}
						}
						msg += "Are you sure you want to continue?";
						bool yes = MessageManager.Confirm(msg);
						if ( !yes )
							return false;
					}
				}
				// int.MinValue selects no extension. The appId setter then updates the type's
				// default actions, and Clone(ft) copies the wrapper back into ft, the reverse of
				// how the constructor filled it.
				FileAssociationPropertyWrap propertyWrap = new FileAssociationPropertyWrap( int.MinValue, ft );
				propertyWrap.iconPath = busobj.iconPath;
				propertyWrap.appId = busobj.appId;
				propertyWrap.Clone(ft);
				m_session.ModifyFileType( ft );
			}
			return true;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "NewAssociationWizard";
			this.Text = "New File Type Association Wizard";
		}
		#endregion
	}
}
