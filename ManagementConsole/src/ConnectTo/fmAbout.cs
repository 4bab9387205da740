/*
 * Shows the console's About box as a property dialog with a single pgAbout page. Cancel and Apply
 * are hidden, and OK is also the cancel button, so Escape closes the box.
 */
namespace ManagementConsole.ConnectTo
{
    using ManagementConsole;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// About box of the console: the About page alone, closed with OK.
    /// </summary>
    public class fmAbout : PropertyDialog
    {
        private IContainer components;

        public fmAbout()
        {
            this.InitializeComponent();

            this.m_alPages.Add(new pgAbout());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates no controls of its own. It only hides buttons and sizes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Visible = false;
            // 
            // m_btnApply
            // 
            this.m_btnApply.Visible = false;
            // 
            // m_tabControl
            // 
            this.m_tabControl.ItemSize = new Size(0, 18);
            // 
            // fmAbout
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.m_btnOK;
            this.ClientSize = new Size(240, 205);
            this.Name = "fmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About DallaDex Management Console";
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
