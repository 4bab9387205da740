namespace ManagementConsole
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A property dialog holding one page, for editing one business object in place. OK copies the
    /// page into the object and then raises OnValidate with the object as sender; a subscriber
    /// that sets Cancel or throws keeps the dialog open (the error is shown). There is no Apply.
    /// </summary>
    public class PopupDialog : PropertyDialog
    {
        private IContainer components;

        /// <summary>
        /// Raised on OK after the page has written its values into the business object.
        /// </summary>
        public event CancelEventHandler OnValidate;

        public PopupDialog(PageControl page, ManagementSession session, object busObject)
        {
            this.InitializeComponent();

            this.m_alPages.Add(page);
            this.m_busobj = busObject;
            this.m_session = session;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnApply
            // 
            this.m_btnApply.Visible = false;
            // 
            // m_tabControl
            // 
            this.m_tabControl.ItemSize = new Size(0, 18);
            // 
            // PopupDialog
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(240, 205);
            this.Name = "PopupDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // OK always submits, also when the page reports no change (pgMove only selects).
            m_btnApply.Enabled = true;
        }

        protected override bool SubmitChanges()
        {
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;

            // With no subscriber the page's values are simply accepted.
            if (OnValidate != null)
                OnValidate(m_busobj, ce);
            if (ce.Cancel)
                return false;

            return true;
        }
    }
}
