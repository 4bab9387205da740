/*
 * Wizard page where the user picks the user groups allowed to use the selected applications. The
 * constructor builds the designer controls, binds the permissions control to the "assignments"
 * data of an ApplicationSelection, and loads a 48-pixel application image.
 */
using System;
using System.Windows.Forms;

namespace ManagementConsole.Applications.MultipleApps
{
	/// <summary>
	/// Summary description for pgAccessPermissions.
	/// </summary>
	public class pgAccessPermissions : ManagementConsole.PageControl
	{
		private System.Windows.Forms.Label label1;
		private ManagementConsole.Applications.MultipleApps.cntrlAccessPermissions cntrlAccessPermissions1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pgAccessPermissions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This must follow InitializeComponent, which creates the bound control.
			this.AddAssociation( this.cntrlAccessPermissions1, typeof( ApplicationSelection), "assignments" );

			// A failure to load the image is ignored and the page shows without it.
			try 
			{
				this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage( 
						48, 
						DallaDexImageIndex.Application );
			}
			catch(Exception) {}

		}

		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cntrlAccessPermissions1 = new ManagementConsole.Applications.MultipleApps.cntrlAccessPermissions();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Access Permissions";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Access Permissions";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please select the user groups that are permitted to use the applications.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 48);
			this.label1.TabIndex = 4;
			this.label1.Text = "To grant access to the applications, press Add and select the user groups that sho" +
				"uld have access to this applications.  To revoke access, highlight the user group" +
				" that should not have access and press Remove.";
			// 
			// cntrlAccessPermissions1
			// 
			this.cntrlAccessPermissions1.Location = new System.Drawing.Point(16, 64);
			this.cntrlAccessPermissions1.Name = "cntrlAccessPermissions1";
			this.cntrlAccessPermissions1.Size = new System.Drawing.Size(360, 188);
			this.cntrlAccessPermissions1.TabIndex = 5;
			// 
			// pgAccessPermissions
			// 
			this.Controls.Add(this.cntrlAccessPermissions1);
			this.Controls.Add(this.label1);
			this.Name = "pgAccessPermissions";
			this.Size = new System.Drawing.Size(388, 264);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.cntrlAccessPermissions1, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
