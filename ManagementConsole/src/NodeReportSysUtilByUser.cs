/*
 * Builds the system-utilization-by-user report from an embedded RDLC layout with four data sets:
 * daily users, day-of-week users, hour-of-day users and a usage summary. InitReport registers one
 * ReportDataSource per data set. Each is backed by a BindingSource that at first holds only the
 * business-object type. LoadReportData then swaps in the arrays returned by a single session call
 * and sets the title parameters. LoadReportData writes to the binding sources that InitReport
 * creates, so InitReport has to run first.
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
    public class NodeReportSysUtilByUser : NodeReport
    {
        /// <summary>
        /// Each binding source is shared between its viewer data source, set up in InitReport, and
        /// LoadReportData, which replaces its DataSource with real rows.
        /// </summary>
        private System.Windows.Forms.BindingSource m_dailyUsersBindingSource;
        private System.Windows.Forms.BindingSource m_dayOfWeekUsersBindingSource;
        private System.Windows.Forms.BindingSource m_hourOfDayUsersBindingSource;
        private System.Windows.Forms.BindingSource m_usageSummaryBindingSource;
        public NodeReportSysUtilByUser(ReportInfo reportInfo)
            : base(reportInfo)
        {
        }

        protected override void InitReport()
        {
            Viewer.LocalReport.ReportEmbeddedResource = "ManagementConsole.Reports.RptSystemUtilizationByUser.rdlc";

            ReportDataSource rds = new ReportDataSource();

            m_dailyUsersBindingSource = new BindingSource();

            // The data source name has to match a data set name declared in the embedded RDLC
            // layout.
            rds.Name = "DallaDex_Management_BusinessObjects_RptSystemDailyUsers";
            rds.Value = m_dailyUsersBindingSource;

            // Setting a Type rather than an instance makes the binding source expose an empty list
            // of that item type until LoadReportData supplies rows.
            m_dailyUsersBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptSystemDailyUsers);
            Viewer.LocalReport.DataSources.Add(rds);
            
            // A new ReportDataSource is created for each data set because the previous instance is
            // already held by the DataSources collection.
            rds =new ReportDataSource();

            m_dayOfWeekUsersBindingSource    = new BindingSource();

            rds.Name = "DallaDex_Management_BusinessObjects_RptSystemDayOfWeekUsers";
            rds.Value = m_dayOfWeekUsersBindingSource;

            m_dayOfWeekUsersBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptSystemDayOfWeekUsers);
            Viewer.LocalReport.DataSources.Add(rds);

            rds =new ReportDataSource();

            m_hourOfDayUsersBindingSource    = new BindingSource();

            rds.Name = "DallaDex_Management_BusinessObjects_RptSystemHourOfDayUsers";
            rds.Value = m_hourOfDayUsersBindingSource;

            m_hourOfDayUsersBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptSystemHourOfDayUsers);
            Viewer.LocalReport.DataSources.Add(rds);

            rds =new ReportDataSource();

            m_usageSummaryBindingSource      = new BindingSource();

            rds.Name = "DallaDex_Management_BusinessObjects_RptSystemUserUsageSummary";
            rds.Value = m_usageSummaryBindingSource;

            m_usageSummaryBindingSource.DataSource = typeof(DallaDex.Management.BusinessObjects.RptSystemUserUsageSummary);
            Viewer.LocalReport.DataSources.Add(rds);
        }

        protected override void LoadReportData()
        {
            RptSystemDailyUsers [] userData1 = null;
            RptSystemDayOfWeekUsers [] userData2 = null;
            RptSystemHourOfDayUsers [] userData3 = null;
            RptSystemUserUsageSummary userData4 = null;

            // One call fills all four out parameters for the report period and the chosen server
            // or server group.
            Session.GetSystemUtilizationByUserData(reportInfo.startTime, reportInfo.endTime, reportInfo.serverGroupId, reportInfo.serverId, out userData1, out userData2, out userData3, out userData4);

            m_dailyUsersBindingSource.DataSource             = userData1;
            m_dayOfWeekUsersBindingSource.DataSource         = userData2;
            m_hourOfDayUsersBindingSource.DataSource         = userData3;
            // The summary comes back as a single object, so it is wrapped in a one-element array
            // to give the report a list to bind.
            m_usageSummaryBindingSource.DataSource           = new RptSystemUserUsageSummary[] { userData4 };
            
            string systemName = "DallaDex Enterprise";
            // A server id takes precedence over a group id, and with both at zero or below the
            // title keeps the enterprise default. For example, serverId 0 and serverGroupId 5
            // gives "DallaDex Server Group - " followed by that group's name.
            if(reportInfo.serverId>0 )
            {
                Server svr = Session.GetServer(reportInfo.serverId);
                systemName = "DallaDex Server - "+svr.name;
            }
            else if( reportInfo.serverGroupId >0)
            {
                ServerGroup svrGrp = Session.GetServerGroup(reportInfo.serverGroupId);
                systemName = "DallaDex Server Group - "+svrGrp.name;
            }
            
            // These parameter names have to match the parameters declared in the RDLC layout.
            ReportParameter rptParam1 = new ReportParameter("SystemName",systemName);
            ReportParameter rptParam2 = new ReportParameter("ReportPeriod", this.ReportPeriodString);
            Viewer.LocalReport.SetParameters(new ReportParameter[] { rptParam1, rptParam2 });

        }
    }
}
