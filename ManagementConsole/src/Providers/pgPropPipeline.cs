/*
 * Edit-mode pipeline page that adds an Advanced button to the inherited controls. Its click
 * handler first validates the screen into m_commonModules. It then clones the RTSP pipeline into a
 * copy marked unmodified and edits that copy in a modal dialog. The copy replaces the original,
 * and the page becomes dirty, only if the dialog returns OK and the copy changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
    /// <summary>
    /// User Control editing a provider's pipeline settings (edit mode)
    /// </summary>
    public class pgPropPipeline : pgWizPipeline
    {
        public pgPropPipeline()
        {
            // The base constructor has already built the inherited controls, so this only moves
            // them and adds cmdAdvanced.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Launch the advanced pipeline modules dialog on the provider's settings
        /// </summary>
        private void cmdAdvanced_Click(object sender, EventArgs e)
        {
            //need to get all data from screen (license, etc which might be dirty)
            if (!Validate(m_commonModules))
                return;

            //make a copy of the existing modules 
            ProviderPipeline copy = new ProviderPipeline();
            // With a clone, Cancel discards the edits, and marking it unmodified makes isDirty
            // count only dialog changes.
            m_commonModules.rtspPipeline.Clone(copy);
            copy.SetUnmodifiedState();

            //launch the provider advanced pipeline module dialog
            PopupDialog dlg = new PopupDialog(new pgPipelineModules(), m_session, copy);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                if (copy.isDirty())
                {
                    m_commonModules.rtspPipeline = copy;
                    // The flag and the event together report the replaced pipeline beyond this
                    // page.
                    this.IsDirty = true;
                    this.FireDirtyStateChangedEvent();
                }
            }
            // Runs on both OK and Cancel paths.
            dlg.Dispose();
        }

        #region InitializeComponent

        /// <summary>
        /// This member initialize the GUI
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdAdvanced = new System.Windows.Forms.Button();
            this.grpPipeline.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPipeline
            // 
            this.grpPipeline.Location = new System.Drawing.Point(8, 12);
            this.grpPipeline.Size = new System.Drawing.Size(376, 280);
            // 
            // chkAuthorization
            // 
            this.chkAuthorization.Location = new System.Drawing.Point(24, 180);
            // 
            // chkMetering
            // 
            this.chkMetering.Location = new System.Drawing.Point(24, 212);
            // 
            // chkLicensing
            // 
            this.chkLicensing.Location = new System.Drawing.Point(24, 244);
            // 
            // cboLicensingType
            // 
            this.cboLicensingType.Location = new System.Drawing.Point(144, 244);
            // 
            // cmdAdvanced
            // 
            this.cmdAdvanced.Location = new System.Drawing.Point(304, 300);
            this.cmdAdvanced.Name = "cmdAdvanced";
            this.cmdAdvanced.TabIndex = 4;
            this.cmdAdvanced.Text = "Advanced...";
            this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
            // 
            // pgPropPipeline
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grpPipeline,
            this.lblPageImage,
            this.lblPageDescription,
            this.lblPageLongTitle,
            this.lblPageShortTitle,
            this.cmdAdvanced});
            this.Name = "pgPropPipeline";
            this.Size = new System.Drawing.Size(392, 336);
            this.grpPipeline.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button cmdAdvanced;

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

       
    }
}
