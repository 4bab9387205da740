/*
 * Report node that loads the embedded test.rdlc and fills its one dataset with the session's
 * managed application list, plus a fixed "title" parameter. InitReport registers a BindingSource
 * under the dataset name. LoadReportData looks that source up again by the same name and swaps in
 * the real list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeReportAppConfig : NodeReport
	{
		public NodeReportAppConfig(ReportInfo reportInfo) :
		base(reportInfo)
		{
		}

		protected override void InitReport()
		{
			Viewer.LocalReport.ReportEmbeddedResource =
			"ManagementConsole.Reports.test.rdlc";

			// The ReportDataSource name must match the dataset name in the RDLC; binding to the
			// type first gives the report a schema before any rows exist.
			ReportDataSource source = new ReportDataSource();
			BindingSource appListSource = new BindingSource();
			source.Name = "DallaDex_Management_BusinessObjects_ManagedAppSummary";
			source.Value = appListSource;
			Viewer.LocalReport.DataSources.Add(source);
			appListSource.DataSource =
			typeof(DallaDex.Management.BusinessObjects.ManagedAppSummary);
		}

		protected override void LoadReportData()
		{
			RptAppUsageDetails[] appUsageDetails = null;
			RptAppDailySessions[] appDailySessions = null;

			Session.GetApplicationUtilizationData(287,
			new DateTime(2006, 1, 1), new DateTime(2006, 2, 1),
			out appDailySessions, out appUsageDetails);

			System.Collections.ICollection appList =
			Session.GetManagedAppList(false).Values;

			// Relies on InitReport having added a source with this exact name.
			BindingSource appListSource = Viewer.LocalReport.DataSources[
			"DallaDex_Management_BusinessObjects_ManagedAppSummary"].Value as BindingSource;
			// The hashtable's values are bound in no fixed order.
			appListSource.DataSource = appList;

			ReportParameter t = new ReportParameter("title", "Demo Report Title -- List of Applications");

			Viewer.LocalReport.SetParameters(new ReportParameter[] {t});
		}
	}
}
