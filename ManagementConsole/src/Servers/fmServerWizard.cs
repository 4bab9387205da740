/*
 * A one-page wizard for creating a server. The constructor stores the session and the server
 * object and adds only the general page. SubmitChanges stamps a fixed version string on the server
 * and returns the result of the session's AddServer call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ManagementConsole;

namespace ManagementConsole.Servers
{
    public class fmServerWizard : Wizard
    {
        #region Constructor

        public fmServerWizard(ManagementSession session, object server)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_session = session;
            m_busobj = server;

            //Server wizard only has the general page, we don't care 
            //about port settings here
            PageControl p = new pgWizGeneral();
            AddPage(p);
        }
        #endregion

        #region Dispose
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

        #region Wizard Overrides
        protected override bool SubmitChanges()
        {
            DallaDex.Management.BusinessObjects.Server server = (DallaDex.Management.BusinessObjects.Server)m_busobj;

            // Set here regardless of what the page entered, so every server created through this
            // wizard carries the same version value.
            server.version = "2.1.0.1";

            // AddServer's boolean becomes the wizard's submit result.
            return m_session.AddServer(server);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Wizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 361);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "fmServerWizard";
            this.Text = "New Server Wizard";
            this.ResumeLayout(false);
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
