/*
 * A property page that lists the modules of a provider pipeline. The module-list control sits
 * inside a group box with a notes label and is tied to the ProviderPipeline's modules. Layout,
 * text and tab order are read from this page's resources.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers {
    public class pgPipelineModules : PageControl {
        private GroupBox grpPipeline;
        private cntrlModuleList objModuleList;
        private Label lblPageNotes;
        private System.ComponentModel.IContainer components;

        public pgPipelineModules() {
            InitializeComponent();

            // This runs after InitializeComponent so that objModuleList already exists when it is
            // associated.
            AddAssociation(objModuleList, typeof(ProviderPipeline), "modules");
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ResourceManager resources = new ResourceManager(typeof(pgPipelineModules));
            this.grpPipeline = new System.Windows.Forms.GroupBox();
            this.lblPageNotes = new System.Windows.Forms.Label();
            this.objModuleList = new ManagementConsole.Providers.cntrlModuleList();
            this.grpPipeline.SuspendLayout();
            this.SuspendLayout();
            // lblPageShortTitle
            this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            this.lblPageShortTitle.Click += new System.EventHandler(this.lblPageShortTitle_Click);
            // lblPageLongTitle
            this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // lblPageDescription
            this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // grpPipeline
            this.grpPipeline.AccessibleDescription = ((string)(resources.GetObject("grpPipeline.AccessibleDescription")));
            this.grpPipeline.AccessibleName = ((string)(resources.GetObject("grpPipeline.AccessibleName")));
            this.grpPipeline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpPipeline.Anchor")));
            this.grpPipeline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpPipeline.BackgroundImage")));
            this.grpPipeline.Controls.AddRange(new System.Windows.Forms.Control[] {this.lblPageNotes,
                                                                                         this.objModuleList});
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
            // lblPageNotes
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
            // objModuleList
            this.objModuleList.AccessibleDescription = ((string)(resources.GetObject("objModuleList.AccessibleDescription")));
            this.objModuleList.AccessibleName = ((string)(resources.GetObject("objModuleList.AccessibleName")));
            this.objModuleList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objModuleList.Anchor")));
            this.objModuleList.AutoScroll = ((bool)(resources.GetObject("objModuleList.AutoScroll")));
            this.objModuleList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objModuleList.AutoScrollMargin")));
            this.objModuleList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objModuleList.AutoScrollMinSize")));
            this.objModuleList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objModuleList.BackgroundImage")));
            this.objModuleList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objModuleList.Dock")));
            this.objModuleList.Enabled = ((bool)(resources.GetObject("objModuleList.Enabled")));
            this.objModuleList.Font = ((System.Drawing.Font)(resources.GetObject("objModuleList.Font")));
            this.objModuleList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objModuleList.ImeMode")));
            this.objModuleList.Location = ((System.Drawing.Point)(resources.GetObject("objModuleList.Location")));
            this.objModuleList.Name = "objModuleList";
            this.objModuleList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objModuleList.RightToLeft")));
            this.objModuleList.Size = ((System.Drawing.Size)(resources.GetObject("objModuleList.Size")));
            this.objModuleList.TabIndex = ((int)(resources.GetObject("objModuleList.TabIndex")));
            this.objModuleList.Visible = ((bool)(resources.GetObject("objModuleList.Visible")));
            // pgPipelineModules
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {this.grpPipeline,
                this.lblPageImage,
                this.lblPageDescription,
                this.lblPageLongTitle,
                this.lblPageShortTitle});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgPipelineModules";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.grpPipeline.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void lblPageShortTitle_Click(object sender, EventArgs e) {

        }
    }
}
