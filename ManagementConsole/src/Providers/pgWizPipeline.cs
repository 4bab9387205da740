/*
 * Ties a provider policy's CommonModules pipeline settings to a wizard page. The constructor links
 * each control to a named CommonModules field. Init fills the authentication and licensing combo
 * boxes from session code lists once, caches the business object, and then lets the base class
 * load values. The checkbox and combo handlers switch controls and their associations on or off
 * together, so only the active settings stay bound. The anonymous user is picked in a popup that
 * writes into the cached CommonModules, and Validate adds a password confirmation check before
 * revalidating the whole object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	/// <summary>
	/// Wizard page that configures a provider policy's authentication, authorization, metering and
	/// licensing settings on a CommonModules object.
	/// </summary>
	public class pgWizPipeline : PageControl
    {
        /// <summary>
        /// Set by the first Init so that later Init calls keep the existing combo box data sources
        /// and only refresh the session and business object.
        /// </summary>
        private bool m_isInitialized = false;

        protected System.Windows.Forms.GroupBox grpPipeline;
        protected System.Windows.Forms.CheckBox chkAuthentication;
        protected System.Windows.Forms.CheckBox chkAuthorization;
        protected System.Windows.Forms.CheckBox chkMetering;
        protected System.Windows.Forms.CheckBox chkLicensing;
        protected System.Windows.Forms.ComboBox cboAuthenticationType;
        protected System.Windows.Forms.TextBox txtAnonymousUser;
        protected System.Windows.Forms.Label lblAnonymousUser;
        protected System.Windows.Forms.Button cmdBrowse;
        protected System.Windows.Forms.TextBox txtPassword;
        protected System.Windows.Forms.Label lblPassword;
        protected System.Windows.Forms.TextBox txtReenterPassword;
        protected System.Windows.Forms.Label lblReenterPassword;
        protected System.Windows.Forms.ComboBox cboLicensingType;

        protected System.ComponentModel.IContainer components;
        /// <summary>
        /// Set in Init through an as-cast, so it stays null until Init runs or if the object passed
        /// in is not a CommonModules; the Browse popup and Validate both read it.
        /// </summary>
        protected CommonModules m_commonModules = null;
        /// <summary>
        /// Saved on every Init and passed to the user-selection popup opened by Browse.
        /// </summary>
        protected ManagementSession m_session = null;

        public pgWizPipeline()
		{
			InitializeComponent();
            // Each association is keyed by control, which lets the handlers below switch a single
            // control's binding with EnableAssociation or DisableAssociation.
            AddAssociation(chkAuthentication, typeof(CommonModules), "authenticationEnabled");
            AddAssociation(cboAuthenticationType, typeof(CommonModules), "authenType");
            AddAssociation(txtAnonymousUser, typeof(CommonModules), "authenAnonymUserName");
            AddAssociation(txtPassword, typeof(CommonModules), "authenAnonymPassword");
            // Both password boxes bind to the same authenAnonymPassword field, so the confirmation
            // box adds nothing to the model; the match between them is enforced only in Validate.
            AddAssociation(txtReenterPassword, typeof(CommonModules), "authenAnonymPassword");
            AddAssociation(chkAuthorization, typeof(CommonModules), "authorizationEnabled");
            AddAssociation(chkMetering, typeof(CommonModules), "meteringEnabled");
            AddAssociation(chkLicensing, typeof(CommonModules), "licensingEnabled");
            // licMethod is bound only while chkLicensing keeps this association enabled.
            AddAssociation(cboLicensingType, typeof(CommonModules), "licMethod");
		}

		/// <summary>
		/// components holds designer-created objects, so it is disposed only on an explicit Dispose
		/// and never from a finalizer path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        public override void Init(ManagementSession session, Object busObject, ErrorProvider err_provider)
        {
            // Stored before the initialization check, so a repeated Init still gets the newest
            // session even though the combo boxes are not rebuilt.
            this.m_session = session;

            // Only initialize the label/image and the comboboxes if not already initialized.
            if (!m_isInitialized)
            {
                
                // Set the image for this page
                lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ProviderPolicy);

                // Initalize the global Authentication Types combobox
                ArrayList lstAuthen = null;
                ArrayList lstLicen = null;
                SortedList codelist = null;

                // If no code list is returned, the combobox is bound to null and stays empty
                // instead of throwing.
                codelist = session.GetCodeList("auth_method");
                if (codelist != null)
                {
                    // SortedList.Values is ordered by key, so the items appear in the combo box in
                    // the code list's key order and not by description.
                    lstAuthen = new ArrayList(codelist.Values);
                }
                cboAuthenticationType.DataSource = lstAuthen;
                // ValueMember and DisplayMember name properties of each code entry; "code" is the
                // value compared against ANONYMOUS in chkAuthentication_CheckedChanged.
                cboAuthenticationType.ValueMember = "code";
                cboAuthenticationType.DisplayMember = "shortDesc";

                // Initalize the global Licensing Types combobox
                codelist = session.GetCodeList("lic_method");
                if (codelist != null)
                {
                    lstLicen = new ArrayList(codelist.Values);
                }
                // Uses the same null-tolerant pattern as authentication: a missing lic_method list
                // leaves the licensing combo box empty.
                cboLicensingType.DataSource = lstLicen;
                cboLicensingType.ValueMember = "code";
                cboLicensingType.DisplayMember = "shortDesc";
            }

            // Remember that the comboboxes have been initialized
            m_isInitialized = true;

            // Cache the wizard structure busObject
            this.m_commonModules = busObject as CommonModules;

            // The base Init runs last, after the data sources are set, so bound values can select
            // existing combobox items.
            base.Init(session, busObject, err_provider);
        }

		#region Designer generated code

	    /// <summary>
	    /// Required method for Designer support - do not modify 
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgWizPipeline));
            this.grpPipeline = new System.Windows.Forms.GroupBox();
            this.cboLicensingType = new System.Windows.Forms.ComboBox();
            this.lblReenterPassword = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtReenterPassword = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblAnonymousUser = new System.Windows.Forms.Label();
            this.txtAnonymousUser = new System.Windows.Forms.TextBox();
            this.cboAuthenticationType = new System.Windows.Forms.ComboBox();
            this.chkLicensing = new System.Windows.Forms.CheckBox();
            this.chkMetering = new System.Windows.Forms.CheckBox();
            this.chkAuthorization = new System.Windows.Forms.CheckBox();
            this.chkAuthentication = new System.Windows.Forms.CheckBox();
            this.grpPipeline.SuspendLayout();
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
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // 
            // grpPipeline
            // 
            this.grpPipeline.AccessibleDescription = ((string)(resources.GetObject("grpPipeline.AccessibleDescription")));
            this.grpPipeline.AccessibleName = ((string)(resources.GetObject("grpPipeline.AccessibleName")));
            this.grpPipeline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpPipeline.Anchor")));
            this.grpPipeline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpPipeline.BackgroundImage")));
            this.grpPipeline.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.cboLicensingType,
                                                                                      this.lblReenterPassword,
                                                                                      this.lblPassword,
                                                                                      this.txtReenterPassword,
                                                                                      this.txtPassword,
                                                                                      this.cmdBrowse,
                                                                                      this.lblAnonymousUser,
                                                                                      this.txtAnonymousUser,
                                                                                      this.cboAuthenticationType,
                                                                                      this.chkLicensing,
                                                                                      this.chkMetering,
                                                                                      this.chkAuthorization,
                                                                                      this.chkAuthentication});
            this.grpPipeline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpPipeline.Dock")));
            this.grpPipeline.Enabled = ((bool)(resources.GetObject("grpPipeline.Enabled")));
            this.grpPipeline.Font = ((System.Drawing.Font)(resources.GetObject("grpPipeline.Font")));
            this.grpPipeline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpPipeline.ImeMode")));
            this.grpPipeline.Location = ((System.Drawing.Point)(resources.GetObject("grpPipeline.Location")));
            this.grpPipeline.Name = "grpPipeline";
            this.grpPipeline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpPipeline.RightToLeft")));
            this.grpPipeline.Size = ((System.Drawing.Size)(resources.GetObject("grpPipeline.Size")));
            this.grpPipeline.TabIndex = ((int)(resources.GetObject("grpPipeline.TabIndex")));
            this.grpPipeline.TabStop = false;
            this.grpPipeline.Text = resources.GetString("grpPipeline.Text");
            this.grpPipeline.Visible = ((bool)(resources.GetObject("grpPipeline.Visible")));
            // 
            // cboLicensingType
            // 
            this.cboLicensingType.AccessibleDescription = ((string)(resources.GetObject("cboLicensingType.AccessibleDescription")));
            this.cboLicensingType.AccessibleName = ((string)(resources.GetObject("cboLicensingType.AccessibleName")));
            this.cboLicensingType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboLicensingType.Anchor")));
            this.cboLicensingType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboLicensingType.BackgroundImage")));
            this.cboLicensingType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboLicensingType.Dock")));
            this.cboLicensingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLicensingType.Enabled = ((bool)(resources.GetObject("cboLicensingType.Enabled")));
            this.cboLicensingType.Font = ((System.Drawing.Font)(resources.GetObject("cboLicensingType.Font")));
            this.cboLicensingType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboLicensingType.ImeMode")));
            this.cboLicensingType.IntegralHeight = ((bool)(resources.GetObject("cboLicensingType.IntegralHeight")));
            this.cboLicensingType.ItemHeight = ((int)(resources.GetObject("cboLicensingType.ItemHeight")));
            this.cboLicensingType.Location = ((System.Drawing.Point)(resources.GetObject("cboLicensingType.Location")));
            this.cboLicensingType.MaxDropDownItems = ((int)(resources.GetObject("cboLicensingType.MaxDropDownItems")));
            this.cboLicensingType.MaxLength = ((int)(resources.GetObject("cboLicensingType.MaxLength")));
            this.cboLicensingType.Name = "cboLicensingType";
            this.cboLicensingType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboLicensingType.RightToLeft")));
            this.cboLicensingType.Size = ((System.Drawing.Size)(resources.GetObject("cboLicensingType.Size")));
            this.cboLicensingType.TabIndex = ((int)(resources.GetObject("cboLicensingType.TabIndex")));
            this.cboLicensingType.Text = resources.GetString("cboLicensingType.Text");
            this.cboLicensingType.Visible = ((bool)(resources.GetObject("cboLicensingType.Visible")));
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
            // cmdBrowse
            // 
            this.cmdBrowse.AccessibleDescription = ((string)(resources.GetObject("cmdBrowse.AccessibleDescription")));
            this.cmdBrowse.AccessibleName = ((string)(resources.GetObject("cmdBrowse.AccessibleName")));
            this.cmdBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBrowse.Anchor")));
            this.cmdBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBrowse.BackgroundImage")));
            this.cmdBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBrowse.Dock")));
            this.cmdBrowse.Enabled = ((bool)(resources.GetObject("cmdBrowse.Enabled")));
            this.cmdBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBrowse.FlatStyle")));
            this.cmdBrowse.Font = ((System.Drawing.Font)(resources.GetObject("cmdBrowse.Font")));
            this.cmdBrowse.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowse.Image")));
            this.cmdBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowse.ImageAlign")));
            this.cmdBrowse.ImageIndex = ((int)(resources.GetObject("cmdBrowse.ImageIndex")));
            this.cmdBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBrowse.ImeMode")));
            this.cmdBrowse.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowse.Location")));
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBrowse.RightToLeft")));
            this.cmdBrowse.Size = ((System.Drawing.Size)(resources.GetObject("cmdBrowse.Size")));
            this.cmdBrowse.TabIndex = ((int)(resources.GetObject("cmdBrowse.TabIndex")));
            this.cmdBrowse.Text = resources.GetString("cmdBrowse.Text");
            this.cmdBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowse.TextAlign")));
            this.cmdBrowse.Visible = ((bool)(resources.GetObject("cmdBrowse.Visible")));
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lblAnonymousUser
            // 
            this.lblAnonymousUser.AccessibleDescription = ((string)(resources.GetObject("lblAnonymousUser.AccessibleDescription")));
            this.lblAnonymousUser.AccessibleName = ((string)(resources.GetObject("lblAnonymousUser.AccessibleName")));
            this.lblAnonymousUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAnonymousUser.Anchor")));
            this.lblAnonymousUser.AutoSize = ((bool)(resources.GetObject("lblAnonymousUser.AutoSize")));
            this.lblAnonymousUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAnonymousUser.Dock")));
            this.lblAnonymousUser.Enabled = ((bool)(resources.GetObject("lblAnonymousUser.Enabled")));
            this.lblAnonymousUser.Font = ((System.Drawing.Font)(resources.GetObject("lblAnonymousUser.Font")));
            this.lblAnonymousUser.Image = ((System.Drawing.Image)(resources.GetObject("lblAnonymousUser.Image")));
            this.lblAnonymousUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnonymousUser.ImageAlign")));
            this.lblAnonymousUser.ImageIndex = ((int)(resources.GetObject("lblAnonymousUser.ImageIndex")));
            this.lblAnonymousUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAnonymousUser.ImeMode")));
            this.lblAnonymousUser.Location = ((System.Drawing.Point)(resources.GetObject("lblAnonymousUser.Location")));
            this.lblAnonymousUser.Name = "lblAnonymousUser";
            this.lblAnonymousUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAnonymousUser.RightToLeft")));
            this.lblAnonymousUser.Size = ((System.Drawing.Size)(resources.GetObject("lblAnonymousUser.Size")));
            this.lblAnonymousUser.TabIndex = ((int)(resources.GetObject("lblAnonymousUser.TabIndex")));
            this.lblAnonymousUser.Text = resources.GetString("lblAnonymousUser.Text");
            this.lblAnonymousUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnonymousUser.TextAlign")));
            this.lblAnonymousUser.Visible = ((bool)(resources.GetObject("lblAnonymousUser.Visible")));
            // 
            // txtAnonymousUser
            // 
            this.txtAnonymousUser.AccessibleDescription = ((string)(resources.GetObject("txtAnonymousUser.AccessibleDescription")));
            this.txtAnonymousUser.AccessibleName = ((string)(resources.GetObject("txtAnonymousUser.AccessibleName")));
            this.txtAnonymousUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtAnonymousUser.Anchor")));
            this.txtAnonymousUser.AutoSize = ((bool)(resources.GetObject("txtAnonymousUser.AutoSize")));
            this.txtAnonymousUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtAnonymousUser.BackgroundImage")));
            this.txtAnonymousUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtAnonymousUser.Dock")));
            this.txtAnonymousUser.Enabled = ((bool)(resources.GetObject("txtAnonymousUser.Enabled")));
            this.txtAnonymousUser.Font = ((System.Drawing.Font)(resources.GetObject("txtAnonymousUser.Font")));
            this.txtAnonymousUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtAnonymousUser.ImeMode")));
            this.txtAnonymousUser.Location = ((System.Drawing.Point)(resources.GetObject("txtAnonymousUser.Location")));
            this.txtAnonymousUser.MaxLength = ((int)(resources.GetObject("txtAnonymousUser.MaxLength")));
            this.txtAnonymousUser.Multiline = ((bool)(resources.GetObject("txtAnonymousUser.Multiline")));
            this.txtAnonymousUser.Name = "txtAnonymousUser";
            this.txtAnonymousUser.PasswordChar = ((char)(resources.GetObject("txtAnonymousUser.PasswordChar")));
            this.txtAnonymousUser.ReadOnly = true;
            this.txtAnonymousUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtAnonymousUser.RightToLeft")));
            this.txtAnonymousUser.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtAnonymousUser.ScrollBars")));
            this.txtAnonymousUser.Size = ((System.Drawing.Size)(resources.GetObject("txtAnonymousUser.Size")));
            this.txtAnonymousUser.TabIndex = ((int)(resources.GetObject("txtAnonymousUser.TabIndex")));
            this.txtAnonymousUser.Text = resources.GetString("txtAnonymousUser.Text");
            this.txtAnonymousUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtAnonymousUser.TextAlign")));
            this.txtAnonymousUser.Visible = ((bool)(resources.GetObject("txtAnonymousUser.Visible")));
            this.txtAnonymousUser.WordWrap = ((bool)(resources.GetObject("txtAnonymousUser.WordWrap")));
            // 
            // cboAuthenticationType
            // 
            this.cboAuthenticationType.AccessibleDescription = ((string)(resources.GetObject("cboAuthenticationType.AccessibleDescription")));
            this.cboAuthenticationType.AccessibleName = ((string)(resources.GetObject("cboAuthenticationType.AccessibleName")));
            this.cboAuthenticationType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboAuthenticationType.Anchor")));
            this.cboAuthenticationType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboAuthenticationType.BackgroundImage")));
            this.cboAuthenticationType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboAuthenticationType.Dock")));
            this.cboAuthenticationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthenticationType.Enabled = ((bool)(resources.GetObject("cboAuthenticationType.Enabled")));
            this.cboAuthenticationType.Font = ((System.Drawing.Font)(resources.GetObject("cboAuthenticationType.Font")));
            this.cboAuthenticationType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboAuthenticationType.ImeMode")));
            this.cboAuthenticationType.IntegralHeight = ((bool)(resources.GetObject("cboAuthenticationType.IntegralHeight")));
            this.cboAuthenticationType.ItemHeight = ((int)(resources.GetObject("cboAuthenticationType.ItemHeight")));
            this.cboAuthenticationType.Location = ((System.Drawing.Point)(resources.GetObject("cboAuthenticationType.Location")));
            this.cboAuthenticationType.MaxDropDownItems = ((int)(resources.GetObject("cboAuthenticationType.MaxDropDownItems")));
            this.cboAuthenticationType.MaxLength = ((int)(resources.GetObject("cboAuthenticationType.MaxLength")));
            this.cboAuthenticationType.Name = "cboAuthenticationType";
            this.cboAuthenticationType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboAuthenticationType.RightToLeft")));
            this.cboAuthenticationType.Size = ((System.Drawing.Size)(resources.GetObject("cboAuthenticationType.Size")));
            this.cboAuthenticationType.TabIndex = ((int)(resources.GetObject("cboAuthenticationType.TabIndex")));
            this.cboAuthenticationType.Text = resources.GetString("cboAuthenticationType.Text");
            this.cboAuthenticationType.Visible = ((bool)(resources.GetObject("cboAuthenticationType.Visible")));
            this.cboAuthenticationType.SelectedIndexChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
            // 
            // chkLicensing
            // 
            this.chkLicensing.AccessibleDescription = ((string)(resources.GetObject("chkLicensing.AccessibleDescription")));
            this.chkLicensing.AccessibleName = ((string)(resources.GetObject("chkLicensing.AccessibleName")));
            this.chkLicensing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkLicensing.Anchor")));
            this.chkLicensing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkLicensing.Appearance")));
            this.chkLicensing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkLicensing.BackgroundImage")));
            this.chkLicensing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLicensing.CheckAlign")));
            this.chkLicensing.Checked = true;
            this.chkLicensing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLicensing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkLicensing.Dock")));
            this.chkLicensing.Enabled = ((bool)(resources.GetObject("chkLicensing.Enabled")));
            this.chkLicensing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkLicensing.FlatStyle")));
            this.chkLicensing.Font = ((System.Drawing.Font)(resources.GetObject("chkLicensing.Font")));
            this.chkLicensing.Image = ((System.Drawing.Image)(resources.GetObject("chkLicensing.Image")));
            this.chkLicensing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLicensing.ImageAlign")));
            this.chkLicensing.ImageIndex = ((int)(resources.GetObject("chkLicensing.ImageIndex")));
            this.chkLicensing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkLicensing.ImeMode")));
            this.chkLicensing.Location = ((System.Drawing.Point)(resources.GetObject("chkLicensing.Location")));
            this.chkLicensing.Name = "chkLicensing";
            this.chkLicensing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkLicensing.RightToLeft")));
            this.chkLicensing.Size = ((System.Drawing.Size)(resources.GetObject("chkLicensing.Size")));
            this.chkLicensing.TabIndex = ((int)(resources.GetObject("chkLicensing.TabIndex")));
            this.chkLicensing.Text = resources.GetString("chkLicensing.Text");
            this.chkLicensing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLicensing.TextAlign")));
            this.chkLicensing.Visible = ((bool)(resources.GetObject("chkLicensing.Visible")));
            this.chkLicensing.CheckedChanged += new System.EventHandler(this.chkLicensing_CheckedChanged);
            // 
            // chkMetering
            // 
            this.chkMetering.AccessibleDescription = ((string)(resources.GetObject("chkMetering.AccessibleDescription")));
            this.chkMetering.AccessibleName = ((string)(resources.GetObject("chkMetering.AccessibleName")));
            this.chkMetering.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMetering.Anchor")));
            this.chkMetering.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMetering.Appearance")));
            this.chkMetering.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMetering.BackgroundImage")));
            this.chkMetering.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMetering.CheckAlign")));
            this.chkMetering.Checked = true;
            this.chkMetering.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMetering.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMetering.Dock")));
            this.chkMetering.Enabled = ((bool)(resources.GetObject("chkMetering.Enabled")));
            this.chkMetering.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMetering.FlatStyle")));
            this.chkMetering.Font = ((System.Drawing.Font)(resources.GetObject("chkMetering.Font")));
            this.chkMetering.Image = ((System.Drawing.Image)(resources.GetObject("chkMetering.Image")));
            this.chkMetering.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMetering.ImageAlign")));
            this.chkMetering.ImageIndex = ((int)(resources.GetObject("chkMetering.ImageIndex")));
            this.chkMetering.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMetering.ImeMode")));
            this.chkMetering.Location = ((System.Drawing.Point)(resources.GetObject("chkMetering.Location")));
            this.chkMetering.Name = "chkMetering";
            this.chkMetering.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMetering.RightToLeft")));
            this.chkMetering.Size = ((System.Drawing.Size)(resources.GetObject("chkMetering.Size")));
            this.chkMetering.TabIndex = ((int)(resources.GetObject("chkMetering.TabIndex")));
            this.chkMetering.Text = resources.GetString("chkMetering.Text");
            this.chkMetering.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMetering.TextAlign")));
            this.chkMetering.Visible = ((bool)(resources.GetObject("chkMetering.Visible")));
            // 
            // chkAuthorization
            // 
            this.chkAuthorization.AccessibleDescription = ((string)(resources.GetObject("chkAuthorization.AccessibleDescription")));
            this.chkAuthorization.AccessibleName = ((string)(resources.GetObject("chkAuthorization.AccessibleName")));
            this.chkAuthorization.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAuthorization.Anchor")));
            this.chkAuthorization.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAuthorization.Appearance")));
            this.chkAuthorization.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAuthorization.BackgroundImage")));
            this.chkAuthorization.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthorization.CheckAlign")));
            this.chkAuthorization.Checked = true;
            this.chkAuthorization.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuthorization.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAuthorization.Dock")));
            this.chkAuthorization.Enabled = ((bool)(resources.GetObject("chkAuthorization.Enabled")));
            this.chkAuthorization.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAuthorization.FlatStyle")));
            this.chkAuthorization.Font = ((System.Drawing.Font)(resources.GetObject("chkAuthorization.Font")));
            this.chkAuthorization.Image = ((System.Drawing.Image)(resources.GetObject("chkAuthorization.Image")));
            this.chkAuthorization.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthorization.ImageAlign")));
            this.chkAuthorization.ImageIndex = ((int)(resources.GetObject("chkAuthorization.ImageIndex")));
            this.chkAuthorization.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAuthorization.ImeMode")));
            this.chkAuthorization.Location = ((System.Drawing.Point)(resources.GetObject("chkAuthorization.Location")));
            this.chkAuthorization.Name = "chkAuthorization";
            this.chkAuthorization.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAuthorization.RightToLeft")));
            this.chkAuthorization.Size = ((System.Drawing.Size)(resources.GetObject("chkAuthorization.Size")));
            this.chkAuthorization.TabIndex = ((int)(resources.GetObject("chkAuthorization.TabIndex")));
            this.chkAuthorization.Text = resources.GetString("chkAuthorization.Text");
            this.chkAuthorization.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthorization.TextAlign")));
            this.chkAuthorization.Visible = ((bool)(resources.GetObject("chkAuthorization.Visible")));
            // 
            // chkAuthentication
            // 
            this.chkAuthentication.AccessibleDescription = ((string)(resources.GetObject("chkAuthentication.AccessibleDescription")));
            this.chkAuthentication.AccessibleName = ((string)(resources.GetObject("chkAuthentication.AccessibleName")));
            this.chkAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkAuthentication.Anchor")));
            this.chkAuthentication.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkAuthentication.Appearance")));
            this.chkAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkAuthentication.BackgroundImage")));
            this.chkAuthentication.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthentication.CheckAlign")));
            this.chkAuthentication.Checked = true;
            this.chkAuthentication.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkAuthentication.Dock")));
            this.chkAuthentication.Enabled = ((bool)(resources.GetObject("chkAuthentication.Enabled")));
            this.chkAuthentication.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkAuthentication.FlatStyle")));
            this.chkAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("chkAuthentication.Font")));
            this.chkAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("chkAuthentication.Image")));
            this.chkAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthentication.ImageAlign")));
            this.chkAuthentication.ImageIndex = ((int)(resources.GetObject("chkAuthentication.ImageIndex")));
            this.chkAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkAuthentication.ImeMode")));
            this.chkAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("chkAuthentication.Location")));
            this.chkAuthentication.Name = "chkAuthentication";
            this.chkAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkAuthentication.RightToLeft")));
            this.chkAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("chkAuthentication.Size")));
            this.chkAuthentication.TabIndex = ((int)(resources.GetObject("chkAuthentication.TabIndex")));
            this.chkAuthentication.Text = resources.GetString("chkAuthentication.Text");
            this.chkAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkAuthentication.TextAlign")));
            this.chkAuthentication.Visible = ((bool)(resources.GetObject("chkAuthentication.Visible")));
            this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
            // 
            // pgWizPipeline
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.grpPipeline,
                                                                          this.lblPageImage,
                                                                          this.lblPageDescription,
                                                                          this.lblPageLongTitle,
                                                                          this.lblPageShortTitle});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgWizPipeline";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.grpPipeline.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// This handler also serves cboAuthenticationType.SelectedIndexChanged, so changing either
        /// the checkbox or the method re-derives which dependent fields are enabled and bound.
        /// </summary>
        private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
        {
            // The checkbox decides first; the selected method matters only while authentication is
            // enabled.
            if (chkAuthentication.Checked)
            {
                // Each field's association and its Enabled state are switched together, so a
                // disabled field is neither editable nor tied to the business object.
                EnableAssociation(cboAuthenticationType);
                cboAuthenticationType.Enabled = true;
                // The anonymous account fields apply only to the ANONYMOUS code. With no
                // selection, for example when the code list failed to load, they are disabled like
                // any other method.
                if ((cboAuthenticationType.SelectedItem != null) && ((Code)cboAuthenticationType.SelectedItem).code.Equals("ANONYMOUS"))
                {
                    // Only the association of txtAnonymousUser is switched here; its Enabled state
                    // is left alone, and because it is read-only its text changes only through
                    // Browse.
                    EnableAssociation(txtAnonymousUser);
                    EnableAssociation(txtPassword);
                    txtPassword.Enabled = true;
                    EnableAssociation(txtReenterPassword);
                    txtReenterPassword.Enabled = true;
                    cmdBrowse.Enabled = true;
                }
                else
                {
                    DisableAssociation(txtAnonymousUser);
                    DisableAssociation(txtPassword);
                    txtPassword.Enabled = false;
                    DisableAssociation(txtReenterPassword);
                    txtReenterPassword.Enabled = false;
                    cmdBrowse.Enabled = false;
                }
            }
            else
            {
                // Unchecking disables the whole authentication group whatever method is selected,
                // so no anonymous credentials stay bound to CommonModules.
                DisableAssociation(cboAuthenticationType);
                cboAuthenticationType.Enabled = false;
                DisableAssociation(txtAnonymousUser);
                DisableAssociation(txtPassword);
                txtPassword.Enabled = false;
                DisableAssociation(txtReenterPassword);
                txtReenterPassword.Enabled = false;
                cmdBrowse.Enabled = false;
            }
        }

        /// <summary>
        /// Licensing has one dependent control, so its binding and Enabled state simply follow the
        /// checkbox.
        /// </summary>
        private void chkLicensing_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkLicensing.Checked)
            {
                EnableAssociation(cboLicensingType);
                cboLicensingType.Enabled = true;
            }
            else
            {
                DisableAssociation(cboLicensingType);
                cboLicensingType.Enabled = false;
            }
        }

        private void cmdBrowse_Click(object sender, System.EventArgs e)
        {
            // The popup edits m_commonModules directly; the page only reads the chosen name back
            // after validation, since txtAnonymousUser is read-only.
            PopupDialog popup = new PopupDialog(new pgSelectUser(), m_session, m_commonModules);

            // Refresh the anonymous user name once the popup validates
            popup.OnValidate += new CancelEventHandler(this.ValidateAnonymousUser);
            // ShowDialog blocks until the popup closes, and ValidateAnonymousUser runs during this
            // call whenever the popup validates.
            popup.ShowDialog();
            // The handler was attached to this popup instance only, so each click wires a new
            // popup and nothing carries over to the next one.
            popup.Dispose();
        }

        /// <summary>
        /// Never sets e.Cancel, so it never stops the popup from closing; it only copies the name
        /// back into the page.
        /// </summary>
        private void ValidateAnonymousUser(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The text box is refreshed from the business object rather than from the popup, so
            // the popup must have written authenAnonymUserName before OnValidate fires.
            txtAnonymousUser.Text = m_commonModules.authenAnonymUserName;
        }

        /// <summary>
        /// Combines the base class's field validation with the password confirmation rule specific
        /// to this page.
        /// </summary>
        public override bool Validate(object busObj)
        {
            bool valid = true;

            // The base result is taken first, and a password mismatch can only turn it false,
            // never true.
            valid = base.Validate(busObj);

            // The mismatch check runs only while txtPassword is enabled, which holds only when
            // authentication is checked and the ANONYMOUS method is selected; in every other state
            // the confirmation box is ignored.
            if ( txtPassword.Enabled && !txtPassword.Text.Equals(txtReenterPassword.Text) )
            {
                // The error is placed on the confirmation box, and its text comes from the
                // err_msg_password_mismatch resource.
                this.mErrProvider.SetError(this.txtReenterPassword, MCResourceManager.TheManager.GetString("err_msg_password_mismatch") );
                // For example, with ANONYMOUS selected, a password of "abc" and a confirmation of
                // "abd" give false even when the base validation returned true.
                valid = false;
            }

            // Revalidate the business object as a whole
            this.m_commonModules.Validate();

            // Reports the base result combined with the mismatch check, so a true result means
            // both passed.
            return valid;
        }
	}
}
