/*
 * Represents one management-server connection as a console scope node that holds the session and
 * its ConnectionInfo. On expansion it tries a silent connect first, falls back to a login dialog,
 * and builds its fixed child nodes only once the session is authorized. Each login dialog calls
 * Connect through OnValidate, so the dialog's validation performs the session login.
 * ResetConnection swaps in a newly authorized session and moves the report table onto a fresh
 * reports node before the children are rebuilt.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.Win32;
using System.DirectoryServices;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeConnection  : ScopeItemNode
	{
		// data model variable
		private ManagementSession m_session;

		// UI element vars
		private NodeReports m_reportsNode = null;
		/// <summary>
		/// Created lazily so NodeRoot can attach persisted reports before this node is ever
		/// expanded; CreateStaticNodes later adds this same instance as a child.
		/// </summary>
		public NodeReports reportsNode
		{
			get
			{
				if (m_reportsNode == null)
				{
					m_reportsNode = new NodeReports();
				}
				return m_reportsNode;
			}
		}

		// implementation data
		public ConnectionInfo m_cinfo;

		// constructor
		public NodeConnection(ManagementSession sess, ConnectionInfo cinfo) : base()
		{
			m_session = sess;
			m_cinfo = cinfo;
			if (cinfo.server != null && cinfo.server.Length > 0)
			{
				DisplayName = cinfo.server;
			}
			else
			{
				DisplayName = "(Disconnected)";
			}

			// The image is set to the connected state here even though no session is authorized
			// yet.
			ImageIndex = (int)ConnectionNodeResourceStrings.ConnectionStateImageIndex.CONNECTED;
			SelectedImageIndex = (int)ConnectionNodeResourceStrings.ConnectionStateImageIndex.CONNECTED;

			string strMenu = MCResourceManager.TheManager.GetString("config_conection");
			// The Tag strings are what OnSyncAction switches on, so they must match there.
			ActionsPaneItems.Add(new SyncAction(strMenu + "...", strMenu, -1, "Connect"));
			strMenu = MCResourceManager.TheManager.GetString("system_options");
			ActionsPaneItems.Add(new SyncAction(strMenu + "...", strMenu, -1, "SystemOptions"));
		}

		// API methods
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch ((string)action.Tag)
			{
				case "Connect":
					ResetConnection();
					break;
				case "SystemOptions":
					SystemOptions();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Adds nine children in a fixed order; TheApplicationsNode depends on the application
		/// group being first.
		/// </summary>
		private void CreateStaticNodes()
		{
			ScopeItemNode appGrpNode = new NodeApplicationGroup();
			Children.Add(appGrpNode);

			appGrpNode = new NodeFileTypes();
			Children.Add(appGrpNode);

			appGrpNode = new NodePackages();
			Children.Add(appGrpNode);

			appGrpNode = new NodeLicenseGroups();
			Children.Add(appGrpNode);

			appGrpNode = new NodeServerGroups();
			Children.Add(appGrpNode);

			appGrpNode = new NodeProviders();
			Children.Add(appGrpNode);

			appGrpNode = new NodeAccountAuthorities();
			Children.Add(appGrpNode);

			appGrpNode = new NodeAdministrators();
			Children.Add(appGrpNode);

			NodeReports reports = this.reportsNode;
			Children.Add(reports);
		}
		public NodeApplicationGroup TheApplicationsNode
		{
			get
			{
				return Children[0] as NodeApplicationGroup;
			}
		}

		// bizlogic
		// this event handler should never see Cancel = true
		public void Connect(object sender, System.ComponentModel.CancelEventArgs ce)
		{
			// After a successful login, later calls return at once without touching Cancel.
			if(m_session.authorized) return;				// REENTRY ON ERROR !!

			// If connect throws, Cancel is left true, so whoever raised the event sees it as
			// cancelled; it is reset only after connect returns.
			ce.Cancel = true;		// knock the bogey down and continue

			m_session.connect(m_cinfo.urlPrefix, m_cinfo.credential);
			DisplayName = m_cinfo.server;

			ce.Cancel = false;
		}
		public override ManagementSession Session
		{
			get
			{
				return m_session;
			}
		}

		//
		// nondialog presentation infrastructure
		//
		protected override bool OnExpandFromLoad(SyncStatus status)
		{
			// Without a password-free login, the dialog decides; false leaves the node without
			// children.
			bool fAuth = CheckConnection();
			if (! fAuth )
			{
				fAuth = ShowConnectionDialog();
			}

			if (fAuth)
			{
				CreateStaticNodes();
			}
			return fAuth;
		}
		private delegate bool DelegateConnect();
		private bool ShowConnectionDialog()
		{
			PopupDialog fm = new PopupDialog(new ConnectTo.pgConnectionInfo(), m_session, m_cinfo);
			fm.OnValidate += new System.ComponentModel.CancelEventHandler(this.Connect);
			fm.Text = "Login";
			// Returns true on OK without checking authorization itself, since Connect has already
			// run during validation.
			if (SnapIn.Console.ShowDialog(fm) != DialogResult.OK)
			{
				fm.Dispose();
				return false;
			}
			return true;
		}
		public bool CheckConnection()
		{
			if(m_session.authorized) return true;

			// Only connections that need no password try a silent connect; any exception is
			// swallowed and the result is read from the session flag.
			if ( ! m_cinfo.requirePassword)
			{
				try
				{
					System.ComponentModel.CancelEventArgs ce;
					ce = new System.ComponentModel.CancelEventArgs();
					ce.Cancel = false;
					Connect(this, ce);
				}
				catch(Exception)
				{
				}
			}
			return m_session.authorized;
		}
		protected override void OnExpand(AsyncStatus status)
		{
			if (CheckConnection())
			{
				CreateStaticNodes();
				return;
			}
			// Shown through BeginInvoke so the dialog is not opened from within the expand
			// callback; the children are built once the login succeeds.
			DelegateConnect d = delegate { if (ShowConnectionDialog()) CreateStaticNodes(); return true; };
			SnapIn.BeginInvoke(d);
		}
		protected void SystemOptions()
		{
			try
			{
				SystemOption sysOpt = Session.GetSystemOption();
				ConnectTo.fmSystemOptions fm = new ManagementConsole.ConnectTo.fmSystemOptions(Session, sysOpt);
				SnapIn.Console.ShowDialog(fm);
			}
			catch (MCException mce)
			{
				MessageManager.DisplayError(mce);
			}
			catch (Exception ex3)
			{
				MessageManager.DisplayError(new MCException(ex3));
			}
		}

		protected void ResetConnection()
		{
			try
			{
				// make a new session
				ManagementSession mySession = new ManagementSession();
				// This node is never added to the tree; it only supplies a Connect handler bound
				// to mySession. It shares m_cinfo, which the dialog edits in place, so the new
				// server name is read back below.
				NodeConnection newNodeConn = new NodeConnection(mySession, m_cinfo);

				// prompt the user for new session creation
				PopupDialog fm = new PopupDialog(new ConnectTo.pgConnectionInfo(), mySession, newNodeConn.m_cinfo);
				fm.OnValidate += new System.ComponentModel.CancelEventHandler(newNodeConn.Connect);
				fm.Text = MCResourceManager.TheManager.GetString("config_conection");
				if (SnapIn.Console.ShowDialog(fm) != DialogResult.OK)
				{
					fm.Dispose();
					return;
				}

				// setting this successfully is enough to persist all connection nodes
				SnapIn.IsModified = true;

				// reconnect
				if (mySession.authorized)
				{
					// do this with a replace -- so listings are preserved
					m_session = mySession;
					DisplayName = m_cinfo.server;

					// preserve reports
					foreach (ScopeItemNode node in Children)
					{
						if (node is NodeReports)
						{
							NodeReports oldReports;
							oldReports = node as NodeReports;
							Hashtable repTable;
							repTable = oldReports.Reports;

							// The old table moves onto a new node kept in m_reportsNode, so
							// CreateStaticNodes re-adds it through the reportsNode getter after
							// Children is cleared.
							m_reportsNode = new NodeReports();
							m_reportsNode.Reports = repTable;
						}
					}

					Children.Clear();
					System.GC.Collect();			// for low-mem conditions

					// then have going into this node repopulate with the new server
					CreateStaticNodes();
				}
			}
			catch (MCException mce)
			{
				MessageManager.DisplayError(mce);
			}
			catch (Exception ex3)
			{
				MessageManager.DisplayError(new MCException(ex3));
			}
		}
	}
}
