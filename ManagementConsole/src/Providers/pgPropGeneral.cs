/*
 * The general property page for a provider. It moves the inherited log-level and checkbox controls
 * to positions read from resources. It also adds a header picture, a separator and a label tied to
 * the Provider's name.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers {
    /// <summary>
    /// Only the three controls declared here are new; every other control it places, such as
    /// cboLogLevel and checkRefresh, is inherited and only renamed or moved in InitializeComponent.
    /// </summary>
    public class pgPropGeneral : PageGeneralBase {
        private PictureBox picHeader;
        private Label lblProviderName;
        /// <summary>
        /// Both this and picHeader have TabStop turned off, so keyboard focus passes over them.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSeparator;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent has to run first: it creates lblProviderName and picHeader, which
        /// the next two statements use and would find null otherwise.
        /// </summary>
        public pgPropGeneral() {
            InitializeComponent();

            AddAssociation(lblProviderName, typeof(Provider), "name");
            // This replaces the picHeader image that InitializeComponent loaded from resources, so
            // the provider-policy icon is the one shown.
            picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ProviderPolicy);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // Runs for both disposing values, so the base class's cleanup is never skipped.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(control, 0) moves that control to the front, so the last one moved
        /// (cboLogLevel) ends up on top of all the others.
        /// </summary>
        private void InitializeComponent() {
            ResourceManager resources = new ResourceManager(typeof(pgPropGeneral));
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.lblProviderName = new System.Windows.Forms.Label();
            this.grpSeparator = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // checkManageShortcuts
            this.checkManageShortcuts.Location = ((System.Drawing.Point)(resources.GetObject("checkManageShortcuts.Location")));
            this.checkManageShortcuts.Name = "checkManageShortcuts";
            // label1
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            // lblLogLevel
            this.lblLogLevel.Location = ((System.Drawing.Point)(resources.GetObject("lblLogLevel.Location")));
            this.lblLogLevel.Name = "lblLogLevel";
            // cboLogLevel
            this.cboLogLevel.ItemHeight = ((int)(resources.GetObject("cboLogLevel.ItemHeight")));
            this.cboLogLevel.Location = ((System.Drawing.Point)(resources.GetObject("cboLogLevel.Location")));
            this.cboLogLevel.Name = "cboLogLevel";
            this.cboLogLevel.Size = ((System.Drawing.Size)(resources.GetObject("cboLogLevel.Size")));
            // groupBox1
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            // checkRefreshAgain
            this.checkRefreshAgain.Name = "checkRefreshAgain";
            // checkRefresh
            this.checkRefresh.Name = "checkRefresh";
            // lblPageShortTitle
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            // lblPageLongTitle
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // lblPageDescription
            this.lblPageDescription.Name = "lblPageDescription";
            this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // lblPageImage
            this.lblPageImage.Name = "lblPageImage";
            // picHeader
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
            // lblProviderName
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
            // grpSeparator
            this.grpSeparator.AccessibleDescription = resources.GetString("grpSeparator.AccessibleDescription");
            this.grpSeparator.AccessibleName = resources.GetString("grpSeparator.AccessibleName");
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
            // pgPropGeneral
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.grpSeparator);
            this.Controls.Add(this.lblProviderName);
            this.Controls.Add(this.picHeader);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgPropGeneral";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.checkManageShortcuts, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.picHeader, 0);
            this.Controls.SetChildIndex(this.lblProviderName, 0);
            this.Controls.SetChildIndex(this.grpSeparator, 0);
            this.Controls.SetChildIndex(this.lblLogLevel, 0);
            this.Controls.SetChildIndex(this.cboLogLevel, 0);
            this.ResumeLayout(false);
        }
    }
}
