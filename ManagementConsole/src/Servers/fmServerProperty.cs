using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using ManagementConsole;


namespace ManagementConsole.Servers
{
    /// <summary>
    /// Property dialog for an existing server, with general, port and advanced pages.
    /// </summary>
    public class fmServerProperty : PropertyDialog
    {
        #region Constructor
        public fmServerProperty(ManagementSession session, int serverId)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_session = session;
            // The server is fetched afresh by id, so the dialog edits the session's copy rather
            // than a caller's object.
            m_busobj = m_session.GetServer(serverId);

            System.Text.StringBuilder title = new System.Text.StringBuilder(Text);
            // Replaces the {obj} placeholder in the resource title with the server name.
            Text = title.Replace("{obj}", ((DallaDex.Management.BusinessObjects.Server)m_busobj).name).ToString();

            // Pages are shown in the order they are added.
            PageControl p;
            p = new pgPropGeneral();
            m_alPages.Add(p);

            p = new pgPorts();
            m_alPages.Add(p);

            p = new pgAdvanced();
            m_alPages.Add(p);

        }
        #endregion

        #region PropertyDialog Overrides
        /// <summary>
        /// Sends the whole server object, including protocols flagged deleted, then reminds the
        /// user about the server change. Any exception from ModifyServer leaves this method before
        /// the reminder.
        /// </summary>
        protected override bool SubmitChanges()
        {
            DallaDex.Management.BusinessObjects.Server server = (DallaDex.Management.BusinessObjects.Server)m_busobj;


            //Server is expecting a serverId at the very least to update
            m_session.ModifyServer(server);

            string status = MCResourceManager.TheManager.GetString("remind_server_change");
            MessageManager.DisplayInformation(status);
            
            return true;
        }
        /// <summary>
        /// Fetches the server again by its id after changes so the pages show stored values.
        /// </summary>
        protected override bool ReloadBusObj()
        {
            int serverId = ((DallaDex.Management.BusinessObjects.Server)m_busobj).serverId;
            m_busobj = m_session.GetServer(serverId);
            return true;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Dispose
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

        #region Member variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

    }
}
