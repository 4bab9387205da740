/*
 * Holds two parts of provider editing: a wizard page and the data manager behind the provider's
 * property sheet. pgWizGeneral has a single text box bound to the name property of Provider, and
 * its header image is the 48-pixel provider-policy image. ProviderPropertyDataMgr loads one
 * Provider by id from the session and wraps it in a CommonModules object. InitPage and
 * ValidatePage give the pipeline page that wrapper and every other page the Provider itself.
 * SubmitChanges may ask for a confirmation, stores the provider through the session once it is
 * given, and may show a reminder. ReloadBusObj re-reads the provider and rebuilds the wrapper so
 * that both refer to the same object.
 */
namespace ManagementConsole.Providers
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using DallaDex.Management.BusinessObjects;

    /// <summary>
    /// This class is a property page for properties of a new provider.
    /// </summary>
    public class pgWizGeneral : PageGeneralBase
    {
        
        private System.Windows.Forms.TextBox txtProviderName;
        private System.Windows.Forms.Label lblProviderName;
        private System.ComponentModel.IContainer components = null;

        #region public constructor and public methods

        /// <summary>
        /// pgWizGeneral constructor
        /// </summary>
        public pgWizGeneral()
        {
            InitializeComponent();

            // The property is named by string, so it must match the Provider member exactly.
            AddAssociation(this.txtProviderName, typeof(Provider), "name");

            //--------------------------
            // Window pages image
            this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ProviderPolicy);
            //--------------------------
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #endregion

        #region Windows form designer generated code


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgWizGeneral));
            this.txtProviderName = new System.Windows.Forms.TextBox();
            this.lblProviderName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblPageDescription.Location")));
            this.lblPageDescription.Name = "lblPageDescription";
            this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // 
            // lblPageImage
            // 
            this.lblPageImage.Name = "lblPageImage";
            // 
            // txtProviderName
            // 
            this.txtProviderName.AccessibleDescription = resources.GetString("txtProviderName.AccessibleDescription");
            this.txtProviderName.AccessibleName = resources.GetString("txtProviderName.AccessibleName");
            this.txtProviderName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProviderName.Anchor")));
            this.txtProviderName.AutoSize = ((bool)(resources.GetObject("txtProviderName.AutoSize")));
            this.txtProviderName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProviderName.BackgroundImage")));
            this.txtProviderName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProviderName.Dock")));
            this.txtProviderName.Enabled = ((bool)(resources.GetObject("txtProviderName.Enabled")));
            this.txtProviderName.Font = ((System.Drawing.Font)(resources.GetObject("txtProviderName.Font")));
            this.txtProviderName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProviderName.ImeMode")));
            this.txtProviderName.Location = ((System.Drawing.Point)(resources.GetObject("txtProviderName.Location")));
            this.txtProviderName.MaxLength = ((int)(resources.GetObject("txtProviderName.MaxLength")));
            this.txtProviderName.Multiline = ((bool)(resources.GetObject("txtProviderName.Multiline")));
            this.txtProviderName.Name = "txtProviderName";
            this.txtProviderName.PasswordChar = ((char)(resources.GetObject("txtProviderName.PasswordChar")));
            this.txtProviderName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProviderName.RightToLeft")));
            this.txtProviderName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProviderName.ScrollBars")));
            this.txtProviderName.Size = ((System.Drawing.Size)(resources.GetObject("txtProviderName.Size")));
            this.txtProviderName.TabIndex = ((int)(resources.GetObject("txtProviderName.TabIndex")));
            this.txtProviderName.Text = resources.GetString("txtProviderName.Text");
            this.txtProviderName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProviderName.TextAlign")));
            this.txtProviderName.Visible = ((bool)(resources.GetObject("txtProviderName.Visible")));
            this.txtProviderName.WordWrap = ((bool)(resources.GetObject("txtProviderName.WordWrap")));
            // 
            // lblProviderName
            // 
            this.lblProviderName.AccessibleDescription = resources.GetString("lblProviderName.AccessibleDescription");
            this.lblProviderName.AccessibleName = resources.GetString("lblProviderName.AccessibleName");
            this.lblProviderName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProviderName.Anchor")));
            this.lblProviderName.AutoSize = ((bool)(resources.GetObject("lblProviderName.AutoSize")));
            this.lblProviderName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProviderName.Dock")));
            this.lblProviderName.Enabled = ((bool)(resources.GetObject("lblProviderName.Enabled")));
            this.lblProviderName.Font = ((System.Drawing.Font)(resources.GetObject("lblProviderName.Font")));
            this.lblProviderName.Image = ((System.Drawing.Image)(resources.GetObject("lblProviderName.Image")));
            this.lblProviderName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProviderName.ImageAlign")));
            this.lblProviderName.ImageIndex = ((int)(resources.GetObject("lblProviderName.ImageIndex")));
            this.lblProviderName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProviderName.ImeMode")));
            this.lblProviderName.Location = ((System.Drawing.Point)(resources.GetObject("lblProviderName.Location")));
            this.lblProviderName.Name = "lblProviderName";
            this.lblProviderName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProviderName.RightToLeft")));
            this.lblProviderName.Size = ((System.Drawing.Size)(resources.GetObject("lblProviderName.Size")));
            this.lblProviderName.TabIndex = ((int)(resources.GetObject("lblProviderName.TabIndex")));
            this.lblProviderName.Text = resources.GetString("lblProviderName.Text");
            this.lblProviderName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProviderName.TextAlign")));
            this.lblProviderName.Visible = ((bool)(resources.GetObject("lblProviderName.Visible")));
            // 
            // pgWizGeneral
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblProviderName);
            this.Controls.Add(this.txtProviderName);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgWizGeneral";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.pgWizGeneral_Load);
            this.Controls.SetChildIndex(this.txtProviderName, 0);
            this.Controls.SetChildIndex(this.lblProviderName, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.ResumeLayout(false);

        }
		
        #endregion

        #region private methods

        private void pgWizGeneral_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

    }

    /// <summary>
    /// ProviderDataMgr manager. This class is created when a wizard is brought up. It maintains a 
    /// busobj which is created when a wizard is first brought up. canceling the wizard will destroy the 
    /// manager. 
    /// </summary>
    class ProviderPropertyDataMgr: PropertyDataMgr
    {
        /// <summary>
        /// Wrapper around the current Provider that only the pipeline page receives; ReloadBusObj
        /// replaces it whenever m_busobj changes, so the two always wrap the same instance.
        /// </summary>
        CommonModules m_commonModules;

        /// <summary>
        /// The base gets null as its business object, and the Provider is fetched here by id. The
        /// wrapper is built afterwards from that same Provider, so the order of these lines
        /// matters.
        /// </summary>
        public ProviderPropertyDataMgr(ManagementSession sess, int providerId): base(sess, null)
        {
            m_session = sess;
            m_busobj = sess.GetProvider(providerId);
                
            m_commonModules = new CommonModules(m_session, (Provider)m_busobj);
        }

        public override void InitPage(PageControl page)
        {
            // The page's hosting form becomes the error provider's container, so pages must
            // already sit on a form when this is called.
            m_errorProvider.ContainerControl = page.ParentForm;

            // The pipeline page works on CommonModules rather than on the Provider, so it alone
            // gets the wrapper.
            if(page is pgWizPipeline)
                page.Init(m_session, m_commonModules, m_errorProvider);
            else
                page.Init(m_session, m_busobj, m_errorProvider);

            // Cleared after Init so values loaded into the page do not count as edits;
            // SubmitChanges later reads IsDirty to decide whether to show the reminder.
            page.IsDirty = false;
        }

        //Validate a busObj before submitting a page
        public override bool ValidatePage(PageControl page)
        {
            // Uses the same split as InitPage, so each page validates the object it was
            // initialized with.
            if(page is pgWizPipeline)
                return page.Validate(m_commonModules);

            return page.Validate(m_busobj);
        }

        //This will always called by apply or okay. It must return false if the applying and saving process has fail.
        protected override bool SubmitChanges()
        {
            // The checks read the state of the pages, not the saved object; a declined question
            // saves nothing.
            Provider provider = (Provider)m_busobj;

            // Depends on page order: index 0 must be pgPropGeneral and index 2 pgPropPipeline, or
            // these casts throw InvalidCastException.
            pgPropGeneral pgPropGeneral = (pgPropGeneral)(m_alPages[0]);
            if (pgPropGeneral.IsAutoRefreshDisabled())
            {
                bool response = MessageManager.Confirm(MCResourceManager.TheManager.GetString("confirm_no_auto_dc_refresh"));
                // False tells the caller that applying did not succeed.
                if (!response) 
                {
                    return false;
                }
            }

            //Save the provider busobj (call bl to store it to database)
            m_session.ModifyProvider(provider);

            pgPropPipeline pgPropPipeline = (pgPropPipeline)(m_alPages[2]);

            // Warn about the need to rebuild the configuration script.
            if( pgPropPipeline.IsDirty || pgPropGeneral.IsDirty )
            {
                // Shown when either page was edited after InitPage cleared its flag; for example,
                // renaming the provider on the general page alone triggers it.
                string message = MCResourceManager.TheManager.GetString("remind_provider_change");
                MessageManager.DisplayInformation(message);
            }
            return true;
        }

        protected override bool ReloadBusObj()
        {
            // Keeps the id from the current object, then replaces both m_busobj and
            // m_commonModules so every page sees the freshly loaded Provider.
            int providerId = ((Provider)m_busobj).providerId;

            m_busobj = m_session.GetProvider(providerId);
            m_commonModules = new CommonModules(m_session, (Provider)m_busobj);

            return true;
        }

    }

}
