/*
 * Wizard page for choosing the application group that applications are moved into. The tree starts
 * at an "Applications" root and loads each level of groups from the session only when it is
 * expanded. Groups whose ids the caller put in m_sourceGroups can be neither expanded nor
 * selected, so they and everything under them are out of reach. Validate writes the chosen group
 * id into the caller's ApplicationGroup.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Applications
{
	public class pgMove : PageControl
	{
		private System.Windows.Forms.TreeView treeView1;
		private System.ComponentModel.IContainer components;
		private ManagementSession m_session;
		/// <summary>
		/// The caller fills this before the tree is used; it holds boxed ints, which Contains
		/// compares by value.
		/// </summary>
		public ArrayList m_sourceGroups = new ArrayList();
		public pgMove()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			treeView1.ImageList = new ImageList();
			treeView1.ImageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.ApplicationContainer));

			treeView1.BeforeExpand += new TreeViewCancelEventHandler(treeView1_BeforeExpand);
			treeView1.BeforeSelect += new TreeViewCancelEventHandler(treeView1_BeforeSelect);
			treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);

		}

		public override void Init(ManagementSession session, 
			object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			try
			{
				// Clearing first keeps a repeated Init from showing the root twice.
				treeView1.Nodes.Clear();
				TreeNode n = new TreeNode("Applications", 0, 0);
				// When the root expands, int.MinValue is passed to GetChildGroups to get the
				// top-level groups.
				n.Tag = int.MinValue;
				treeView1.Nodes.Add(n);
				n.Nodes.Add(new TreeNode());

				m_session = session;
			}
			catch(Exception)
			{
			}
		}
		
		public override bool Validate(object busObj)
		{
			DallaDex.Management.BusinessObjects.ApplicationGroup objGroup = busObj as DallaDex.Management.BusinessObjects.ApplicationGroup;
			// With no selection the group id is left as it was and the page still returns true;
			// choosing the root writes int.MinValue.
			if (objGroup != null && treeView1.SelectedNode != null)
				objGroup.appGroupId = (int)treeView1.SelectedNode.Tag;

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
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Select Target";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(8, 8);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(232, 208);
			this.treeView1.TabIndex = 4;
			// 
			// pgMove
			// 
			this.Controls.Add(this.treeView1);
            this.Name = "pgMove";
			this.Size = new System.Drawing.Size(248, 224);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.treeView1, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			TreeNode n = e.Node;
			int groupId = (int)n.Tag;
			if (m_sourceGroups != null && m_sourceGroups.Contains(groupId))
			{
				// Cancelling the expand keeps a source group's children hidden and unloaded.
				e.Cancel = true;
				return;
			}

			n.Nodes.Clear();
			DallaDex.Management.BusinessObjects.ApplicationGroup[] children = m_session.GetChildGroups(groupId);
			foreach(DallaDex.Management.BusinessObjects.ApplicationGroup app in children)
			{
				TreeNode childNode = new TreeNode(app.name, 0, 0);
				childNode.Tag = app.appGroupId;
				childNode.Nodes.Add( new TreeNode());
				n.Nodes.Add(childNode);
			}
		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			TreeNode n = e.Node;
			int groupId = (int)n.Tag;
			if (m_sourceGroups != null && m_sourceGroups.Contains(groupId))
			{
				e.Cancel = true;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
		}
	}
}
