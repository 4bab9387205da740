/*
 * Wizard page that binds a user picker, an enabled checkbox, a license key box and an expiry date
 * picker to properties of UserLicenseKey through AddAssociation. Changes to the expiry date are
 * passed, with the page's ErrorProvider, to fmLicenseWizard.CheckExpirationDate. Layout and text
 * come from resources.
 */
namespace ManagementConsole.Licensing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;

	using DallaDex.Management.BusinessObjects;

	using ManagementConsole;

	/// <summary>
	/// Wizard page that edits one UserLicenseKey through four bound controls. The constructor first
	/// builds every control from resources, then sets the group/user picker to users only and hands
	/// it reflected property handles, then binds each control through the inherited AddAssociation.
	/// InitializeComponent also gives the shared ErrorProvider an error text, icon alignment and
	/// padding for each control. After that, every expiry date change calls the wizard's static
	/// check, passing the picker and that provider.
	/// </summary>
	public class pgSelectLicenseUser : PageControl
	{        
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.DateTimePicker dtExpirationDate;
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.Windows.Forms.Label lblLicenseKey;
		private System.Windows.Forms.TextBox txtLicenseKey;
		private cntrlSelectGroupUser objSelectGroupUser;
		/// <summary>
		/// ErrorProvider handed to the expiry date check.
		/// </summary>
		private System.Windows.Forms.ErrorProvider m_warning;
		private System.ComponentModel.IContainer components;
        
        public pgSelectLicenseUser()
        {
            // Must run first, because the statements after it use the controls it creates, and it
            // overrides the designer's BrowseGroup = true.
            InitializeComponent();

            // Get desired type
            Type type = typeof(UserLicenseKey);

            // Set association between our properties and their controls
            objSelectGroupUser.BrowseGroup = false;
            // Properties are found by name through reflection, so a misspelt name makes
            // GetProperty return null instead of failing to compile.
            objSelectGroupUser.PropertyGroupOrUserName = type.GetProperty("displayName");
            objSelectGroupUser.PropertySamAccount = type.GetProperty("samName");
            objSelectGroupUser.PropertyGroupOrUserRef = type.GetProperty("userRef");
            objSelectGroupUser.PropertyDomainId = type.GetProperty("domainId");
            // Only userRef is bound as the picker's own value; the name, sam name and domain id
            // handles above are passed to the picker separately.
            AddAssociation(objSelectGroupUser, type, "userRef");
            AddAssociation(chkEnabled, type, "enabled");
            AddAssociation(txtLicenseKey, type, "licKey");
            // The picker starts unchecked with ShowCheckBox on, which leaves the expiry date
            // optional.
            AddAssociation(dtExpirationDate, type, "expiryDate");
        }

		protected override void Dispose(bool disposing)
		{
			// The null check lets Dispose run even if components was never created; base.Dispose
			// releases the child controls.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Apart from names, Checked, Format, ShowCheckBox and BrowseGroup, each value is read from
		/// the resource set by control and property name, so layout changes belong in the
		/// resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgSelectLicenseUser));
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.dtExpirationDate = new System.Windows.Forms.DateTimePicker();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.txtLicenseKey = new System.Windows.Forms.TextBox();
			this.objSelectGroupUser = new ManagementConsole.cntrlSelectGroupUser();
			this.m_warning = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageShortTitle.Location")));
			this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageLongTitle.Location")));
			this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
			this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblPageDescription.Location")));
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = ((System.Drawing.Point)(resources.GetObject("lblPageImage.Location")));
			// 
			// lblExpirationDate
			// 
			this.lblExpirationDate.AccessibleDescription = ((string)(resources.GetObject("lblExpirationDate.AccessibleDescription")));
			this.lblExpirationDate.AccessibleName = ((string)(resources.GetObject("lblExpirationDate.AccessibleName")));
			this.lblExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblExpirationDate.Anchor")));
			this.lblExpirationDate.AutoSize = ((bool)(resources.GetObject("lblExpirationDate.AutoSize")));
			this.lblExpirationDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblExpirationDate.Dock")));
			this.lblExpirationDate.Enabled = ((bool)(resources.GetObject("lblExpirationDate.Enabled")));
			this.m_warning.SetError(this.lblExpirationDate, resources.GetString("lblExpirationDate.Error"));
			this.lblExpirationDate.Font = ((System.Drawing.Font)(resources.GetObject("lblExpirationDate.Font")));
			this.m_warning.SetIconAlignment(this.lblExpirationDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblExpirationDate.IconAlignment"))));
			this.m_warning.SetIconPadding(this.lblExpirationDate, ((int)(resources.GetObject("lblExpirationDate.IconPadding"))));
			this.lblExpirationDate.Image = ((System.Drawing.Image)(resources.GetObject("lblExpirationDate.Image")));
			this.lblExpirationDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblExpirationDate.ImageAlign")));
			this.lblExpirationDate.ImageIndex = ((int)(resources.GetObject("lblExpirationDate.ImageIndex")));
			this.lblExpirationDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblExpirationDate.ImeMode")));
			this.lblExpirationDate.Location = ((System.Drawing.Point)(resources.GetObject("lblExpirationDate.Location")));
			this.lblExpirationDate.Name = "lblExpirationDate";
			this.lblExpirationDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblExpirationDate.RightToLeft")));
			this.lblExpirationDate.Size = ((System.Drawing.Size)(resources.GetObject("lblExpirationDate.Size")));
			this.lblExpirationDate.TabIndex = ((int)(resources.GetObject("lblExpirationDate.TabIndex")));
			this.lblExpirationDate.Text = resources.GetString("lblExpirationDate.Text");
			this.lblExpirationDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblExpirationDate.TextAlign")));
			this.lblExpirationDate.Visible = ((bool)(resources.GetObject("lblExpirationDate.Visible")));
			// 
			// dtExpirationDate
			// 
			this.dtExpirationDate.AccessibleDescription = ((string)(resources.GetObject("dtExpirationDate.AccessibleDescription")));
			this.dtExpirationDate.AccessibleName = ((string)(resources.GetObject("dtExpirationDate.AccessibleName")));
			this.dtExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dtExpirationDate.Anchor")));
			this.dtExpirationDate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dtExpirationDate.BackgroundImage")));
			this.dtExpirationDate.CalendarFont = ((System.Drawing.Font)(resources.GetObject("dtExpirationDate.CalendarFont")));
			this.dtExpirationDate.Checked = false;
			this.dtExpirationDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dtExpirationDate.Dock")));
			this.dtExpirationDate.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("dtExpirationDate.DropDownAlign")));
			this.dtExpirationDate.Enabled = ((bool)(resources.GetObject("dtExpirationDate.Enabled")));
			this.m_warning.SetError(this.dtExpirationDate, resources.GetString("dtExpirationDate.Error"));
			this.dtExpirationDate.Font = ((System.Drawing.Font)(resources.GetObject("dtExpirationDate.Font")));
			this.dtExpirationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.m_warning.SetIconAlignment(this.dtExpirationDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dtExpirationDate.IconAlignment"))));
			this.m_warning.SetIconPadding(this.dtExpirationDate, ((int)(resources.GetObject("dtExpirationDate.IconPadding"))));
			this.dtExpirationDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dtExpirationDate.ImeMode")));
			this.dtExpirationDate.Location = ((System.Drawing.Point)(resources.GetObject("dtExpirationDate.Location")));
			this.dtExpirationDate.Name = "dtExpirationDate";
			this.dtExpirationDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dtExpirationDate.RightToLeft")));
			this.dtExpirationDate.ShowCheckBox = true;
			this.dtExpirationDate.Size = ((System.Drawing.Size)(resources.GetObject("dtExpirationDate.Size")));
			this.dtExpirationDate.TabIndex = ((int)(resources.GetObject("dtExpirationDate.TabIndex")));
			this.dtExpirationDate.Visible = ((bool)(resources.GetObject("dtExpirationDate.Visible")));
			this.dtExpirationDate.ValueChanged += new System.EventHandler(this.dtExpirationDate_ValueChanged);
			// 
			// chkEnabled
			// 
			this.chkEnabled.AccessibleDescription = ((string)(resources.GetObject("chkEnabled.AccessibleDescription")));
			this.chkEnabled.AccessibleName = ((string)(resources.GetObject("chkEnabled.AccessibleName")));
			this.chkEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnabled.Anchor")));
			this.chkEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnabled.Appearance")));
			this.chkEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnabled.BackgroundImage")));
			this.chkEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnabled.CheckAlign")));
			this.chkEnabled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkEnabled.Dock")));
			this.chkEnabled.Enabled = ((bool)(resources.GetObject("chkEnabled.Enabled")));
			this.m_warning.SetError(this.chkEnabled, resources.GetString("chkEnabled.Error"));
			this.chkEnabled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkEnabled.FlatStyle")));
			this.chkEnabled.Font = ((System.Drawing.Font)(resources.GetObject("chkEnabled.Font")));
			this.m_warning.SetIconAlignment(this.chkEnabled, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkEnabled.IconAlignment"))));
			this.m_warning.SetIconPadding(this.chkEnabled, ((int)(resources.GetObject("chkEnabled.IconPadding"))));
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
			// lblLicenseKey
			// 
			this.lblLicenseKey.AccessibleDescription = ((string)(resources.GetObject("lblLicenseKey.AccessibleDescription")));
			this.lblLicenseKey.AccessibleName = ((string)(resources.GetObject("lblLicenseKey.AccessibleName")));
			this.lblLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLicenseKey.Anchor")));
			this.lblLicenseKey.AutoSize = ((bool)(resources.GetObject("lblLicenseKey.AutoSize")));
			this.lblLicenseKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLicenseKey.Dock")));
			this.lblLicenseKey.Enabled = ((bool)(resources.GetObject("lblLicenseKey.Enabled")));
			this.m_warning.SetError(this.lblLicenseKey, resources.GetString("lblLicenseKey.Error"));
			this.lblLicenseKey.Font = ((System.Drawing.Font)(resources.GetObject("lblLicenseKey.Font")));
			this.m_warning.SetIconAlignment(this.lblLicenseKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLicenseKey.IconAlignment"))));
			this.m_warning.SetIconPadding(this.lblLicenseKey, ((int)(resources.GetObject("lblLicenseKey.IconPadding"))));
			this.lblLicenseKey.Image = ((System.Drawing.Image)(resources.GetObject("lblLicenseKey.Image")));
			this.lblLicenseKey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLicenseKey.ImageAlign")));
			this.lblLicenseKey.ImageIndex = ((int)(resources.GetObject("lblLicenseKey.ImageIndex")));
			this.lblLicenseKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLicenseKey.ImeMode")));
			this.lblLicenseKey.Location = ((System.Drawing.Point)(resources.GetObject("lblLicenseKey.Location")));
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLicenseKey.RightToLeft")));
			this.lblLicenseKey.Size = ((System.Drawing.Size)(resources.GetObject("lblLicenseKey.Size")));
			this.lblLicenseKey.TabIndex = ((int)(resources.GetObject("lblLicenseKey.TabIndex")));
			this.lblLicenseKey.Text = resources.GetString("lblLicenseKey.Text");
			this.lblLicenseKey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLicenseKey.TextAlign")));
			this.lblLicenseKey.Visible = ((bool)(resources.GetObject("lblLicenseKey.Visible")));
			// 
			// txtLicenseKey
			// 
			this.txtLicenseKey.AccessibleDescription = ((string)(resources.GetObject("txtLicenseKey.AccessibleDescription")));
			this.txtLicenseKey.AccessibleName = ((string)(resources.GetObject("txtLicenseKey.AccessibleName")));
			this.txtLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLicenseKey.Anchor")));
			this.txtLicenseKey.AutoSize = ((bool)(resources.GetObject("txtLicenseKey.AutoSize")));
			this.txtLicenseKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLicenseKey.BackgroundImage")));
			this.txtLicenseKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLicenseKey.Dock")));
			this.txtLicenseKey.Enabled = ((bool)(resources.GetObject("txtLicenseKey.Enabled")));
			this.m_warning.SetError(this.txtLicenseKey, resources.GetString("txtLicenseKey.Error"));
			this.txtLicenseKey.Font = ((System.Drawing.Font)(resources.GetObject("txtLicenseKey.Font")));
			this.m_warning.SetIconAlignment(this.txtLicenseKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtLicenseKey.IconAlignment"))));
			this.m_warning.SetIconPadding(this.txtLicenseKey, ((int)(resources.GetObject("txtLicenseKey.IconPadding"))));
			this.txtLicenseKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLicenseKey.ImeMode")));
			this.txtLicenseKey.Location = ((System.Drawing.Point)(resources.GetObject("txtLicenseKey.Location")));
			this.txtLicenseKey.MaxLength = ((int)(resources.GetObject("txtLicenseKey.MaxLength")));
			this.txtLicenseKey.Multiline = ((bool)(resources.GetObject("txtLicenseKey.Multiline")));
			this.txtLicenseKey.Name = "txtLicenseKey";
			this.txtLicenseKey.PasswordChar = ((char)(resources.GetObject("txtLicenseKey.PasswordChar")));
			this.txtLicenseKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLicenseKey.RightToLeft")));
			this.txtLicenseKey.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLicenseKey.ScrollBars")));
			this.txtLicenseKey.Size = ((System.Drawing.Size)(resources.GetObject("txtLicenseKey.Size")));
			this.txtLicenseKey.TabIndex = ((int)(resources.GetObject("txtLicenseKey.TabIndex")));
			this.txtLicenseKey.Text = resources.GetString("txtLicenseKey.Text");
			this.txtLicenseKey.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLicenseKey.TextAlign")));
			this.txtLicenseKey.Visible = ((bool)(resources.GetObject("txtLicenseKey.Visible")));
			this.txtLicenseKey.WordWrap = ((bool)(resources.GetObject("txtLicenseKey.WordWrap")));
			// 
			// objSelectGroupUser
			// 
			this.objSelectGroupUser.AccessibleDescription = ((string)(resources.GetObject("objSelectGroupUser.AccessibleDescription")));
			this.objSelectGroupUser.AccessibleName = ((string)(resources.GetObject("objSelectGroupUser.AccessibleName")));
			this.objSelectGroupUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objSelectGroupUser.Anchor")));
			this.objSelectGroupUser.AutoScroll = ((bool)(resources.GetObject("objSelectGroupUser.AutoScroll")));
			this.objSelectGroupUser.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMargin")));
			this.objSelectGroupUser.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMinSize")));
			this.objSelectGroupUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objSelectGroupUser.BackgroundImage")));
			this.objSelectGroupUser.BrowseGroup = true;
			this.objSelectGroupUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objSelectGroupUser.Dock")));
			this.objSelectGroupUser.Enabled = ((bool)(resources.GetObject("objSelectGroupUser.Enabled")));
			this.m_warning.SetError(this.objSelectGroupUser, resources.GetString("objSelectGroupUser.Error"));
			this.objSelectGroupUser.Font = ((System.Drawing.Font)(resources.GetObject("objSelectGroupUser.Font")));
			this.m_warning.SetIconAlignment(this.objSelectGroupUser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("objSelectGroupUser.IconAlignment"))));
			this.m_warning.SetIconPadding(this.objSelectGroupUser, ((int)(resources.GetObject("objSelectGroupUser.IconPadding"))));
			this.objSelectGroupUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objSelectGroupUser.ImeMode")));
			this.objSelectGroupUser.Location = ((System.Drawing.Point)(resources.GetObject("objSelectGroupUser.Location")));
			this.objSelectGroupUser.Name = "objSelectGroupUser";
			this.objSelectGroupUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objSelectGroupUser.RightToLeft")));
			this.objSelectGroupUser.Size = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.Size")));
			this.objSelectGroupUser.TabIndex = ((int)(resources.GetObject("objSelectGroupUser.TabIndex")));
			this.objSelectGroupUser.Visible = ((bool)(resources.GetObject("objSelectGroupUser.Visible")));
			// 
			// m_warning
			// 
			this.m_warning.DataMember = null;
			this.m_warning.Icon = ((System.Drawing.Icon)(resources.GetObject("m_warning.Icon")));
			// 
			// pgSelectLicenseUser
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblExpirationDate,
																		  this.dtExpirationDate,
																		  this.chkEnabled,
																		  this.lblLicenseKey,
																		  this.txtLicenseKey,
																		  this.objSelectGroupUser,
																		  this.lblPageImage,
																		  this.lblPageDescription,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.m_warning.SetError(this, resources.GetString("$this.Error"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.m_warning.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.m_warning.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgSelectLicenseUser";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
 
		private void dtExpirationDate_ValueChanged(object sender, System.EventArgs e)
		{
			// The whole picker is passed, so the check has access to both its Value and its
			// Checked state.
			fmLicenseWizard.CheckExpirationDate(dtExpirationDate, m_warning);
		}
	}
}
