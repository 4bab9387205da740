/*
 * Page that edits an account authority's domain name, domain type and access credentials. The
 * constructor builds the controls, fills the type combo with two code/display pairs and links each
 * control to a business-object property through AddAssociation. Both password boxes are linked to
 * the same "password" property. Validate runs the base check and then compares the two password
 * boxes. Either failure makes the page invalid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;

namespace ManagementConsole.AccountAuthorities
{
	/// <summary>
	/// A property page of the Account Authority Properties sheet.
	/// </summary>
	/// <remarks>
	/// The main purpose of this page is to set up the 
	/// domain name and credentials.
	/// </remarks>
	public class pgPropGeneral : PageControl
	{
		#region Fields

		private System.Windows.Forms.PictureBox picHeader;
		private System.Windows.Forms.Label lblAccountAuthority;
		private System.Windows.Forms.GroupBox grpSeparator;
		/// <summary>
		/// Linked to the business object's domainName property by the constructor, so its text is
		/// what Validate and the base class check for that property.
		/// </summary>
		private System.Windows.Forms.TextBox txtDomainName;
		private System.Windows.Forms.Label lblDomainName;
		/// <summary>
		/// Set to DropDownList in InitializeComponent, so only the entries in m_domainTypes can be
		/// chosen and no free text reaches dataSourceType.
		/// </summary>
		private System.Windows.Forms.ComboBox cboDomainType;
		private System.Windows.Forms.Label lblDomainType;
		private System.Windows.Forms.GroupBox grpCredentials;
		private System.Windows.Forms.TextBox txtUserName;
		/// <summary>
		/// Its text is compared with txtReenterPassword in Validate; both boxes feed the same
		/// password property.
		/// </summary>
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtReenterPassword;
		private System.Windows.Forms.Label lblReenterPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserName;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblCredentialsNotes;
        private System.Windows.Forms.Label lblPageNotes;

		/// <summary>
		/// Data source for cboDomainType, holding one CodeDomainType per selectable domain type, in
		/// display order.
		/// </summary>
		private ArrayList m_domainTypes = new ArrayList();

		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Initializes a new instance of the pgPropGeneral class.
		/// </summary>
		/// <remarks>
		/// The common Account Authority page contains a PictureBox Control on it
		/// that I need to set.
		/// </remarks>
		public pgPropGeneral()
		{
			// Must run first, because the combo, text boxes and picHeader it creates are used by
			// the steps below.
			InitializeComponent();

			// set up the options in the domain type combo box
			String strADS = MCResourceManager.TheManager.GetString("ADS");
			// Each display name is looked up by its code as the resource key, so a translated
			// resource only changes the text, never the stored code.
			String strNT = MCResourceManager.TheManager.GetString("NT");
			// If the resource lookup returns null, fixed English text is shown instead. The stored
			// code "ADS" or "NT" is the same either way.
			m_domainTypes.Add(new CodeDomainType("ADS", strADS == null ? "Active Directory" : strADS));
			// Entries appear in the combo in the order they are added, so "ADS" comes first and
			// "NT" second.
			m_domainTypes.Add(new CodeDomainType("NT",  strNT == null ? "Windows NT 4 Domain" : strNT));
			
			// Both entries are added before binding because an ArrayList raises no change
			// notifications, so items added after this line would not show in the combo.
			cboDomainType.DataSource = m_domainTypes;
			// The combo shows each item's displayType, while its selected value is the short code
			// in type.
			cboDomainType.DisplayMember = "displayType";
			cboDomainType.ValueMember = "type";

			// associate the UI elements in this page with the Business Object
			AddAssociation(txtDomainName, typeof(AccountAuthority), "domainName" );
			// The combo's selected value is the code, so the property is linked to "ADS" or "NT"
			// rather than to the shown text.
			AddAssociation(cboDomainType, typeof(AccountAuthority), "dataSourceType" );
			AddAssociation(txtUserName,   typeof(AccountAuthority), "username" );
			AddAssociation(txtPassword,   typeof(AccountAuthority), "password" );
			// The second password box is linked to the same property as the first, so agreement
			// between them is checked in Validate.
			AddAssociation(txtReenterPassword, typeof(AccountAuthority), "password" );

			// Set picture here so our image will be scalable
			picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.AccountAuthority);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Validate the UI elements on this page via the
		/// business logic.
		/// </summary>
        /// <param name="busObj">The business object associate with
        /// the UI elements on this page.</param>
		/// <returns>True when the provided data is valid,
		/// false otherwise.</returns>
		public override bool Validate(object busObj)
		{
			// This starting value is replaced straight away by the base check's result.
			bool bRet = true;
			
			// Do the basic check first
			bRet = base.Validate(busObj);

			// check the password one by one
			if(!txtPassword.Text.Equals(txtReenterPassword.Text))
			{
				// The error is placed on the second box, and the message comes from the shared
				// resource manager rather than this page's own resource file.
				mErrProvider.SetError(txtReenterPassword, MCResourceManager.TheManager.GetString("err_msg_password_mismatch"));
				// The comparison uses String.Equals, which is ordinal and case-sensitive: "Secret"
				// and "secret" fail here even when the base check returned true. The base check
				// runs first, so its errors and this one can show together.
				bRet = false;
			}
				
			// True only when the base check passed and both password boxes hold exactly the same
			// text, including when both are empty.
			return bRet;
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, but the base class is
			// always called.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called in both branches so the base page releases its own resources on explicit
			// disposal and on finalization alike.
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Nearly every layout, text and accessibility value is read from this class's resource
		/// file by key, so localized resources change the page without code edits.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropGeneral));
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.lblAccountAuthority = new System.Windows.Forms.Label();
			this.grpSeparator = new System.Windows.Forms.GroupBox();
			this.txtDomainName = new System.Windows.Forms.TextBox();
			this.lblDomainName = new System.Windows.Forms.Label();
			this.cboDomainType = new System.Windows.Forms.ComboBox();
			this.lblDomainType = new System.Windows.Forms.Label();
			this.grpCredentials = new System.Windows.Forms.GroupBox();
            this.lblCredentialsNotes = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblReenterPassword = new System.Windows.Forms.Label();
			this.txtReenterPassword = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPageNotes = new System.Windows.Forms.Label();
			this.grpCredentials.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			// 
			// picHeader
			// 
			this.picHeader.AccessibleDescription = ((string)(resources.GetObject("picHeader.AccessibleDescription")));
			this.picHeader.AccessibleName = ((string)(resources.GetObject("picHeader.AccessibleName")));
			this.picHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picHeader.Anchor")));
			this.picHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHeader.BackgroundImage")));
			this.picHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picHeader.Dock")));
			this.picHeader.Enabled = ((bool)(resources.GetObject("picHeader.Enabled")));
			this.picHeader.Font = ((System.Drawing.Font)(resources.GetObject("picHeader.Font")));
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
			// lblAccountAuthority
			// 
			this.lblAccountAuthority.AccessibleDescription = ((string)(resources.GetObject("lblAccountAuthority.AccessibleDescription")));
			this.lblAccountAuthority.AccessibleName = ((string)(resources.GetObject("lblAccountAuthority.AccessibleName")));
			this.lblAccountAuthority.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAccountAuthority.Anchor")));
			this.lblAccountAuthority.AutoSize = ((bool)(resources.GetObject("lblAccountAuthority.AutoSize")));
			this.lblAccountAuthority.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAccountAuthority.Dock")));
			this.lblAccountAuthority.Enabled = ((bool)(resources.GetObject("lblAccountAuthority.Enabled")));
			this.lblAccountAuthority.Font = ((System.Drawing.Font)(resources.GetObject("lblAccountAuthority.Font")));
			this.lblAccountAuthority.Image = ((System.Drawing.Image)(resources.GetObject("lblAccountAuthority.Image")));
			this.lblAccountAuthority.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccountAuthority.ImageAlign")));
			this.lblAccountAuthority.ImageIndex = ((int)(resources.GetObject("lblAccountAuthority.ImageIndex")));
			this.lblAccountAuthority.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAccountAuthority.ImeMode")));
			this.lblAccountAuthority.Location = ((System.Drawing.Point)(resources.GetObject("lblAccountAuthority.Location")));
			this.lblAccountAuthority.Name = "lblAccountAuthority";
			this.lblAccountAuthority.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAccountAuthority.RightToLeft")));
			this.lblAccountAuthority.Size = ((System.Drawing.Size)(resources.GetObject("lblAccountAuthority.Size")));
			this.lblAccountAuthority.TabIndex = ((int)(resources.GetObject("lblAccountAuthority.TabIndex")));
			this.lblAccountAuthority.Text = resources.GetString("lblAccountAuthority.Text");
			this.lblAccountAuthority.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccountAuthority.TextAlign")));
			this.lblAccountAuthority.Visible = ((bool)(resources.GetObject("lblAccountAuthority.Visible")));
			// 
			// grpSeparator
			// 
			this.grpSeparator.AccessibleDescription = ((string)(resources.GetObject("grpSeparator.AccessibleDescription")));
			this.grpSeparator.AccessibleName = ((string)(resources.GetObject("grpSeparator.AccessibleName")));
			this.grpSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSeparator.Anchor")));
			this.grpSeparator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSeparator.BackgroundImage")));
			this.grpSeparator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSeparator.Dock")));
			this.grpSeparator.Enabled = ((bool)(resources.GetObject("grpSeparator.Enabled")));
			this.grpSeparator.Font = ((System.Drawing.Font)(resources.GetObject("grpSeparator.Font")));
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
			// txtDomainName
			// 
			this.txtDomainName.AccessibleDescription = ((string)(resources.GetObject("txtDomainName.AccessibleDescription")));
			this.txtDomainName.AccessibleName = ((string)(resources.GetObject("txtDomainName.AccessibleName")));
			this.txtDomainName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDomainName.Anchor")));
			this.txtDomainName.AutoSize = ((bool)(resources.GetObject("txtDomainName.AutoSize")));
			this.txtDomainName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDomainName.BackgroundImage")));
			this.txtDomainName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDomainName.Dock")));
			this.txtDomainName.Enabled = ((bool)(resources.GetObject("txtDomainName.Enabled")));
			this.txtDomainName.Font = ((System.Drawing.Font)(resources.GetObject("txtDomainName.Font")));
			this.txtDomainName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDomainName.ImeMode")));
			this.txtDomainName.Location = ((System.Drawing.Point)(resources.GetObject("txtDomainName.Location")));
			this.txtDomainName.MaxLength = ((int)(resources.GetObject("txtDomainName.MaxLength")));
			this.txtDomainName.Multiline = ((bool)(resources.GetObject("txtDomainName.Multiline")));
			this.txtDomainName.Name = "txtDomainName";
			this.txtDomainName.PasswordChar = ((char)(resources.GetObject("txtDomainName.PasswordChar")));
			this.txtDomainName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDomainName.RightToLeft")));
			this.txtDomainName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDomainName.ScrollBars")));
			this.txtDomainName.Size = ((System.Drawing.Size)(resources.GetObject("txtDomainName.Size")));
			this.txtDomainName.TabIndex = ((int)(resources.GetObject("txtDomainName.TabIndex")));
			this.txtDomainName.Text = resources.GetString("txtDomainName.Text");
			this.txtDomainName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDomainName.TextAlign")));
			this.txtDomainName.Visible = ((bool)(resources.GetObject("txtDomainName.Visible")));
			this.txtDomainName.WordWrap = ((bool)(resources.GetObject("txtDomainName.WordWrap")));
			// 
			// lblDomainName
			// 
			this.lblDomainName.AccessibleDescription = ((string)(resources.GetObject("lblDomainName.AccessibleDescription")));
			this.lblDomainName.AccessibleName = ((string)(resources.GetObject("lblDomainName.AccessibleName")));
			this.lblDomainName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomainName.Anchor")));
			this.lblDomainName.AutoSize = ((bool)(resources.GetObject("lblDomainName.AutoSize")));
			this.lblDomainName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomainName.Dock")));
			this.lblDomainName.Enabled = ((bool)(resources.GetObject("lblDomainName.Enabled")));
			this.lblDomainName.Font = ((System.Drawing.Font)(resources.GetObject("lblDomainName.Font")));
			this.lblDomainName.Image = ((System.Drawing.Image)(resources.GetObject("lblDomainName.Image")));
			this.lblDomainName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomainName.ImageAlign")));
			this.lblDomainName.ImageIndex = ((int)(resources.GetObject("lblDomainName.ImageIndex")));
			this.lblDomainName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomainName.ImeMode")));
			this.lblDomainName.Location = ((System.Drawing.Point)(resources.GetObject("lblDomainName.Location")));
			this.lblDomainName.Name = "lblDomainName";
			this.lblDomainName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomainName.RightToLeft")));
			this.lblDomainName.Size = ((System.Drawing.Size)(resources.GetObject("lblDomainName.Size")));
			this.lblDomainName.TabIndex = ((int)(resources.GetObject("lblDomainName.TabIndex")));
			this.lblDomainName.Text = resources.GetString("lblDomainName.Text");
			this.lblDomainName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomainName.TextAlign")));
			this.lblDomainName.Visible = ((bool)(resources.GetObject("lblDomainName.Visible")));
			// 
			// cboDomainType
			// 
			this.cboDomainType.AccessibleDescription = ((string)(resources.GetObject("cboDomainType.AccessibleDescription")));
			this.cboDomainType.AccessibleName = ((string)(resources.GetObject("cboDomainType.AccessibleName")));
			this.cboDomainType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboDomainType.Anchor")));
			this.cboDomainType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboDomainType.BackgroundImage")));
			this.cboDomainType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboDomainType.Dock")));
			this.cboDomainType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDomainType.Enabled = ((bool)(resources.GetObject("cboDomainType.Enabled")));
			this.cboDomainType.Font = ((System.Drawing.Font)(resources.GetObject("cboDomainType.Font")));
			this.cboDomainType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboDomainType.ImeMode")));
			this.cboDomainType.IntegralHeight = ((bool)(resources.GetObject("cboDomainType.IntegralHeight")));
			this.cboDomainType.ItemHeight = ((int)(resources.GetObject("cboDomainType.ItemHeight")));
			this.cboDomainType.Location = ((System.Drawing.Point)(resources.GetObject("cboDomainType.Location")));
			this.cboDomainType.MaxDropDownItems = ((int)(resources.GetObject("cboDomainType.MaxDropDownItems")));
			this.cboDomainType.MaxLength = ((int)(resources.GetObject("cboDomainType.MaxLength")));
			this.cboDomainType.Name = "cboDomainType";
			this.cboDomainType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboDomainType.RightToLeft")));
			this.cboDomainType.Size = ((System.Drawing.Size)(resources.GetObject("cboDomainType.Size")));
			this.cboDomainType.TabIndex = ((int)(resources.GetObject("cboDomainType.TabIndex")));
			this.cboDomainType.Text = resources.GetString("cboDomainType.Text");
			this.cboDomainType.Visible = ((bool)(resources.GetObject("cboDomainType.Visible")));
			// 
			// lblDomainType
			// 
			this.lblDomainType.AccessibleDescription = ((string)(resources.GetObject("lblDomainType.AccessibleDescription")));
			this.lblDomainType.AccessibleName = ((string)(resources.GetObject("lblDomainType.AccessibleName")));
			this.lblDomainType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomainType.Anchor")));
			this.lblDomainType.AutoSize = ((bool)(resources.GetObject("lblDomainType.AutoSize")));
			this.lblDomainType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomainType.Dock")));
			this.lblDomainType.Enabled = ((bool)(resources.GetObject("lblDomainType.Enabled")));
			this.lblDomainType.Font = ((System.Drawing.Font)(resources.GetObject("lblDomainType.Font")));
			this.lblDomainType.Image = ((System.Drawing.Image)(resources.GetObject("lblDomainType.Image")));
			this.lblDomainType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomainType.ImageAlign")));
			this.lblDomainType.ImageIndex = ((int)(resources.GetObject("lblDomainType.ImageIndex")));
			this.lblDomainType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomainType.ImeMode")));
			this.lblDomainType.Location = ((System.Drawing.Point)(resources.GetObject("lblDomainType.Location")));
			this.lblDomainType.Name = "lblDomainType";
			this.lblDomainType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomainType.RightToLeft")));
			this.lblDomainType.Size = ((System.Drawing.Size)(resources.GetObject("lblDomainType.Size")));
			this.lblDomainType.TabIndex = ((int)(resources.GetObject("lblDomainType.TabIndex")));
			this.lblDomainType.Text = resources.GetString("lblDomainType.Text");
			this.lblDomainType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomainType.TextAlign")));
			this.lblDomainType.Visible = ((bool)(resources.GetObject("lblDomainType.Visible")));
			// 
			// grpCredentials
			// 
			this.grpCredentials.AccessibleDescription = ((string)(resources.GetObject("grpCredentials.AccessibleDescription")));
			this.grpCredentials.AccessibleName = ((string)(resources.GetObject("grpCredentials.AccessibleName")));
			this.grpCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpCredentials.Anchor")));
			this.grpCredentials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpCredentials.BackgroundImage")));
			this.grpCredentials.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.lblCredentialsNotes,
																						  this.lblUserName,
																						  this.lblPassword,
																						  this.lblReenterPassword,
																						  this.txtReenterPassword,
																						  this.txtPassword,
																						  this.txtUserName});
			this.grpCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpCredentials.Dock")));
			this.grpCredentials.Enabled = ((bool)(resources.GetObject("grpCredentials.Enabled")));
			this.grpCredentials.Font = ((System.Drawing.Font)(resources.GetObject("grpCredentials.Font")));
			this.grpCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpCredentials.ImeMode")));
			this.grpCredentials.Location = ((System.Drawing.Point)(resources.GetObject("grpCredentials.Location")));
			this.grpCredentials.Name = "grpCredentials";
			this.grpCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpCredentials.RightToLeft")));
			this.grpCredentials.Size = ((System.Drawing.Size)(resources.GetObject("grpCredentials.Size")));
			this.grpCredentials.TabIndex = ((int)(resources.GetObject("grpCredentials.TabIndex")));
			this.grpCredentials.TabStop = false;
			this.grpCredentials.Text = resources.GetString("grpCredentials.Text");
			this.grpCredentials.Visible = ((bool)(resources.GetObject("grpCredentials.Visible")));
            // 
            // lblCredentialsNotes
            // 
            this.lblCredentialsNotes.AccessibleDescription = ((string)(resources.GetObject("lblCredentialsNotes.AccessibleDescription")));
            this.lblCredentialsNotes.AccessibleName = ((string)(resources.GetObject("lblCredentialsNotes.AccessibleName")));
            this.lblCredentialsNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCredentialsNotes.Anchor")));
            this.lblCredentialsNotes.AutoSize = ((bool)(resources.GetObject("lblCredentialsNotes.AutoSize")));
            this.lblCredentialsNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCredentialsNotes.Dock")));
            this.lblCredentialsNotes.Enabled = ((bool)(resources.GetObject("lblCredentialsNotes.Enabled")));
            this.lblCredentialsNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblCredentialsNotes.Font")));
            this.lblCredentialsNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblCredentialsNotes.Image")));
            this.lblCredentialsNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCredentialsNotes.ImageAlign")));
            this.lblCredentialsNotes.ImageIndex = ((int)(resources.GetObject("lblCredentialsNotes.ImageIndex")));
            this.lblCredentialsNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCredentialsNotes.ImeMode")));
            this.lblCredentialsNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblCredentialsNotes.Location")));
            this.lblCredentialsNotes.Name = "lblCredentialsNotes";
            this.lblCredentialsNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCredentialsNotes.RightToLeft")));
            this.lblCredentialsNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblCredentialsNotes.Size")));
            this.lblCredentialsNotes.TabIndex = ((int)(resources.GetObject("lblCredentialsNotes.TabIndex")));
            this.lblCredentialsNotes.Text = resources.GetString("lblCredentialsNotes.Text");
            this.lblCredentialsNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCredentialsNotes.TextAlign")));
            this.lblCredentialsNotes.Visible = ((bool)(resources.GetObject("lblCredentialsNotes.Visible")));
            // 
            // lblUserName
            // 
            this.lblUserName.AccessibleDescription = ((string)(resources.GetObject("lblUserName.AccessibleDescription")));
            this.lblUserName.AccessibleName = ((string)(resources.GetObject("lblUserName.AccessibleName")));
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUserName.Anchor")));
            this.lblUserName.AutoSize = ((bool)(resources.GetObject("lblUserName.AutoSize")));
            this.lblUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUserName.Dock")));
            this.lblUserName.Enabled = ((bool)(resources.GetObject("lblUserName.Enabled")));
            this.lblUserName.Font = ((System.Drawing.Font)(resources.GetObject("lblUserName.Font")));
            this.lblUserName.Image = ((System.Drawing.Image)(resources.GetObject("lblUserName.Image")));
            this.lblUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.ImageAlign")));
            this.lblUserName.ImageIndex = ((int)(resources.GetObject("lblUserName.ImageIndex")));
            this.lblUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUserName.ImeMode")));
            this.lblUserName.Location = ((System.Drawing.Point)(resources.GetObject("lblUserName.Location")));
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUserName.RightToLeft")));
            this.lblUserName.Size = ((System.Drawing.Size)(resources.GetObject("lblUserName.Size")));
            this.lblUserName.TabIndex = ((int)(resources.GetObject("lblUserName.TabIndex")));
            this.lblUserName.Text = resources.GetString("lblUserName.Text");
            this.lblUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.TextAlign")));
            this.lblUserName.Visible = ((bool)(resources.GetObject("lblUserName.Visible")));
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = ((string)(resources.GetObject("lblPassword.AccessibleDescription")));
			this.lblPassword.AccessibleName = ((string)(resources.GetObject("lblPassword.AccessibleName")));
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
			this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
			this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
			this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
			this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
			this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
			this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
			this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
			this.lblPassword.Text = resources.GetString("lblPassword.Text");
			this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
			this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
			// 
			// lblReenterPassword
			// 
			this.lblReenterPassword.AccessibleDescription = ((string)(resources.GetObject("lblReenterPassword.AccessibleDescription")));
			this.lblReenterPassword.AccessibleName = ((string)(resources.GetObject("lblReenterPassword.AccessibleName")));
			this.lblReenterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReenterPassword.Anchor")));
			this.lblReenterPassword.AutoSize = ((bool)(resources.GetObject("lblReenterPassword.AutoSize")));
			this.lblReenterPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReenterPassword.Dock")));
			this.lblReenterPassword.Enabled = ((bool)(resources.GetObject("lblReenterPassword.Enabled")));
			this.lblReenterPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblReenterPassword.Font")));
			this.lblReenterPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblReenterPassword.Image")));
			this.lblReenterPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReenterPassword.ImageAlign")));
			this.lblReenterPassword.ImageIndex = ((int)(resources.GetObject("lblReenterPassword.ImageIndex")));
			this.lblReenterPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReenterPassword.ImeMode")));
			this.lblReenterPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblReenterPassword.Location")));
			this.lblReenterPassword.Name = "lblReenterPassword";
			this.lblReenterPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReenterPassword.RightToLeft")));
			this.lblReenterPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblReenterPassword.Size")));
			this.lblReenterPassword.TabIndex = ((int)(resources.GetObject("lblReenterPassword.TabIndex")));
			this.lblReenterPassword.Text = resources.GetString("lblReenterPassword.Text");
			this.lblReenterPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReenterPassword.TextAlign")));
			this.lblReenterPassword.Visible = ((bool)(resources.GetObject("lblReenterPassword.Visible")));
			// 
			// txtReenterPassword
			// 
			this.txtReenterPassword.AccessibleDescription = ((string)(resources.GetObject("txtReenterPassword.AccessibleDescription")));
			this.txtReenterPassword.AccessibleName = ((string)(resources.GetObject("txtReenterPassword.AccessibleName")));
			this.txtReenterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtReenterPassword.Anchor")));
			this.txtReenterPassword.AutoSize = ((bool)(resources.GetObject("txtReenterPassword.AutoSize")));
			this.txtReenterPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtReenterPassword.BackgroundImage")));
			this.txtReenterPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtReenterPassword.Dock")));
			this.txtReenterPassword.Enabled = ((bool)(resources.GetObject("txtReenterPassword.Enabled")));
			this.txtReenterPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtReenterPassword.Font")));
			this.txtReenterPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtReenterPassword.ImeMode")));
			this.txtReenterPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtReenterPassword.Location")));
			this.txtReenterPassword.MaxLength = ((int)(resources.GetObject("txtReenterPassword.MaxLength")));
			this.txtReenterPassword.Multiline = ((bool)(resources.GetObject("txtReenterPassword.Multiline")));
			this.txtReenterPassword.Name = "txtReenterPassword";
			this.txtReenterPassword.PasswordChar = ((char)(resources.GetObject("txtReenterPassword.PasswordChar")));
			this.txtReenterPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtReenterPassword.RightToLeft")));
			this.txtReenterPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtReenterPassword.ScrollBars")));
			this.txtReenterPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtReenterPassword.Size")));
			this.txtReenterPassword.TabIndex = ((int)(resources.GetObject("txtReenterPassword.TabIndex")));
			this.txtReenterPassword.Text = resources.GetString("txtReenterPassword.Text");
			this.txtReenterPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtReenterPassword.TextAlign")));
			this.txtReenterPassword.Visible = ((bool)(resources.GetObject("txtReenterPassword.Visible")));
			this.txtReenterPassword.WordWrap = ((bool)(resources.GetObject("txtReenterPassword.WordWrap")));
			this.txtReenterPassword.TextChanged += new System.EventHandler(this.txtReenterPassword_TextChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.AccessibleDescription = ((string)(resources.GetObject("txtPassword.AccessibleDescription")));
			this.txtPassword.AccessibleName = ((string)(resources.GetObject("txtPassword.AccessibleName")));
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
			this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
			this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
			this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
			this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
			this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
			this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
			this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
			this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
			this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
			this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
			this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
			this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
			this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
			this.txtPassword.Text = resources.GetString("txtPassword.Text");
			this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
			this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
			this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
			// 
			// txtUserName
			// 
			this.txtUserName.AccessibleDescription = ((string)(resources.GetObject("txtUserName.AccessibleDescription")));
			this.txtUserName.AccessibleName = ((string)(resources.GetObject("txtUserName.AccessibleName")));
			this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtUserName.Anchor")));
			this.txtUserName.AutoSize = ((bool)(resources.GetObject("txtUserName.AutoSize")));
			this.txtUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtUserName.BackgroundImage")));
			this.txtUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtUserName.Dock")));
			this.txtUserName.Enabled = ((bool)(resources.GetObject("txtUserName.Enabled")));
			this.txtUserName.Font = ((System.Drawing.Font)(resources.GetObject("txtUserName.Font")));
			this.txtUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtUserName.ImeMode")));
			this.txtUserName.Location = ((System.Drawing.Point)(resources.GetObject("txtUserName.Location")));
			this.txtUserName.MaxLength = ((int)(resources.GetObject("txtUserName.MaxLength")));
			this.txtUserName.Multiline = ((bool)(resources.GetObject("txtUserName.Multiline")));
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.PasswordChar = ((char)(resources.GetObject("txtUserName.PasswordChar")));
			this.txtUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtUserName.RightToLeft")));
			this.txtUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtUserName.ScrollBars")));
			this.txtUserName.Size = ((System.Drawing.Size)(resources.GetObject("txtUserName.Size")));
			this.txtUserName.TabIndex = ((int)(resources.GetObject("txtUserName.TabIndex")));
			this.txtUserName.Text = resources.GetString("txtUserName.Text");
			this.txtUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtUserName.TextAlign")));
			this.txtUserName.Visible = ((bool)(resources.GetObject("txtUserName.Visible")));
			this.txtUserName.WordWrap = ((bool)(resources.GetObject("txtUserName.WordWrap")));
            // 
            // lblPageNotes
            // 
            this.lblPageNotes.AccessibleDescription = ((string)(resources.GetObject("lblPageNotes.AccessibleDescription")));
            this.lblPageNotes.AccessibleName = ((string)(resources.GetObject("lblPageNotes.AccessibleName")));
            this.lblPageNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageNotes.Anchor")));
            this.lblPageNotes.AutoSize = ((bool)(resources.GetObject("lblPageNotes.AutoSize")));
            this.lblPageNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageNotes.Dock")));
            this.lblPageNotes.Enabled = ((bool)(resources.GetObject("lblPageNotes.Enabled")));
            this.lblPageNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblPageNotes.Font")));
            this.lblPageNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblPageNotes.Image")));
            this.lblPageNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.ImageAlign")));
            this.lblPageNotes.ImageIndex = ((int)(resources.GetObject("lblPageNotes.ImageIndex")));
            this.lblPageNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageNotes.ImeMode")));
            this.lblPageNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblPageNotes.Location")));
            this.lblPageNotes.Name = "lblPageNotes";
            this.lblPageNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageNotes.RightToLeft")));
            this.lblPageNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblPageNotes.Size")));
            this.lblPageNotes.TabIndex = ((int)(resources.GetObject("lblPageNotes.TabIndex")));
            this.lblPageNotes.Text = resources.GetString("lblPageNotes.Text");
            this.lblPageNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.TextAlign")));
            this.lblPageNotes.Visible = ((bool)(resources.GetObject("lblPageNotes.Visible")));
            // 
			// pgPropGeneral
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPageNotes,
																		  this.grpCredentials,
																		  this.lblDomainType,
																		  this.cboDomainType,
																		  this.lblDomainName,
																		  this.txtDomainName,
																		  this.grpSeparator,
																		  this.lblAccountAuthority,
																		  this.picHeader,
																		  this.lblPageDescription,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle,
																		  this.lblPageImage});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgPropGeneral";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.grpCredentials.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void txtReenterPassword_TextChanged(object sender, System.EventArgs e)
        {
        
        }

	}
}
