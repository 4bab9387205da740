/*
 * Shows a file type association in a property dialog with a General and an Advanced page, editing
 * a FileAssociationPropertyWrap through the session. On submit it may ask for confirmation when
 * the change touches a type shared by several extensions, then sends the type to the session. On
 * reload it fetches the type again and rebuilds the wrapper around the same extension.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using System.Resources;

namespace ManagementConsole.FileTypes
{
	public class FiletTypeProperty : PropertyDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FiletTypeProperty()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_alPages.Add( new pgGeneral() );
			m_alPages.Add( new paAdvanced() );
		}

		/// <summary>
		/// Chains to the default constructor first, so the pages exist and Text already holds "
		/// Properties". The extension or type name is then prepended, giving "name Properties".
		/// </summary>
		internal FiletTypeProperty( ManagementSession sess, FileAssociationPropertyWrap assoc ) : this()
		{
			m_session = sess;
			m_busobj = assoc;
			if ( assoc.extension != null )
				this.Text = assoc.extName + this.Text;
			else
				this.Text = assoc.name + this.Text;
		}

		protected override bool SubmitChanges()
		{
			FileAssociationPropertyWrap assoc = m_busobj as FileAssociationPropertyWrap;
			// Confirmation is asked only when the wrapper was modified and its type covers more
			// than one extension, since the change reaches all of them. Declining returns false
			// and nothing is sent.
			if ( assoc.isModified() && assoc.fileExtensions != null && assoc.fileExtensions.Length > 1 )
			{
				string msg = MCResourceManager.TheManager.GetString( "confirm_change_filetype" );
				bool yes = MessageManager.Confirm( msg );
				if ( !yes )
					return false;
			}
			// Clone yields a FileType from the wrapper, which is what ModifyFileType takes; its
			// result becomes the submit result.
			FileType ft = assoc.Clone() as FileType;
			return m_session.ModifyFileType(ft);
		}

		protected override bool ReloadBusObj()
		{
			FileAssociationPropertyWrap busObj = m_busobj as FileAssociationPropertyWrap;
			FileType ft = m_session.GetFileType(busObj.id);
			// int.MinValue matches no extension id, so a wrapper opened without an extension is
			// rebuilt for the whole type again.
			int extId = int.MinValue;
			if ( busObj.extension != null )
				extId = busObj.extension.id;
			m_busobj = new FileAssociationPropertyWrap( extId, ft );
			return true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FiletTypeProperty));
			this.mBottomPanel.Name = "mBottomPanel";
			this.mBottomPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mBottomPanel_Paint);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnApply.Name = "m_btnApply";
			this.m_tabControl.Name = "m_tabControl";
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 173);
			this.DockPadding.All = 4;
			this.Name = "FiletTypeProperty";
			this.Text = " Properties";
		}
		#endregion

		private void mBottomPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
	
		}

		/// <summary>
		/// Hides Apply, leaving OK and Cancel.
		/// </summary>
		public void hideApply()
		{
			m_btnApply.Visible = false;
		}
	}
}
