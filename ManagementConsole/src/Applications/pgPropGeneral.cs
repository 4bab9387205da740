/*
 * Property page for an application's general settings, built on pgAppGeneralBase, whose inherited
 * version, path, group and description controls are only repositioned here from resources. The
 * constructor builds the controls, binds the application name label to ManagedApp's name property,
 * then sets the header picture from the snap-in image set. Init looks up the package summary for
 * the application's packageId through the session and shows its name, then passes control to the
 * base Init and turns on label ellipsis.
 */
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// User interface to DallaDex Application General Properties.  
	/// </summary>
	public class pgPropGeneral	:	pgAppGeneralBase
	{
		/// <summary>
		/// Shows the package name written in Init, while lblApplicationName gets its text through
		/// the association made in the constructor.
		/// </summary>
		private System.Windows.Forms.Label		lblPckNameText;
		private System.Windows.Forms.Label		lblPckName;
		private System.Windows.Forms.Label		lblApplicationName2;
		private System.Windows.Forms.Label		lblApplicationName;
		private System.Windows.Forms.GroupBox		grpSeperator;
		private System.Windows.Forms.PictureBox		picHeader;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Default Constructor
		/// </summary>
		public pgPropGeneral()
		{
	        // This call is required by the Designer.
			InitializeComponent();

            // Add associations for the top picture and labels
			AddAssociation(lblApplicationName, typeof(ManagedApp), "name");
			// Replaces any header image loaded from resources in InitializeComponent, so it must
			// stay after that call.
			picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
		}

		/// <summary>
		/// Initialize the page
		/// </summary>
		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// Init runs its body only once per page; later calls do nothing until m_isInitialized
			// is set back, so the package label is not refreshed on re-entry.
			if ( !m_isInitialized )
			{
				// The cast requires busObject to be a ManagedApp; any other type throws
				// InvalidCastException before either label is touched.
				ManagedApp app = (ManagedApp)busObject;
				// A missing package summary yields null, which leaves the package label blank
				// rather than failing the page.
				ManagedPackageSummary mp = session.GetManagedPackageSummary(app.packageId);
				if (mp == null)
					lblPckNameText.Text = "";
				else
					lblPckNameText.Text = mp.name;

				// The package label is filled before the base class initializes the page.
				base.Init(session,busObject,err_provider);

				// Long names are cut with an ellipsis so they fit the label size loaded from
				// resources.
				lblApplicationName.AutoEllipsis = true;
				lblPckNameText.AutoEllipsis = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The base page is disposed on both paths, whether or not components existed.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Layout comes from the resource file per control; inherited controls get only location
		/// and name here.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropGeneral));
			this.lblPckNameText = new System.Windows.Forms.Label();
			this.lblPckName = new System.Windows.Forms.Label();
			this.lblApplicationName2 = new System.Windows.Forms.Label();
			this.lblApplicationName = new System.Windows.Forms.Label();
			this.grpSeperator = new System.Windows.Forms.GroupBox();
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblVersion.Location")));
			this.lblVersion.Name = "lblVersion";
			// 
			// txtBelvofenFile
			// 
			this.txtBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("txtBelvofenFile.Location")));
			this.txtBelvofenFile.Name = "txtBelvofenFile";
			// 
			// chkEnabled
			// 
			this.chkEnabled.Location = ((System.Drawing.Point)(resources.GetObject("chkEnabled.Location")));
			this.chkEnabled.Name = "chkEnabled";
			// 
			// lblBelvofenFile
			// 
			this.lblBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("lblBelvofenFile.Location")));
			this.lblBelvofenFile.Name = "lblBelvofenFile";
			// 
			// cmdBrowseSftFile
			// 
			this.cmdBrowseSftFile.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseSftFile.Location")));
			this.cmdBrowseSftFile.Name = "cmdBrowseSftFile";
			// 
			// txtOsdPath
			// 
			this.txtOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("txtOsdPath.Location")));
			this.txtOsdPath.Name = "txtOsdPath";
			// 
			// txtIconPath
			// 
			this.txtIconPath.Location = ((System.Drawing.Point)(resources.GetObject("txtIconPath.Location")));
			this.txtIconPath.Name = "txtIconPath";
			// 
			// lblOsdPath
			// 
			this.lblOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("lblOsdPath.Location")));
			this.lblOsdPath.Name = "lblOsdPath";
			// 
			// lblIconPath
			// 
			this.lblIconPath.Location = ((System.Drawing.Point)(resources.GetObject("lblIconPath.Location")));
			this.lblIconPath.Name = "lblIconPath";
			// 
			// cmdBrowseOsdPath
			// 
			this.cmdBrowseOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseOsdPath.Location")));
			this.cmdBrowseOsdPath.Name = "cmdBrowseOsdPath";
			// 
			// cmdBrowseIconPath
			// 
			this.cmdBrowseIconPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseIconPath.Location")));
			this.cmdBrowseIconPath.Name = "cmdBrowseIconPath";
			// 
			// cboAppLicenseGroup
			// 
			this.cboAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboAppLicenseGroup.Location")));
			this.cboAppLicenseGroup.Name = "cboAppLicenseGroup";
			// 
			// cboServerGroup
			// 
			this.cboServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboServerGroup.Location")));
			this.cboServerGroup.Name = "cboServerGroup";
			// 
			// lblAppLicenseGroup
			// 
			this.lblAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblAppLicenseGroup.Location")));
			this.lblAppLicenseGroup.Name = "lblAppLicenseGroup";
			// 
			// lblServerGroup
			// 
			this.lblServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblServerGroup.Location")));
			this.lblServerGroup.Name = "lblServerGroup";
			// 
			// txtVersion
			// 
			this.txtVersion.Location = ((System.Drawing.Point)(resources.GetObject("txtVersion.Location")));
			this.txtVersion.Name = "txtVersion";
			// 
			// textDescription
			// 
			this.textDescription.Location = ((System.Drawing.Point)(resources.GetObject("textDescription.Location")));
			this.textDescription.Name = "textDescription";
			this.textDescription.Text = resources.GetString("textDescription.Text");
			// 
			// lblDescription
			// 
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageShortTitle.Location")));
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageLongTitle.Location")));
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblPageDescription.Location")));
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = ((System.Drawing.Point)(resources.GetObject("lblPageImage.Location")));
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblPckNameText
			// 
			this.lblPckNameText.AccessibleDescription = resources.GetString("lblPckNameText.AccessibleDescription");
			this.lblPckNameText.AccessibleName = resources.GetString("lblPckNameText.AccessibleName");
			this.lblPckNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPckNameText.Anchor")));
			this.lblPckNameText.AutoSize = ((bool)(resources.GetObject("lblPckNameText.AutoSize")));
			this.lblPckNameText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPckNameText.Dock")));
			this.lblPckNameText.Enabled = ((bool)(resources.GetObject("lblPckNameText.Enabled")));
			this.lblPckNameText.Font = ((System.Drawing.Font)(resources.GetObject("lblPckNameText.Font")));
			this.lblPckNameText.Image = ((System.Drawing.Image)(resources.GetObject("lblPckNameText.Image")));
			this.lblPckNameText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPckNameText.ImageAlign")));
			this.lblPckNameText.ImageIndex = ((int)(resources.GetObject("lblPckNameText.ImageIndex")));
			this.lblPckNameText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPckNameText.ImeMode")));
			this.lblPckNameText.Location = ((System.Drawing.Point)(resources.GetObject("lblPckNameText.Location")));
			this.lblPckNameText.Name = "lblPckNameText";
			this.lblPckNameText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPckNameText.RightToLeft")));
			this.lblPckNameText.Size = ((System.Drawing.Size)(resources.GetObject("lblPckNameText.Size")));
			this.lblPckNameText.TabIndex = ((int)(resources.GetObject("lblPckNameText.TabIndex")));
			this.lblPckNameText.Text = resources.GetString("lblPckNameText.Text");
			this.lblPckNameText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPckNameText.TextAlign")));
			this.lblPckNameText.Visible = ((bool)(resources.GetObject("lblPckNameText.Visible")));
			// 
			// lblPckName
			// 
			this.lblPckName.AccessibleDescription = resources.GetString("lblPckName.AccessibleDescription");
			this.lblPckName.AccessibleName = resources.GetString("lblPckName.AccessibleName");
			this.lblPckName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPckName.Anchor")));
			this.lblPckName.AutoSize = ((bool)(resources.GetObject("lblPckName.AutoSize")));
			this.lblPckName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPckName.Dock")));
			this.lblPckName.Enabled = ((bool)(resources.GetObject("lblPckName.Enabled")));
			this.lblPckName.Font = ((System.Drawing.Font)(resources.GetObject("lblPckName.Font")));
			this.lblPckName.Image = ((System.Drawing.Image)(resources.GetObject("lblPckName.Image")));
			this.lblPckName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPckName.ImageAlign")));
			this.lblPckName.ImageIndex = ((int)(resources.GetObject("lblPckName.ImageIndex")));
			this.lblPckName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPckName.ImeMode")));
			this.lblPckName.Location = ((System.Drawing.Point)(resources.GetObject("lblPckName.Location")));
			this.lblPckName.Name = "lblPckName";
			this.lblPckName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPckName.RightToLeft")));
			this.lblPckName.Size = ((System.Drawing.Size)(resources.GetObject("lblPckName.Size")));
			this.lblPckName.TabIndex = ((int)(resources.GetObject("lblPckName.TabIndex")));
			this.lblPckName.Text = resources.GetString("lblPckName.Text");
			this.lblPckName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPckName.TextAlign")));
			this.lblPckName.Visible = ((bool)(resources.GetObject("lblPckName.Visible")));
			// 
			// lblApplicationName2
			// 
			this.lblApplicationName2.AccessibleDescription = resources.GetString("lblApplicationName2.AccessibleDescription");
			this.lblApplicationName2.AccessibleName = resources.GetString("lblApplicationName2.AccessibleName");
			this.lblApplicationName2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblApplicationName2.Anchor")));
			this.lblApplicationName2.AutoSize = ((bool)(resources.GetObject("lblApplicationName2.AutoSize")));
			this.lblApplicationName2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblApplicationName2.Dock")));
			this.lblApplicationName2.Enabled = ((bool)(resources.GetObject("lblApplicationName2.Enabled")));
			this.lblApplicationName2.Font = ((System.Drawing.Font)(resources.GetObject("lblApplicationName2.Font")));
			this.lblApplicationName2.Image = ((System.Drawing.Image)(resources.GetObject("lblApplicationName2.Image")));
			this.lblApplicationName2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName2.ImageAlign")));
			this.lblApplicationName2.ImageIndex = ((int)(resources.GetObject("lblApplicationName2.ImageIndex")));
			this.lblApplicationName2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblApplicationName2.ImeMode")));
			this.lblApplicationName2.Location = ((System.Drawing.Point)(resources.GetObject("lblApplicationName2.Location")));
			this.lblApplicationName2.Name = "lblApplicationName2";
			this.lblApplicationName2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplicationName2.RightToLeft")));
			this.lblApplicationName2.Size = ((System.Drawing.Size)(resources.GetObject("lblApplicationName2.Size")));
			this.lblApplicationName2.TabIndex = ((int)(resources.GetObject("lblApplicationName2.TabIndex")));
			this.lblApplicationName2.Text = resources.GetString("lblApplicationName2.Text");
			this.lblApplicationName2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName2.TextAlign")));
			this.lblApplicationName2.Visible = ((bool)(resources.GetObject("lblApplicationName2.Visible")));
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.AccessibleDescription = resources.GetString("lblApplicationName.AccessibleDescription");
			this.lblApplicationName.AccessibleName = resources.GetString("lblApplicationName.AccessibleName");
			this.lblApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblApplicationName.Anchor")));
			this.lblApplicationName.AutoSize = ((bool)(resources.GetObject("lblApplicationName.AutoSize")));
			this.lblApplicationName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblApplicationName.Dock")));
			this.lblApplicationName.Enabled = ((bool)(resources.GetObject("lblApplicationName.Enabled")));
			this.lblApplicationName.Font = ((System.Drawing.Font)(resources.GetObject("lblApplicationName.Font")));
			this.lblApplicationName.Image = ((System.Drawing.Image)(resources.GetObject("lblApplicationName.Image")));
			this.lblApplicationName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName.ImageAlign")));
			this.lblApplicationName.ImageIndex = ((int)(resources.GetObject("lblApplicationName.ImageIndex")));
			this.lblApplicationName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblApplicationName.ImeMode")));
			this.lblApplicationName.Location = ((System.Drawing.Point)(resources.GetObject("lblApplicationName.Location")));
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplicationName.RightToLeft")));
			this.lblApplicationName.Size = ((System.Drawing.Size)(resources.GetObject("lblApplicationName.Size")));
			this.lblApplicationName.TabIndex = ((int)(resources.GetObject("lblApplicationName.TabIndex")));
			this.lblApplicationName.Text = resources.GetString("lblApplicationName.Text");
			this.lblApplicationName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName.TextAlign")));
			this.lblApplicationName.Visible = ((bool)(resources.GetObject("lblApplicationName.Visible")));
			// 
			// grpSeperator
			// 
			this.grpSeperator.AccessibleDescription = resources.GetString("grpSeperator.AccessibleDescription");
			this.grpSeperator.AccessibleName = resources.GetString("grpSeperator.AccessibleName");
			this.grpSeperator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSeperator.Anchor")));
			this.grpSeperator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSeperator.BackgroundImage")));
			this.grpSeperator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSeperator.Dock")));
			this.grpSeperator.Enabled = ((bool)(resources.GetObject("grpSeperator.Enabled")));
			this.grpSeperator.Font = ((System.Drawing.Font)(resources.GetObject("grpSeperator.Font")));
			this.grpSeperator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSeperator.ImeMode")));
			this.grpSeperator.Location = ((System.Drawing.Point)(resources.GetObject("grpSeperator.Location")));
			this.grpSeperator.Name = "grpSeperator";
			this.grpSeperator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSeperator.RightToLeft")));
			this.grpSeperator.Size = ((System.Drawing.Size)(resources.GetObject("grpSeperator.Size")));
			this.grpSeperator.TabIndex = ((int)(resources.GetObject("grpSeperator.TabIndex")));
			this.grpSeperator.TabStop = false;
			this.grpSeperator.Text = resources.GetString("grpSeperator.Text");
			this.grpSeperator.Visible = ((bool)(resources.GetObject("grpSeperator.Visible")));
			// 
			// picHeader
			// 
			this.picHeader.AccessibleDescription = resources.GetString("picHeader.AccessibleDescription");
			this.picHeader.AccessibleName = resources.GetString("picHeader.AccessibleName");
			this.picHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picHeader.Anchor")));
			this.picHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHeader.BackgroundImage")));
			this.picHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picHeader.Dock")));
			this.picHeader.Enabled = ((bool)(resources.GetObject("picHeader.Enabled")));
			this.picHeader.Font = ((System.Drawing.Font)(resources.GetObject("picHeader.Font")));
			this.picHeader.Image = ((System.Drawing.Image)(resources.GetObject("picHeader.Image")));
			this.picHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picHeader.ImeMode")));
			this.picHeader.Location = ((System.Drawing.Point)(resources.GetObject("picHeader.Location")));
			this.picHeader.Name = "picHeader";
			this.picHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picHeader.RightToLeft")));
			this.picHeader.Size = ((System.Drawing.Size)(resources.GetObject("picHeader.Size")));
			this.picHeader.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picHeader.SizeMode")));
			this.picHeader.TabIndex = ((int)(resources.GetObject("picHeader.TabIndex")));
			this.picHeader.TabStop = false;
			this.picHeader.Text = resources.GetString("picHeader.Text");
			this.picHeader.Visible = ((bool)(resources.GetObject("picHeader.Visible")));
			// 
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.picHeader);
			this.Controls.Add(this.lblPckNameText);
			this.Controls.Add(this.lblPckName);
			this.Controls.Add(this.lblApplicationName2);
			this.Controls.Add(this.lblApplicationName);
			this.Controls.Add(this.grpSeperator);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgPropGeneral";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.txtBelvofenFile, 0);
			this.Controls.SetChildIndex(this.lblBelvofenFile, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblVersion, 0);
			this.Controls.SetChildIndex(this.txtVersion, 0);
			this.Controls.SetChildIndex(this.chkEnabled, 0);
			this.Controls.SetChildIndex(this.cmdBrowseSftFile, 0);
			this.Controls.SetChildIndex(this.txtIconPath, 0);
			this.Controls.SetChildIndex(this.lblOsdPath, 0);
			this.Controls.SetChildIndex(this.txtOsdPath, 0);
			this.Controls.SetChildIndex(this.lblIconPath, 0);
			this.Controls.SetChildIndex(this.cmdBrowseOsdPath, 0);
			this.Controls.SetChildIndex(this.cmdBrowseIconPath, 0);
			this.Controls.SetChildIndex(this.cboAppLicenseGroup, 0);
			this.Controls.SetChildIndex(this.lblAppLicenseGroup, 0);
			this.Controls.SetChildIndex(this.lblServerGroup, 0);
			this.Controls.SetChildIndex(this.cboServerGroup, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.textDescription, 0);
			this.Controls.SetChildIndex(this.grpSeperator, 0);
			this.Controls.SetChildIndex(this.lblApplicationName, 0);
			this.Controls.SetChildIndex(this.lblApplicationName2, 0);
			this.Controls.SetChildIndex(this.lblPckName, 0);
			this.Controls.SetChildIndex(this.lblPckNameText, 0);
			this.Controls.SetChildIndex(this.picHeader, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
