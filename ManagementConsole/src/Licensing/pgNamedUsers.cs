/*
 * A wizard page that links a named-users control to the users of a License and can ask once for
 * confirmation when that list is empty. The constructor builds the designer layout, then registers
 * the control with the License type so the base page can move data through it. Validate runs the
 * base checks first and adds the prompt on top, using two public flags: one turns the prompt on,
 * the other records that it was shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Licensing
{
    /// <summary>
    /// Wizard page for the named users of a license.
    /// </summary>
    public class pgNamedUsers : PageControl
    {
        /// <summary>
        /// Builds the page in a fixed order: designer layout first, then the association that lets
        /// the base page move the License's users through the control, then the large page image.
        /// The bool overload runs all of this before setting its flag. Validate combines the base
        /// result with an optional one-time confirmation and returns false only when the user
        /// declines.
        /// </summary>
        public pgNamedUsers()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            
            System.Type typeLicense = typeof(DallaDex.Management.BusinessObjects.License);
            // This must follow InitializeComponent, which creates the control passed here.
            AddAssociation(this.cntrlNamedLicenseUsers, typeLicense, "users");

            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.LicenseNamed);
        }

        /// <summary>
        /// Chaining to the parameterless constructor means the control and its association already
        /// exist when the flag is set.
        /// </summary>
        public pgNamedUsers(bool warn)
            : this()
        {
            // The parameterless constructor leaves this false, so a page built without it never
            // prompts.
            m_warnEmptyAccessPermission = warn;
        }

        /// <summary>
        /// Created in InitializeComponent and handed to AddAssociation. Validate calls its IsNull
        /// to decide whether the users list is empty.
        /// </summary>
        private cntrlNamedLicenseUsers cntrlNamedLicenseUsers;
        private System.Windows.Forms.Label lblPageNotes;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so a caller can switch the prompt on or off after construction.
        /// </summary>
        public bool m_warnEmptyAccessPermission;
        /// <summary>
        /// InitializeComponent loads this ErrorProvider's error text, icon alignment and padding
        /// from resources for the users control, the notes label and the page itself.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_warning;
        /// <summary>
        /// Validate sets this before showing the prompt, and nothing in this class clears it.
        /// </summary>
        public bool m_warned;

        /// <summary>
        /// Example: with warn true, m_warned false and an empty list, the first call prompts.
        /// Confirming returns the base result v, and declining returns false. Any later call
        /// returns v without asking.
        /// </summary>
        public override bool Validate(object busObj)
        {
            // Base validation always runs, and its result is returned unless the user declines the
            // prompt.
            bool v = base.Validate(busObj);
            // The flags are tested first, so IsNull is called only while a prompt is still
            // possible.
            if (m_warnEmptyAccessPermission && !m_warned && cntrlNamedLicenseUsers.IsNull()) 
            {
                // Set before asking, so a second Validate call skips the prompt even if the user
                // declined the first time.
                m_warned = true;
				string warning = MCResourceManager.TheManager.GetString("warn_empty_users");
				if( !MessageManager.Confirm( warning ) ) {
                    return false;
                }
            }
            return v;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit dispose, not on the finalizer
            // path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgNamedUsers));
            this.cntrlNamedLicenseUsers = new ManagementConsole.Licensing.cntrlNamedLicenseUsers();
            this.lblPageNotes = new System.Windows.Forms.Label();
            this.m_warning = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            this.lblPageLongTitle.Click += new System.EventHandler(this.lblPageLongTitle_Click);
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // 
            // cntrlNamedLicenseUsers
            // 
            this.cntrlNamedLicenseUsers.AccessibleDescription = ((string)(resources.GetObject("cntrlNamedLicenseUsers.AccessibleDescription")));
            this.cntrlNamedLicenseUsers.AccessibleName = ((string)(resources.GetObject("cntrlNamedLicenseUsers.AccessibleName")));
            this.cntrlNamedLicenseUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cntrlNamedLicenseUsers.Anchor")));
            this.cntrlNamedLicenseUsers.AutoScroll = ((bool)(resources.GetObject("cntrlNamedLicenseUsers.AutoScroll")));
            this.cntrlNamedLicenseUsers.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("cntrlNamedLicenseUsers.AutoScrollMargin")));
            this.cntrlNamedLicenseUsers.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("cntrlNamedLicenseUsers.AutoScrollMinSize")));
            this.cntrlNamedLicenseUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cntrlNamedLicenseUsers.BackgroundImage")));
            this.cntrlNamedLicenseUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cntrlNamedLicenseUsers.Dock")));
            this.cntrlNamedLicenseUsers.Enabled = ((bool)(resources.GetObject("cntrlNamedLicenseUsers.Enabled")));
            this.m_warning.SetError(this.cntrlNamedLicenseUsers, resources.GetString("cntrlNamedLicenseUsers.Error"));
            this.cntrlNamedLicenseUsers.Font = ((System.Drawing.Font)(resources.GetObject("cntrlNamedLicenseUsers.Font")));
            this.m_warning.SetIconAlignment(this.cntrlNamedLicenseUsers, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cntrlNamedLicenseUsers.IconAlignment"))));
            this.m_warning.SetIconPadding(this.cntrlNamedLicenseUsers, ((int)(resources.GetObject("cntrlNamedLicenseUsers.IconPadding"))));
            this.cntrlNamedLicenseUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cntrlNamedLicenseUsers.ImeMode")));
            this.cntrlNamedLicenseUsers.Location = ((System.Drawing.Point)(resources.GetObject("cntrlNamedLicenseUsers.Location")));
            this.cntrlNamedLicenseUsers.Name = "cntrlNamedLicenseUsers";
            this.cntrlNamedLicenseUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cntrlNamedLicenseUsers.RightToLeft")));
            this.cntrlNamedLicenseUsers.Size = ((System.Drawing.Size)(resources.GetObject("cntrlNamedLicenseUsers.Size")));
            this.cntrlNamedLicenseUsers.TabIndex = ((int)(resources.GetObject("cntrlNamedLicenseUsers.TabIndex")));
            this.cntrlNamedLicenseUsers.Visible = ((bool)(resources.GetObject("cntrlNamedLicenseUsers.Visible")));
            // 
            // lblPageNotes
            // 
            this.lblPageNotes.AccessibleDescription = ((string)(resources.GetObject("lblPageNotes.AccessibleDescription")));
            this.lblPageNotes.AccessibleName = ((string)(resources.GetObject("lblPageNotes.AccessibleName")));
            this.lblPageNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageNotes.Anchor")));
            this.lblPageNotes.AutoSize = ((bool)(resources.GetObject("lblPageNotes.AutoSize")));
            this.lblPageNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageNotes.Dock")));
            this.lblPageNotes.Enabled = ((bool)(resources.GetObject("lblPageNotes.Enabled")));
            this.m_warning.SetError(this.lblPageNotes, resources.GetString("lblPageNotes.Error"));
            this.lblPageNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblPageNotes.Font")));
            this.m_warning.SetIconAlignment(this.lblPageNotes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPageNotes.IconAlignment"))));
            this.m_warning.SetIconPadding(this.lblPageNotes, ((int)(resources.GetObject("lblPageNotes.IconPadding"))));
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
            this.lblPageNotes.Click += new System.EventHandler(this.lblPageNotes_Click);
            // 
            // m_warning
            // 
            this.m_warning.Icon = ((System.Drawing.Icon)(resources.GetObject("m_warning.Icon")));
            // 
            // pgNamedUsers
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
                                                                          this.lblPageImage,
                                                                          this.lblPageDescription,
                                                                          this.lblPageLongTitle,
                                                                          this.lblPageShortTitle,
                                                                          this.cntrlNamedLicenseUsers});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.m_warning.SetError(this, resources.GetString("$this.Error"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_warning.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.m_warning.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgNamedUsers";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Wired to the long title's Click in InitializeComponent. The handler body is empty.
        /// </summary>
        private void lblPageLongTitle_Click(object sender, System.EventArgs e)
        {
        
        }

        private void lblPageNotes_Click(object sender, System.EventArgs e)
        {
        
        }
        
        
}
}
