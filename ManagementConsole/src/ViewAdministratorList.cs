using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
    public class ViewAdministratorList : ListViewBase {
        public ViewAdministratorList() {
        }

        protected override void OnInitialize(AsyncStatus status) {
            base.OnInitialize(status);

            // Sets the standard verbs for the view
            SelectionData.EnabledStandardVerbs = StandardVerbs.Properties;
        }

        /// <summary>
        /// Returns ResultNode column headers values for a selected tree nodes
        /// </summary>
        /// <returns>Column header values</returns>
        protected override string[] GetColumnHeaders()
        {
            return MCResourceManager.TheManager.GetAccountAuthorityColumnHeaders();
        }

        /// <summary>
        /// Displays actions and menu items on ActionPane for a selected tree node.
        /// </summary>
        /// <param name="status"> represents the status of Async operation </param>
        /// 
        protected override void OnSelectionChanged(SyncStatus status)
        {
            // Actions are cleared on every selection change so that items from the previous
            // selection never linger.
            SelectionData.ActionsPaneItems.Clear();

            // if no nodes are selected, clear all actions
            if (SelectedNodes.Count == 0)
            {
                SelectionData.Clear();
            }
            else
            {
                // determine multi-select status
                bool fMultiSelect = (SelectedNodes.Count > 1);

                // update the selection data with all result nodes
                SelectionData.Update(SelectedNodes, fMultiSelect, null, null);

                // if not multi-select, set the selected result data
                if (!fMultiSelect)
                {
                    SelectionData.EnabledStandardVerbs |= StandardVerbs.Delete;
                }
            }
        }


        protected override void OnDelete(SyncStatus status)
        {
            try
            {
                // check for multiple nodes
                if (SelectedNodes.Count == 1)
                {
                    // check if this is the last user account in the authority group.  Since we need one user in each authority group we wont allow
                    // them to delete the last account in a group
                    if (ResultNodes.Count == 1)
                    {
                        // display an error message
                        throw new MCException(MCErrorCodes.CannotDeleteLastAdminGroup);
                    }

                    // get the selected node
                    NodeAdministrator admin = SelectedNodes[0] as NodeAdministrator;

                    // delete the selected node.
                    admin.OnDelete();
                }
            }
            catch (MCException e)
            {
                MessageManager.DisplayError(SnapIn.Console, e);
            }
            catch (Exception e)
            {
                // Any other failure is wrapped in an MCException so the user sees an error dialog
                // instead of an unhandled exception.
                MessageManager.DisplayError(SnapIn.Console, new MCException(e));
            }
        }

        protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
        {
            // Every change notification rebuilds the whole list, so additions and deletions both
            // show up.
            RefreshView();
        }
    }
}
