using Microsoft.ManagementConsole;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ManagementConsole.Reports
{
    /// <summary>
    /// Wizard used to create a new report.
    /// 
    /// The wizard class defines all of the Pages that will be diplayed when this wizard is
    /// invoked.  These pages must be constructed and added to the base class (Wizard) using the
    /// AddPage()
    /// 
    /// </summary>
    public class fmReportWizard : Wizard
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        // create a new report
        public fmReportWizard(ManagementSession session, object businessObject)
        {
            // Page order fixes the indices used by GetNextPageIndex and GetPreviousPageIndex: 0
            // general, 1 period, 2 application, 3 measurement, 4 server group, 5 user group.
            // Reordering or inserting pages breaks that navigation.
            InitializeComponent();

            m_session = session;
            m_busobj = businessObject;

            PageControl pgControl;

            pgControl = new pgGeneral();
            AddPage(pgControl);
            
            // Kept in a typed local so date selection can be disabled before the page is added.
            pgPeriod pgPeriod = new pgPeriod();
            pgPeriod.DisableDateSelection();
            AddPage(pgPeriod);

            pgControl = new PgApplication();
            AddPage(pgControl);

            pgControl = new pgMeasurement();
            AddPage(pgControl);

            pgControl = new pgServerGroup();
            AddPage(pgControl);

            pgControl = new pgUserGroup();
            AddPage(pgControl);
        }

        /// <summary>
        /// Assumes the general page is at index 0; if it is not, the list is silently dropped and
        /// duplicate names go unchecked.
        /// </summary>
        public ArrayList existingReports
        {
            set
            {
                pgGeneral g = m_alPages[0] as pgGeneral ;
                if (g != null)
                    g.existingReports = value;
            }
        }

            
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Must mirror GetNextPageIndex for each report type, or Back lands on a page the Next path
        /// never showed.
        /// </summary>
        protected override int GetPreviousPageIndex(int index)
        {
            int previousIndex = index - 1;
            ReportInfo rp = (ReportInfo)m_busobj;

            // going back from the measurement page skips the application page
            if (rp.type == ReportType.SystemUtilization)
            {
                // System utilization goes period(1) then measurement(3), so Back from 3 returns to
                // 1.
                if (index == 3)
                    previousIndex = 1;
            }

            // the user group page follows the general page directly for this report type
            else if (rp.type == ReportType.ApplicationConfiguration)
            {
                // Application configuration goes general(0) straight to user group(5), so Back
                // from 5 gives 4, which is clamped to 0.
                if (previousIndex > 1)
                    previousIndex = 0;
            }

            // all other report types go back to the period page
            else if (previousIndex > 1)
            {
                // Application utilization (2) and user group activity (5) both came from the period page;
                // any index above 1 steps back to 1.
                previousIndex = 1;
            }

            

            return previousIndex;
        }

        /// <summary>
        /// Returning m_alPages.Count means there is no next page, so the wizard ends after the
        /// current one.
        /// </summary>
        protected override int GetNextPageIndex(int index)
        {
            ReportInfo rp = (ReportInfo)m_busobj;

            if (rp.type == ReportType.ApplicationConfiguration)
            {
                // general page is the first page
                if (index == 0)
                    return 5;

                return this.m_alPages.Count;
            }

            // general page is the first page
            if (index == 0)
                return 1;

            // period and application page for application utilization
            if (rp.type == ReportType.ApplicationUtilization)
            {
                // Application utilization shows period(1), then application(2), then finishes.
                if (index == 1)
                    return 2;

                return this.m_alPages.Count;
            }

            // period and measurement page for system utilization
            if (rp.type == ReportType.SystemUtilization)
            {
                // System utilization shows period(1), measurement(3), server group(4), then
                // finishes.
                if (index == 1)
                    return 3;

                // skip user group page for system util
                if (index == 3)
                    return 4;

                return this.m_alPages.Count;
            }


            if (rp.type == ReportType.UserGroupActivity)
            {
                // User group activity shows period(1), then user group(5), then finishes.
                if (index == 1)
                    return 5;

                return this.m_alPages.Count;
            }


            // Software audit, system error and any other type finish after the period
            // page.
            return this.m_alPages.Count;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // fmReportWizard
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(498, 363);
            this.Name = "fmReportWizard";
            this.Text = "New Report";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
