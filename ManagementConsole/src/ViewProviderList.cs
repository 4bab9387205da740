/*
 * Shows provider nodes in an MMC list view and passes user actions on them to the selected
 * NodeProvider. Each selection change rebuilds the selection data and enables Delete, Properties
 * and Rename. The matching OnDelete, OnRename and OnAddPropertyPages overrides cast the first
 * selected node and call the same-named method on it, so nodes in this list must be NodeProvider
 * instances.
 */
using System;
using Microsoft.ManagementConsole;


namespace ManagementConsole
{
    public class ViewProviderList : ListViewBase
    {

        public ViewProviderList()
            
        {
        }

        protected override void OnInitialize(Microsoft.ManagementConsole.AsyncStatus status)
        {
            base.OnInitialize (status);

        }

        protected override void OnSelectionChanged(SyncStatus status)
        {
            // Cleared first so that items from the previous selection do not carry over; nothing
            // is added back in this view.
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

                SelectionData.EnabledStandardVerbs = 
                    StandardVerbs.Delete | StandardVerbs.Properties 
                    | StandardVerbs.Rename ;
            }

            return;


        }

    


        protected override String[] GetColumnHeaders()
        {
            return MCResourceManager.TheManager.GetProviderColumnHeaders();
        }

        protected override void OnDelete(SyncStatus status)
        {
            // Acts only when exactly one node is selected; with several selected, the delete
            // request is not passed on.
            if (SelectedNodes.Count == 1)
            {

                NodeProvider provider = SelectedNodes[0] as NodeProvider;
                provider.OnDelete();
                
            }
        }

        protected override void OnAddPropertyPages(
            PropertyPageCollection propertyPageCollection)
        {
            // Errors raised while building the pages are shown to the user rather than passed to
            // MMC, and any other exception is wrapped in an MCException so both go through the
            // same display call.
            try
            {
                
                    if (SelectedNodes.Count == 1)
                    {
                        NodeProvider provider = SelectedNodes[0] as NodeProvider;
                        provider.OnAddPropertyPages(propertyPageCollection);

                    }
            }
            catch(MCException mcex)
            {
                MessageManager.DisplayError(SnapIn.Console, mcex);
            }
            catch (System.Exception ex)
            {

                MessageManager.DisplayError(SnapIn.Console, new MCException(ex));
            }
        }

    
        

        protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
        {
            // Any change on the scope node reloads the whole list rather than updating single
            // rows.
            RefreshView();
        }

        protected override void OnRename (String newText, SyncStatus status)
        {
			// The first selected node is taken as the one being renamed.
			NodeProvider provider  = SelectedNodes[0] as NodeProvider;
			provider.OnRename (newText);
        }

    }
    
}
