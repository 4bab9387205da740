/*
 * Represents one server group as a scope node whose result pane lists its servers through
 * ViewServerList. The constructor takes the name, id and enabled flag from a ServerGroupSummary.
 * It enables the refresh, properties, rename and delete verbs and adds a "NewServer" action, which
 * OnSyncAction routes to the server wizard. GetChildResultNodes builds one NodeServer per server
 * in the group. Property edits reread the group summary so the enabled or disabled icon stays
 * current. Errors from session calls are shown through MessageManager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;
using ManagementConsole.ServerGroups;
using ManagementConsole.Servers;

namespace ManagementConsole
{
	public class NodeServerGroup : ScopeItemNode
	{

		/// <summary>
		/// Only the id is kept; the name and enabled state are read again from the session when
		/// needed.
		/// </summary>
		private int m_serverGroupId;

        public NodeServerGroup(ServerGroupSummary serverGroupSum)
            :
            base(true) // base class argument tells the form that this class contains Result Pane Items.
        {
            DisplayName = serverGroupSum.name;
            m_serverGroupId = serverGroupSum.serverGroupId;

            SetIcons(serverGroupSum.enabled);

        // Set the standard verbs that will be enabled.
        
            EnabledStandardVerbs = StandardVerbs.None;
            // Each verb is OR-ed onto the flags, starting from None.
            EnabledStandardVerbs |= StandardVerbs.Refresh;
            EnabledStandardVerbs |= StandardVerbs.Properties;
            EnabledStandardVerbs |= StandardVerbs.Rename;
            EnabledStandardVerbs |= StandardVerbs.Delete;

            // Add any custom verbs.

            String verbName = MCResourceManager.TheManager.GetString("new_server");
            String verbDesc = MCResourceManager.TheManager.GetString("create_server");
            // The tag "NewServer" is the value OnSyncAction matches on.
            ActionsPaneItems.Add(new SyncAction(verbName,verbDesc,-1,"NewServer"));

            // Create default list view
            MmcListViewDescription view = new MmcListViewDescription();

            view.DisplayName = this.DisplayName;
            view.ViewType    = typeof(ViewServerList);
            // ExcludeScopeNodes keeps child scope nodes out of the list, so it shows only the
            // servers from GetChildResultNodes. SingleSelect allows one selected server at a time.
            view.Options     = MmcListViewOptions.ExcludeScopeNodes | MmcListViewOptions.SingleSelect;
            ViewDescriptions.Add(view);
            
            ViewDescriptions.DefaultIndex = 0;  // Zero-based.
        }

        /// <summary>
        /// Sets both the normal and the selected image, so the icon does not change when the node
        /// is selected.
        /// </summary>
        protected void SetIcons(bool enabled)
        {
            if (enabled)
            {
                ImageIndex = (int)ResourceIcons.SERVER_GROUP_ENABLED;
                SelectedImageIndex = (int)ResourceIcons.SERVER_GROUP_ENABLED;
            }
            else
            {
                ImageIndex = (int)ResourceIcons.SERVER_GROUP_DISABLED;
                SelectedImageIndex = (int)ResourceIcons.SERVER_GROUP_DISABLED;
            }
        }

        protected override void OnSyncAction(SyncAction action, SyncStatus status)
        {
            // Tags other than "NewServer", or a tag that is not a string, fall through and do
            // nothing.
            switch (action.Tag as string) 
            {
                case "NewServer" :
                    NewServer();
                    break;
            }
        }

        protected void OnPropertyChange(
            object sender,
            ScopeItemNode.ChangedEventArgs e)
        {
            //Get the new Server Group data
            ServerGroupSummary svrGrpSum = Session.GetServerGroupSummary(m_serverGroupId) ;

            // Modify the item node appearance, forcing a repaint of the items.
            SetIcons(svrGrpSum.enabled);

            String remindMessage = MCResourceManager.TheManager.GetString("remind_server_group_change");
            MessageManager.DisplayInformation(remindMessage);
        }

        /// <summary>
        /// The group is loaded before the try block, so an exception from GetServerGroup is not
        /// caught here. When ModifyServerGroup returns false, the method returns early and the old
        /// display name stays.
        /// </summary>
        protected override void OnRename(string newName,SyncStatus status)
        {
            // Check the given name against the server group name requirements.
            if (ManagementSession.IsBlankName(newName))
                return; 

            // Get the group.
            ServerGroup svrGroup = Session.GetServerGroup(m_serverGroupId);
            if (svrGroup != null)
                svrGroup.name = newName;

            try
            {
                // Save the modified server group.
                if (!Session.ModifyServerGroup(svrGroup))
                    return;
                DisplayName = newName;
            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, ex);
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
        }

        protected override void OnDelete(SyncStatus status)
        {
            // Confirm the operation.
            if (!MessageManager.ConfirmDelete(this.SnapIn.Console, "confirm_del_server_group"))
                return;

            // The session delete runs first, and the node is removed from its parent's children
            // only if that call does not throw.
            try
            {
                // Comit the delete operation
                Session.DeleteServerGroup(m_serverGroupId);

                // Remove the node
                this.Parent.Children.Remove(this);
            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, ex);
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
        }
        protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
        {
            try
            {
                // One data manager is shared by the general, log pipeline and applications pages,
                // and its Changed event triggers OnPropertyChange. If building a page throws, the
                // error is shown and the sheet keeps only the pages added before the failure.
                PropertyDataMgr pdm = new ServerGroupPropertyDataMgr(Session, m_serverGroupId);
                pdm.Changed += new ChangedDelegate(OnPropertyChange);
                propertyPageCollection.Add(new PropertyPageWrapper(pdm, new ServerGroups.pgPropGeneral()));
                propertyPageCollection.Add(new PropertyPageWrapper(pdm, new pgLogPipeline()));
                propertyPageCollection.Add(new PropertyPageWrapper(pdm, new pgApplications()));
            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, ex);
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
        }

        protected void NewServer()
        {
            try
            {
                Server svr = new Server();

                // The new server is assigned to this group before the wizard opens, so the wizard
                // starts with that group set.
                svr.serverGroupId = m_serverGroupId;
                // The using block disposes the wizard whatever the dialog result.
                using (Wizard fmServerWizard = new fmServerWizard(Session, svr))
                {
                    DialogResult result =this.SnapIn.Console.ShowDialog(fmServerWizard);

                    if (result == DialogResult.OK)
                    {
                        // Only an OK result notifies, and it passes the Server object itself, not
                        // a NodeServer, with "Add".
                        this.RaiseOnChange("Add", svr);
                    }
                }
            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(ex);
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(new MCException(ex));
            }
        }

        /// <summary>
        /// Get an array of child result nodes.
        /// </summary>
        /// <returns>Result nodes.</returns>
        public override ResultItemNode[] GetChildResultNodes()
        {
            // Nodes are collected in an ArrayList. If a session call throws partway through, the
            // error is shown and the nodes collected so far are still returned, possibly none.
            System.Collections.ArrayList childNodes = new System.Collections.ArrayList();

            try
            {
                // The group's servers list holds summaries only, and each NodeServer constructor
                // fetches its full server again, so a group of n servers costs n + 1 session
                // reads.
                ServerGroup svrGrp = Session.GetServerGroup(m_serverGroupId);

                // Assign child nodes
                ServerSummary[] svrs = svrGrp.servers;

                if (svrs != null)
                {
                    NodeServer newNode;
                    foreach (ServerSummary svr in svrs)
                    {
                        newNode = new NodeServer(this, svr.serverId);
                        childNodes.Add(newNode);
                    }
                }
            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, ex);
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
                    
            // ToArray with typeof(NodeServer) builds a NodeServer[], which array covariance allows
            // to be cast to ResultItemNode[].
            return (ResultItemNode[])childNodes.ToArray(typeof(NodeServer));
        }
    }
}
