/*
 * Base scope node for one saved report. It holds a ReportInfo, shows the report's type and period
 * as sub-item columns, allows Delete and Rename, and hosts an MCReportViewer form view.
 * OnReportViewerInit stores the viewer, adds a "Run Report..." action once and calls the
 * InitReport hook. RunReport shows a wizard over this node; on OK it calls the LoadReportData hook
 * and then refreshes the viewer. Subclasses fill in both hooks and can use ReportPeriodString for
 * their period parameter.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using Microsoft.Reporting.WinForms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.Reports;

namespace ManagementConsole
{
	public class NodeReport : ScopeItemNode
	{
		private ReportInfo m_reportInfo;
		/// <summary>
		/// Null until OnReportViewerInit runs; subclass InitReport and LoadReportData dereference
		/// it.
		/// </summary>
		private MCReportViewer m_viewer;

		protected MCReportViewer Viewer 
		{
			get { return m_viewer;}
			set {m_viewer = value;}
		}

		public ReportInfo reportInfo
		{
			get { return m_reportInfo;}
		}

		public NodeReport(ReportInfo reportInfo) : base(true)
		{
			m_reportInfo = reportInfo;

			DisplayName = reportInfo.name;
			ImageIndex = (int)DallaDexImageIndex.Report;
			SelectedImageIndex = (int)DallaDexImageIndex.Report;

			// The sub-items for columns 1 and 2 are computed once here from m_reportInfo.
			ResultItemNode.AddSubItemDisplayName(this, GetColumnData(1));
			ResultItemNode.AddSubItemDisplayName(this, GetColumnData(2));

			EnabledStandardVerbs = StandardVerbs.Delete | StandardVerbs.Rename;

			// Setup the report view
			//
			FormViewDescription t = new FormViewDescription();
			t.DisplayName = DisplayName;
			t.ViewType = typeof(ViewReportForm);
			t.ControlType = typeof(MCReportViewer);

			this.ViewDescriptions.Add(t);
			this.ViewDescriptions.DefaultIndex = 0;	
		}

		/// <summary>
		/// Column 0 is the node name, 1 the report type label and 2 the period label. An unmatched
		/// type, period or column gives "", so a type of SystemError yields "System Error" and a
		/// column of 3 yields "".
		/// </summary>
		protected string GetColumnData(int nCol)
		{
			switch(nCol)
			{
				case 0:
					return this.DisplayName;
				case 1:
					if (ReportType.ApplicationUtilization == m_reportInfo.type)
						return "Application Utilization";
					if (ReportType.LicenseCompliance == m_reportInfo.type)
						return "License Compliance";
					if (ReportType.SoftwareAudit == m_reportInfo.type)
						return "Software Audit";
					if (ReportType.SystemUtilization == m_reportInfo.type)
						return "System Utilization";
					if (ReportType.UserGroupActivity == m_reportInfo.type)
						return "User Group Activity";
					if (ReportType.SystemError == m_reportInfo.type)
						return "System Error";
					if (ReportType.ApplicationConfiguration == m_reportInfo.type)
						return "User/Group Configuration";
					return "";
				case 2:
					if (ReportPeriod.Daily == m_reportInfo.period)
						return "Daily";
					if (ReportPeriod.Weekly == m_reportInfo.period)
						return "Weekly";
					if (ReportPeriod.Monthly == m_reportInfo.period)
						return "Monthly";
					return "";
			}
			return "";
		}

		#region Actions
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch((string)action.Tag)
			{
				case "RunReport" :
					RunReport();
					break;
				default :
					break;
			}
		}
		#endregion Actions

		// Open run report dialog
		//
		protected void RunReport()
		{
			try 
			{
				Wizard wizard = new Reports.fmRunReportWizard(Session, this);

				DialogResult r = SnapIn.Console.ShowDialog(wizard);
				// The wizard is disposed before its result is checked, since only r is needed
				// afterwards.
				wizard.Dispose();
				if (r == DialogResult.OK)
				{
					// Data is loaded before RefreshReport so the viewer renders the new rows and
					// parameters.
					LoadReportData();
					Viewer.RefreshReport();
				}
			}
			catch (MCException e)
			{
				MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
		}
		public void OnReportViewerInit(MCReportViewer viewer)
		{
			// The action is added only while the pane is empty, so calling this again for a new
			// viewer does not duplicate it.
			if (0 == ActionsPaneItems.Count)
			{
				SyncAction newVerb = new SyncAction("Run Report...", "Run the report",
					-1,/*no image*/ "RunReport");
				ActionsPaneItems.Add(newVerb);
			}
			// Viewer must be set before InitReport, because subclasses configure
			// Viewer.LocalReport there.
			Viewer = viewer;

			this.InitReport();
		}

		// The following methods are to be overridden by the descendants
		//
		protected virtual void OnSubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
		}

		/// <summary>
		/// The default hooks do nothing, so a subclass that overrides neither shows an empty
		/// viewer.
		/// </summary>
		protected virtual void InitReport()
		{
		}

		protected virtual void LoadReportData()
		{
		}

		protected void PrintReport()
		{
		}

		protected void ExportReport()
		{
		}

		protected override void OnDelete(SyncStatus status)
		{
			try
			{
				// Only removes this node from its parent's children; errors are shown, not
				// rethrown.
				Parent.Children.Remove(this);
			}
			catch (MCException e)
			{
				MessageManager.DisplayError(e);
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(new MCException(e));
			}
		}

		protected override void OnRename(string newName, SyncStatus status)
		{
			// Blank names are ignored without any message.
			if (ManagementSession.IsBlankName(newName))
				return;

			// Reports is keyed by display name and includes this node's own name, so renaming to
			// the current name is also reported as in use.
			NodeReports parentNode = Parent as NodeReports;
			Hashtable reports = parentNode.Reports;

			if (reports.Contains(newName))
			{
				MessageManager.DisplayError(SnapIn.Console, "The report name is already in use");
				return;
			}

			// Both the stored info and the shown name change; the sub-item columns set in the
			// constructor are not recomputed.
			m_reportInfo.name = newName;
			DisplayName = newName;
		}

		protected string ReportPeriodString
		{
			get
			{
				// ts.Days counts whole days only. One day gives "Daily Report for"; 0 or 2 to 5
				// days give "Daily Report Starting"; 6 to 24 give Weekly, so Mar 1 to Mar 8 (7
				// days) is "Weekly Report Starting"; 25 to 299 give Monthly; 300 or more give
				// Yearly.
				TimeSpan ts = reportInfo.endTime - reportInfo.startTime;
				int nDays = ts.Days;
				if (nDays == 1)
					return "Daily Report for " + reportInfo.startTime.ToLongDateString();
				else if (nDays < 6)
					return "Daily Report Starting " + reportInfo.startTime.ToLongDateString();
				else if (nDays < 25)
					return "Weekly Report Starting " + reportInfo.startTime.ToLongDateString();
				else if (nDays < 300)
					return "Monthly Report Starting " + reportInfo.startTime.ToLongDateString();
				else
					return "Yearly Report Starting " + reportInfo.startTime.ToLongDateString();
			}
		}
	}
}
