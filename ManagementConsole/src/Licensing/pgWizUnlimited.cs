/*
 * A wizard page that edits an unlimited licence's description, enabled flag, expiry date and key.
 * The constructor links each editor to a named property of the License type through
 * AddAssociation. Layout and text come from resources in InitializeComponent. Each change to the
 * expiry picker is checked by the licence wizard, which reports through this page's ErrorProvider.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ManagementConsole;

namespace ManagementConsole.Licensing 
{
	/// <summary>
	/// Wizard page for entering an unlimited license.
	/// </summary>
	public class pgWizUnlimited : PageControl
	{
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblDescription;
		/// <summary>
		/// InitializeComponent sets this box to checked, so the enabled flag starts on when the
		/// page is first created.
		/// </summary>
		private System.Windows.Forms.CheckBox chkEnabled;
		/// <summary>
		/// InitializeComponent sets ShowCheckBox to true and Checked to false, so the picker starts
		/// with its check box cleared.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtExpirationDate;
		private System.Windows.Forms.Label lblExpirationDate;
		/// <summary>
		/// The key box and its label are children of grpLicenseKey rather than of the page, so
		/// their resource locations are relative to the group box.
		/// </summary>
		private System.Windows.Forms.TextBox txtLicenseKey;
		private System.Windows.Forms.Label lblLicenseKey;
		/// <summary>
		/// This ErrorProvider is passed to fmLicenseWizard.CheckExpirationDate, which uses it to
		/// mark the expiry picker.
		/// </summary>
		private System.Windows.Forms.ErrorProvider m_warning;
		/// <summary>
		/// The group is added to the page's controls and holds the key box and label, so its
		/// resource Enabled and Visible values apply to both of them.
		/// </summary>
		private System.Windows.Forms.GroupBox grpLicenseKey;
	
		private System.ComponentModel.IContainer components;

		public pgWizUnlimited()
		{
			InitializeComponent();

			// The associations must follow InitializeComponent, because the controls are null
			// until it creates them.
			System.Type t = typeof(DallaDex.Management.BusinessObjects.License);

			// The property names are plain strings that the compiler does not check, so renaming a
			// License property means changing the matching string here.
			AddAssociation(txtDescription, t, "description");
			AddAssociation(chkEnabled, t, "enabled");
			AddAssociation(dtExpirationDate, t, "expiryDate");
			AddAssociation(txtLicenseKey, t, "licKey");

			// lblPageImage is not declared here and is set in code rather than from resources,
			// using the large unlimited-licence picture.
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.LicenseUnlimited);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call runs on both paths, so the base control does its own cleanup even when
			// disposing is false.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgWizUnlimited));
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.dtExpirationDate = new System.Windows.Forms.DateTimePicker();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.txtLicenseKey = new System.Windows.Forms.TextBox();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.m_warning = new System.Windows.Forms.ErrorProvider();
			this.grpLicenseKey = new System.Windows.Forms.GroupBox();
			this.grpLicenseKey.SuspendLayout();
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
			// chkEnabled
			// 
			this.chkEnabled.AccessibleDescription = ((string)(resources.GetObject("chkEnabled.AccessibleDescription")));
			this.chkEnabled.AccessibleName = ((string)(resources.GetObject("chkEnabled.AccessibleName")));
			this.chkEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkEnabled.Anchor")));
			this.chkEnabled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkEnabled.Appearance")));
			this.chkEnabled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkEnabled.BackgroundImage")));
			this.chkEnabled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnabled.CheckAlign")));
			this.chkEnabled.Checked = true;
			this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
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
			// txtDescription
			// 
			this.txtDescription.AccessibleDescription = ((string)(resources.GetObject("txtDescription.AccessibleDescription")));
			this.txtDescription.AccessibleName = ((string)(resources.GetObject("txtDescription.AccessibleName")));
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDescription.Anchor")));
			this.txtDescription.AutoSize = ((bool)(resources.GetObject("txtDescription.AutoSize")));
			this.txtDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDescription.BackgroundImage")));
			this.txtDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDescription.Dock")));
			this.txtDescription.Enabled = ((bool)(resources.GetObject("txtDescription.Enabled")));
			this.m_warning.SetError(this.txtDescription, resources.GetString("txtDescription.Error"));
			this.txtDescription.Font = ((System.Drawing.Font)(resources.GetObject("txtDescription.Font")));
			this.m_warning.SetIconAlignment(this.txtDescription, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDescription.IconAlignment"))));
			this.m_warning.SetIconPadding(this.txtDescription, ((int)(resources.GetObject("txtDescription.IconPadding"))));
			this.txtDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDescription.ImeMode")));
			this.txtDescription.Location = ((System.Drawing.Point)(resources.GetObject("txtDescription.Location")));
			this.txtDescription.MaxLength = ((int)(resources.GetObject("txtDescription.MaxLength")));
			this.txtDescription.Multiline = ((bool)(resources.GetObject("txtDescription.Multiline")));
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.PasswordChar = ((char)(resources.GetObject("txtDescription.PasswordChar")));
			this.txtDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDescription.RightToLeft")));
			this.txtDescription.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDescription.ScrollBars")));
			this.txtDescription.Size = ((System.Drawing.Size)(resources.GetObject("txtDescription.Size")));
			this.txtDescription.TabIndex = ((int)(resources.GetObject("txtDescription.TabIndex")));
			this.txtDescription.Text = resources.GetString("txtDescription.Text");
			this.txtDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDescription.TextAlign")));
			this.txtDescription.Visible = ((bool)(resources.GetObject("txtDescription.Visible")));
			this.txtDescription.WordWrap = ((bool)(resources.GetObject("txtDescription.WordWrap")));
			// 
			// lblDescription
			// 
			this.lblDescription.AccessibleDescription = ((string)(resources.GetObject("lblDescription.AccessibleDescription")));
			this.lblDescription.AccessibleName = ((string)(resources.GetObject("lblDescription.AccessibleName")));
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDescription.Anchor")));
			this.lblDescription.AutoSize = ((bool)(resources.GetObject("lblDescription.AutoSize")));
			this.lblDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDescription.Dock")));
			this.lblDescription.Enabled = ((bool)(resources.GetObject("lblDescription.Enabled")));
			this.m_warning.SetError(this.lblDescription, resources.GetString("lblDescription.Error"));
			this.lblDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDescription.Font")));
			this.m_warning.SetIconAlignment(this.lblDescription, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDescription.IconAlignment"))));
			this.m_warning.SetIconPadding(this.lblDescription, ((int)(resources.GetObject("lblDescription.IconPadding"))));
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
			// m_warning
			// 
			this.m_warning.DataMember = null;
			this.m_warning.Icon = ((System.Drawing.Icon)(resources.GetObject("m_warning.Icon")));
			// 
			// grpLicenseKey
			// 
			this.grpLicenseKey.AccessibleDescription = ((string)(resources.GetObject("grpLicenseKey.AccessibleDescription")));
			this.grpLicenseKey.AccessibleName = ((string)(resources.GetObject("grpLicenseKey.AccessibleName")));
			this.grpLicenseKey.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("grpLicenseKey.Anchor"));
			this.grpLicenseKey.BackgroundImage = (System.Drawing.Image)(resources.GetObject("grpLicenseKey.BackgroundImage"));
			this.grpLicenseKey.Controls.Add(this.txtLicenseKey);
			this.grpLicenseKey.Controls.Add(this.lblLicenseKey);
			this.grpLicenseKey.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("grpLicenseKey.Dock"));
			this.grpLicenseKey.Enabled = ((bool)(resources.GetObject("grpLicenseKey.Enabled")));
			this.m_warning.SetError(this.grpLicenseKey, resources.GetString("grpLicenseKey.Error"));
			this.grpLicenseKey.Font = (System.Drawing.Font)(resources.GetObject("grpLicenseKey.Font"));
			this.m_warning.SetIconAlignment(this.grpLicenseKey, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpLicenseKey.IconAlignment"))));
			this.m_warning.SetIconPadding(this.grpLicenseKey, ((int)(resources.GetObject("grpLicenseKey.IconPadding"))));
			this.grpLicenseKey.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("grpLicenseKey.ImeMode"));
			this.grpLicenseKey.Location = (System.Drawing.Point)(resources.GetObject("grpLicenseKey.Location"));
			this.grpLicenseKey.Name = "grpLicenseKey";
			this.grpLicenseKey.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("grpLicenseKey.RightToLeft"));
			this.grpLicenseKey.Size = (System.Drawing.Size)(resources.GetObject("grpLicenseKey.Size"));
			this.grpLicenseKey.TabIndex = ((int)(resources.GetObject("grpLicenseKey.TabIndex")));
			this.grpLicenseKey.TabStop = false;
			this.grpLicenseKey.Text = resources.GetString("grpLicenseKey.Text");
			this.grpLicenseKey.Visible = ((bool)(resources.GetObject("grpLicenseKey.Visible")));
			// 
			// pgWizUnlimited
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			((System.Windows.Forms.ScrollableControl)(this)).AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.grpLicenseKey);
			this.Controls.Add(this.lblExpirationDate);
			this.Controls.Add(this.dtExpirationDate);
			this.Controls.Add(this.chkEnabled);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblPageImage);
			this.Controls.Add(this.lblPageLongTitle);
			this.Controls.Add(this.lblPageShortTitle);
			this.Controls.Add(this.lblPageDescription);
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.m_warning.SetError(this, resources.GetString("$this.Error"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.m_warning.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.m_warning.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgWizUnlimited";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.grpLicenseKey.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The handler is attached after InitializeComponent sets Checked and Format, so those
		/// first settings do not run this check.
		/// </summary>
		private void dtExpirationDate_ValueChanged(object sender, System.EventArgs e)
		{
			// Validation is delegated so that the page and the wizard apply the same expiry rule.
			// It runs on every ValueChanged of the picker.
			fmLicenseWizard.CheckExpirationDate(this.dtExpirationDate, this.m_warning);
		}

	}
}
