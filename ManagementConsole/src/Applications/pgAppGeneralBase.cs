#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections;
using System.Windows.Forms;

using ManagementConsole;
using DallaDex.Management.BusinessObjects;

#endregion Using directives

namespace ManagementConsole.Applications
{
	public class pgAppGeneralBase : ManagementConsole.PageControl
	{
		#region Controls

		protected System.Windows.Forms.Label lblVersion;
		/// <summary>
		/// Holds only a bare package file name; the browse handler and the Validating handler both
		/// write to it.
		/// </summary>
		protected System.Windows.Forms.TextBox txtBelvofenFile;
		protected System.Windows.Forms.CheckBox chkEnabled;
		protected System.Windows.Forms.Label lblBelvofenFile;
		protected System.Windows.Forms.Button cmdBrowseSftFile;
		protected System.Windows.Forms.TextBox txtOsdPath;
		protected System.Windows.Forms.TextBox txtIconPath;
		protected System.Windows.Forms.Label lblOsdPath;
		protected System.Windows.Forms.Label lblIconPath;
		protected System.Windows.Forms.Button cmdBrowseOsdPath;
		protected System.Windows.Forms.Button cmdBrowseIconPath;
		protected System.Windows.Forms.ComboBox cboAppLicenseGroup;
		protected System.Windows.Forms.ComboBox cboServerGroup;
		protected System.Windows.Forms.Label lblAppLicenseGroup;
		protected System.Windows.Forms.Label lblServerGroup;
		protected System.Windows.Forms.TextBox txtVersion;

		#endregion Controls

		#region Fields

		protected System.ComponentModel.IContainer components;
		protected System.Windows.Forms.TextBox textDescription;
		protected System.Windows.Forms.Label lblDescription;

		#endregion

		#region Additional Data Members

		/// <summary>
		/// Set after the first Init so the combo boxes are filled once per page.
		/// </summary>
		protected bool m_isInitialized = false;
		/// <summary>
		/// Created lazily by the Get...FileBrowser methods and never disposed here.
		/// </summary>
		private static OpenFileDialog m_browsSft;
		private static OpenFileDialog m_browsOsd;
		private static OpenFileDialog m_browsIcon;

		#endregion Additional Data Members

		#region Constructors

		public pgAppGeneralBase()
		{
			InitializeComponent();

			// Each association ties a control to a ManagedApp member by name; the strings must
			// match the business object's member names.
			AddAssociation(this.txtVersion, typeof (ManagedApp), "version");
			AddAssociation(this.chkEnabled, typeof (ManagedApp), "enabled");
			AddAssociation(this.txtOsdPath, typeof (ManagedApp), "osdFile");
			AddAssociation(this.txtIconPath, typeof (ManagedApp), "iconPath");
			AddAssociation(this.textDescription, typeof (ManagedApp), "description");
			AddAssociation(this.cboAppLicenseGroup, typeof (ManagedApp), "licensePoolId");
			AddAssociation(this.cboServerGroup, typeof (ManagedApp), "serverGroupId");
		}

		#region Constructor Helpers

