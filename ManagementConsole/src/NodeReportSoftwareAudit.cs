/*
 * Software audit report over the ReportInfo's time range. InitReport registers one usage-details
 * dataset through a BindingSource held in a field. LoadReportData fetches the audit rows, writes a
 * readable appDisplayName into each row from the managed application map, then binds the rows and
 * sets the ReportPeriod parameter.
 */
using System.Collections;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeReportSoftwareAudit : NodeReport
	{
		private BindingSource m_managedAppSummaryBindingSource;
		private BindingSource m_appUsageDetailsBindingSource;

		public NodeReportSoftwareAudit(ReportInfo reportInfo) :
		base(reportInfo)
		{
		}

		protected override void InitReport()
		{
			Viewer.LocalReport.ReportEmbeddedResource =
				"ManagementConsole.Reports.RptSoftwareAudit.rdlc";

			ReportDataSource source = new ReportDataSource();
			// AppL usage data from binding source
			//
			m_appUsageDetailsBindingSource = new BindingSource();
			// The source name must match the dataset in RptSoftwareAudit.rdlc.
			source.Name = "DallaDex_Management_BusinessObjects_RptAppUsageDetails";
			source.Value = m_appUsageDetailsBindingSource;
			m_appUsageDetailsBindingSource.DataSource =
				typeof(DallaDex.Management.BusinessObjects.RptAppUsageDetails);
			Viewer.LocalReport.DataSources.Add(source);
		}

		protected override void LoadReportData()
		{
			RptAppUsageDetails[] appUsageDetails =
				Session.GetSoftwareAuditData(reportInfo.startTime, reportInfo.endTime);

			// Keyed by application ID; a Hashtable lookup yields null for a missing key, and the
			// boxed key type must equal the map's key type for a match.
			Hashtable managedAppMap = Session.GetManagedAppList(false);
			// Modify the displayName
			//
			if (null != appUsageDetails)
			{
				ManagedAppSummary managedApp;
				foreach (RptAppUsageDetails appUsage in appUsageDetails)
				{
					managedApp = managedAppMap[appUsage.appId] as ManagedAppSummary;
					if (null == managedApp)
					{
						// IDs not in the map still get a label, for example "Application with ID:
						// 42".
						appUsage.appDisplayName = "Application with ID: " + appUsage.appId;
						continue;
					}
					// For name "Editor", version "2.0" and package "Tools" this gives "Editor 2.0
					// (Tools)".
					appUsage.appDisplayName =
						managedApp.name + ' ' + managedApp.version + " (" + managedApp.package + ")";
				}
			}
			// A null result binds null, leaving the dataset with no rows.
			m_appUsageDetailsBindingSource.DataSource = appUsageDetails;

			ReportParameter t = new ReportParameter("ReportPeriod", ReportPeriodString);

			Viewer.LocalReport.SetParameters(new ReportParameter[] { t });
		}
	}
}
