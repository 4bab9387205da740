/*
 * Lists the user groups allowed on a provider in a two-column view (domain, group name) and lets
 * the administrator add or remove them. Init must run first, because it stores the provider and
 * session that the add, remove and row-filling code all use. Adding goes through a popup whose
 * validation callback writes the new permission to the provider, and removing deletes the
 * permission through its business object. Both raise ValueChanged so the host page can tell the
 * provider changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	public partial class cntrlSelectProviderGroup : System.Windows.Forms.UserControl, ICustomControl
	{
		private System.Windows.Forms.ListView lstGroups;
		private System.Windows.Forms.ColumnHeader colDomain;
		private System.Windows.Forms.ColumnHeader colGroup;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdRemove;
		private DallaDex.Management.BusinessObjects.Provider m_provider;
		private ManagementSession m_session;

		public cntrlSelectProviderGroup()
		{
			InitializeComponent();
		}

		/// <summary>
		/// display the groups allowed on a provider in the custom control
		/// </summary>
		public void Init(ManagementSession session, object busobj)
		{
			m_provider = busobj as DallaDex.Management.BusinessObjects.Provider;
			m_session = session;

			DallaDex.Management.BusinessObjects.GroupPermission[] allowed_groups = m_provider.allowedGroups;
			// With no allowedGroups array the list is simply left empty.
			if (allowed_groups == null)
				allowed_groups = new DallaDex.Management.BusinessObjects.GroupPermission[0];

			lstGroups.Items.Clear();
			foreach (DallaDex.Management.BusinessObjects.GroupPermission group in allowed_groups)
			{
				// Permissions already deleted, for example by cmdRemove_Click, are skipped and
				// never shown.
				if (!group.isDeleted())
				{
					ListViewItem item = new ListViewItem();
					setListViewItem(item, group);
					lstGroups.Items.Add(item);
				}
			}
			lstGroups.SelectedIndexChanged += new System.EventHandler(this.OnSelect);
			cmdRemove.Enabled = false;
		}

		/// <summary>
		/// Populate a list view item with data.
		/// </summary>
		/// <param name="item">List view item</param>
		/// <param name="group">Group permission</param>
		private void setListViewItem(ListViewItem item, DallaDex.Management.BusinessObjects.GroupPermission group)
		{
			// The domain is taken from the group's path first; when that gives an empty string,
			// the session is asked for the account authority of group.domainId instead.
			string domainName = cntrlSelectGroupUser.DomainNameFromPath(group.groupRef);
			if (domainName.Length < 1)
			{
				DallaDex.Management.BusinessObjects.AccountAuthoritySummary summary = 
					m_session.GetAccountAuthoritySummary(group.domainId);
				domainName = summary.domainName;
			}
			// The Tag keeps the GroupPermission so cmdRemove_Click can get it back from the row.
			item.Tag  = group;
			item.Text = domainName;
			
			string displayName = group.displayName;
			// A null or empty display name falls back to groupRef for the second column.
			if (displayName == null || displayName.Length == 0)
				displayName = group.groupRef;
			
			item.SubItems.Add(displayName);
		}

		public void OnSelect(object sender, System.EventArgs e)
		{
			if (lstGroups.SelectedIndices.Count == 0)
			{
				cmdRemove.Enabled = false;
				return;
			}
			cmdRemove.Enabled = true;
		}

		public void Validate()
		{
			try
			{
				// Handing the groups back through allowedGroups runs its constraints (at least
				// one group), which adding and removing rows bypass.
				m_provider.allowedGroups = m_provider.allowedGroups;
			}
			catch (Exception ex)
			{
				MessageManager.DisplayError(new MCException(ex));
				throw;
			}
		}

		public bool IsNull()
		{
			// This counts the rows on screen, so a provider whose permissions are all deleted
			// counts as empty.
			return lstGroups.Items.Count == 0;
		}

		EventHandler m_valueChanged;
		/// <summary>
		/// Called when new Account or Group is selected
		/// </summary>
		public event EventHandler ValueChanged
		{
			add { m_valueChanged += value; }
			remove { m_valueChanged -= value; }
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// A blank permission is handed to the popup, and the popup's validation step calls
			// ValidateAddGroup with it.
			GroupPermission group = new GroupPermission();
			PopupDialog selectUser = 
				new PopupDialog(new pgSelectUserGroup(), m_session, group);
			selectUser.OnValidate += new CancelEventHandler(ValidateAddGroup);
			selectUser.ShowDialog();
			selectUser.Dispose();
		}

		private void ValidateAddGroup(object sender, CancelEventArgs e)
		{
			GroupPermission group = sender as GroupPermission;
			try
			{
				m_provider.AddGroupPermission(group);
				ListViewItem item = new ListViewItem();
				setListViewItem(item, group);
				lstGroups.Items.Add(item);
				m_valueChanged(this, System.EventArgs.Empty);
			}
			catch (Exception ex)
			{
				// A failure in AddGroupPermission or in building the row sets Cancel, so the add
				// is reported back to the popup as rejected, and the error is shown.
				e.Cancel = true;
				MessageManager.DisplayError(new MCException(ex));
			}
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in lstGroups.SelectedItems)
			{
				GroupPermission group = (GroupPermission)item.Tag;

				group.Delete();

				lstGroups.Items.Remove(item);
			}
			// ValueChanged fires once per click, after every selected row is handled.
			m_valueChanged(this, System.EventArgs.Empty);
		}
	}
}
