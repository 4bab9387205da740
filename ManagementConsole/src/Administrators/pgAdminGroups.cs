/*
 * A page that lists administrator groups as domain and group rows, lets the user add groups
 * through a dialog and remove selected rows, and on validation copies the groups into a list
 * supplied by the caller. The internal Init overload must run first: it stores the session and
 * that list, loads the current administrators and wires up selection handling. Adding and removing
 * both recompute readiness, which means the list is not empty, and raise the ready-state event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Microsoft.ManagementConsole;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Administrators
{ 
	/// <summary>
	/// Summary description for pgAdminGroups.
	/// </summary>
	public class pgAdminGroups : PageControl
	{
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ListView lstGroups;
		private System.Windows.Forms.ColumnHeader colDomain;
		private System.Windows.Forms.ColumnHeader colGroup;
		private System.Windows.Forms.Label label1;

		private System.ComponentModel.IContainer components;

		private IManagementSession m_sess;
		/// <summary>
		/// Owned by the caller; Validate replaces its contents with the full group reference kept
		/// in each row's Tag.
		/// </summary>
		private ArrayList m_newAdmins;

		public pgAdminGroups()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Does nothing; the page is set up only through the internal overload below.
		/// </summary>
		public override void Init(ManagementSession session, Object busObject, ErrorProvider err_provider)
		{
		}

		internal void Init(IManagementSession session, ArrayList newAdmins, ErrorProvider err_provider)
		{
			m_sess = session;
			mErrProvider = err_provider;
			m_newAdmins = newAdmins;

			Hashtable admins;
			try
			{
				admins = session.GetAdministratorList(false);
			}
			catch(Exception e)
			{
				MessageManager.DisplayError("Failed to retrieve current administrators: " + e.ToString());
				admins = null;
			}

			// When the lookup fails, the method returns here, so the list, the selection handler
			// and the ready state stay as they were.
			if (admins == null)
				return;

			lstGroups.Items.Clear();
			RoleAssignment ra;
			ListViewItem lv;
			foreach(DictionaryEntry o in admins)
			{
				ra = (RoleAssignment)o.Value;
				lv = new ListViewItem();
				setListViewItem(lv, ra.groupRef);
				lstGroups.Items.Add(lv);
			}

			lstGroups.SelectedIndexChanged += new EventHandler(OnSelect);

			// The page is ready only when at least one group is listed; Remove starts disabled
			// because nothing is selected yet.
			mIsReady = (lstGroups.Items.Count > 0);
			cmdRemove.Enabled = false;

			FireReadyStateChangedEvent();
		}

		public void OnSelect(object sender, EventArgs e)
		{
			if (lstGroups.SelectedIndices.Count == 0)
			{
				cmdRemove.Enabled = false;
				return;
			}

			cmdRemove.Enabled = true;
		}

		void setListViewItem(ListViewItem item, string groupRef)
		{
			// groupRef must contain a backslash; "CORP\Admins" splits at the first one into "CORP"
			// for the row text and "Admins" for the subitem.
			int i = groupRef.IndexOf(@"\");
			string domain = groupRef.Substring(0, i);
			string samName = groupRef.Substring(i + 1);

			item.Tag = groupRef;
			item.Text = domain;
			// With nothing after the backslash, as in "CORP\", the whole reference is shown in the
			// group column.
			if (samName == null || samName.Length == 0)
			{
				samName = groupRef;
			}
			item.SubItems.Add(samName);
		}
		
		public override bool Validate(Object busObj)
		{
			// An empty list fails validation and leaves m_newAdmins unchanged.
			if (lstGroups.Items.Count == 0)
				return false;

			m_newAdmins.Clear();
			foreach(ListViewItem item in lstGroups.Items)
				m_newAdmins.Add(item.Tag);

			return true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.lstGroups = new System.Windows.Forms.ListView();
			this.colDomain = new System.Windows.Forms.ColumnHeader();
			this.colGroup = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Admin Groups";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Current Administrator Groups";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify the DallaDex Administrator  groups. ";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// cmdRemove
			// 
			this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdRemove.Location = new System.Drawing.Point(264, 240);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.TabIndex = 6;
			this.cmdRemove.Text = "&Remove";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdAdd.Location = new System.Drawing.Point(176, 240);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.TabIndex = 5;
			this.cmdAdd.Text = "&Add";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// lstGroups
			// 
			this.lstGroups.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																									this.colDomain,
																																									this.colGroup});
			this.lstGroups.FullRowSelect = true;
			this.lstGroups.Location = new System.Drawing.Point(8, 72);
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.Size = new System.Drawing.Size(328, 152);
			this.lstGroups.TabIndex = 4;
			this.lstGroups.View = System.Windows.Forms.View.Details;
			// 
			// colDomain
			// 
			this.colDomain.Text = "Domain";
			this.colDomain.Width = 140;
			// 
			// colGroup
			// 
			this.colGroup.Text = "Group";
			this.colGroup.Width = 180;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "The list shows the current DallaDex administrator groups:";
			// 
			// pgAdminGroups
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstGroups);
			this.Name = "pgAdminGroups";
			this.Size = new System.Drawing.Size(344, 272);
			this.Load += new System.EventHandler(this.pgAdminGroups_Load);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lstGroups, 0);
			this.Controls.SetChildIndex(this.cmdAdd, 0);
			this.Controls.SetChildIndex(this.cmdRemove, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			AccountGroup new_admin = new AccountGroup();

			fmAddAdminLocal f_admin = new fmAddAdminLocal();
			
			f_admin.Init(m_sess, new_admin);
			f_admin.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateAddGroup);
			f_admin.ShowDialog();
			f_admin.Dispose();
		}

		void ValidateAddGroup(object sender, CancelEventArgs e)
		{
			// The sender is treated as the AccountGroup being added, not as the dialog.
			AccountGroup group = (AccountGroup)sender;

			try
			{
				string location = group.location;
				string samName = group.samName;
				string domainPath = cntrlSelectGroupUser.DomainNameFromPath(location);
				string domainName = m_sess.toShortDomainName(domainPath);
				if (domainName == null)
				{
					// When no short domain name is found, the name taken from the path is used
					// instead.
					domainName = domainPath;
				}
				string groupRef = domainName + @"\" +  samName;
	
				//Make sure the group is not already in the list
				foreach(ListViewItem item in lstGroups.Items)
				{
					// The comparison ignores case, so "corp\admins" matches "CORP\Admins"; the
					// thrown exception is turned by the catch below into a cancel and an error
					// message.
					if (groupRef.ToUpper().Equals(((string)item.Tag).ToUpper()))
					{
						throw new DuplicateRoleAssignmentException();
					}
				}
				ListViewItem lv = new ListViewItem();
				setListViewItem(lv, groupRef);
				lstGroups.Items.Add(lv);
				IsDirty = true;
				if (lstGroups.Items.Count > 0)
					mIsReady = true;
				else
					mIsReady = false;
				FireReadyStateChangedEvent();
			}
			catch(Exception ex)
			{
				e.Cancel = true;
				MessageManager.DisplayError(new MCException(ex));
			}
		}

		private void pgAdminGroups_Load(object sender, EventArgs e)
		{
		
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem item in lstGroups.SelectedItems)
			{
				lstGroups.Items.Remove(item);
			}
			IsDirty = true;
			if (lstGroups.Items.Count > 0)
				mIsReady = true;
			else
				mIsReady = false;
			FireReadyStateChangedEvent();
		}
	}
}
