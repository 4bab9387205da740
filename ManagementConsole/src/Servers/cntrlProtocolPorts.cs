/*
 * Shows a server's protocols and ports in a list and lets the user add, edit or remove them
 * through a popup dialog. Init must run before anything else: it stores the server and session,
 * fills the list, hooks selection handling and works out which supported protocols are already in
 * use. m_availableProtocols holds one SupportedProtocol per offered protocol. Its inList flags,
 * recomputed by ResetSelectedProtocols after every change, enable or disable the Add button and
 * feed ValidProtocolList and SecurePortsSelected. Both add and edit go through
 * ValidateProtocolPort, which updates the server and the list and raises ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using ManagementConsole;

namespace ManagementConsole.Servers
{
    public partial class cntrlProtocolPorts : System.Windows.Forms.UserControl, ICustomControl
    {

        #region Constructor
        public cntrlProtocolPorts()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The keys are upper-case names because ResetSelectedProtocols looks entries up with
            // prot.protocol.ToUpper(), so a key in any other case would not match.
            m_availableProtocols = new Hashtable();
            // The third argument is the default port. The add dialog receives it through copies of
            // the entries that are not yet in the list.
            m_availableProtocols.Add("RTSP", new SupportedProtocol("RTSP", "RTSP", 554));
            m_availableProtocols.Add("RTSPS", new SupportedProtocol("RTSPS", "RTSPS", 332));
            m_availableProtocols.Add("HTTP", new SupportedProtocol("HTTP", "HTTP", 8080));
            m_availableProtocols.Add("HTTPS", new SupportedProtocol("HTTPS", "HTTPS", 88));
        }
        #endregion

        #region ProtocolPort Form Logic
        /// <summary>
        /// busobj is cast with as, so it is expected to be a Server. Every later method reads
        /// m_server and m_session.
        /// </summary>
        public void Init(ManagementSession session, object busobj)
        {

            m_server = busobj as DallaDex.Management.BusinessObjects.Server;
            m_session = session;

            // clear out the lstview(selected protocol ports) first
            lstProtocolPorts.Items.Clear();

            // populate the protocollist with the protocols set earlier
            DallaDex.Management.BusinessObjects.Protocol[] protocols = m_server.protocols;
            // On a null array the method returns before OnSelect is hooked and before the button
            // states are set, so the buttons keep their designer values.
            if (protocols == null)
                return;

            foreach (DallaDex.Management.BusinessObjects.Protocol prot in protocols)
            {
                // Removed protocols stay in the server's array, marked by Delete, so both this
                // loop and ResetSelectedProtocols skip them.
                if (!prot.isDeleted())
                {
                    ListViewItem item = new ListViewItem();
                    // Each row's Tag holds its Protocol object, which is what edit and remove act
                    // on.
                    item.Tag = prot;
                    item.Text = prot.protocol;
                    item.SubItems.Add(prot.port.ToString());
                    lstProtocolPorts.Items.Add(item);

                }
            }

            lstProtocolPorts.SelectedIndexChanged += new EventHandler(OnSelect);

            ResetSelectedProtocols();
            // A freshly filled list has no selection, so Edit and Remove start disabled.
            cmdEdit.Enabled = false;
            cmdRemove.Enabled = false;
        }

        public void OnSelect(Object sender, System.EventArgs e)
        {
            //if nothing is selected on the list, make sure the buttons are disabled.
            if (lstProtocolPorts.SelectedIndices.Count == 0)
            {
                cmdEdit.Enabled = false;
                cmdRemove.Enabled = false;
                return;
            }

            //otherwise enable the buttons
            cmdEdit.Enabled = true;
            cmdRemove.Enabled = true;
        }

       

        #region ICustomControl Members

        public void Validate()
        {
        }

        /// <summary>
        /// Returns true when no protocol rows are shown, including right after Init on a server
        /// with none.
        /// </summary>
        public bool IsNull()
        {
            //empty, true. otherwise, false.
            return (lstProtocolPorts.Items.Count == 0);
        }

        /// <summary>
        /// This is the backing delegate for ValueChanged. It is invoked after each successful add,
        /// edit or remove so the host page can react.
        /// </summary>
        private EventHandler s;
        public event EventHandler ValueChanged
        {
            add
            {
                s += value;
            }
            remove
            {
                s -= value;
            }
        }
        #endregion

        /// <summary>
        /// Clears every inList flag, then sets it for each non-deleted server protocol, then counts
        /// the flags. For example, with RTSP and HTTP on the server, 2 of 4 are set and Add stays
        /// enabled. With all four set, Add is disabled because nothing is left to offer.
        /// </summary>
        void ResetSelectedProtocols()
        {
            int totalSelected = 0;
            
            foreach (SupportedProtocol sp in m_availableProtocols.Values)
            {
                sp.inList = false;
            }
            
            foreach (DallaDex.Management.BusinessObjects.Protocol prot in m_server.protocols)
            {
                if (!prot.isDeleted())
                    ((SupportedProtocol)m_availableProtocols[prot.protocol.ToUpper()]).inList = true;
            }

            foreach (SupportedProtocol sp in m_availableProtocols.Values)
            {
                if (sp.inList)
                    totalSelected++;
            }

            if (totalSelected >= m_availableProtocols.Count)
            {
                cmdAdd.Enabled = false;
            }
            else
            {
                cmdAdd.Enabled = true;
            }
        }

        #region Button Handlers
        /// <summary>
        /// Only protocols not yet in the list are offered, so the dialog cannot add a second row
        /// for the same protocol. The new Protocol starts with serverId 0, which is how
        /// ValidateProtocolPort tells it is new.
        /// </summary>
        private void cmdAdd_Click(object sender, System.EventArgs e)
        {
            DallaDex.Management.BusinessObjects.Protocol Prot = new DallaDex.Management.BusinessObjects.Protocol();

            ArrayList protocolColl = new ArrayList();
            
            foreach (SupportedProtocol sp in m_availableProtocols.Values)
            {
                if (!sp.inList)
                    protocolColl.Add(new SupportedProtocol(sp.name, sp.protocol, sp.defaultPort));
            }

            pgEditProtocolPort pgPrtPort = new pgEditProtocolPort(protocolColl, false);
            PopupDialog dlgPrtPort = new PopupDialog(pgPrtPort, m_session, Prot);
            dlgPrtPort.OnValidate += new CancelEventHandler(ValidateProtocolPort);

            dlgPrtPort.ShowDialog();
            dlgPrtPort.Dispose();

            lstProtocolPorts.Focus();
        }

        /// <summary>
        /// The sender is the Protocol that the dialog edited. When serverId is 0, the protocol is
        /// attached to this server and appended as a row. Otherwise the currently selected row is
        /// updated, because the edit dialog was opened from that selection. Errors of either
        /// exception type are shown to the user instead of propagating.
        /// </summary>
        private void ValidateProtocolPort(object sender, CancelEventArgs e)
        {
            DallaDex.Management.BusinessObjects.Protocol ptProtocol = sender as DallaDex.Management.BusinessObjects.Protocol;

            try
            {
                //if new protocol, the ServerId will be set to 0
                if (ptProtocol.serverId == 0)
                {
                    // The id is set before AddProtocol. Once it is non-zero, a later edit of the
                    // same object takes the update branch.
                    ptProtocol.serverId = m_server.serverId;
                    m_server.AddProtocol(ptProtocol);
                    ListViewItem item = new ListViewItem();
                    item.Tag = ptProtocol;
                    item.Text = ptProtocol.protocol;
                    item.SubItems.Add(ptProtocol.port.ToString());

                    lstProtocolPorts.Items.Add(item);
                }
                else
                {
                    // ptProtocol is an edit of existing protocol
                    ListViewItem selectedItem = lstProtocolPorts.SelectedItems[0];
                    selectedItem.Tag = ptProtocol;
                    selectedItem.Text = ptProtocol.protocol;
                    selectedItem.SubItems[1].Text = ptProtocol.port.ToString();
                }

                // Recomputed after the change so the Add button and the protocol checks match the
                // new list.
                ResetSelectedProtocols();
                //notify the server editing page to enable the submit button 
                s(this, EventArgs.Empty);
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
        /// Also runs on a double-click of the list and reads the first selected row. The dialog is
        /// offered only that row's protocol, with its current port as the default.
        /// </summary>
        private void cmdEdit_Click(object sender, System.EventArgs e)
        {

            //get the tag of the item that is currently selected on the list...
            DallaDex.Management.BusinessObjects.Protocol protocol = lstProtocolPorts.SelectedItems[0].Tag as DallaDex.Management.BusinessObjects.Protocol;

            // the current protocol object(of selected row) is used to
            // set the item to protocol page to display this protocol"s port and name
            // Create a separate array list to display only  current selected protocol
            ArrayList protocolColl = new ArrayList();
            protocolColl.Clear();
            protocolColl.Add(new SupportedProtocol(protocol.protocol, protocol.protocol, protocol.port));
            
            //setup the popup dialog
            pgEditProtocolPort pgPrtPort = new pgEditProtocolPort(protocolColl, true);
            PopupDialog dlgPrtPort = new PopupDialog(pgPrtPort, m_session, protocol);
            dlgPrtPort.OnValidate += new CancelEventHandler(ValidateProtocolPort);
            dlgPrtPort.ShowDialog();
            dlgPrtPort.Dispose();

            lstProtocolPorts.Focus();
        }

        /// <summary>
        /// Every selected row is handled. Each Protocol is marked deleted through Delete rather
        /// than dropped from the server's array, and its row is removed from the list.
        /// </summary>
        private void cmdRemove_Click(object sender, System.EventArgs e)
        {
            //I let the user delete multiple items...
            foreach (ListViewItem item in lstProtocolPorts.SelectedItems)
            {
                DallaDex.Management.BusinessObjects.Protocol protocol = (DallaDex.Management.BusinessObjects.Protocol)item.Tag;
                    
                    protocol.Delete();
                    lstProtocolPorts.Items.Remove(item);
            }
            
            //now go through and update our selected protocol combo too...
            ResetSelectedProtocols();
            //notify the server editing page to enable the submit button 
            s(this, EventArgs.Empty);

            lstProtocolPorts.Focus();

        }
        #endregion

        /// <summary>
        /// Requires at least one of RTSP or RTSPS and at least one of HTTP or HTTPS. For example,
        /// RTSPS with HTTP gives true, while RTSP with RTSPS alone gives false. The result reflects
        /// the inList flags as last set by ResetSelectedProtocols.
        /// </summary>
        public bool ValidProtocolList()
        {
            bool valid = true;
            
            if (!((SupportedProtocol)m_availableProtocols["RTSP"]).inList && !((SupportedProtocol)m_availableProtocols["RTSPS"]).inList)
                valid = false;

            if (!((SupportedProtocol)m_availableProtocols["HTTP"]).inList && !((SupportedProtocol)m_availableProtocols["HTTPS"]).inList)
                valid = false;

            return valid;
        }

        /// <summary>
        /// Returns true when RTSPS or HTTPS is among the non-deleted protocols.
        /// </summary>
        public bool SecurePortsSelected()
        {
            if (((SupportedProtocol)m_availableProtocols["RTSPS"]).inList || ((SupportedProtocol)m_availableProtocols["HTTPS"]).inList)
                return true;

            return false;
        }


        #endregion

        #region Member variables

        private ManagementSession m_session;
        private Hashtable m_availableProtocols;

        #endregion

    }
}
