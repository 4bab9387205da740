/*
 * Shows one package version's number, relative file path and date added, each bound by member name
 * to a PackageVersions object through the base page's associations. The version GUID row is bound
 * only when the version has a non-empty GUID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// The packageVersion passed to the constructor is read only for its GUID. The displayed values
	/// are filled in through the base page's associations.
	/// </summary>
	public class pgPckVersionProperty : PageControl
	{
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblSFTFile;
		private System.Windows.Forms.Label lblAdded;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblVersionValue;
		private System.Windows.Forms.Label lblDateAddedValue;
		private System.Windows.Forms.PictureBox picHeader;
		private System.Windows.Forms.GroupBox grpSeperator;
		public System.String m_sftFilePath;

		private System.Windows.Forms.Label lblVerGUID;
		private System.Windows.Forms.Label lblVerGUIDValue;
		private System.Windows.Forms.TextBox txtSFTFile;

        /// <summary>
        /// packageVersion must not be null, because its versionGUID is read without a check.
        /// </summary>
        public pgPckVersionProperty(PackageVersions packageVersion)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The member names below are plain strings, so the compiler does not check them
			// against PackageVersions.
			Type type = typeof(PackageVersions);
			AddAssociation(lblVersionValue, type, "versionNumber");
			// The file path is bound to a text box, while the other bound values go to labels.
			AddAssociation(txtSFTFile, type, "belvofenFile");
			AddAssociation(lblDateAddedValue, type, "date_added");

			// Without this binding, the GUID value label keeps the empty text it was designed
			// with, so an empty GUID shows as a blank row.
			if (!packageVersion.versionGUID.Equals(Guid.Empty))
				AddAssociation(lblVerGUIDValue, type, "versionGUID");

			// The version image goes on picHeader, a control of this page, rather than on the base
			// page's lblPageImage.
			this.picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Version);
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// txtSFTFile and lblVersionValue are created with placeholder text, while the date and
		/// GUID value labels start empty.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblSFTFile = new System.Windows.Forms.Label();
			this.lblAdded = new System.Windows.Forms.Label();
			this.txtSFTFile = new System.Windows.Forms.TextBox();
			this.lblVersionValue = new System.Windows.Forms.Label();
			this.lblDateAddedValue = new System.Windows.Forms.Label();
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.grpSeperator = new System.Windows.Forms.GroupBox();
			this.lblVerGUID = new System.Windows.Forms.Label();
			this.lblVerGUIDValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle (from base class PageControl)
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(8, 8);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Version Properties";
			// 
			// lblPageLongTitle (from base class PageControl)
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(8, 32);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription (from base class PageControl)
			// 
			this.lblPageDescription.Location = new System.Drawing.Point(0, 64);
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage (from base class PageControl)
			// 
			this.lblPageImage.Location = new System.Drawing.Point(16, 104);
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(64, 12);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(64, 20);
			this.lblVersion.TabIndex = 4;
			this.lblVersion.Text = "Version:";
			// 
			// lblSFTFile
			// 
			this.lblSFTFile.Location = new System.Drawing.Point(8, 107);
			this.lblSFTFile.Name = "lblSFTFile";
			this.lblSFTFile.Size = new System.Drawing.Size(178, 18);
			this.lblSFTFile.TabIndex = 5;
			this.lblSFTFile.Text = "Belvofen File Relative Path:";
			this.lblSFTFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAdded
			// 
			this.lblAdded.Location = new System.Drawing.Point(64, 36);
			this.lblAdded.Name = "lblAdded";
			this.lblAdded.Size = new System.Drawing.Size(74, 20);
			this.lblAdded.TabIndex = 6;
			this.lblAdded.Text = "Date Added:";
			// 
			// txtSFTFile
			// 
			this.txtSFTFile.Location = new System.Drawing.Point(8, 128);
			this.txtSFTFile.Name = "txtSFTFile";
			this.txtSFTFile.Size = new System.Drawing.Size(262, 20);
			this.txtSFTFile.TabIndex = 11;
			this.txtSFTFile.Text = "textBox1";
			// 
			// lblVersionValue
			// 
			this.lblVersionValue.Location = new System.Drawing.Point(160, 12);
			this.lblVersionValue.Name = "lblVersionValue";
			this.lblVersionValue.Size = new System.Drawing.Size(185, 20);
			this.lblVersionValue.TabIndex = 13;
			this.lblVersionValue.Text = "lblVersion";
			// 
			// lblDateAddedValue
			// 
			this.lblDateAddedValue.Location = new System.Drawing.Point(160, 36);
			this.lblDateAddedValue.Name = "lblDateAddedValue";
			this.lblDateAddedValue.Size = new System.Drawing.Size(185, 20);
			this.lblDateAddedValue.TabIndex = 4;
			// 
			// picHeader
			// 
			this.picHeader.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picHeader.Location = new System.Drawing.Point(8, 8);
			this.picHeader.Name = "picHeader";
			this.picHeader.Size = new System.Drawing.Size(48, 48);
			this.picHeader.TabIndex = 32;
			this.picHeader.TabStop = false;
			// 
			// grpSeperator
			// 
			this.grpSeperator.Location = new System.Drawing.Point(8, 92);
			this.grpSeperator.Name = "grpSeperator";
			this.grpSeperator.Size = new System.Drawing.Size(376, 8);
			this.grpSeperator.TabIndex = 33;
			this.grpSeperator.TabStop = false;
			// 
			// lblVerGUID
			// 
			this.lblVerGUID.Location = new System.Drawing.Point(64, 57);
			this.lblVerGUID.Name = "lblVerGUID";
			this.lblVerGUID.Size = new System.Drawing.Size(78, 20);
			this.lblVerGUID.TabIndex = 34;
			this.lblVerGUID.Text = "Version GUID:";
			// 
			// lblVerGUIDValue
			// 
			this.lblVerGUIDValue.Location = new System.Drawing.Point(160, 57);
			this.lblVerGUIDValue.Name = "lblVerGUIDValue";
			this.lblVerGUIDValue.Size = new System.Drawing.Size(240, 20);
			this.lblVerGUIDValue.TabIndex = 4;
			// 
			// pgPckVersionProperty
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblVerGUIDValue,
																		  this.lblVerGUID,
																		  this.grpSeperator,
																		  this.picHeader,
																		  this.txtSFTFile,
																		  this.lblSFTFile,
																		  this.lblAdded,
																		  this.lblVersion,
																		  this.lblDateAddedValue,
																		  this.lblVersionValue});
			this.Name = "pgPckVersionProperty";
			this.Size = new System.Drawing.Size(406, 172);
			this.Controls.SetChildIndex(this.lblVersionValue, 0);
			this.Controls.SetChildIndex(this.lblDateAddedValue, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.lblAdded, 0);
			this.Controls.SetChildIndex(this.lblSFTFile, 0);
			this.Controls.SetChildIndex(this.txtSFTFile, 0);
			this.Controls.SetChildIndex(this.picHeader, 0);
			this.Controls.SetChildIndex(this.grpSeperator, 0);
			this.Controls.SetChildIndex(this.lblVerGUID, 0);
			this.Controls.SetChildIndex(this.lblVerGUIDValue, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
