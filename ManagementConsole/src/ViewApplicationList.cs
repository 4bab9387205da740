/*
 * Shows the applications under an application-group scope node in an MMC result pane and handles
 * the user's commands on them. Each selection change rebuilds the actions pane and enabled verbs.
 * Delete, Rename, Properties and the Move/Copy/Duplicate actions go to the selected
 * NodeApplication when one node is selected. For several nodes they go to Session or to the parent
 * NodeApplicationGroup instead. OnViewChange keeps ResultNodes in step with string-typed
 * notifications from the scope tree. The action tags added in OnSelectionChanged must match the
 * case labels in OnSyncSelectionAction.
 */
namespace ManagementConsole
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.ManagementConsole;
    using DallaDex.Management.BusinessObjects;

    /// <summary>
    /// Provides a list of applications somewhere within the tree hierarchy.
    /// </summary>
    public class ViewApplicationList : ListViewBase
    {
        /// <summary>
        /// Initializes a new instance of the ViewApplicationList class.
        /// </summary>
        public ViewApplicationList()
        {
        }

        /// <summary>
        /// Handles the initialization of the view.
        /// </summary>
        /// <param name="status"></param>
        protected override void OnInitialize(AsyncStatus status)
        {
            base.OnInitialize(status);

            // Enable pre-defined verb menu support for List and detail views.
            // This is not supported by the taskpad view.
            SelectionData.EnabledStandardVerbs = StandardVerbs.Delete
                | StandardVerbs.Rename;

            // The count is read once and progress is reported one-based, so three nodes report 1
            // of 3, 2 of 3 and 3 of 3.
            int count = ResultNodes.Count;
            for (int ii = 0; ii < count; ii++)
            {
                status.ReportProgress(ii + 1, ResultNodes.Count, "Updating icons...");
                NodeApplication application = ResultNodes[ii] as NodeApplication;
                application.UpdateIcons(false);
            }
        }

        /// <summary>
        /// Refreshes the icons of the NodeApplication entries in the list and passes over any other
        /// node type. OnViewChange calls it for a "RefreshIcons" notification.
        /// </summary>
        public void RefreshViewIcons()
        {
            int count = ResultNodes.Count;
            for (int ii = 0; ii < count; ii++)
            {
                Node node = ResultNodes[ii];
                if (node is NodeApplication)
                {
                    ((NodeApplication) node).UpdateIcons(false);
                }
            } // For
        } // RefreshViewIcons

        protected override string[] GetColumnHeaders()
        {
            // The header text comes from the shared resource manager rather than being written out
            // here.
            return MCResourceManager.TheManager.GetApplicationColumnHeaders();
        }

        /// <summary>
        /// Handles the SelectionChange event of the result pane from ViewControllerExtension.OnSelect.
        /// </summary>
        /// <param name="status"></param>
        protected override void OnSelectionChanged(Microsoft.ManagementConsole.SyncStatus status)
        {
            // Update the verbs and actions based on the selected nodes.
            SelectionData.ActionsPaneItems.Clear();

            // An empty selection clears all selection data, so no verbs or actions remain from the
            // previous selection.
            if (SelectedNodes.Count == 0)
            {
                SelectionData.Clear();
            }
            else
            {
                // With more than one node, verbs and actions come from what all selected nodes
                // share, so a verb one node refuses is not offered for the group.
                bool multiselect = (SelectedNodes.Count > 1);

                // When multiple nodes are selected SelectionData.Update uses
                // an intersection of the nodes when calling 
                // INodeCallback::OnSelect to determine available verbs and actions.
                SelectionData.Update(SelectedNodes, multiselect, null/*resultsViewGuid*/, null/*sharedData*/);

                // Move and Copy are offered for any non-empty selection. Their tags "Move" and
                // "Copy" are the keys OnSyncSelectionAction switches on, and -1 is passed as the
                // image index.
                string actionText = MCResourceManager.TheManager.GetString("move");
                string statusText = MCResourceManager.TheManager.GetString("move_status");
                SelectionData.ActionsPaneItems.Add(new SyncAction(actionText, statusText, -1, "Move"));
                actionText = MCResourceManager.TheManager.GetString("copy");
                statusText = MCResourceManager.TheManager.GetString("copy_status");
                SelectionData.ActionsPaneItems.Add(new SyncAction(actionText, statusText, -1, "Copy"));

                // Add duplicate only if 1 node is selected, and is a result node.
                // Result nodes cannot contain children.
                SelectionData.EnabledStandardVerbs = StandardVerbs.Delete
                | StandardVerbs.Rename;
                // Only a single selected ResultNode gets the Properties verb and a Duplicate
                // action. A multi-selection keeps just Delete and Rename.
                if (!multiselect && SelectedNodes[0] is ResultNode)
                {
                    SelectionData.EnabledStandardVerbs |= StandardVerbs.Properties;
                    actionText = MCResourceManager.TheManager.GetString("duplicate");
                    statusText = actionText;
                    SelectionData.ActionsPaneItems.Add(new SyncAction(actionText, statusText, -1, "Duplicate"));
                }
            }
        } // OnSelectionChanged

        /// <summary>
        /// A single application deletes itself; any other selection is confirmed once here and then
        /// deleted node by node.
        /// </summary>
        protected override void OnDelete(SyncStatus status)
        {
            // A single selected application passes the deletion to the node itself, which handles its own
            // confirmation and removal.
            if (SelectedNodes.Count == 1 && SelectedNodes[0] is NodeApplication)
            {
                NodeApplication application = SelectedNodes[0] as NodeApplication;
                application.OnDelete();
            }
            else
            {
                // Determine if the selection contains groups or only applications.
                bool deleteApps = true;
                // One application group anywhere in the selection is enough to switch to the group
                // confirmation text.
                foreach (Node node in SelectedNodes)
                {
                    if (node is NodeApplicationGroup)
                    {
                        deleteApps = false;
                        break;
                    }
                }

                string confirmDelete = MCResourceManager.TheManager.GetString("confirm_del_app_group");
                if (deleteApps)
                    confirmDelete = MCResourceManager.TheManager.GetString("confirm_del_applications");
                // If the user declines the confirmation, nothing is deleted and no progress is
                // reported.
                if (!MessageManager.Confirm(SnapIn.Console, confirmDelete))
                    return;

                NodeApplication nodeApplication;
                NodeApplicationGroup nodeAppGroup;
                int completed = 0;

                int total = SelectedNodes.Count;
                foreach (Node node in SelectedNodes)
                {
                    // The counter is raised before the work so progress runs from 1 to total. For
                    // four selected nodes it reports 1 of 4 through 4 of 4.
                    completed++;

                    // An MCException for one node is displayed and the loop goes on with the
                    // remaining nodes. Exceptions of other types are not caught here.
                    try
                    {
                        if (node is NodeApplication)
                        {
                            status.ReportProgress(completed, total, "Deleting Application: " + node.DisplayName.TrimEnd());
                            nodeApplication = node as NodeApplication;
                            Session.DeleteManagedApp(nodeApplication.appID);
                            // Deleted applications leave the result list, while deleted groups are
                            // removed from the scope node's children at the next branch.
                            ResultNodes.Remove(nodeApplication);
                        }
                        else if (node is NodeApplicationGroup)
                        {
                            status.ReportProgress(completed, total, "Deleting Application Group: " + node.DisplayName.TrimEnd());
                            nodeAppGroup = node as NodeApplicationGroup;
                            Session.DeleteApplicationGroup(nodeAppGroup.appGroupID);
                            ScopeNode.Children.Remove(nodeAppGroup);
                        }
                    }
                    catch (MCException mcex)
                    {
                        MessageManager.DisplayError(SnapIn.Console, mcex);
                    }
                } // for each node
            }
        } // OnDelete

        protected override void OnRename(string newText, SyncStatus status)
        {
            // Rename is handed to the first selected node, which performs the change itself.
            NodeApplication nodeApplication = SelectedNodes[0] as NodeApplication;
            nodeApplication.OnRename(newText);
        } // OnRename
        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            try
            {
                // One selected node supplies its own pages. Otherwise the pages cover every
                // application in the selected groups and applications together.
                if (SelectedNodes.Count == 1)
                {
                    NodeApplication nodeApplication = SelectedNodes[0] as NodeApplication;
                    nodeApplication.OnAddPropertyPages(propertyPageCollection);
                }
                else
                {
                    // Group IDs and application IDs are kept in separate lists because
                    // GetAppSelection takes them as two separate arrays.
                    ArrayList groupList = new ArrayList();
                    ArrayList appList = new ArrayList();
                    foreach (Node node in SelectedNodes)
                    {
                        if (node is NodeApplication)
                        {
                            appList.Add(((NodeApplication) node).appID);
                        }
                        else if (node is NodeApplicationGroup)
                        {
                            groupList.Add(((NodeApplicationGroup) node).appGroupID);
                        }
                    }

                    // ToArray(typeof(int)) builds typed int arrays from the ArrayLists. The
                    // combined application set is then passed to the parent group, which builds
                    // the shared property pages.
                    ManagedApp[] applications = Session.GetAppSelection((int[]) groupList.ToArray(typeof(int)),
                        (int[]) appList.ToArray(typeof(int)), true);

                    NodeApplicationGroup parent = ScopeNode as NodeApplicationGroup;
                    parent.HandleApplicationSelectionPropertyPages(applications, propertyPageCollection);
                }
            }
            catch (MCException mcex)
            {
                MessageManager.DisplayError(SnapIn.Console, mcex);
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped in an MCException so it goes through the same
                // error display.
                MessageManager.DisplayError(SnapIn.Console, new MCException(ex));
            }
        } // OnAddPropertyPages

        protected override void OnSyncSelectionAction(SyncAction action, SyncStatus status)
        {
            NodeApplication nodeApplication;
            NodeApplicationGroup parent;
            // Cases are matched against the tags set in OnSelectionChanged; an unknown tag does
            // nothing.
            switch ((string) action.Tag)
            {
                case "Duplicate":
                    // Duplicate is only offered for a single selection, so the first selected node
                    // is the whole selection.
                    nodeApplication = SelectedNodes[0] as NodeApplication;
                    nodeApplication.DuplicateAppHandler();
                    break;
                case "Move":
                    if (SelectedNodes.Count == 1)
                    {
                        nodeApplication = SelectedNodes[0] as NodeApplication;
                        nodeApplication.MoveAppHandler();
                    }
                    else
                    {
                        // For several nodes, the parent group acts on the whole selection at once.
                        parent = ScopeNode as NodeApplicationGroup;
                        parent.MoveMultipleHandler(SelectedNodes);
                    }
                    break;
                case "Copy":
                    if (SelectedNodes.Count == 1)
                    {
                        nodeApplication = SelectedNodes[0] as NodeApplication;
                        nodeApplication.CopyAppHandler();
                    }
                    else
                    {
                        // As with Move, a multi-node Copy is handled by the parent group.
                        parent = ScopeNode as NodeApplicationGroup;
                        parent.CopyMultipleHandler(SelectedNodes);
                    }
                    break;
            }
        } // OnSyncSelectionAction


        /// <summary>
        /// Handles events sent from the tree to modify the result nodes.
        /// </summary>
        /// <param name="sender">The scope node that sent the message.</param>
        /// <param name="e">The data that has changed.</param>
        protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
        {
            NodeApplication application = null;

            // The notification type is a string that names the change; any unlisted type is
            // ignored.
            switch (e.Type)
            {
                case "Add":
                    // For "Add" and "Remove", e.Data carries the NodeApplication to insert or take
                    // out.
                    application = e.Data as NodeApplication;
                    ResultNodes.Add(application);
                    break;
                case "Remove":
                    application = e.Data as NodeApplication;
                    ResultNodes.Remove(application);
                    break;
                case "RefreshIcons":
                    RefreshViewIcons();
                    break;
                case "Refresh":
                    ManagedAppSummary[] apps = e.Data as ManagedAppSummary[];
                    // If e.Data is not an array of ManagedAppSummary, the list is left as it was
                    // rather than cleared.
                    if (apps == null)
                        break;
                    // The list is rebuilt from scratch, with one new node per summary whose parent
                    // is the current scope node.
                    ResultNodes.Clear();
                    foreach (ManagedAppSummary summary in apps)
                    {
                        application = new NodeApplication(ScopeNode as NodeApplicationGroup, summary.appId);
                        application.UpdateIcons(false);
                        ResultNodes.Add(application);
                    }
                    break;
                case "PropertyChange":
                    // Only a single selected application whose appID matches the changed
                    // ManagedApp is rebuilt. Any other property change leaves the list untouched.
                    if (SelectedNodes.Count != 1)
                        break;
                    application = SelectedNodes[0] as NodeApplication;
                    if (application == null)
                        break;
                    // not for the selected node.
                    if (application.appID != ((ManagedApp) e.Data).appId)
                        break;

                    // The index is read before Remove because removal shifts later entries. A node
                    // at position 2 is therefore reinserted at position 2.
                    int index = ResultNodes.IndexOf(application);
                    ResultNodes.Remove(application);
                    // A fresh node is built from the appID so it reflects the changed properties,
                    // and its icons are updated before it is inserted.
                    application = new NodeApplication(ScopeNode as NodeApplicationGroup, application.appID);
                    application.UpdateIcons(false);
                    ResultNodes.Insert(index, application);

                    // The replacement node asks to be selected so the selection and its actions
                    // follow the new instance.
                    application.SendSelectionRequest(true);
                    break;
            }
        }
    }
}
