/*
 * Shows a license group's applications on a console property page: the constructor builds the
 * layout and localized texts from resources, and Init later hands the session and the group's
 * application collection to the embedded list control, which does the loading.
 */
namespace ManagementConsole.Licensing
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class pgApplications : PageControl
	{
		#region Code added by Visual Studio Forms Designer
		
		private cntrlApplicationList objApplicationList;
		private System.Windows.Forms.Label lblPageNotes;
		private System.ComponentModel.IContainer components;
		

		public pgApplications()
		{
			// This call is required by the Windows.Forms Form Designer.

			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Contained components are released only when disposal is explicit, not when called
			// from a finalizer.
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		
		#region  ISFTPropPage interface implementation
		
		// Initializes all the data on the user interface widgets using the session and busObject objects as
		// the data source
		//
		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider) {
			// busObject must be a LicenseGroup: any other type throws InvalidCastException, and a
			// null one fails when its applications are read.
			objApplicationList.LoadApplicationList( session, ((DallaDex.Management.BusinessObjects.LicenseGroup)busObject).applications );
		}
		
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgApplications));
			this.objApplicationList = new cntrlApplicationList();
			this.lblPageNotes = new System.Windows.Forms.Label();
			this.SuspendLayout();

			//
			// lblPageShortTitle
			//
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");

			//
			// lblPageLongTitle
			//
			this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");

			//
			// lblPageDescription
			//
			this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");

			//
			// objApplicationList
			//
			this.objApplicationList.AccessibleDescription = ((System.String)(resources.GetObject("objApplicationList.AccessibleDescription")));
			this.objApplicationList.AccessibleName = ((System.String)(resources.GetObject("objApplicationList.AccessibleName")));
			this.objApplicationList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objApplicationList.Anchor")));
			this.objApplicationList.AutoScroll = ((System.Boolean)(resources.GetObject("objApplicationList.AutoScroll")));
			this.objApplicationList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objApplicationList.AutoScrollMargin")));
			this.objApplicationList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objApplicationList.AutoScrollMinSize")));
			this.objApplicationList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objApplicationList.BackgroundImage")));
			this.objApplicationList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objApplicationList.Dock")));
			this.objApplicationList.Enabled = ((Boolean)(resources.GetObject("objApplicationList.Enabled")));
			this.objApplicationList.Font = ((System.Drawing.Font)(resources.GetObject("objApplicationList.Font")));
			this.objApplicationList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objApplicationList.ImeMode")));
			this.objApplicationList.Location = ((System.Drawing.Point)(resources.GetObject("objApplicationList.Location")));
			this.objApplicationList.Name = "objApplicationList";
			this.objApplicationList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objApplicationList.RightToLeft")));
			this.objApplicationList.Size = ((System.Drawing.Size)(resources.GetObject("objApplicationList.Size")));
			this.objApplicationList.TabIndex = ((System.Int32)(resources.GetObject("objApplicationList.TabIndex")));
			this.objApplicationList.Visible = ((Boolean)(resources.GetObject("objApplicationList.Visible")));

			//
			// lblPageNotes
			//
			this.lblPageNotes.AccessibleDescription = ((System.String)(resources.GetObject("lblPageNotes.AccessibleDescription")));
			this.lblPageNotes.AccessibleName = ((System.String)(resources.GetObject("lblPageNotes.AccessibleName")));
			this.lblPageNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageNotes.Anchor")));
			this.lblPageNotes.AutoSize = ((System.Boolean)(resources.GetObject("lblPageNotes.AutoSize")));
			this.lblPageNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageNotes.Dock")));
			this.lblPageNotes.Enabled = ((Boolean)(resources.GetObject("lblPageNotes.Enabled")));
			this.lblPageNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblPageNotes.Font")));
			this.lblPageNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblPageNotes.Image")));
			this.lblPageNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.ImageAlign")));
			this.lblPageNotes.ImageIndex = ((System.Int32)(resources.GetObject("lblPageNotes.ImageIndex")));
			this.lblPageNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageNotes.ImeMode")));
			this.lblPageNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblPageNotes.Location")));
			this.lblPageNotes.Name = "lblPageNotes";
			this.lblPageNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageNotes.RightToLeft")));
			this.lblPageNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblPageNotes.Size")));
			this.lblPageNotes.TabIndex = ((System.Int32)(resources.GetObject("lblPageNotes.TabIndex")));
			this.lblPageNotes.Text = resources.GetString("lblPageNotes.Text");
			this.lblPageNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.TextAlign")));
			this.lblPageNotes.Visible = ((System.Boolean)(resources.GetObject("lblPageNotes.Visible")));

			//
			// pgApplications
			//
			this.AccessibleDescription = ((System.String)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((System.String)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((System.Boolean)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPageNotes,
																		  this.lblPageImage,
																		  this.lblPageDescription,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle,
																		  this.objApplicationList});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((Boolean)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgApplications";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((System.Int32)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((Boolean)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
