namespace ManagementConsole.Applications
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DallaDex.Management.BusinessObjects;

    /// <summary>
    /// Summary description for fmApplicationGroupWizard.
    /// </summary>
    public class fmAppGroupWizard : ManagementConsole.Wizard
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Session and business object are stored before the page is added, since the page works on
        /// the group held in m_busobj.
        /// </summary>
        public fmAppGroupWizard(ManagementSession session, object busobj)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_session = session;
            m_busobj = busobj;
            PageControl pg = new ManagementConsole.Applications.pgAppGroup();
            AddPage(pg);

        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Write the Application Grouping information to the database
        /// </summary>
        /// <returns></returns>
        protected override bool SubmitChanges()
        {
            // m_busobj must be an ApplicationGroup; any other type throws InvalidCastException
            // here.
            ApplicationGroup appGroup = (ApplicationGroup)m_busobj;
            int id = m_session.AddApplicationGroup(appGroup); 
            // The id comes back from the session call, so the group object gets its key only after
            // a successful add. Code reading appGroupId before this point sees the old value.
            appGroup.appGroupId = id;
            return true;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 361);
            this.Name = "fmAppGroupWizard";
            this.Text = "New Application Group Wizard";
        }
        #endregion
    }
}