		/// <summary>
		/// components is disposed only when disposing is true; InitializeComponent never assigns
		/// it, so it stays null unless a derived page sets it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Nearly every layout, caption and visibility value is read from the class's resource
		/// file, so moving or renaming a control on screen is done there. The closing SetChildIndex
		/// calls each move a control to index 0, which leaves textDescription, the last one moved,
		/// at the front.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgAppGeneralBase));
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.txtBelvofenFile = new System.Windows.Forms.TextBox();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.lblBelvofenFile = new System.Windows.Forms.Label();
			this.cmdBrowseSftFile = new System.Windows.Forms.Button();
			this.txtOsdPath = new System.Windows.Forms.TextBox();
			this.txtIconPath = new System.Windows.Forms.TextBox();
			this.lblOsdPath = new System.Windows.Forms.Label();
			this.lblIconPath = new System.Windows.Forms.Label();
			this.cmdBrowseOsdPath = new System.Windows.Forms.Button();
			this.cmdBrowseIconPath = new System.Windows.Forms.Button();
			this.cboAppLicenseGroup = new System.Windows.Forms.ComboBox();
			this.cboServerGroup = new System.Windows.Forms.ComboBox();
			this.lblAppLicenseGroup = new System.Windows.Forms.Label();
			this.lblServerGroup = new System.Windows.Forms.Label();
			this.textDescription = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Click += new System.EventHandler(this.lblPageDescription_Click);
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblVersion
			// 
			this.lblVersion.AccessibleDescription = resources.GetString("lblVersion.AccessibleDescription");
			this.lblVersion.AccessibleName = resources.GetString("lblVersion.AccessibleName");
			this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVersion.Anchor")));
			this.lblVersion.AutoSize = ((bool)(resources.GetObject("lblVersion.AutoSize")));
			this.lblVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVersion.Dock")));
			this.lblVersion.Enabled = ((bool)(resources.GetObject("lblVersion.Enabled")));
			this.lblVersion.Font = ((System.Drawing.Font)(resources.GetObject("lblVersion.Font")));
			this.lblVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblVersion.Image")));
			this.lblVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.ImageAlign")));
			this.lblVersion.ImageIndex = ((int)(resources.GetObject("lblVersion.ImageIndex")));
			this.lblVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVersion.ImeMode")));
			this.lblVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblVersion.Location")));
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVersion.RightToLeft")));
			this.lblVersion.Size = ((System.Drawing.Size)(resources.GetObject("lblVersion.Size")));
			this.lblVersion.TabIndex = ((int)(resources.GetObject("lblVersion.TabIndex")));
			this.lblVersion.Text = resources.GetString("lblVersion.Text");
			this.lblVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.TextAlign")));
			this.lblVersion.Visible = ((bool)(resources.GetObject("lblVersion.Visible")));
			// 
			// txtVersion
			// 
			this.txtVersion.AccessibleDescription = resources.GetString("txtVersion.AccessibleDescription");
			this.txtVersion.AccessibleName = resources.GetString("txtVersion.AccessibleName");
			this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtVersion.Anchor")));
			this.txtVersion.AutoSize = ((bool)(resources.GetObject("txtVersion.AutoSize")));
			this.txtVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtVersion.BackgroundImage")));
			this.txtVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtVersion.Dock")));
			this.txtVersion.Enabled = ((bool)(resources.GetObject("txtVersion.Enabled")));
			this.txtVersion.Font = ((System.Drawing.Font)(resources.GetObject("txtVersion.Font")));
			this.txtVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtVersion.ImeMode")));
			this.txtVersion.Location = ((System.Drawing.Point)(resources.GetObject("txtVersion.Location")));
			this.txtVersion.MaxLength = ((int)(resources.GetObject("txtVersion.MaxLength")));
			this.txtVersion.Multiline = ((bool)(resources.GetObject("txtVersion.Multiline")));
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.PasswordChar = ((char)(resources.GetObject("txtVersion.PasswordChar")));
			this.txtVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtVersion.RightToLeft")));
			this.txtVersion.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtVersion.ScrollBars")));
			this.txtVersion.Size = ((System.Drawing.Size)(resources.GetObject("txtVersion.Size")));
			this.txtVersion.TabIndex = ((int)(resources.GetObject("txtVersion.TabIndex")));
			this.txtVersion.Text = resources.GetString("txtVersion.Text");
			this.txtVersion.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtVersion.TextAlign")));
			this.txtVersion.Visible = ((bool)(resources.GetObject("txtVersion.Visible")));
			this.txtVersion.WordWrap = ((bool)(resources.GetObject("txtVersion.WordWrap")));
			// 
			// txtBelvofenFile
			// 
			this.txtBelvofenFile.AccessibleDescription = resources.GetString("txtBelvofenFile.AccessibleDescription");
			this.txtBelvofenFile.AccessibleName = resources.GetString("txtBelvofenFile.AccessibleName");
			this.txtBelvofenFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBelvofenFile.Anchor")));
			this.txtBelvofenFile.AutoSize = ((bool)(resources.GetObject("txtBelvofenFile.AutoSize")));
			this.txtBelvofenFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBelvofenFile.BackgroundImage")));
			this.txtBelvofenFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBelvofenFile.Dock")));
			this.txtBelvofenFile.Enabled = ((bool)(resources.GetObject("txtBelvofenFile.Enabled")));
			this.txtBelvofenFile.Font = ((System.Drawing.Font)(resources.GetObject("txtBelvofenFile.Font")));
			this.txtBelvofenFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBelvofenFile.ImeMode")));
			this.txtBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("txtBelvofenFile.Location")));
			this.txtBelvofenFile.MaxLength = ((int)(resources.GetObject("txtBelvofenFile.MaxLength")));
			this.txtBelvofenFile.Multiline = ((bool)(resources.GetObject("txtBelvofenFile.Multiline")));
			this.txtBelvofenFile.Name = "txtBelvofenFile";
			this.txtBelvofenFile.PasswordChar = ((char)(resources.GetObject("txtBelvofenFile.PasswordChar")));
			this.txtBelvofenFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBelvofenFile.RightToLeft")));
			this.txtBelvofenFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBelvofenFile.ScrollBars")));
			this.txtBelvofenFile.Size = ((System.Drawing.Size)(resources.GetObject("txtBelvofenFile.Size")));
			this.txtBelvofenFile.TabIndex = ((int)(resources.GetObject("txtBelvofenFile.TabIndex")));
			this.txtBelvofenFile.Text = resources.GetString("txtBelvofenFile.Text");
			this.txtBelvofenFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBelvofenFile.TextAlign")));
			this.txtBelvofenFile.Visible = ((bool)(resources.GetObject("txtBelvofenFile.Visible")));
			this.txtBelvofenFile.WordWrap = ((bool)(resources.GetObject("txtBelvofenFile.WordWrap")));
			this.txtBelvofenFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtBelvofenFile_Validating);
			// 
			// chkEnabled
			// 
			this.chkEnabled.AccessibleDescription = resources.GetString("chkEnabled.AccessibleDescription");
			this.chkEnabled.AccessibleName = resources.GetString("chkEnabled.AccessibleName");
			this.chkEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnabled.Anchor")));
			this.chkEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnabled.Appearance")));
			this.chkEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnabled.BackgroundImage")));
			this.chkEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnabled.CheckAlign")));
			this.chkEnabled.Checked = true;
			this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnabled.Dock")));
			this.chkEnabled.Enabled = ((bool)(resources.GetObject("chkEnabled.Enabled")));
			this.chkEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnabled.FlatStyle")));
			this.chkEnabled.Font = ((System.Drawing.Font)(resources.GetObject("chkEnabled.Font")));
			this.chkEnabled.Image = ((System.Drawing.Image)(resources.GetObject("chkEnabled.Image")));
			this.chkEnabled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnabled.ImageAlign")));
			this.chkEnabled.ImageIndex = ((int)(resources.GetObject("chkEnabled.ImageIndex")));
			this.chkEnabled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkEnabled.ImeMode")));
			this.chkEnabled.Location = ((System.Drawing.Point)(resources.GetObject("chkEnabled.Location")));
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkEnabled.RightToLeft")));
			this.chkEnabled.Size = ((System.Drawing.Size)(resources.GetObject("chkEnabled.Size")));
			this.chkEnabled.TabIndex = ((int)(resources.GetObject("chkEnabled.TabIndex")));
			this.chkEnabled.Text = resources.GetString("chkEnabled.Text");
			this.chkEnabled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnabled.TextAlign")));
			this.chkEnabled.Visible = ((bool)(resources.GetObject("chkEnabled.Visible")));
			// 
			// lblBelvofenFile
			// 
			this.lblBelvofenFile.AccessibleDescription = resources.GetString("lblBelvofenFile.AccessibleDescription");
			this.lblBelvofenFile.AccessibleName = resources.GetString("lblBelvofenFile.AccessibleName");
			this.lblBelvofenFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBelvofenFile.Anchor")));
			this.lblBelvofenFile.AutoSize = ((bool)(resources.GetObject("lblBelvofenFile.AutoSize")));
			this.lblBelvofenFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBelvofenFile.Dock")));
			this.lblBelvofenFile.Enabled = ((bool)(resources.GetObject("lblBelvofenFile.Enabled")));
			this.lblBelvofenFile.Font = ((System.Drawing.Font)(resources.GetObject("lblBelvofenFile.Font")));
			this.lblBelvofenFile.Image = ((System.Drawing.Image)(resources.GetObject("lblBelvofenFile.Image")));
			this.lblBelvofenFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBelvofenFile.ImageAlign")));
			this.lblBelvofenFile.ImageIndex = ((int)(resources.GetObject("lblBelvofenFile.ImageIndex")));
			this.lblBelvofenFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBelvofenFile.ImeMode")));
			this.lblBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("lblBelvofenFile.Location")));
			this.lblBelvofenFile.Name = "lblBelvofenFile";
			this.lblBelvofenFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBelvofenFile.RightToLeft")));
			this.lblBelvofenFile.Size = ((System.Drawing.Size)(resources.GetObject("lblBelvofenFile.Size")));
			this.lblBelvofenFile.TabIndex = ((int)(resources.GetObject("lblBelvofenFile.TabIndex")));
			this.lblBelvofenFile.Text = resources.GetString("lblBelvofenFile.Text");
			this.lblBelvofenFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBelvofenFile.TextAlign")));
			this.lblBelvofenFile.Visible = ((bool)(resources.GetObject("lblBelvofenFile.Visible")));
			// 
			// cmdBrowseSftFile
			// 
			this.cmdBrowseSftFile.AccessibleDescription = resources.GetString("cmdBrowseSftFile.AccessibleDescription");
			this.cmdBrowseSftFile.AccessibleName = resources.GetString("cmdBrowseSftFile.AccessibleName");
			this.cmdBrowseSftFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBrowseSftFile.Anchor")));
			this.cmdBrowseSftFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBrowseSftFile.BackgroundImage")));
			this.cmdBrowseSftFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBrowseSftFile.Dock")));
			this.cmdBrowseSftFile.Enabled = ((bool)(resources.GetObject("cmdBrowseSftFile.Enabled")));
			this.cmdBrowseSftFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBrowseSftFile.FlatStyle")));
			this.cmdBrowseSftFile.Font = ((System.Drawing.Font)(resources.GetObject("cmdBrowseSftFile.Font")));
			this.cmdBrowseSftFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowseSftFile.Image")));
			this.cmdBrowseSftFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseSftFile.ImageAlign")));
			this.cmdBrowseSftFile.ImageIndex = ((int)(resources.GetObject("cmdBrowseSftFile.ImageIndex")));
			this.cmdBrowseSftFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBrowseSftFile.ImeMode")));
			this.cmdBrowseSftFile.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseSftFile.Location")));
			this.cmdBrowseSftFile.Name = "cmdBrowseSftFile";
			this.cmdBrowseSftFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBrowseSftFile.RightToLeft")));
			this.cmdBrowseSftFile.Size = ((System.Drawing.Size)(resources.GetObject("cmdBrowseSftFile.Size")));
			this.cmdBrowseSftFile.TabIndex = ((int)(resources.GetObject("cmdBrowseSftFile.TabIndex")));
			this.cmdBrowseSftFile.Text = resources.GetString("cmdBrowseSftFile.Text");
			this.cmdBrowseSftFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseSftFile.TextAlign")));
			this.cmdBrowseSftFile.Visible = ((bool)(resources.GetObject("cmdBrowseSftFile.Visible")));
			this.cmdBrowseSftFile.Click += new System.EventHandler(this.cmdBrowseSftFile_Click);
			// 
			// txtOsdPath
			// 
			this.txtOsdPath.AccessibleDescription = resources.GetString("txtOsdPath.AccessibleDescription");
			this.txtOsdPath.AccessibleName = resources.GetString("txtOsdPath.AccessibleName");
			this.txtOsdPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtOsdPath.Anchor")));
			this.txtOsdPath.AutoSize = ((bool)(resources.GetObject("txtOsdPath.AutoSize")));
			this.txtOsdPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtOsdPath.BackgroundImage")));
			this.txtOsdPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtOsdPath.Dock")));
			this.txtOsdPath.Enabled = ((bool)(resources.GetObject("txtOsdPath.Enabled")));
			this.txtOsdPath.Font = ((System.Drawing.Font)(resources.GetObject("txtOsdPath.Font")));
			this.txtOsdPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtOsdPath.ImeMode")));
			this.txtOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("txtOsdPath.Location")));
			this.txtOsdPath.MaxLength = ((int)(resources.GetObject("txtOsdPath.MaxLength")));
			this.txtOsdPath.Multiline = ((bool)(resources.GetObject("txtOsdPath.Multiline")));
			this.txtOsdPath.Name = "txtOsdPath";
			this.txtOsdPath.PasswordChar = ((char)(resources.GetObject("txtOsdPath.PasswordChar")));
			this.txtOsdPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtOsdPath.RightToLeft")));
			this.txtOsdPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtOsdPath.ScrollBars")));
			this.txtOsdPath.Size = ((System.Drawing.Size)(resources.GetObject("txtOsdPath.Size")));
			this.txtOsdPath.TabIndex = ((int)(resources.GetObject("txtOsdPath.TabIndex")));
			this.txtOsdPath.Text = resources.GetString("txtOsdPath.Text");
			this.txtOsdPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtOsdPath.TextAlign")));
			this.txtOsdPath.Visible = ((bool)(resources.GetObject("txtOsdPath.Visible")));
			this.txtOsdPath.WordWrap = ((bool)(resources.GetObject("txtOsdPath.WordWrap")));
			this.txtOsdPath.TextChanged += new System.EventHandler(this.txtOsdPath_TextChanged);
			// 
			// txtIconPath
			// 
			this.txtIconPath.AccessibleDescription = resources.GetString("txtIconPath.AccessibleDescription");
			this.txtIconPath.AccessibleName = resources.GetString("txtIconPath.AccessibleName");
			this.txtIconPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtIconPath.Anchor")));
			this.txtIconPath.AutoSize = ((bool)(resources.GetObject("txtIconPath.AutoSize")));
			this.txtIconPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtIconPath.BackgroundImage")));
			this.txtIconPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtIconPath.Dock")));
			this.txtIconPath.Enabled = ((bool)(resources.GetObject("txtIconPath.Enabled")));
			this.txtIconPath.Font = ((System.Drawing.Font)(resources.GetObject("txtIconPath.Font")));
			this.txtIconPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtIconPath.ImeMode")));
			this.txtIconPath.Location = ((System.Drawing.Point)(resources.GetObject("txtIconPath.Location")));
			this.txtIconPath.MaxLength = ((int)(resources.GetObject("txtIconPath.MaxLength")));
			this.txtIconPath.Multiline = ((bool)(resources.GetObject("txtIconPath.Multiline")));
			this.txtIconPath.Name = "txtIconPath";
			this.txtIconPath.PasswordChar = ((char)(resources.GetObject("txtIconPath.PasswordChar")));
			this.txtIconPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtIconPath.RightToLeft")));
			this.txtIconPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtIconPath.ScrollBars")));
			this.txtIconPath.Size = ((System.Drawing.Size)(resources.GetObject("txtIconPath.Size")));
			this.txtIconPath.TabIndex = ((int)(resources.GetObject("txtIconPath.TabIndex")));
			this.txtIconPath.Text = resources.GetString("txtIconPath.Text");
			this.txtIconPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtIconPath.TextAlign")));
			this.txtIconPath.Visible = ((bool)(resources.GetObject("txtIconPath.Visible")));
			this.txtIconPath.WordWrap = ((bool)(resources.GetObject("txtIconPath.WordWrap")));
			// 
			// lblOsdPath
			// 
			this.lblOsdPath.AccessibleDescription = resources.GetString("lblOsdPath.AccessibleDescription");
			this.lblOsdPath.AccessibleName = resources.GetString("lblOsdPath.AccessibleName");
			this.lblOsdPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOsdPath.Anchor")));
			this.lblOsdPath.AutoSize = ((bool)(resources.GetObject("lblOsdPath.AutoSize")));
			this.lblOsdPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOsdPath.Dock")));
			this.lblOsdPath.Enabled = ((bool)(resources.GetObject("lblOsdPath.Enabled")));
			this.lblOsdPath.Font = ((System.Drawing.Font)(resources.GetObject("lblOsdPath.Font")));
			this.lblOsdPath.Image = ((System.Drawing.Image)(resources.GetObject("lblOsdPath.Image")));
			this.lblOsdPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOsdPath.ImageAlign")));
			this.lblOsdPath.ImageIndex = ((int)(resources.GetObject("lblOsdPath.ImageIndex")));
			this.lblOsdPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOsdPath.ImeMode")));
			this.lblOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("lblOsdPath.Location")));
			this.lblOsdPath.Name = "lblOsdPath";
			this.lblOsdPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOsdPath.RightToLeft")));
			this.lblOsdPath.Size = ((System.Drawing.Size)(resources.GetObject("lblOsdPath.Size")));
			this.lblOsdPath.TabIndex = ((int)(resources.GetObject("lblOsdPath.TabIndex")));
			this.lblOsdPath.Text = resources.GetString("lblOsdPath.Text");
			this.lblOsdPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOsdPath.TextAlign")));
			this.lblOsdPath.Visible = ((bool)(resources.GetObject("lblOsdPath.Visible")));
			// 
			// lblIconPath
			// 
			this.lblIconPath.AccessibleDescription = resources.GetString("lblIconPath.AccessibleDescription");
			this.lblIconPath.AccessibleName = resources.GetString("lblIconPath.AccessibleName");
			this.lblIconPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIconPath.Anchor")));
			this.lblIconPath.AutoSize = ((bool)(resources.GetObject("lblIconPath.AutoSize")));
			this.lblIconPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIconPath.Dock")));
			this.lblIconPath.Enabled = ((bool)(resources.GetObject("lblIconPath.Enabled")));
			this.lblIconPath.Font = ((System.Drawing.Font)(resources.GetObject("lblIconPath.Font")));
			this.lblIconPath.Image = ((System.Drawing.Image)(resources.GetObject("lblIconPath.Image")));
			this.lblIconPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIconPath.ImageAlign")));
			this.lblIconPath.ImageIndex = ((int)(resources.GetObject("lblIconPath.ImageIndex")));
			this.lblIconPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIconPath.ImeMode")));
			this.lblIconPath.Location = ((System.Drawing.Point)(resources.GetObject("lblIconPath.Location")));
			this.lblIconPath.Name = "lblIconPath";
			this.lblIconPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIconPath.RightToLeft")));
			this.lblIconPath.Size = ((System.Drawing.Size)(resources.GetObject("lblIconPath.Size")));
			this.lblIconPath.TabIndex = ((int)(resources.GetObject("lblIconPath.TabIndex")));
			this.lblIconPath.Text = resources.GetString("lblIconPath.Text");
			this.lblIconPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIconPath.TextAlign")));
			this.lblIconPath.Visible = ((bool)(resources.GetObject("lblIconPath.Visible")));
			// 
			// cmdBrowseOsdPath
			// 
			this.cmdBrowseOsdPath.AccessibleDescription = resources.GetString("cmdBrowseOsdPath.AccessibleDescription");
			this.cmdBrowseOsdPath.AccessibleName = resources.GetString("cmdBrowseOsdPath.AccessibleName");
			this.cmdBrowseOsdPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBrowseOsdPath.Anchor")));
			this.cmdBrowseOsdPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBrowseOsdPath.BackgroundImage")));
			this.cmdBrowseOsdPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBrowseOsdPath.Dock")));
			this.cmdBrowseOsdPath.Enabled = ((bool)(resources.GetObject("cmdBrowseOsdPath.Enabled")));
			this.cmdBrowseOsdPath.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBrowseOsdPath.FlatStyle")));
			this.cmdBrowseOsdPath.Font = ((System.Drawing.Font)(resources.GetObject("cmdBrowseOsdPath.Font")));
			this.cmdBrowseOsdPath.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowseOsdPath.Image")));
			this.cmdBrowseOsdPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseOsdPath.ImageAlign")));
			this.cmdBrowseOsdPath.ImageIndex = ((int)(resources.GetObject("cmdBrowseOsdPath.ImageIndex")));
			this.cmdBrowseOsdPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBrowseOsdPath.ImeMode")));
			this.cmdBrowseOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseOsdPath.Location")));
			this.cmdBrowseOsdPath.Name = "cmdBrowseOsdPath";
			this.cmdBrowseOsdPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBrowseOsdPath.RightToLeft")));
			this.cmdBrowseOsdPath.Size = ((System.Drawing.Size)(resources.GetObject("cmdBrowseOsdPath.Size")));
			this.cmdBrowseOsdPath.TabIndex = ((int)(resources.GetObject("cmdBrowseOsdPath.TabIndex")));
			this.cmdBrowseOsdPath.Text = resources.GetString("cmdBrowseOsdPath.Text");
			this.cmdBrowseOsdPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseOsdPath.TextAlign")));
			this.cmdBrowseOsdPath.Visible = ((bool)(resources.GetObject("cmdBrowseOsdPath.Visible")));
			this.cmdBrowseOsdPath.Click += new System.EventHandler(this.cmdBrowseOsdPath_Click);
			// 
			// cmdBrowseIconPath
			// 
			this.cmdBrowseIconPath.AccessibleDescription = resources.GetString("cmdBrowseIconPath.AccessibleDescription");
			this.cmdBrowseIconPath.AccessibleName = resources.GetString("cmdBrowseIconPath.AccessibleName");
			this.cmdBrowseIconPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBrowseIconPath.Anchor")));
			this.cmdBrowseIconPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBrowseIconPath.BackgroundImage")));
			this.cmdBrowseIconPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBrowseIconPath.Dock")));
			this.cmdBrowseIconPath.Enabled = ((bool)(resources.GetObject("cmdBrowseIconPath.Enabled")));
			this.cmdBrowseIconPath.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBrowseIconPath.FlatStyle")));
			this.cmdBrowseIconPath.Font = ((System.Drawing.Font)(resources.GetObject("cmdBrowseIconPath.Font")));
			this.cmdBrowseIconPath.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowseIconPath.Image")));
			this.cmdBrowseIconPath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseIconPath.ImageAlign")));
			this.cmdBrowseIconPath.ImageIndex = ((int)(resources.GetObject("cmdBrowseIconPath.ImageIndex")));
			this.cmdBrowseIconPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBrowseIconPath.ImeMode")));
			this.cmdBrowseIconPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseIconPath.Location")));
			this.cmdBrowseIconPath.Name = "cmdBrowseIconPath";
			this.cmdBrowseIconPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBrowseIconPath.RightToLeft")));
			this.cmdBrowseIconPath.Size = ((System.Drawing.Size)(resources.GetObject("cmdBrowseIconPath.Size")));
			this.cmdBrowseIconPath.TabIndex = ((int)(resources.GetObject("cmdBrowseIconPath.TabIndex")));
			this.cmdBrowseIconPath.Text = resources.GetString("cmdBrowseIconPath.Text");
			this.cmdBrowseIconPath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowseIconPath.TextAlign")));
			this.cmdBrowseIconPath.Visible = ((bool)(resources.GetObject("cmdBrowseIconPath.Visible")));
			this.cmdBrowseIconPath.Click += new System.EventHandler(this.cmdBrowseIconPath_Click);
			// 
			// cboAppLicenseGroup
			// 
			this.cboAppLicenseGroup.AccessibleDescription = resources.GetString("cboAppLicenseGroup.AccessibleDescription");
			this.cboAppLicenseGroup.AccessibleName = resources.GetString("cboAppLicenseGroup.AccessibleName");
			this.cboAppLicenseGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboAppLicenseGroup.Anchor")));
			this.cboAppLicenseGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboAppLicenseGroup.BackgroundImage")));
			this.cboAppLicenseGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboAppLicenseGroup.Dock")));
			this.cboAppLicenseGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAppLicenseGroup.Enabled = ((bool)(resources.GetObject("cboAppLicenseGroup.Enabled")));
			this.cboAppLicenseGroup.Font = ((System.Drawing.Font)(resources.GetObject("cboAppLicenseGroup.Font")));
			this.cboAppLicenseGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboAppLicenseGroup.ImeMode")));
			this.cboAppLicenseGroup.IntegralHeight = ((bool)(resources.GetObject("cboAppLicenseGroup.IntegralHeight")));
			this.cboAppLicenseGroup.ItemHeight = ((int)(resources.GetObject("cboAppLicenseGroup.ItemHeight")));
			this.cboAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboAppLicenseGroup.Location")));
			this.cboAppLicenseGroup.MaxDropDownItems = ((int)(resources.GetObject("cboAppLicenseGroup.MaxDropDownItems")));
			this.cboAppLicenseGroup.MaxLength = ((int)(resources.GetObject("cboAppLicenseGroup.MaxLength")));
			this.cboAppLicenseGroup.Name = "cboAppLicenseGroup";
			this.cboAppLicenseGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboAppLicenseGroup.RightToLeft")));
			this.cboAppLicenseGroup.Size = ((System.Drawing.Size)(resources.GetObject("cboAppLicenseGroup.Size")));
			this.cboAppLicenseGroup.TabIndex = ((int)(resources.GetObject("cboAppLicenseGroup.TabIndex")));
			this.cboAppLicenseGroup.Text = resources.GetString("cboAppLicenseGroup.Text");
			this.cboAppLicenseGroup.Visible = ((bool)(resources.GetObject("cboAppLicenseGroup.Visible")));
			// 
			// cboServerGroup
			// 
			this.cboServerGroup.AccessibleDescription = resources.GetString("cboServerGroup.AccessibleDescription");
			this.cboServerGroup.AccessibleName = resources.GetString("cboServerGroup.AccessibleName");
			this.cboServerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboServerGroup.Anchor")));
			this.cboServerGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboServerGroup.BackgroundImage")));
			this.cboServerGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboServerGroup.Dock")));
			this.cboServerGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboServerGroup.Enabled = ((bool)(resources.GetObject("cboServerGroup.Enabled")));
			this.cboServerGroup.Font = ((System.Drawing.Font)(resources.GetObject("cboServerGroup.Font")));
			this.cboServerGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboServerGroup.ImeMode")));
			this.cboServerGroup.IntegralHeight = ((bool)(resources.GetObject("cboServerGroup.IntegralHeight")));
			this.cboServerGroup.ItemHeight = ((int)(resources.GetObject("cboServerGroup.ItemHeight")));
			this.cboServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboServerGroup.Location")));
			this.cboServerGroup.MaxDropDownItems = ((int)(resources.GetObject("cboServerGroup.MaxDropDownItems")));
			this.cboServerGroup.MaxLength = ((int)(resources.GetObject("cboServerGroup.MaxLength")));
			this.cboServerGroup.Name = "cboServerGroup";
			this.cboServerGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboServerGroup.RightToLeft")));
			this.cboServerGroup.Size = ((System.Drawing.Size)(resources.GetObject("cboServerGroup.Size")));
			this.cboServerGroup.TabIndex = ((int)(resources.GetObject("cboServerGroup.TabIndex")));
			this.cboServerGroup.Text = resources.GetString("cboServerGroup.Text");
			this.cboServerGroup.Visible = ((bool)(resources.GetObject("cboServerGroup.Visible")));
			// 
			// lblAppLicenseGroup
			// 
			this.lblAppLicenseGroup.AccessibleDescription = resources.GetString("lblAppLicenseGroup.AccessibleDescription");
			this.lblAppLicenseGroup.AccessibleName = resources.GetString("lblAppLicenseGroup.AccessibleName");
			this.lblAppLicenseGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAppLicenseGroup.Anchor")));
			this.lblAppLicenseGroup.AutoSize = ((bool)(resources.GetObject("lblAppLicenseGroup.AutoSize")));
			this.lblAppLicenseGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAppLicenseGroup.Dock")));
			this.lblAppLicenseGroup.Enabled = ((bool)(resources.GetObject("lblAppLicenseGroup.Enabled")));
			this.lblAppLicenseGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblAppLicenseGroup.Font")));
			this.lblAppLicenseGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblAppLicenseGroup.Image")));
			this.lblAppLicenseGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAppLicenseGroup.ImageAlign")));
			this.lblAppLicenseGroup.ImageIndex = ((int)(resources.GetObject("lblAppLicenseGroup.ImageIndex")));
			this.lblAppLicenseGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAppLicenseGroup.ImeMode")));
			this.lblAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblAppLicenseGroup.Location")));
			this.lblAppLicenseGroup.Name = "lblAppLicenseGroup";
			this.lblAppLicenseGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAppLicenseGroup.RightToLeft")));
			this.lblAppLicenseGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblAppLicenseGroup.Size")));
			this.lblAppLicenseGroup.TabIndex = ((int)(resources.GetObject("lblAppLicenseGroup.TabIndex")));
			this.lblAppLicenseGroup.Text = resources.GetString("lblAppLicenseGroup.Text");
			this.lblAppLicenseGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAppLicenseGroup.TextAlign")));
			this.lblAppLicenseGroup.Visible = ((bool)(resources.GetObject("lblAppLicenseGroup.Visible")));
			// 
			// lblServerGroup
			// 
			this.lblServerGroup.AccessibleDescription = resources.GetString("lblServerGroup.AccessibleDescription");
			this.lblServerGroup.AccessibleName = resources.GetString("lblServerGroup.AccessibleName");
			this.lblServerGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServerGroup.Anchor")));
			this.lblServerGroup.AutoSize = ((bool)(resources.GetObject("lblServerGroup.AutoSize")));
			this.lblServerGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblServerGroup.Dock")));
			this.lblServerGroup.Enabled = ((bool)(resources.GetObject("lblServerGroup.Enabled")));
			this.lblServerGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblServerGroup.Font")));
			this.lblServerGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblServerGroup.Image")));
			this.lblServerGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerGroup.ImageAlign")));
			this.lblServerGroup.ImageIndex = ((int)(resources.GetObject("lblServerGroup.ImageIndex")));
			this.lblServerGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblServerGroup.ImeMode")));
			this.lblServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblServerGroup.Location")));
			this.lblServerGroup.Name = "lblServerGroup";
			this.lblServerGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblServerGroup.RightToLeft")));
			this.lblServerGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblServerGroup.Size")));
			this.lblServerGroup.TabIndex = ((int)(resources.GetObject("lblServerGroup.TabIndex")));
			this.lblServerGroup.Text = resources.GetString("lblServerGroup.Text");
			this.lblServerGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerGroup.TextAlign")));
			this.lblServerGroup.Visible = ((bool)(resources.GetObject("lblServerGroup.Visible")));
			// 
			// textDescription
			// 
			this.textDescription.AccessibleDescription = resources.GetString("textDescription.AccessibleDescription");
			this.textDescription.AccessibleName = resources.GetString("textDescription.AccessibleName");
			this.textDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textDescription.Anchor")));
			this.textDescription.AutoSize = ((bool)(resources.GetObject("textDescription.AutoSize")));
			this.textDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textDescription.BackgroundImage")));
			this.textDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textDescription.Dock")));
			this.textDescription.Enabled = ((bool)(resources.GetObject("textDescription.Enabled")));
			this.textDescription.Font = ((System.Drawing.Font)(resources.GetObject("textDescription.Font")));
			this.textDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textDescription.ImeMode")));
			this.textDescription.Location = ((System.Drawing.Point)(resources.GetObject("textDescription.Location")));
			this.textDescription.MaxLength = ((int)(resources.GetObject("textDescription.MaxLength")));
			this.textDescription.Multiline = ((bool)(resources.GetObject("textDescription.Multiline")));
			this.textDescription.Name = "textDescription";
			this.textDescription.PasswordChar = ((char)(resources.GetObject("textDescription.PasswordChar")));
			this.textDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textDescription.RightToLeft")));
			this.textDescription.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textDescription.ScrollBars")));
			this.textDescription.Size = ((System.Drawing.Size)(resources.GetObject("textDescription.Size")));
			this.textDescription.TabIndex = ((int)(resources.GetObject("textDescription.TabIndex")));
			this.textDescription.Text = resources.GetString("textDescription.Text");
			this.textDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textDescription.TextAlign")));
			this.textDescription.Visible = ((bool)(resources.GetObject("textDescription.Visible")));
			this.textDescription.WordWrap = ((bool)(resources.GetObject("textDescription.WordWrap")));
			this.textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = resources.GetString("lblDescription.AccessibleDescription");
			this.lblDescription.AccessibleName = resources.GetString("lblDescription.AccessibleName");
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.lblDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDescription.Image")));
			this.lblDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.ImageAlign")));
			this.lblDescription.ImageIndex = ((int)(resources.GetObject("lblDescription.ImageIndex")));
			this.lblDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDescription.ImeMode")));
			this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDescription.RightToLeft")));
			this.lblDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDescription.Size")));
			this.lblDescription.TabIndex = ((int)(resources.GetObject("lblDescription.TabIndex")));
			this.lblDescription.Text = resources.GetString("lblDescription.Text");
			this.lblDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDescription.TextAlign")));
			this.lblDescription.Visible = ((bool)(resources.GetObject("lblDescription.Visible")));
			// 
			// pgAppGeneralBase
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.textDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.cboServerGroup);
			this.Controls.Add(this.lblServerGroup);
			this.Controls.Add(this.lblAppLicenseGroup);
			this.Controls.Add(this.cboAppLicenseGroup);
			this.Controls.Add(this.cmdBrowseIconPath);
			this.Controls.Add(this.cmdBrowseOsdPath);
			this.Controls.Add(this.lblIconPath);
			this.Controls.Add(this.txtOsdPath);
			this.Controls.Add(this.lblOsdPath);
			this.Controls.Add(this.txtIconPath);
			this.Controls.Add(this.cmdBrowseSftFile);
			this.Controls.Add(this.chkEnabled);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblBelvofenFile);
			this.Controls.Add(this.txtBelvofenFile);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgAppGeneralBase";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.UserControl2_Load);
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
			this.ResumeLayout(false);

		}

		#endregion Constructor Helpers

		/// <summary>
		/// This handler and the other empty ones are wired in InitializeComponent, so removing one
		/// also means removing its += line there.
		/// </summary>
		private void UserControl2_Load(object sender, System.EventArgs e)
		{
		}

		private void lblPageDescription_Click(object sender, System.EventArgs e)
		{
		}
		
		#endregion Constructors

		#region Events

		#endregion Events

		#region Delegates

		#endregion Delegates

		#region Properties

		#endregion Properties

		#region Methods

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			if (!m_isInitialized)
			{
				// Summary lists are loaded only on the first Init; later calls reuse the bound
				// lists and skip the session round trip.
				ArrayList licsl = new ArrayList(session.GetLicenseGroupSummaryList(false).Values);
				ArrayList sgsl = new ArrayList(session.GetServerGroupSummaryList(false).Values);
				if (licsl == null)
				{
					licsl = new ArrayList(1);
				}
				LicenseGroupSummary lgs = new LicenseGroupSummary();
				lgs.licGroupId = int.MinValue;
				lgs.name = "<none>";
				licsl.Insert(0, lgs);

				// DataSource is set before ValueMember and DisplayMember, and the member names
				// must match the summary field names exactly or binding to licensePoolId fails.
				this.cboAppLicenseGroup.DataSource = licsl;
				this.cboAppLicenseGroup.ValueMember = "licGroupId";
				this.cboAppLicenseGroup.DisplayMember = "name";

				if (sgsl == null)
				{
					sgsl = new ArrayList(1);
				}
				ServerGroupSummary sgs = new ServerGroupSummary();
				sgs.serverGroupId = int.MinValue;
				sgs.name = "<none>";
				sgsl.Insert(0, sgs);

				this.cboServerGroup.DataSource = sgsl;
				this.cboServerGroup.ValueMember = "serverGroupId";
				this.cboServerGroup.DisplayMember = "name";
			}
			// The flag belongs to each instance, so a second Init on the same page, even with
			// another session, keeps the lists loaded the first time.
			m_isInitialized = true;

			// The base Init runs after the combo boxes have data sources, so the associated ids
			// can find a matching item.
			base.Init(session, busObject, err_provider);
		}

		/// <summary>
		/// The browsers are static, shared by every page instance, so the filter and last directory
		/// carry over between pages.
		/// </summary>
		protected static OpenFileDialog GetSftFileBrowser()
		{
			if (m_browsSft == null)
			{
				m_browsSft = new OpenFileDialog();
				m_browsSft.Filter = "Belvofen files (*.sft)|*.sft|All files (*.*)|*.*";
				m_browsSft.FilterIndex = 1;
				// RestoreDirectory only puts the process's current directory back; the folder the
				// dialog reopens in comes from InitialDirectory, which the click handlers set.
				m_browsSft.RestoreDirectory = true;
			}
			return m_browsSft;
		}

		private void cmdBrowseSftFile_Click(object sender, System.EventArgs e)
		{
			// Example: picking C:\pkgs\app.sft gives ii = 7, so the box gets "app.sft" and
			// InitialDirectory becomes "C:\pkgs".
			OpenFileDialog fso = GetSftFileBrowser();
			if (fso.ShowDialog() == DialogResult.OK)
			{
				string resultFile = fso.FileName;
				// Only the part after the last backslash is kept, so the package box holds a bare
				// file name while the OSD and icon boxes hold full paths.
				int ii = resultFile.LastIndexOf("\\");
				this.txtBelvofenFile.Text = resultFile.Substring(ii + 1);

				// set the openfile dialog to the last directory
				fso.InitialDirectory = resultFile.Substring(0, ii);
			}
		}

		internal static OpenFileDialog GetOsdFileBrowser()
		{
			if (m_browsOsd == null)
			{
				m_browsOsd = new OpenFileDialog();
				m_browsOsd.Filter = "OSD files (*.osd)|*.osd|All files (*.*)|*.*";
				m_browsOsd.FilterIndex = 1;
				m_browsOsd.RestoreDirectory = true;
			}
			return m_browsOsd;
		}

		private void cmdBrowseOsdPath_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fso = GetOsdFileBrowser();
			// Unlike the other two browsers, this dialog is owned by the page.
			if (fso.ShowDialog(this) == DialogResult.OK)
			{
				// Unlike the package box, this box receives the full path, which is what the
				// osdFile association reads.
				this.txtOsdPath.Text = fso.FileName;

				// set the openfile dialog to the last directory
				string resultFile = fso.FileName;
				int ii = resultFile.LastIndexOf("\\");
				fso.InitialDirectory = resultFile.Substring(0, ii);
			}
		}

		internal static OpenFileDialog GetIconFileBrowser()
		{
			if (m_browsIcon == null)
			{
				m_browsIcon = new OpenFileDialog();
				m_browsIcon.Filter = "Belvofen files (*.ico)|*.ico|All files (*.*)|*.*";
				m_browsIcon.FilterIndex = 1;
				m_browsIcon.RestoreDirectory = true;
			}
			return m_browsIcon;
		}

		private void cmdBrowseIconPath_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fso = GetIconFileBrowser();
			if (fso.ShowDialog() == DialogResult.OK)
			{
				// The full path goes into the box associated with iconPath, and the same split on
				// the last backslash sets the next starting folder.
				this.txtIconPath.Text = fso.FileName;

				// set the openfile dialog to the last directory
				string resultFile = fso.FileName;
				int ii = resultFile.LastIndexOf("\\");
				fso.InitialDirectory = resultFile.Substring(0, ii);
			}
		}

		#endregion Methods
		private void txtBelvofenFile_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string location = this.txtBelvofenFile.Text; 

			// Strips every leading '/' or '\' so the package file is kept as a name relative to
			// the content root. Example: "\\/app.sft" becomes "app.sft"; an all-slash entry ends
			// as an empty string.
			while(location.Length > 0 && (location.StartsWith("/") || location.StartsWith("\\")))
			{
				location = location.Substring(1, location.Length-1); 
				// The box is rewritten on each pass so it always shows the trimmed value; e.Cancel
				// is never set, so the focus always moves on.
				this.txtBelvofenFile.Text = location; 
			}

		}

		private void txtOsdPath_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void textDescription_TextChanged(object sender, System.EventArgs e)
		{
		}
	} // pgAppGeneralBase
}
