/*
 * Shows server nodes in an MMC list view and passes delete, rename, property and duplicate actions
 * to the selected NodeServer. Delete and Properties are enabled once at initialization. On each
 * selection change the actions pane is cleared, and a single selected ResultNode also gets Rename
 * and a Duplicate action whose Tag string is matched in OnSyncSelectionAction. The handlers cast
 * the first selected node to NodeServer and call into it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
    public class ViewServerList : ListViewBase
    {


        public ViewServerList()
        {
        }

        protected override void OnInitialize(Microsoft.ManagementConsole.AsyncStatus status)
        {
            base.OnInitialize (status);
		    // Set once here; OnSelectionChanged adds Rename to these bits with |= instead of
		    // replacing them.
		    SelectionData.EnabledStandardVerbs = 
								    	StandardVerbs.Delete 
									   | StandardVerbs.Properties ;

		
        }
        protected override String[] GetColumnHeaders()
        {
			return MCResourceManager.TheManager.GetServerColumnHeaders();
        }
        protected override void OnSelectionChanged(SyncStatus status)
        {

            base.SelectionData.ActionsPaneItems.Clear();

            if ( this.SelectedNodes.Count == 0)
            {
                SelectionData.Clear();
            }
            else
            {

                bool multiSelect         = (SelectedNodes.Count > 1);


                SelectionData.Update(
                    SelectedNodes,
                    multiSelect, null, null);
			
				
				    // Rename and Duplicate are offered only when exactly one node is selected and
				    // it is a ResultNode.
				    if ( ! multiSelect && SelectedNodes[0] is ResultNode ) {
								
					    SelectionData.EnabledStandardVerbs |= 
										StandardVerbs.Rename;

					    //adding duplicate action
					    String strDup = MCResourceManager.TheManager.GetString("duplicate");
					    // The localized "duplicate" string serves as both display text and
					    // description, and the image index of -1 gives the action no icon.
					    SyncAction dupAction = 
							    new SyncAction(strDup, strDup, -1, 
									    "Duplicate");
					    // This Tag must match the "Duplicate" case in OnSyncSelectionAction
					    // exactly; any other value reaches the default branch, which does nothing.
					    dupAction.Tag = "Duplicate";

					    SelectionData.ActionsPaneItems.Add( dupAction);
				    }

            }

            return;
        }

        protected override void OnDelete(SyncStatus status)
        {
            if (SelectedNodes.Count == 1)
            {

                NodeServer server = SelectedNodes[0] as NodeServer;
                server.OnDelete();
                
            }
        }

        protected override void OnRename (String newText, SyncStatus status)
        {
            NodeServer server = SelectedNodes[0] as NodeServer;
            server.OnRename(newText);
        }

        protected override void OnAddPropertyPages(
            PropertyPageCollection propertyPageCollection)
        {
            try
            {
                // Unlike OnDelete, this does not check the selection count and always uses the
                // first selected node; a failed cast or call is caught below and shown as an
                // error.
                NodeServer server = SelectedNodes[0] as NodeServer;
                server.OnAddPropertyPages(propertyPageCollection);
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

        //handle any custom actions the user has defined
        protected override void OnSyncSelectionAction(SyncAction action, 
							    SyncStatus status)
	    {
		    NodeServer      serverNode;

		    // Dispatches on the Tag set when the action was created, so the string here and the
		    // one in OnSelectionChanged must stay identical.
		    switch((String)action.Tag)
		    {
			    case "Duplicate":
				    //grab the selected node and duplicate it
				    serverNode  = SelectedNodes[0] as NodeServer;
				    serverNode.DuplicateServerHandler();
				    break;
			    default:
				    break;
		    }
	    }

        protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
        {
            RefreshView();
        }

    }
}
