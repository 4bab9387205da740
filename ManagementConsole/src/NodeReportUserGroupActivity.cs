/*
 * Builds the user-or-group activity report from an embedded RDLC layout with two data sets: daily
 * sessions and usage details. InitReport registers both data sources with type-only binding
 * sources and hooks subreport processing. LoadReportData fetches both arrays for the selected user
 * or group and period in one session call and then sets the title parameters.
 */
using System.Windows.Forms;
using System.Web;
using System.DirectoryServices;


using Microsoft.ManagementConsole;


using DallaDex.Management.BusinessObjects;

using Microsoft.Reporting.WinForms;

using SftMgmtParseSftWrapper = ParseSFTWrapper;

namespace ManagementConsole
{
    public class NodeReportUserGroupActivity : NodeReport
    {
        private System.Windows.Forms.BindingSource m_dailySessionsBindingSource;
        private System.Windows.Forms.BindingSource m_usageDetailsBindingSource;
   
        public NodeReportUserGroupActivity(ReportInfo reportInfo)
            : base(reportInfo)
        {
        }

        protected override void InitReport()
        {
            Viewer.LocalReport.ReportEmbeddedResource = "ManagementConsole.Reports.RptUserGroupActivity.rdlc";
            // With this subscription, every subreport the layout renders raises
            // OnSubreportProcessing on this node.
            this.Viewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(OnSubreportProcessing);

            ReportDataSource rds = new ReportDataSource();

            m_dailySessionsBindingSource = new BindingSource();

            // Must match a data set name declared in the RDLC layout.
            rds.Name = "DallaDex_Management_BusinessObjects_RptUserGroupDailySessions";
            rds.Value = m_dailySessionsBindingSource;

            m_dailySessionsBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptUserGroupDailySessions);            
            Viewer.LocalReport.DataSources.Add(rds);
            
            rds =new ReportDataSource();

            m_usageDetailsBindingSource    = new BindingSource();

            rds.Name = "DallaDex_Management_BusinessObjects_RptUserGroupUsageDetails";
            rds.Value = m_usageDetailsBindingSource;

            m_usageDetailsBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptUserGroupUsageDetails);
            Viewer.LocalReport.DataSources.Add(rds);
        }

        protected override void LoadReportData()
        {
            RptUserGroupUsageDetails[] usageDetails = null;
            RptUserGroupDailySessions[] dailySessions = null;
            
            // Both arrays are filled by one call scoped by reportInfo.m_userOrGroup and the start
            // and end times. The server and group ids in reportInfo play no part in this report.
            Session.GetUserGroupActivityData(reportInfo.m_userOrGroup, reportInfo.startTime, reportInfo.endTime, out dailySessions, out usageDetails);

            m_dailySessionsBindingSource.DataSource             = dailySessions;
            m_usageDetailsBindingSource.DataSource              = usageDetails;
             
            // The samName of the selected user or group becomes the report title. Both parameter
            // names must match those in the RDLC layout.
            ReportParameter rptParam1 = new ReportParameter("UserGroupName", reportInfo.m_userOrGroup.samName);
            ReportParameter rptParam2 = new ReportParameter("ReportPeriod",ReportPeriodString);
            Viewer.LocalReport.SetParameters(new ReportParameter[] { rptParam1, rptParam2 });

        }

        /// <summary>
        /// Only forwards to the NodeReport implementation, so subreport data handling is whatever
        /// the base class provides.
        /// </summary>
        protected void OnSubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            base.OnSubreportProcessing(sender, e);
        }
    }
}
