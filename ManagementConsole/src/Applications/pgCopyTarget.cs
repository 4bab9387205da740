/*
 * Wizard page for choosing where applications are copied: a server other than the one the wizard
 * started from, or an application group on such a server. Init builds a root with one node per
 * other connection. BeforeExpand loads group levels lazily from each connection's session.
 * AfterSelect decides readiness and raises the ready-state event. Every node below the root
 * carries an object[] of {connection, group id}, which Validate passes back to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Principal;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	public class pgCopyTarget : PageControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeView1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set once Init has built the tree; later Init calls return at once, so the server list is
		/// not added twice.
		/// </summary>
		private bool m_initialized;
		private NodeConnection m_sourceConnection;
		public pgCopyTarget()
		{
			InitializeComponent();

			// The node constructors rely on this order: 0 is the root, 1 a server, 2 an
			// application group.
			treeView1.ImageList = new ImageList();
			treeView1.ImageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.Root));
			treeView1.ImageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.DallaDexSystem));
			treeView1.ImageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.ApplicationContainer));

			treeView1.BeforeExpand += new TreeViewCancelEventHandler(treeView1_BeforeExpand);
			treeView1.BeforeSelect += new TreeViewCancelEventHandler(treeView1_BeforeSelect);
			treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
		}


		public override void Init(ManagementSession session, 
			object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			if (m_initialized)
				return;

			try
			{
				TreeNode n = new TreeNode("DallaDex Systems", 0, 0);
				n.Tag = int.MinValue;
				treeView1.Nodes.Add(n);
				
				NodeConnection currentConnection = (NodeConnection)busObject;
				m_sourceConnection = currentConnection;
				NodeRoot root = (NodeRoot)currentConnection.Parent;
				foreach (Microsoft.ManagementConsole.ScopeNode node in root.Children)
				{
					NodeConnection n_connection = node as NodeConnection;
					if (!n_connection.Equals(currentConnection))
					{
						TreeNode childNode = new TreeNode(n_connection.DisplayName, 1, 1);
						// int.MinValue marks a server node: it flags "no group" and is also the id
						// passed to GetChildGroups to fetch that server's top-level groups.
						childNode.Tag = new object[2] { n_connection, int.MinValue };
						// The empty placeholder child makes the expand glyph show; BeforeExpand
						// replaces it with real groups.
						childNode.Nodes.Add( new TreeNode());
						n.Nodes.Add(childNode);
					}
				}
				m_initialized = true;
				// The page stays not ready until the user picks a node below the root.
				mIsReady = false;
			}
			catch(Exception)
			{
			}
		}
		
		public override bool Validate(object busObj)
		{
			if (treeView1.SelectedNode == null)
				return false;

			// Copies the connection and group id into the caller's array, which needs at least two
			// slots; for a server node the id is int.MinValue.
			object[] localObj = (object[])treeView1.SelectedNode.Tag;
			object[] obj = busObj as object[];
			obj[0] = localObj[0];
			obj[1] = localObj[1];
			
			return true;
		}


		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Target System";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify where you intend to copy the Applications to.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(352, 32);
			this.label1.TabIndex = 4;
			this.label1.Text = "Please specify the target system and Application Group for the copy operation.";
			// 
			// treeView1
			// 
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(24, 64);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(344, 216);
			this.treeView1.TabIndex = 5;
			// 
			// pgCopyTarget
			// 
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.label1);
            this.Name = "pgCopyTarget";
			this.Size = new System.Drawing.Size(392, 296);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.treeView1, 0);
			this.ResumeLayout(false);

		}
		#endregion


		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode n = e.Node;
			if (n.Parent == null)
				return;

			object[] obj = (object[])n.Tag;

			NodeConnection currentConnection = (NodeConnection)obj[0];
			int id = (int)obj[1];

			//This is the case for the servers/connections.
			if (id == int.MinValue)
			{	//see if we are connected.  If we are not connected, connect
				currentConnection.CheckConnection();
			}

			ManagementSession ms = currentConnection.Session;
			// Children are cleared and fetched again on every expand.
			n.Nodes.Clear();
			ApplicationGroup[] children = ms.GetChildGroups(id);
			if (children != null)
			{
				foreach(ApplicationGroup app in children)
				{
					TreeNode childNode = new TreeNode(app.name, 2, 2);
                    // Each group node keeps the connection it came from, so later expands and
                    // Validate reach the same server.
                    childNode.Tag = new object[2] { currentConnection, app.appGroupId };
					childNode.Nodes.Add( new TreeNode());
					n.Nodes.Add(childNode);
				}
			}

		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode n = e.Node;
			if (n.Parent == null)
			{
				mIsReady = false;
			}
			else
			{
				object[] obj = (object[])n.Tag;

				NodeConnection currentConnection = (NodeConnection)obj[0];
				int id = (int)obj[1];

				mIsReady = true;

				//This is the case for the servers/connections.
				if (id == int.MinValue)
				{	//see if we are connected.  If we are not connected, connect
					// A server node is ready only if its connection can be confirmed or made,
					// while group nodes are ready at once.
					mIsReady = currentConnection.CheckConnection();
				}
			}
			FireReadyStateChangedEvent();

		}

	}
}
