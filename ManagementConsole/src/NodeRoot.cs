/*
 * Builds the top scope node, which shows an HTML start page and offers actions to add a
 * connection, show the about box and run the administrator reset wizard. A new connection goes
 * through a login dialog and becomes a child only if its session ends up authorized. The
 * connections property is how connection nodes round-trip: the getter maps each child's
 * ConnectionInfo to its reports table, and the setter rebuilds unconnected children from such a
 * table.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.Win32;

namespace ManagementConsole
{
	/// <summary>
	/// The root node holding all connections to management systems
	/// </summary>
	public class NodeRoot : ScopeNode
	{
		public NodeRoot()
		{
			DisplayName = MCResourceManager.TheManager.GetString("dalladex_systems");
			ImageIndex = (int)DallaDexImageIndex.Root;
			SelectedImageIndex = (int)DallaDexImageIndex.Root;

			// the start page
			HtmlViewDescription startPage = new HtmlViewDescription();
			startPage.DisplayName = "DallaDex Management Console";
			startPage.Url = new Uri(GetStartPageURL());
			ViewDescriptions.Add(startPage);
			ViewDescriptions.DefaultIndex = 0;

			string strMenu = MCResourceManager.TheManager.GetString("connect_to_new_host");
			// These Tag strings must match the cases in OnSyncAction.
			ActionsPaneItems.Add(new SyncAction(strMenu, strMenu, -1, "Connect"));
			strMenu = MCResourceManager.TheManager.GetString("about");
			ActionsPaneItems.Add(new SyncAction(strMenu, strMenu, -1, "About"));
			ActionsPaneItems.Add(new ActionSeparator());
			strMenu = MCResourceManager.TheManager.GetString("reset_admin");
			ActionsPaneItems.Add(new SyncAction(strMenu, strMenu, -1, "ResetAdmins"));
		}

		// API methods
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch ((string)action.Tag)
			{
				case "Connect":
					NewConnectionHandler();
					break;
				case "About":
				{
					Form about = new ConnectTo.fmAbout();
					SnapIn.Console.ShowDialog(about);
					about.Dispose();
					break;
				}
				case "ResetAdmins":
				{
					Administrators.fmResetAdminWizard wiz = new Administrators.fmResetAdminWizard();
					SnapIn.Console.ShowDialog(wiz);
					wiz.Dispose();
					break;
				}
				default:
					break;
			}
		}

		protected void NewConnectionHandler()
		{
			// make a new session and connection node
			ManagementSession mySession = new ManagementSession();
			ConnectionInfo cinfo = new ConnectionInfo();
			NodeConnection newNodeConn = new NodeConnection(mySession, cinfo);

			// prompt the user for the new connection
			PopupDialog fm = new PopupDialog(new ConnectTo.pgConnectionInfo(), mySession, cinfo);
			fm.OnValidate += new System.ComponentModel.CancelEventHandler(newNodeConn.Connect);
			fm.Text = MCResourceManager.TheManager.GetString("connect_to_new_host");
			// The dialog result is not checked; whether the node is kept depends only on the
			// session flag that Connect sets during validation.
			SnapIn.Console.ShowDialog(fm);
			fm.Dispose();

			// setting this successfully is enough to persist all connection nodes
			SnapIn.IsModified = true;

			if (mySession.authorized)
			{
				Children.Add(newNodeConn);
			}
		}

		// connection info mapped to the reports of each connection
		public Hashtable connections
		{
			get
			{
				Hashtable connTable = new Hashtable();
				foreach (ScopeNode node in Children)
				{
					// Every child is cast to NodeConnection, so any other kind of child throws
					// here; Hashtable.Add also throws if an equal ConnectionInfo is already a key.
					NodeConnection conn = (NodeConnection)node;
					ConnectionInfo cinfo = conn.m_cinfo;
					connTable.Add(cinfo, conn.reportsNode.Reports);
				}
				return connTable;
			}
			set
			{
				Hashtable connTable = value;
				// A null or empty table leaves the children as they are; otherwise nodes are
				// appended to existing children, each with a new unauthorized session that
				// connects on expansion.
				if (connTable == null || connTable.Count < 1)
				{
					return;
				}

				foreach (DictionaryEntry entry in connTable)
				{
					ConnectionInfo cinfo = (ConnectionInfo)entry.Key;
					NodeConnection conn = new NodeConnection(new ManagementSession(), cinfo);
					conn.reportsNode.Reports = (Hashtable)entry.Value;
					Children.Add(conn);
				}
			}
		}

		public string GetStartPageURL()
		{
			string url = null;
			// A missing key or an empty InstallLocation value falls back to the assembly location.
			RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Belvofen\\DallaDex Management Console");
			if (key != null)
			{
				url = (string)key.GetValue("InstallLocation");
				key.Close();
			}

			if (url != null && url.Length > 0)
			{
				// Adds a separator only when missing, so both a path like C:\App\ and one like
				// C:\App become C:\App\belvofen.html.
				if (url.EndsWith("\\"))
				{
					url += "belvofen.html";
				}
				else
				{
					url += "\\belvofen.html";
				}
			}
			else
			{
				// fall back to the location of this assembly
				Assembly asm = GetType().Assembly;
				string codeBase = asm.EscapedCodeBase;
				int lastSlash = codeBase.LastIndexOf("/");
				url = codeBase.Substring(0, lastSlash + 1) + "belvofen.html";
			}
			return url;
		}
	}
}
