/*
 * System utilization by session report for the ReportInfo's time range, optionally narrowed to a
 * server group or a single server. InitReport registers four datasets (daily, day-of-week,
 * hour-of-day and a usage summary), each through its own BindingSource held in a field and first
 * bound to its element type. LoadReportData fills all four from one session call and swaps the
 * results into those sources. It then builds a SystemName parameter from the server or group and
 * sets it together with ReportPeriod.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
    public class NodeReportSysUtilBySession : NodeReport
    {
        /// <summary>
        /// One binding source for each dataset in RptSystemUtilizationBySession.rdlc, created in
        /// InitReport and refilled by every LoadReportData.
        /// </summary>
        private BindingSource m_dailySessionsBindingSource;
        private BindingSource m_dayOfWeekSessionsBindingSource;
        private BindingSource m_hourOfDaySessionsBindingSource;
        private BindingSource m_usageSummaryBindingSource;

        public NodeReportSysUtilBySession(ReportInfo reportInfo) :
            base(reportInfo)
        {
        }

        protected override void InitReport()
        {
            Viewer.LocalReport.ReportEmbeddedResource =
                "ManagementConsole.Reports.RptSystemUtilizationBySession.rdlc";

            ReportDataSource source = new ReportDataSource();
            // Daily Sessions from binding source
            //
            m_dailySessionsBindingSource = new BindingSource();
            // Each source name must match its RDLC dataset name exactly; the type binding gives
            // the schema before any rows are loaded.
            source.Name = "DallaDex_Management_BusinessObjects_RptSystemDailySessions";
            source.Value = m_dailySessionsBindingSource;
            m_dailySessionsBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptSystemDailySessions);
            Viewer.LocalReport.DataSources.Add(source);

            // Day of Week Sessions from binding source
            //
            source = new ReportDataSource();
            m_dayOfWeekSessionsBindingSource = new BindingSource();
            source.Name = "DallaDex_Management_BusinessObjects_RptSystemDayOfWeekSessions";
            source.Value = m_dayOfWeekSessionsBindingSource;
            m_dayOfWeekSessionsBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptSystemDayOfWeekSessions);
            Viewer.LocalReport.DataSources.Add(source);

            // Hour of Day Sessions from binding source
            //
            source = new ReportDataSource();
            m_hourOfDaySessionsBindingSource = new BindingSource();
            source.Name = "DallaDex_Management_BusinessObjects_RptSystemHourOfDaySessions";
            source.Value = m_hourOfDaySessionsBindingSource;
            m_hourOfDaySessionsBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptSystemHourOfDaySessions);
            Viewer.LocalReport.DataSources.Add(source);

            // Session Usage Summary from binding source
            //
            source = new ReportDataSource();
            m_usageSummaryBindingSource = new BindingSource();
            source.Name = "DallaDex_Management_BusinessObjects_RptSystemSessionUsageSummary";
            source.Value = m_usageSummaryBindingSource;
            m_usageSummaryBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptSystemSessionUsageSummary);
            Viewer.LocalReport.DataSources.Add(source);
        }

        protected override void LoadReportData()
        {
            RptSystemDailySessions[] dailySessions = null;
            RptSystemDayOfWeekSessions[] dayOfWeekSessions = null;
            RptSystemHourOfDaySessions[] hourOfDaySessions = null;
            RptSystemSessionUsageSummary usageSummary = null;

            // One session call fills all four outputs; serverGroupId and serverId narrow the data
            // to that group or server.
            Session.GetSystemUtilizationBySessionData(
                reportInfo.startTime, reportInfo.endTime,
                reportInfo.serverGroupId, reportInfo.serverId,
                out dailySessions, out dayOfWeekSessions,
                out hourOfDaySessions, out usageSummary);

            m_dailySessionsBindingSource.DataSource = dailySessions;
            m_dayOfWeekSessionsBindingSource.DataSource = dayOfWeekSessions;
            m_hourOfDaySessionsBindingSource.DataSource = hourOfDaySessions;
            // The summary is a single object, so it is wrapped in a one-element array to give the
            // binding source a list, which shows as one row.
            m_usageSummaryBindingSource.DataSource =
                new RptSystemSessionUsageSummary[] { usageSummary };

            // Report parameters...
            string systemName = "DallaDex Enterprise";
            // The server takes priority over the group. A serverId of 5 gives that server's name
            // whatever the group; a serverId of 0 with a serverGroupId of 3 gives the group's
            // name; if both are 0 or less, the default label stays.
            if (reportInfo.serverId > 0)
            {
                DallaDex.Management.BusinessObjects.Server server = 
                	Session.GetServer(reportInfo.serverId); 
                systemName = "DallaDex Server - " + server.name;
            }
            else if (reportInfo.serverGroupId > 0)
            {
                ServerGroup serverGroup = Session.GetServerGroup(reportInfo.serverGroupId);
                systemName = "DallaDex Server Group - " + serverGroup.name;
            }
            ReportParameter t = new ReportParameter("SystemName", systemName);
            ReportParameter p = new ReportParameter("ReportPeriod", ReportPeriodString);

            // Both names must match parameters declared in the RDLC.
            Viewer.LocalReport.SetParameters(new ReportParameter[] { t, p });
        }
    }
}
