/*
 * Shows the property dialog for one server group, which it loads from the session by id, with
 * general, log pipeline and applications pages. The title is built from the designer text by
 * putting the group's name in place of "{obj}". On submit, the log pipeline page first creates
 * data sources, then the group is saved through the session, then the page cleans up data sources.
 * A failure in creating sources or in saving returns false at once. Reloading fetches the group
 * again using its stored id.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
    /// <summary>
    /// Summary description for fmServerGroupProperty.
    /// </summary>
    public class fmServerGroupProperty : PropertyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // Specific pages
        private pgLogPipeline	m_logPipelinePage;

        #region Constructor

        public fmServerGroupProperty(ManagementSession session, int serverGroupId)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            m_session = session;

            // Get the target business object
            m_busobj = session.GetServerGroup(serverGroupId);

            StringBuilder title = new StringBuilder(this.Text);
            this.Text = title.Replace("{obj}", ((ServerGroup)m_busobj).name).ToString();

            // Create the list of pages to display
            PageControl pageCtrl;
            pageCtrl = new pgPropGeneral();
            m_alPages.Add(pageCtrl);

            pageCtrl = new pgLogPipeline();
            // Kept in a field because SubmitChanges calls this page's data-source methods
            // directly.
            m_logPipelinePage = pageCtrl as pgLogPipeline;
            m_alPages.Add(pageCtrl);

            pageCtrl = new pgApplications();
            m_alPages.Add(pageCtrl);
        }
        #endregion

        #region Clean up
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

        #region Window Methods
        protected override bool SubmitChanges()
        {
            bool succeeded = m_logPipelinePage.createDataSources();
            // A failure here returns before anything is saved or cleaned up.
            if ( !succeeded ) return succeeded;

            ServerGroup serverGroup = (ServerGroup) m_busobj;
            succeeded = m_session.ModifyServerGroup( serverGroup );
            if ( !succeeded ) return succeeded;

            // Cleanup runs only after a successful save, and its result becomes the return value,
            // but the reminder below is shown whether or not it succeeds.
            succeeded = m_logPipelinePage.cleanupDataSources();

            string msg = MCResourceManager.TheManager.GetString("remind_server_group_change");
            MessageManager.DisplayInformation( msg );

            return succeeded;
        }

        protected override bool ReloadBusObj()
        {
            int serverGroupId = ((ServerGroup) m_busobj).serverGroupId;
            // Replaces the object with the session's copy for the same id, and always reports
            // success.
            m_busobj = m_session.GetServerGroup(serverGroupId);
            return true;
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            // 
            // fmServerGroupProperty
            // 
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
