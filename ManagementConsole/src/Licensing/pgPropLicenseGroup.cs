/*
 * Shows a license group's name and edits how many minutes before expiry the client warns users.
 * The constructor lays out the controls and binds the name label and the minutes spinner to
 * LicenseGroup's "name" and "clientWarnTime" through AddAssociation. It then swaps in the
 * console's 48-pixel group icon.
 */
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Licensing
{
	/// <summary>
	/// Derives from PageControl and adds no logic beyond the constructor. InitializeComponent
	/// builds the controls first, and the constructor then hands two of them to AddAssociation.
	/// Nothing here reads or writes a LicenseGroup directly. The page is 392 by 264 pixels, and the
	/// warning controls sit inside grpWarning.
	/// </summary>
	public class pgPropLicenseGroup : PageControl
	{
		/// <summary>
		/// An 8-pixel-high group box with no text, drawn as a horizontal rule between the header
		/// and the warning group.
		/// </summary>
		private System.Windows.Forms.GroupBox grpSeperator;
		private System.Windows.Forms.PictureBox picHeader;
		/// <summary>
		/// Its designer text is only a placeholder; the shown value comes through the "name"
		/// association.
		/// </summary>
		private System.Windows.Forms.Label lblLicenseGroupName;
		/// <summary>
		/// The fixed caption to the left of the bound name label, at x 72 against x 188.
		/// </summary>
		private System.Windows.Forms.Label lblLicenseGroupName2;
		private System.Windows.Forms.GroupBox grpWarning;
		private System.Windows.Forms.Label lblWarnNote;
		/// <summary>
		/// No Minimum or Maximum is set, so the WinForms defaults hold: whole minutes from 0 to
		/// 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spnExpirationWarning;
		private System.Windows.Forms.Label lblExpirationWarning;
		private System.Windows.Forms.Label lblExpirationUnits;
		private System.ComponentModel.IContainer components;

		public pgPropLicenseGroup()
		{
			// Must run before the associations, because the control fields stay null until
			// InitializeComponent assigns them.
			InitializeComponent();

			AddAssociation( this.lblLicenseGroupName, typeof( DallaDex.Management.BusinessObjects.LicenseGroup ), "name" );
			AddAssociation( this.spnExpirationWarning, typeof( DallaDex.Management.BusinessObjects.LicenseGroup ), "clientWarnTime" );

			// Runs after InitializeComponent, so it replaces the resource image set there.
			this.picHeader.Image = ManagementSnapIn.GetDallaDexImage( DallaDexImageSize.Large, DallaDexImageIndex.LicenseGroup );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and only base
			// disposal runs.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropLicenseGroup));
			this.lblLicenseGroupName = new System.Windows.Forms.Label();
			this.lblLicenseGroupName2 = new System.Windows.Forms.Label();
			this.grpSeperator = new System.Windows.Forms.GroupBox();
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.grpWarning = new System.Windows.Forms.GroupBox();
			this.lblExpirationWarning = new System.Windows.Forms.Label();
			this.spnExpirationWarning = new System.Windows.Forms.NumericUpDown();
			this.lblExpirationUnits = new System.Windows.Forms.Label();
			this.lblWarnNote = new System.Windows.Forms.Label();
			this.grpWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnExpirationWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.TabIndex = 5;
			this.lblPageShortTitle.Text = "General";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.TabIndex = 6;
			this.lblPageLongTitle.Text = "Application License Group";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.TabIndex = 0;
			this.lblPageDescription.Text = "Please provide information to setup the license group.";
			// 
			// lblLicenseGroupName
			// 
			this.lblLicenseGroupName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLicenseGroupName.Location = new System.Drawing.Point(188, 24);
			this.lblLicenseGroupName.Name = "lblLicenseGroupName";
			this.lblLicenseGroupName.Size = new System.Drawing.Size(196, 20);
			this.lblLicenseGroupName.TabIndex = 1;
			this.lblLicenseGroupName.Text = "{License Group Name Here}";
			// 
			// lblLicenseGroupName2
			// 
			this.lblLicenseGroupName2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLicenseGroupName2.Location = new System.Drawing.Point(72, 24);
			this.lblLicenseGroupName2.Name = "lblLicenseGroupName2";
			this.lblLicenseGroupName2.Size = new System.Drawing.Size(120, 20);
			this.lblLicenseGroupName2.TabIndex = 0;
			this.lblLicenseGroupName2.Text = "License Group Name:";
			// 
			// grpSeperator
			// 
			this.grpSeperator.Location = new System.Drawing.Point(8, 64);
			this.grpSeperator.Name = "grpSeperator";
			this.grpSeperator.Size = new System.Drawing.Size(376, 8);
			this.grpSeperator.TabIndex = 3;
			this.grpSeperator.TabStop = false;
			// 
			// picHeader
			// 
			this.picHeader.Image = ((System.Drawing.Bitmap)(resources.GetObject("picHeader.Image")));
			this.picHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picHeader.Location = new System.Drawing.Point(8, 8);
			this.picHeader.Name = "picHeader";
			this.picHeader.Size = new System.Drawing.Size(48, 48);
			this.picHeader.TabIndex = 27;
			this.picHeader.TabStop = false;
			// 
			// grpWarning
			// 
			this.grpWarning.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblExpirationWarning,
																					 this.spnExpirationWarning,
																					 this.lblExpirationUnits,
																					 this.lblWarnNote});
			this.grpWarning.Location = new System.Drawing.Point(8, 88);
			this.grpWarning.Name = "grpWarning";
			this.grpWarning.Size = new System.Drawing.Size(376, 120);
			this.grpWarning.TabIndex = 4;
			this.grpWarning.TabStop = false;
			this.grpWarning.Text = "License &Expiration Warning";
			// 
			// lblExpirationWarning
			// 
			this.lblExpirationWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblExpirationWarning.Location = new System.Drawing.Point(8, 20);
			this.lblExpirationWarning.Name = "lblExpirationWarning";
			this.lblExpirationWarning.Size = new System.Drawing.Size(360, 28);
			this.lblExpirationWarning.TabIndex = 0;
			this.lblExpirationWarning.Text = "When a license expires,  the licensed application will shut down.  Please specif" +
				"y how long before expiration the user should be warned.";
			// 
			// spnExpirationWarning
			// 
			this.spnExpirationWarning.Location = new System.Drawing.Point(24, 52);
			this.spnExpirationWarning.Name = "spnExpirationWarning";
			this.spnExpirationWarning.Size = new System.Drawing.Size(96, 20);
			this.spnExpirationWarning.TabIndex = 1;
			// 
			// lblExpirationUnits
			// 
			this.lblExpirationUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblExpirationUnits.Location = new System.Drawing.Point(124, 56);
			this.lblExpirationUnits.Name = "lblExpirationUnits";
			this.lblExpirationUnits.Size = new System.Drawing.Size(100, 16);
			this.lblExpirationUnits.TabIndex = 2;
			this.lblExpirationUnits.Text = "minutes";
			// 
			// lblWarnNote
			// 
			this.lblWarnNote.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblWarnNote.Location = new System.Drawing.Point(8, 84);
			this.lblWarnNote.Name = "lblWarnNote";
			this.lblWarnNote.Size = new System.Drawing.Size(360, 28);
			this.lblWarnNote.TabIndex = 3;
			this.lblWarnNote.Text = "Note: The DallaDex client will popup a warning dialog box warning the user that t" +
				"he license is about to expire.";
			// 
			// pgPropLicenseGroup
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpWarning,
																		  this.lblLicenseGroupName,
																		  this.lblLicenseGroupName2,
																		  this.grpSeperator,
																		  this.picHeader,
																		  this.lblPageImage,
																		  this.lblPageDescription,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle});
			this.Name = "pgPropLicenseGroup";
			this.Size = new System.Drawing.Size(392, 264);
			this.grpWarning.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spnExpirationWarning)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
