/*
 * System errors report over the ReportInfo's time range. InitReport registers one error dataset
 * through a field-held BindingSource bound to the RptSystemError type. LoadReportData fetches the
 * errors for startTime to endTime, binds them and sets the ReportPeriod parameter.
 */
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeReportSystemErrors : NodeReport
	{
		private BindingSource m_errorsBindingSource;

		public NodeReportSystemErrors(ReportInfo reportInfo) :
		base(reportInfo)
		{
		}

		protected override void InitReport()
		{
			Viewer.LocalReport.ReportEmbeddedResource =
			"ManagementConsole.Reports.RptSystemErrors.rdlc";

			ReportDataSource source = new ReportDataSource();
			// System errors from binding source
			//
			m_errorsBindingSource = new BindingSource();
			// The source name must match the dataset in RptSystemErrors.rdlc.
			source.Name = "DallaDex_Management_BusinessObjects_RptSystemError";
			source.Value = m_errorsBindingSource;
			m_errorsBindingSource.DataSource =
			typeof(DallaDex.Management.BusinessObjects.RptSystemError);
			Viewer.LocalReport.DataSources.Add(source);
		}

		protected override void LoadReportData()
		{
			RptSystemError[] errors =
			Session.GetSystemErrorsData(reportInfo.startTime, reportInfo.endTime);

			// This replaces the type binding with the fetched rows; a null result binds no rows.
			m_errorsBindingSource.DataSource = errors;

			ReportParameter t = new ReportParameter("ReportPeriod", ReportPeriodString);

			Viewer.LocalReport.SetParameters(new ReportParameter[] { t });
		}
	}
}
