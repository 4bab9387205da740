/*
 * Represents one server as a result-pane item under a server group node. The constructor reads the
 * server once to show its name and host name. Rename, delete and duplicate each go through the
 * session and then, for delete and duplicate, ask the parent NodeServerGroup to remove or add a
 * node with RaiseOnChange. Property pages share one ServerPropertyDataMgr, whose Changed event
 * shows a reminder message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;
using ManagementConsole.Servers;

namespace ManagementConsole
{
	public class NodeServer : ResultItemNode
	{
		/// <summary>
		/// Id of the server this node shows; every session call the node makes uses it.
		/// </summary>
		int m_serverId;
		
		public int serverID
        {
            get
            {
                return m_serverId;
            }
        }

		public NodeServer(NodeServerGroup parent, int serverId)
            :
            base(parent)
        {
            m_serverId = serverId;

            // The server is fetched here only for display. Later operations fetch it again by id
            // rather than keeping this object.
            Server svr = Session.GetServer(serverId);
            DisplayName = svr.name;

            // Add the host name as a sub-item.
            AddSubItemDisplayName(this, svr.hostname);

            ImageIndex = (int)ResourceIcons.SERVER;
       }
        protected override void OnPropertyChange(
            object sender,
            ScopeItemNode.ChangedEventArgs e)
        {
            // After the base handling, a reminder message from the resource strings is shown on
            // every property change.
            base.OnPropertyChange(sender, e);

            string remindMessage = MCResourceManager.TheManager.GetString("remind_server_change");
            MessageManager.DisplayInformation(remindMessage);
        }

        // Add Property Pages List
        public void OnAddPropertyPages( PropertyPageCollection propertyPageCollection)
        {
            // All three pages get the same data manager, so they edit one server object, and its
            // Changed event routes to OnPropertyChange.
            PropertyDataMgr pdm = new ServerPropertyDataMgr( Session, serverID );
            pdm.Changed += new ScopeItemNode.ChangedDelegate(OnPropertyChange);
            propertyPageCollection.Add(new PropertyPageWrapper( pdm, new pgPropGeneral()));
            propertyPageCollection.Add(new PropertyPageWrapper( pdm, new pgPorts()));
            propertyPageCollection.Add(new PropertyPageWrapper( pdm, new pgAdvanced()));
        }

        /// <summary>
        /// Blank names are rejected silently, with no message. The display name is updated only
        /// after ModifyServer returns without throwing, so a failed save leaves the old name shown.
        /// </summary>
        public void OnRename(string newName)
        {
            // Check the given name against the server name requirements.
            if (ManagementSession.IsBlankName(newName))
                return; 

            try
            {
                // Get the server.
                Server svr = Session.GetServer(m_serverId);
                if (svr != null)
                    svr.name = newName;

                // Save the modified server.
                Session.ModifyServer(svr);

                // Change the display name of the node.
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
        /// <summary>
        /// The server is deleted in the session before the parent removes the node, so if
        /// DeleteServer throws, the node stays in the list.
        /// </summary>
        public void OnDelete()
        {
            // Confirm the operation.
            if (!MessageManager.ConfirmDelete(this.SnapIn.Console, "confirm_del_server"))
                return;

            try
            {
                // Comit the delete operation
                Session.DeleteServer(m_serverId);

                // Remove the node
                NodeServerGroup parent = ParentNode as NodeServerGroup;
                parent.RaiseOnChange("Remove", this);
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

        public void DuplicateServerHandler()
        {
            try
            {
                // Get the server.
                Server svr = Session.GetServer(m_serverId);
                // The wizard receives the existing server object as its starting data.
                Wizard fmServerWizard = new fmServerWizard(Session, svr);
                DialogResult result = this.SnapIn.Console.ShowDialog(fmServerWizard);
                // The wizard is disposed before the result is checked, so it is released on both
                // OK and Cancel.
                fmServerWizard.Dispose();

                if (result == DialogResult.Cancel)
                    return;
                
                NodeServerGroup parent = ParentNode as NodeServerGroup;
                // The new node is built from svr.serverId after the wizard has closed, and the
                // parent adds it through RaiseOnChange.
                NodeServer node = new NodeServer(parent,svr.serverId);
                
                parent.RaiseOnChange("Add", node);

            }
            catch (MCException ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, ex);
                return;
            }
            catch (Exception ex)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(ex));
            }
            finally
            {
                // Runs on every path, including the early returns inside the try and catch blocks,
                // and puts the cursor back to the default.
                Cursor.Current = Cursors.Default;
            }
        }
	}
}
