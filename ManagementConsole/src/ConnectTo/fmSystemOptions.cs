/*
 * Builds a two-page property dialog, general then database, over a SystemOption held as an untyped
 * business object, and on submit hands that object to the session to be saved.
 */
namespace ManagementConsole.ConnectTo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ManagementConsole;
    using DallaDex.Management.BusinessObjects;
    
    public class fmSystemOptions : PropertyDialog
    {
        private IContainer components;

        public fmSystemOptions(ManagementSession sess, object busObj)
        {
            this.InitializeComponent();

            PageControl pg;
            pg = new pgGeneral();
            this.m_alPages.Add(pg);

            pg = new pgDatabase();
            this.m_alPages.Add(pg);

            this.m_session = sess;
            this.m_busobj = busObj;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override bool SubmitChanges()
        {
            // The constructor's busObj must be a SystemOption or this cast throws; success is
            // reported whenever UpdateSystemOption returns without throwing.
            SystemOption so = (SystemOption)m_busobj;
            m_session.UpdateSystemOption(so);
            return true;
        }

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(fmSystemOptions));
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.Location = new Point(4, 135);
            this.mBottomPanel.Size = new Size(258, 36);
            this.mBottomPanel.Visible = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new Point(2, 12);
            this.m_btnOK.Visible = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new Point(90, 12);
            this.m_btnCancel.Visible = true;
            // 
            // m_btnApply
            // 
            this.m_btnApply.Location = new Point(178, 12);
            this.m_btnApply.Visible = true;
            // 
            // m_tabControl
            // 
            this.m_tabControl.ItemSize = new Size(0, 18);
            this.m_tabControl.Size = new Size(258, 131);
            this.m_tabControl.Visible = true;
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            // 
            // fmSystemOptions
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(266, 175);
            this.Controls.AddRange(new Control[] {
                this.m_tabControl,
                this.mBottomPanel});
            this.DockPadding.All = 4;
            this.Name = "fmSystemOptions";
            this.Text = "System Options";
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
