/*
 * Wizard page that collects a new license group's name and how many minutes before expiry clients
 * warn their users. The constructor binds the text box to LicenseGroup's "name" and the spinner to
 * "clientWarnTime" through the base page's AddAssociation, then sets the page image.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Licensing
{
	/// <summary>
	/// First page of the license wizard when a new license group is created with the license:
	/// the group's name and how many minutes before expiry clients warn their users.
	/// </summary>
	public class pgLicenseGroup : PageControl
	{
		private System.Windows.Forms.Label lblLicenseGroupName;
		private System.Windows.Forms.TextBox txtLicenseGroupName;
		private System.Windows.Forms.GroupBox grpWarning;
		private System.Windows.Forms.Label lblExpirationWarning;
		/// <summary>
		/// The spinner's range comes from InitializeComponent: the default minimum of 0 up to a
		/// maximum of 32767.
		/// </summary>
		private System.Windows.Forms.NumericUpDown spnExpirationWarning;
		private System.Windows.Forms.Label lblExpirationUnits;
		private System.ComponentModel.IContainer components;

		public pgLicenseGroup()
		{
			InitializeComponent();

			// The property names must match LicenseGroup members exactly, since they are passed as
			// strings.
			AddAssociation( this.txtLicenseGroupName, typeof( LicenseGroup ), "name" );
			AddAssociation( this.spnExpirationWarning, typeof( LicenseGroup ), "clientWarnTime" );

			this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage( DallaDexImageSize.Large, DallaDexImageIndex.LicenseGroup );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.lblLicenseGroupName = new System.Windows.Forms.Label();
			this.txtLicenseGroupName = new System.Windows.Forms.TextBox();
			this.grpWarning = new System.Windows.Forms.GroupBox();
			this.lblExpirationWarning = new System.Windows.Forms.Label();
			this.spnExpirationWarning = new System.Windows.Forms.NumericUpDown();
			this.lblExpirationUnits = new System.Windows.Forms.Label();
			this.grpWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spnExpirationWarning)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "License Group";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "New License Group";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "The license is created in a new license group.";
			// 
			// lblLicenseGroupName
			// 
			this.lblLicenseGroupName.Location = new System.Drawing.Point(8, 20);
			this.lblLicenseGroupName.Name = "lblLicenseGroupName";
			this.lblLicenseGroupName.Size = new System.Drawing.Size(104, 20);
			this.lblLicenseGroupName.TabIndex = 0;
			this.lblLicenseGroupName.Text = "&Group name:";
			// 
			// txtLicenseGroupName
			// 
			this.txtLicenseGroupName.Location = new System.Drawing.Point(112, 16);
			this.txtLicenseGroupName.Name = "txtLicenseGroupName";
			this.txtLicenseGroupName.Size = new System.Drawing.Size(240, 20);
			this.txtLicenseGroupName.TabIndex = 1;
			this.txtLicenseGroupName.Text = "";
			// 
			// grpWarning
			// 
			this.grpWarning.Controls.Add(this.lblExpirationWarning);
			this.grpWarning.Controls.Add(this.spnExpirationWarning);
			this.grpWarning.Controls.Add(this.lblExpirationUnits);
			this.grpWarning.Location = new System.Drawing.Point(8, 56);
			this.grpWarning.Name = "grpWarning";
			this.grpWarning.Size = new System.Drawing.Size(344, 56);
			this.grpWarning.TabIndex = 2;
			this.grpWarning.TabStop = false;
			this.grpWarning.Text = "Expiration Warning";
			// 
			// lblExpirationWarning
			// 
			this.lblExpirationWarning.Location = new System.Drawing.Point(12, 24);
			this.lblExpirationWarning.Name = "lblExpirationWarning";
			this.lblExpirationWarning.Size = new System.Drawing.Size(120, 20);
			this.lblExpirationWarning.TabIndex = 0;
			this.lblExpirationWarning.Text = "&Warn users before:";
			// 
			// spnExpirationWarning
			// 
			this.spnExpirationWarning.Location = new System.Drawing.Point(136, 22);
			this.spnExpirationWarning.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
			this.spnExpirationWarning.Name = "spnExpirationWarning";
			this.spnExpirationWarning.Size = new System.Drawing.Size(64, 20);
			this.spnExpirationWarning.TabIndex = 1;
			// 
			// lblExpirationUnits
			// 
			this.lblExpirationUnits.Location = new System.Drawing.Point(208, 24);
			this.lblExpirationUnits.Name = "lblExpirationUnits";
			this.lblExpirationUnits.Size = new System.Drawing.Size(120, 20);
			this.lblExpirationUnits.TabIndex = 2;
			this.lblExpirationUnits.Text = "minutes";
			// 
			// pgLicenseGroup
			// 
			this.Controls.Add(this.lblLicenseGroupName);
			this.Controls.Add(this.txtLicenseGroupName);
			this.Controls.Add(this.grpWarning);
			this.Name = "pgLicenseGroup";
			this.Size = new System.Drawing.Size(360, 272);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblLicenseGroupName, 0);
			this.Controls.SetChildIndex(this.txtLicenseGroupName, 0);
			this.Controls.SetChildIndex(this.grpWarning, 0);
			this.grpWarning.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spnExpirationWarning)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
