/*
 * Shows the group assignments of an application in a list view and lets the user add, edit or
 * remove them. Init must run first: it casts the business object to ManagedApp, stores the session
 * and fills rows through setListViewItem, which the add and edit paths reuse. Add and Edit open a
 * PopupDialog on a pgSelectUserGroup page, and the dialog's OnValidate event drives
 * ValidateAddAssignment or ValidateEditAssignment. Those handlers and Remove update both the app's
 * assignments and the list, then raise ValueChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DallaDex.Management.BusinessObjects;
using ManagementConsole;


namespace ManagementConsole.Applications
{
	/// <summary>
	/// Lists the groups that have access to an application.
	/// </summary>
	public class cntrlAccessPermissions : System.Windows.Forms.UserControl,ICustomControl
	{
		protected System.Windows.Forms.ListView lstAccessPermissions;
		protected System.Windows.Forms.ColumnHeader Domain;
		protected System.Windows.Forms.ColumnHeader Group;
		protected System.Windows.Forms.ColumnHeader AccessType;
		protected System.Windows.Forms.Button cmdRemove;
		protected System.Windows.Forms.Button cmdEdit;
		protected System.Windows.Forms.Button cmdAdd;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both fields stay null until Init; the handlers and setListViewItem all read them, so no
		/// button should be used before Init.
		/// </summary>
		protected ManagedApp m_app = null;
		protected ManagementSession m_sess = null;
		public void Init(ManagementSession session,object busobj) 
		{
			// If busobj is not a ManagedApp the cast gives null and the next line's read of
			// assignments throws.
			m_app = busobj as ManagedApp;
			m_sess = session;
			// Clearing first lets Init be called again for another application without stacking
			// rows.
			lstAccessPermissions.Items.Clear();
			ApplicationAssignment[] groups = m_app.assignments;
			if(groups == null)
			{
				// Nothing to display
				return;
			}
			foreach(ApplicationAssignment group in groups)
			{
				// Assignments marked deleted stay in the app's list but are not shown.
				if(!group.isDeleted())
				{	
					ListViewItem item = new System.Windows.Forms.ListViewItem();
					setListViewItem(item,group);
					lstAccessPermissions.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// Sets Text and Tag, then appends two subitems, so the item must hold only its first
		/// subitem on entry; a new item has exactly that.
		/// </summary>
		protected void setListViewItem(ListViewItem item,ApplicationAssignment group)
		{
			string domain = cntrlSelectGroupUser.DomainNameFromPath(group.groupRef);
			// The domain is read from the group path when it holds one; otherwise it is looked up
			// by domain id through the session, which needs Init to have set m_sess first.
			if(domain.Length < 1)
			{
				AccountAuthoritySummary info = m_sess.GetAccountAuthoritySummary(group.domainId);
				domain = info.domainName;
			}
			item.Tag = group;
			// An empty or null display name falls back to the raw group reference, so every row
			// shows some text.
			item.Text = group.displayName;
			if(item.Text == null || item.Text.Length == 0)
			{
				item.Text = group.groupRef;
			}
			item.SubItems.Add(domain);
			// The third column always reads "Connected"; no per-assignment status is read.
			item.SubItems.Add("Connected");
		}
		/// <summary>
		/// Wired to SelectedIndexChanged in the constructor.
		/// </summary>
		public void OnSelect(object sender, System.EventArgs e)
		{
			// Edit and Remove need a selected row; Add is left as it is.
			if(lstAccessPermissions.SelectedIndices.Count == 0)
			{
				cmdEdit.Enabled = false;
				cmdRemove.Enabled = false;
				return;
			}
			cmdEdit.Enabled = true;
			cmdRemove.Enabled = true;
		}

        public void Validate()
        {

        }

		public bool IsNull()
		{
			// An empty list counts as no value, even when deleted assignments remain.
			if(lstAccessPermissions.Items.Count == 0)
				return true;
			return false;
		}

		/// <summary>
		/// Raised after each add, edit or remove.
		/// </summary>
		public event EventHandler ValueChanged;

		public cntrlAccessPermissions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			lstAccessPermissions.SelectedIndexChanged += new EventHandler(OnSelect);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlAccessPermissions));
			this.lstAccessPermissions = new System.Windows.Forms.ListView();
			this.Group = new System.Windows.Forms.ColumnHeader();
			this.Domain = new System.Windows.Forms.ColumnHeader();
			this.AccessType = new System.Windows.Forms.ColumnHeader();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstAccessPermissions
			// 
			this.lstAccessPermissions.AccessibleDescription = resources.GetString("lstAccessPermissions.AccessibleDescription");
			this.lstAccessPermissions.AccessibleName = resources.GetString("lstAccessPermissions.AccessibleName");
			this.lstAccessPermissions.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstAccessPermissions.Alignment")));
			this.lstAccessPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstAccessPermissions.Anchor")));
			this.lstAccessPermissions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstAccessPermissions.BackgroundImage")));
			this.lstAccessPermissions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.Group,
																									this.Domain,
																									this.AccessType});
			this.lstAccessPermissions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstAccessPermissions.Dock")));
			this.lstAccessPermissions.Enabled = ((bool)(resources.GetObject("lstAccessPermissions.Enabled")));
			this.lstAccessPermissions.Font = ((System.Drawing.Font)(resources.GetObject("lstAccessPermissions.Font")));
			this.lstAccessPermissions.FullRowSelect = true;
			this.lstAccessPermissions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstAccessPermissions.ImeMode")));
			this.lstAccessPermissions.LabelWrap = ((bool)(resources.GetObject("lstAccessPermissions.LabelWrap")));
			this.lstAccessPermissions.Location = ((System.Drawing.Point)(resources.GetObject("lstAccessPermissions.Location")));
			this.lstAccessPermissions.MultiSelect = false;
			this.lstAccessPermissions.Name = "lstAccessPermissions";
			this.lstAccessPermissions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstAccessPermissions.RightToLeft")));
			this.lstAccessPermissions.Size = ((System.Drawing.Size)(resources.GetObject("lstAccessPermissions.Size")));
			this.lstAccessPermissions.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstAccessPermissions.TabIndex = ((int)(resources.GetObject("lstAccessPermissions.TabIndex")));
			this.lstAccessPermissions.Text = resources.GetString("lstAccessPermissions.Text");
			this.lstAccessPermissions.View = System.Windows.Forms.View.Details;
			this.lstAccessPermissions.Visible = ((bool)(resources.GetObject("lstAccessPermissions.Visible")));
			// 
			// Group
			// 
			this.Group.Text = resources.GetString("Group.Text");
			this.Group.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Group.TextAlign")));
			this.Group.Width = ((int)(resources.GetObject("Group.Width")));
			// 
			// Domain
			// 
			this.Domain.Text = resources.GetString("Domain.Text");
			this.Domain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Domain.TextAlign")));
			this.Domain.Width = ((int)(resources.GetObject("Domain.Width")));
			// 
			// AccessType
			// 
			this.AccessType.Text = resources.GetString("AccessType.Text");
			this.AccessType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("AccessType.TextAlign")));
			this.AccessType.Width = ((int)(resources.GetObject("AccessType.Width")));
			// 
			// cmdRemove
			// 
			this.cmdRemove.AccessibleDescription = resources.GetString("cmdRemove.AccessibleDescription");
			this.cmdRemove.AccessibleName = resources.GetString("cmdRemove.AccessibleName");
			this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdRemove.Anchor")));
			this.cmdRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdRemove.BackgroundImage")));
			this.cmdRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdRemove.Dock")));
			this.cmdRemove.Enabled = ((bool)(resources.GetObject("cmdRemove.Enabled")));
			this.cmdRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdRemove.FlatStyle")));
			this.cmdRemove.Font = ((System.Drawing.Font)(resources.GetObject("cmdRemove.Font")));
			this.cmdRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemove.Image")));
			this.cmdRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRemove.ImageAlign")));
			this.cmdRemove.ImageIndex = ((int)(resources.GetObject("cmdRemove.ImageIndex")));
			this.cmdRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdRemove.ImeMode")));
			this.cmdRemove.Location = ((System.Drawing.Point)(resources.GetObject("cmdRemove.Location")));
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdRemove.RightToLeft")));
			this.cmdRemove.Size = ((System.Drawing.Size)(resources.GetObject("cmdRemove.Size")));
			this.cmdRemove.TabIndex = ((int)(resources.GetObject("cmdRemove.TabIndex")));
			this.cmdRemove.Text = resources.GetString("cmdRemove.Text");
			this.cmdRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRemove.TextAlign")));
			this.cmdRemove.Visible = ((bool)(resources.GetObject("cmdRemove.Visible")));
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.AccessibleDescription = resources.GetString("cmdEdit.AccessibleDescription");
			this.cmdEdit.AccessibleName = resources.GetString("cmdEdit.AccessibleName");
			this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdEdit.Anchor")));
			this.cmdEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdEdit.BackgroundImage")));
			this.cmdEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdEdit.Dock")));
			this.cmdEdit.Enabled = ((bool)(resources.GetObject("cmdEdit.Enabled")));
			this.cmdEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdEdit.FlatStyle")));
			this.cmdEdit.Font = ((System.Drawing.Font)(resources.GetObject("cmdEdit.Font")));
			this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
			this.cmdEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEdit.ImageAlign")));
			this.cmdEdit.ImageIndex = ((int)(resources.GetObject("cmdEdit.ImageIndex")));
			this.cmdEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdEdit.ImeMode")));
			this.cmdEdit.Location = ((System.Drawing.Point)(resources.GetObject("cmdEdit.Location")));
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdEdit.RightToLeft")));
			this.cmdEdit.Size = ((System.Drawing.Size)(resources.GetObject("cmdEdit.Size")));
			this.cmdEdit.TabIndex = ((int)(resources.GetObject("cmdEdit.TabIndex")));
			this.cmdEdit.Text = resources.GetString("cmdEdit.Text");
			this.cmdEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEdit.TextAlign")));
			this.cmdEdit.Visible = ((bool)(resources.GetObject("cmdEdit.Visible")));
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.AccessibleDescription = resources.GetString("cmdAdd.AccessibleDescription");
			this.cmdAdd.AccessibleName = resources.GetString("cmdAdd.AccessibleName");
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdAdd.Anchor")));
			this.cmdAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdAdd.BackgroundImage")));
			this.cmdAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdAdd.Dock")));
			this.cmdAdd.Enabled = ((bool)(resources.GetObject("cmdAdd.Enabled")));
			this.cmdAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdAdd.FlatStyle")));
			this.cmdAdd.Font = ((System.Drawing.Font)(resources.GetObject("cmdAdd.Font")));
			this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
			this.cmdAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdAdd.ImageAlign")));
			this.cmdAdd.ImageIndex = ((int)(resources.GetObject("cmdAdd.ImageIndex")));
			this.cmdAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdAdd.ImeMode")));
			this.cmdAdd.Location = ((System.Drawing.Point)(resources.GetObject("cmdAdd.Location")));
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdAdd.RightToLeft")));
			this.cmdAdd.Size = ((System.Drawing.Size)(resources.GetObject("cmdAdd.Size")));
			this.cmdAdd.TabIndex = ((int)(resources.GetObject("cmdAdd.TabIndex")));
			this.cmdAdd.Text = resources.GetString("cmdAdd.Text");
			this.cmdAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdAdd.TextAlign")));
			this.cmdAdd.Visible = ((bool)(resources.GetObject("cmdAdd.Visible")));
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cntrlAccessPermissions
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstAccessPermissions);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlAccessPermissions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		protected virtual void cmdAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				ApplicationAssignment assn = new ApplicationAssignment();
				// The new assignment joins m_app only in ValidateAddAssignment, when the dialog
				// raises OnValidate.
				PopupDialog dlg = new PopupDialog(new pgSelectUserGroup(),m_sess,assn);
				dlg.OnValidate += new System.ComponentModel.CancelEventHandler(this.ValidateAddAssignment);
				dlg.ShowDialog();
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here.
				dlg.Dispose();

			}
			catch(Exception exp)
			{
				// Failures in building or showing the dialog surface as a message box.
				MessageBox.Show(exp.Message);
			}
		}
		virtual protected void ValidateAddAssignment(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The dialog raises validation with the assignment as sender, not the dialog.
			ApplicationAssignment assn = sender as ApplicationAssignment;
			// The new assignment joins the app before its row is added, so the list mirrors m_app.
			m_app.AddApplicationAssignment(assn);
			ListViewItem item = new System.Windows.Forms.ListViewItem();
			setListViewItem(item,assn);
			lstAccessPermissions.Items.Add(item);
			if(ValueChanged != null)
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}
		virtual protected void ValidateEditAssignment(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ApplicationAssignment assn = sender as ApplicationAssignment;
			// Edit is reached only with a row selected, and the list allows a single selection, so
			// index 0 is that row.
			ListViewItem item = lstAccessPermissions.SelectedItems[0];
			// Trims the row back to its first subitem before setListViewItem appends domain and
			// status again; e.g. a row with text, domain and "Connected" has 3 subitems, this loop
			// removes 2, and the call adds 2 back, keeping three columns.
			while(item.SubItems.Count > 1)
			{
				item.SubItems.RemoveAt(1);
			}
			setListViewItem(item,assn);
			if(ValueChanged != null)
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}
		virtual protected void cmdEdit_Click(object sender, System.EventArgs e)
		{
			// The assignment comes back from the Tag that setListViewItem stored on the row.
			ApplicationAssignment assn = lstAccessPermissions.SelectedItems[0].Tag as ApplicationAssignment;
			PopupDialog dlg = new PopupDialog(new pgSelectUserGroup(),m_sess,assn);
			dlg.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateEditAssignment);
			dlg.ShowDialog();
			dlg.Dispose();
		}
		virtual protected void cmdRemove_Click(object sender, System.EventArgs e)
		{
			// The list is single-select, so this loop removes at most one item.
			foreach(ListViewItem item in lstAccessPermissions.SelectedItems)
			{
				ApplicationAssignment assn = (ApplicationAssignment)item.Tag;
				// The assignment is marked deleted before its row goes, matching how Init hides
				// deleted ones.
				assn.Delete();
				lstAccessPermissions.Items.Remove(item);
			}
			// Raised even when no row was selected and nothing was removed.
			if(ValueChanged != null)
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}
	}
}
