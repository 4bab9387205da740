/*
 * Top-level scope node that lists the server groups as child scope nodes. Expanding the node, the
 * Refresh verb and the "NewServerGroup" action all end in OnRefresh. OnRefresh rebuilds the
 * children from the session's server group summary list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;
using ManagementConsole.ServerGroups;

namespace ManagementConsole
{
	public class NodeServerGroups : ScopeItemNode
	{
		public NodeServerGroups()
		{
            DisplayName = MCResourceManager.TheManager.GetString("server_groups");
            ImageIndex = (int)ResourceIcons.SERVER_GROUP;
            SelectedImageIndex = (int)ResourceIcons.SERVER_GROUP;

            // Set the standard verbs that will be enabled.
            EnabledStandardVerbs = StandardVerbs.Refresh;

            // Add any custom verbs.
            
            String verbName = MCResourceManager.TheManager.GetString("new_server_group");
            String verbDesc = MCResourceManager.TheManager.GetString("create_server_group");
            // "NewServerGroup" is the tag OnSyncAction switches on.
            ActionsPaneItems.Add(new SyncAction(verbName,verbDesc, -1, "NewServerGroup"));

		}

        protected override void OnSyncAction(SyncAction action, SyncStatus status)
        {
            // Check the value of the 'tag' property.
            switch (action.Tag as string)
            {                
                case "NewServerGroup":
                    NewServerGroup();
                    break;
            }
        }

        protected void NewServerGroup()
        {
            ServerGroup svrGroup = new ServerGroup();
            Wizard fmServerGroupWizard = new fmServerGroupWizard(Session,svrGroup);
            DialogResult result =this.SnapIn.Console.ShowDialog(fmServerGroupWizard);

            // Every result other than Cancel triggers a refresh. The wizard is disposed on both
            // paths before the method returns or goes on.
            if (result == DialogResult.Cancel)
            {
                fmServerGroupWizard.Dispose();
                return;
            }

            fmServerGroupWizard.Dispose();

            // Refresh the list after the new group has been created.
            OnRefresh(null);
        }

        /// <summary>
        /// The list is fetched before Children.Clear, so a failed fetch leaves the existing nodes
        /// in place, while a failure during adding leaves a partial list. Nodes follow the
        /// Hashtable's enumeration order, which is not sorted.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status)
        {
            try
            {
                // Get the list of server groups
                 System.Collections.Hashtable svrGrpNames = Session.GetServerGroupSummaryList(false);
           
                Children.Clear();

                // add child item for each server group summary
                if (svrGrpNames != null)
                {

                    ServerGroupSummary serverGroupSum;
                    NodeServerGroup newNode; 

                    foreach( System.Collections.DictionaryEntry de in svrGrpNames)
                    {
                        // Only the entry value is used, read as a ServerGroupSummary; the key is
                        // ignored.
                        serverGroupSum = de.Value as ServerGroupSummary;
                        newNode = new NodeServerGroup(serverGroupSum);
                        this.Children.Add(newNode);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
        }

        /// <summary>
        /// Expanding always reloads from the session, so the children reflect the server groups as
        /// they stand at expansion.
        /// </summary>
        protected override void OnExpand(AsyncStatus status)
        {
            OnRefresh(status);
        }
	}
}
