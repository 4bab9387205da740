/*
 * Shows a named license's description, enabled flag and expiry date, and checks the date whenever
 * it changes. The constructor binds the three controls to License's "description", "enabled" and
 * "expiryDate" through AddAssociation. Every layout value comes from the resource file. Each
 * change to the date picker goes to fmLicenseWizard.CheckExpirationDate along with the m_warning
 * error provider.
 */
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Licensing
{
	/// <summary>
	/// Derives from PageControl and loads its whole layout through the resource manager, including
	/// each control's error text, icon alignment and padding for m_warning. The only logic is the
	/// set of associations made after InitializeComponent and the ValueChanged handler that
	/// InitializeComponent wires to the picker. Because the handler is attached before the
	/// associations, it can also fire when code, not only the user, changes the picker's value.
	/// </summary>
	public class pgPropNamed : PageControl
	{
		private System.Windows.Forms.GroupBox grpSeparator;
		private System.Windows.Forms.Label lblExpirationDate;
		/// <summary>
		/// ShowCheckBox is true and Checked starts false, so the picker opens with its box cleared
		/// and uses the short date format.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtExpirationDate;
		/// <summary>
		/// The designer sets this checked, so a page starts enabled until the association supplies
		/// a value.
		/// </summary>
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.Windows.Forms.Label lblDescription;
		/// <summary>
		/// Its text comes from resources only and is never bound.
		/// </summary>
		private System.Windows.Forms.Label lblLicenseType;
		private System.Windows.Forms.PictureBox picHeader;
		/// <summary>
		/// Passed to fmLicenseWizard's date check as the place to flag the picker.
		/// </summary>
		private System.Windows.Forms.ErrorProvider m_warning;
		private System.ComponentModel.IContainer components;

		public pgPropNamed()
		{
			// Must come first, because the fields passed to AddAssociation are null until
			// InitializeComponent creates them.
			InitializeComponent();

			// A single Type shared by all three associations below.
			System.Type tLic = typeof( DallaDex.Management.BusinessObjects.License );

			AddAssociation( this.lblDescription, tLic, "description" );
			AddAssociation( this.chkEnabled, tLic, "enabled" );
			AddAssociation( this.dtExpirationDate, tLic, "expiryDate" );

			// Set after InitializeComponent, so it overrides the resource header image.
			this.picHeader.Image = ManagementSnapIn.GetDallaDexImage( DallaDexImageSize.Large, DallaDexImageIndex.LicenseNamed );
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropNamed));
			this.grpSeparator = new System.Windows.Forms.GroupBox();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.dtExpirationDate = new System.Windows.Forms.DateTimePicker();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblLicenseType = new System.Windows.Forms.Label();
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.m_warning = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
			this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblPageDescription.Size")));
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
			// 
			// grpSeparator
			// 
			this.grpSeparator.AccessibleDescription = ((string)(resources.GetObject("grpSeparator.AccessibleDescription")));
			this.grpSeparator.AccessibleName = ((string)(resources.GetObject("grpSeparator.AccessibleName")));
			this.grpSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSeparator.Anchor")));
			this.grpSeparator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSeparator.BackgroundImage")));
			this.grpSeparator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSeparator.Dock")));
			this.grpSeparator.Enabled = ((bool)(resources.GetObject("grpSeparator.Enabled")));
			this.m_warning.SetError(this.grpSeparator, resources.GetString("grpSeparator.Error"));
			this.grpSeparator.Font = ((System.Drawing.Font)(resources.GetObject("grpSeparator.Font")));
			this.m_warning.SetIconAlignment(this.grpSeparator, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpSeparator.IconAlignment"))));
			this.m_warning.SetIconPadding(this.grpSeparator, ((int)(resources.GetObject("grpSeparator.IconPadding"))));
			this.grpSeparator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSeparator.ImeMode")));
			this.grpSeparator.Location = ((System.Drawing.Point)(resources.GetObject("grpSeparator.Location")));
			this.grpSeparator.Name = "grpSeparator";
			this.grpSeparator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSeparator.RightToLeft")));
			this.grpSeparator.Size = ((System.Drawing.Size)(resources.GetObject("grpSeparator.Size")));
			this.grpSeparator.TabIndex = ((int)(resources.GetObject("grpSeparator.TabIndex")));
			this.grpSeparator.TabStop = false;
			this.grpSeparator.Text = resources.GetString("grpSeparator.Text");
			this.grpSeparator.Visible = ((bool)(resources.GetObject("grpSeparator.Visible")));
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
			// lblLicenseType
			// 
			this.lblLicenseType.AccessibleDescription = ((string)(resources.GetObject("lblLicenseType.AccessibleDescription")));
			this.lblLicenseType.AccessibleName = ((string)(resources.GetObject("lblLicenseType.AccessibleName")));
			this.lblLicenseType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLicenseType.Anchor")));
			this.lblLicenseType.AutoSize = ((bool)(resources.GetObject("lblLicenseType.AutoSize")));
			this.lblLicenseType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLicenseType.Dock")));
			this.lblLicenseType.Enabled = ((bool)(resources.GetObject("lblLicenseType.Enabled")));
			this.m_warning.SetError(this.lblLicenseType, resources.GetString("lblLicenseType.Error"));
			this.lblLicenseType.Font = ((System.Drawing.Font)(resources.GetObject("lblLicenseType.Font")));
			this.m_warning.SetIconAlignment(this.lblLicenseType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLicenseType.IconAlignment"))));
			this.m_warning.SetIconPadding(this.lblLicenseType, ((int)(resources.GetObject("lblLicenseType.IconPadding"))));
			this.lblLicenseType.Image = ((System.Drawing.Image)(resources.GetObject("lblLicenseType.Image")));
			this.lblLicenseType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLicenseType.ImageAlign")));
			this.lblLicenseType.ImageIndex = ((int)(resources.GetObject("lblLicenseType.ImageIndex")));
			this.lblLicenseType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLicenseType.ImeMode")));
			this.lblLicenseType.Location = ((System.Drawing.Point)(resources.GetObject("lblLicenseType.Location")));
			this.lblLicenseType.Name = "lblLicenseType";
			this.lblLicenseType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLicenseType.RightToLeft")));
			this.lblLicenseType.Size = ((System.Drawing.Size)(resources.GetObject("lblLicenseType.Size")));
			this.lblLicenseType.TabIndex = ((int)(resources.GetObject("lblLicenseType.TabIndex")));
			this.lblLicenseType.Text = resources.GetString("lblLicenseType.Text");
			this.lblLicenseType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLicenseType.TextAlign")));
			this.lblLicenseType.Visible = ((bool)(resources.GetObject("lblLicenseType.Visible")));
			// 
			// picHeader
			// 
			this.picHeader.AccessibleDescription = ((string)(resources.GetObject("picHeader.AccessibleDescription")));
			this.picHeader.AccessibleName = ((string)(resources.GetObject("picHeader.AccessibleName")));
			this.picHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picHeader.Anchor")));
			this.picHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHeader.BackgroundImage")));
			this.picHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picHeader.Dock")));
			this.picHeader.Enabled = ((bool)(resources.GetObject("picHeader.Enabled")));
			this.m_warning.SetError(this.picHeader, resources.GetString("picHeader.Error"));
			this.picHeader.Font = ((System.Drawing.Font)(resources.GetObject("picHeader.Font")));
			this.m_warning.SetIconAlignment(this.picHeader, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picHeader.IconAlignment"))));
			this.m_warning.SetIconPadding(this.picHeader, ((int)(resources.GetObject("picHeader.IconPadding"))));
			this.picHeader.Image = ((System.Drawing.Bitmap)(resources.GetObject("picHeader.Image")));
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
			// m_warning
			// 
			this.m_warning.DataMember = null;
			this.m_warning.Icon = ((System.Drawing.Icon)(resources.GetObject("m_warning.Icon")));
			// 
			// $this
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpSeparator,
																		  this.lblExpirationDate,
																		  this.dtExpirationDate,
																		  this.chkEnabled,
																		  this.lblDescription,
																		  this.lblLicenseType,
																		  this.picHeader,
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
			this.Name = "pgPropNamed";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs on every value change, not only when the picker loses focus, so the check sees each
		/// new date at once.
		/// </summary>
		private void dtExpirationDate_ValueChanged(object sender, System.EventArgs e)
		{
			// Called through the fmLicenseWizard type rather than an instance, so no wizard form
			// needs to exist for the check to run.
			fmLicenseWizard.CheckExpirationDate( dtExpirationDate, m_warning );
		}
	}
}
