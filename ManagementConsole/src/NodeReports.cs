/*
 * Container scope node for saved reports. It shows them in a single-select ViewReportList view and
 * adds a "NewReport" action that runs the report wizard. Its children are NodeReport objects
 * created by ReportInfo.NewReportNode, both when the wizard finishes and when the Reports property
 * is set. Reading Reports maps each child's display name to its ReportInfo, which is what
 * NodeReport.OnRename uses to detect name clashes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;
using System.Text;

namespace ManagementConsole
{
	public class NodeReports : ScopeItemNode
	{
		public NodeReports() : base()
		{
			DisplayName = MCResourceManager.TheManager.GetString("reports");
			ImageIndex = (int)DallaDexImageIndex.ReportContainer;
			SelectedImageIndex = (int)DallaDexImageIndex.ReportContainer;
			
			//
			// Setup Action Pane items
			//
			string newReport = MCResourceManager.TheManager.GetString("new_report");
			string newReportDesc = MCResourceManager.TheManager.GetString("create_report");

			// The tag "NewReport" must match the case in OnSyncAction.
			ActionsPaneItems.Add(new SyncAction(newReport, newReportDesc,
				-1,/*no image available*/ "NewReport"));

			// Setup the list view
			//
			MmcListViewDescription viewListView = new MmcListViewDescription();
			viewListView.DisplayName = DisplayName;
			viewListView.ViewType = typeof(ViewReportList);
			viewListView.Options = MmcListViewOptions.SingleSelect;
			ViewDescriptions.Add(viewListView);
			ViewDescriptions.DefaultIndex = 0;
		}

		#region Actions
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch((string)action.Tag)
			{
				case "NewReport" :
					NewReport();
					break;
				default :
					break;
			}
		}
		#endregion Actions

		// Open new report dailog
		//
		protected void NewReport()
		{
			try
			{
				ReportInfo reportInfo = new ReportInfo();

				// The wizard gets the current child display names through existingReports.
				ArrayList existingReports = new ArrayList(Children.Count);
				foreach (ScopeNode n in Children)
				{
					existingReports.Add(n.DisplayName);
				}

				using (ManagementConsole.Reports.fmReportWizard wizard = 
				new ManagementConsole.Reports.fmReportWizard(Session, reportInfo))
				{
					wizard.existingReports = existingReports;

					DialogResult r = SnapIn.Console.ShowDialog(wizard);
					if (r == DialogResult.OK)
					{
						// ReportInfo supplies the node, so it decides which NodeReport subclass is
						// added.
						NodeReport newReport = reportInfo.NewReportNode;
						Children.Add(newReport);
					}
				}
			}
			catch (Exception e)
			{
				// Any failure is shown as the full exception text.
				MessageManager.DisplayError(SnapIn.Console, e.ToString());
			}
	    }

		/// <summary>
		/// Reading builds a new map on each call; setting adds nodes from a map of ReportInfo
		/// values.
		/// </summary>
		public Hashtable Reports
		{
			get
			{
				Hashtable rslt = new Hashtable();
				// The cast throws if a child is not a NodeReport, and Hashtable.Add throws
				// ArgumentException if two children share a display name.
				foreach (NodeReport n in this.Children)
				{
					rslt.Add(n.DisplayName, n.reportInfo);
				}
				return rslt;
			}
			set
			{
				Hashtable reports = (Hashtable) value;
				// The setter only appends nodes and never clears existing children; a null or
				// empty map does nothing.
				if (null != reports && 0 < reports.Count)
				{
					NodeReport node;
					foreach(DictionaryEntry pair in reports)
					{
						node = ((ReportInfo)pair.Value).NewReportNode;
						Children.Add(node);
					}
				}
			}
		}
	}
}
