/*
 * Shows a connection-info page and an about page for a connection object, and on submit lets
 * subscribers to OnValidate veto the result. Any exception a handler throws is turned into a
 * localized message. The user then sees that message with an extra prompt and can choose to accept
 * the settings anyway, in which case submission still succeeds.
 */
namespace ManagementConsole.ConnectTo
{
    using ManagementConsole;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class fmSystemProperty : PropertyDialog
    {
        private IContainer components;
        /// <summary>
        /// This is a public delegate field rather than an event; when it is left null no validation
        /// runs and SubmitChanges always returns true.
        /// </summary>
        public CancelEventHandler OnValidate;

        public fmSystemProperty(ManagementSession sess, object connectionInfo)
        {
            this.InitializeComponent();

            PageControl pg;
            pg = new pgConnectionInfo();
            this.m_alPages.Add(pg);

            pg = new pgAbout();
            this.m_alPages.Add(pg);

            this.m_busobj = connectionInfo;
            this.m_session = sess;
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
            ResourceManager resources = new ResourceManager(typeof(fmSystemProperty));
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.Visible = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Visible = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Visible = true;
            // 
            // m_tabControl
            // 
            this.m_tabControl.ItemSize = new Size(0, 18);
            this.m_tabControl.Visible = true;
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            // 
            // fmSystemProperty
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(240, 205);
            this.Controls.AddRange(new Control[] {
                this.m_tabControl,
                this.mBottomPanel});
            this.Name = "fmSystemProperty";
            this.Text = "DallaDex System Properties";
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override bool SubmitChanges()
        {
            CancelEventArgs ce = new CancelEventArgs();
            ce.Cancel = false;

            string errorMessage = "";
            try
            {
                if (OnValidate != null)
                    this.OnValidate(this,ce);                
            }
            catch (MCException mce)
            {
                errorMessage = mce.localizedMessage;
                ce.Cancel = true;
            }
            catch (Exception e)
            {
                // Wrapping the exception gives it the same localizedMessage form as an MCException
                // thrown by a handler.
                MCException mce = new MCException(e);
                errorMessage = mce.localizedMessage;
                ce.Cancel = true;
            }
            if (ce.Cancel)
            {
                // If a handler sets Cancel without throwing, errorMessage is still empty here, so
                // only the ignore_error text is shown.
                errorMessage += "\n\n" + MCResourceManager.TheManager.GetString("ignore_error");
                ce.Cancel = !MessageManager.Confirm(errorMessage);
            }
            if (ce.Cancel)
            {
                return false;
            }          

            // PropertyDialog's OK sets DialogResult OK once this returns true, so the caller sees
            // OK just for accepted settings.
            return true;
        }

    }
}
