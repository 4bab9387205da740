/*
 * Lists report nodes in an MMC list view with three fixed English column headers. A selection
 * change only clears the actions pane and updates the selection data. This view enables no
 * standard verbs itself, and any change on the scope node reloads the list.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
    public class ViewReportList : ListViewBase
    {


        public ViewReportList()
        {
        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            base.SelectionData.ActionsPaneItems.Clear();

            if (this.SelectedNodes.Count == 0)
            {
                SelectionData.Clear();
            }
            else
            {

                bool multiSelect         = (SelectedNodes.Count > 1);

                SelectionData.Update(
                    SelectedNodes,
                    multiSelect, null, null);
            }

            return;


        }

        protected override String[] GetColumnHeaders()
        {
			// Unlike the provider and server lists, these headers are built here rather than taken
			// from the resource manager.
			String[] headers = new string[3];

			headers[0] = "Report Name";
			headers[1] = "Report Type";
			headers[2] = "Period Type";

			return headers;
        }
        protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
        {
            RefreshView();
        }


    }
}
