/*
 * Application utilization report for one application over the ReportInfo's time range. InitReport
 * registers two datasets, daily sessions and usage details, each through a BindingSource that is
 * kept in a field and first bound to its element type. LoadReportData fetches both arrays in one
 * session call and swaps them into those binding sources. It then sets three report parameters
 * from the application's summary and ReportPeriodString.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
    public class NodeReportAppUtil : NodeReport
    {
        /// <summary>
        /// Kept in fields so LoadReportData can replace the data without looking the sources up by
        /// name.
        /// </summary>
        private BindingSource m_appDailySessionsBindingSource;
        private BindingSource m_appUsageDetailsBindingSource;

        public NodeReportAppUtil(ReportInfo reportInfo) :
            base(reportInfo)
        {
        }

        protected override void InitReport()
        {
            Viewer.LocalReport.ReportEmbeddedResource =
                "ManagementConsole.Reports.RptApplicationUtilization.rdlc";

            ReportDataSource source = null;

            // Application usage data source
            //
            source = new ReportDataSource();
            m_appDailySessionsBindingSource = new BindingSource();
            // Both source names must match the datasets in RptApplicationUtilization.rdlc.
            source.Name = "DallaDex_Management_BusinessObjects_RptAppDailySessions";
            source.Value = m_appDailySessionsBindingSource;
            Viewer.LocalReport.DataSources.Add(source);
            m_appDailySessionsBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptAppDailySessions);

            // Session statistics data source
            //
            source = new ReportDataSource();
            m_appUsageDetailsBindingSource = new BindingSource();
            source.Name = "DallaDex_Management_BusinessObjects_RptAppUsageDetails";
            source.Value = m_appUsageDetailsBindingSource;
            Viewer.LocalReport.DataSources.Add(source);
            m_appUsageDetailsBindingSource.DataSource =
                typeof(DallaDex.Management.BusinessObjects.RptAppUsageDetails);
        }

        protected override void LoadReportData()
        {
            RptAppUsageDetails[] appUsageDetails = null;
            RptAppDailySessions[] appDailySessions = null;

            // One call fills both arrays from reportInfo.appId, startTime and endTime.
            Session.GetApplicationUtilizationData(reportInfo.appId, reportInfo.startTime, reportInfo.endTime, out appDailySessions, out appUsageDetails); m_appDailySessionsBindingSource.DataSource = appDailySessions;
            m_appUsageDetailsBindingSource.DataSource = appUsageDetails;

            // A second lookup by the same appId supplies the name, version and package; a name of
            // "Editor" with version "2.0" gives an AppNameVersion of "Editor 2.0".
            ManagedAppSummary app = Session.GetManagedAppSummary(reportInfo.appId);
			ReportParameter t;
            t = new ReportParameter("AppNameVersion", app.name+ " " + app.version);

			ReportParameter p;
            p = new ReportParameter("PackageName", app.package);

			ReportParameter d;
            d = new ReportParameter("ReportPeriod", ReportPeriodString);

            // The parameter names must match those declared in the RDLC; all three are set in one
            // call.
            Viewer.LocalReport.SetParameters(new ReportParameter[] { t, p, d });
        }
    }
}
