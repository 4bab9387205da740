/*
 * Builds the run-report wizard for an existing report node, adding only the pages its report type
 * needs. The business object passed in must be a NodeReport, and its reportInfo becomes the
 * wizard's business object. Application utilization gets period and application pages. System
 * utilization gets period, a locked measurement page and server group. User group activity gets
 * period and user group, application configuration gets only user group, and any other type only
 * the period page.
 */
using Microsoft.ManagementConsole;
using ManagementConsole.Reports;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;




namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for fmRunReportWizard.
	/// </summary>
    public class fmRunReportWizard : ManagementConsole.Wizard
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // the report node being run
        private NodeReport m_reportNode;

        // open existing report
        public fmRunReportWizard(ManagementSession session, object businessObject)
        {
            InitializeComponent();
            // The cast throws InvalidCastException if anything other than a NodeReport is passed.
            m_reportNode= (NodeReport) businessObject ;

            m_session = session;
            m_busobj = m_reportNode.reportInfo;

            ReportInfo rp = (ReportInfo)m_busobj;
            ReportType type = rp.type;
            
            PageControl pgControl;

            // The period page comes first for every type except application configuration.
            if (type != ReportType.ApplicationConfiguration)
            {
                pgControl = new pgPeriod();
                AddPage(pgControl);
            }
            

            if (type == ReportType.ApplicationUtilization)
            {
                pgControl = new PgApplication();
                AddPage(pgControl);
            }
            else if (type == ReportType.SystemUtilization)
            {
                // allowChange false disables both radio buttons, so the stored measurement is
                // shown but cannot be switched when running.
                pgControl = new pgMeasurement(false);
                AddPage(pgControl);

                pgControl = new pgServerGroup();
                AddPage(pgControl);
            }
            else if (type == ReportType.UserGroupActivity || type == ReportType.ApplicationConfiguration)
            {
                // Both types reaching this branch set m_selectionRequired on the page before
                // adding it.
                pgControl = new pgUserGroup();
                ((pgUserGroup)pgControl).m_selectionRequired = true;
                AddPage(pgControl);
            }
        }

        /// <summary>
        /// Reports success without writing anything itself.
        /// </summary>
        protected override bool SubmitChanges()
        {
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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




        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // fmRunReportWizard
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(498, 363);
            this.Name = "fmRunReportWizard";
            this.Text = "Run Report";
            this.ResumeLayout(false);
        }
        #endregion

    }

}
