/*
 * Edits the user groups allowed to use several selected applications at once, on top of the
 * single-application access list. Init must run first: it stores the selection and session and
 * fills the list from the selection's assignment table, skipping deleted entries. Each list item's
 * Tag holds the table's own MultSelSubObject, so the remove, edit and add handlers change the same
 * entry that the table keeps. Every handler that changes an entry raises ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ManagementConsole;
using ManagementConsole.Applications;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications.MultipleApps 
{

	public class cntrlAccessPermissions : 
		ManagementConsole.Applications.cntrlAccessPermissions, ICustomControl 
	{
		#region Constructor / Dispose / Initializer
		public cntrlAccessPermissions() 
		{
			InitializeComponent();
		}

		private System.ComponentModel.IContainer components; 
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlAccessPermissions));
			this.lstAccessPermissions.Name = "lstAccessPermissions";
			this.cmdRemove.Name = "cmdRemove";
			this.cmdEdit.Name = "cmdEdit";
			this.cmdAdd.Name = "cmdAdd";
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlAccessPermissions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

		#region cmdRemove/Edit/Add Handlers
		protected override void cmdRemove_Click(object sender, System.EventArgs e)
		{
			MultSelSubObject sub;
			foreach (ListViewItem item in lstAccessPermissions.SelectedItems) 
			{
				sub = (MultSelSubObject)item.Tag;
				// The entry is marked deleted rather than taken out of the table, which is why
				// Init skips entries whose isDeleted is set.
				sub.Delete();
				lstAccessPermissions.Items.Remove(item);
			}

			// Raised even when no item was selected.
			if (ValueChanged != null) 
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}

		/// <summary>
		/// Add a new ApplicationAssignment to the lstAccessPermissions
		/// <para>Overrides Base method to stuff values into the ApplicationSelection.assignments</para>
		/// </summary>
		/// <param name="sender">The ApplicationAssignment validated in popup</param>
		/// <param name="e"></param>
		protected override void ValidateAddAssignment(object sender, CancelEventArgs e) 
		{
			ApplicationAssignment appAsn = sender as ApplicationAssignment;
			m_appSelection.assignments.AddNewValue(appAsn.groupRef,appAsn);

			ListViewItem item = new ListViewItem();
			// The item wraps the entry read back from the table under groupRef, not appAsn itself,
			// so later edits and removals act on the stored entry.
			MultSelSubObject sub = (MultSelSubObject)m_appSelection.assignments[appAsn.groupRef];
			setListViewItem(item,sub);
			lstAccessPermissions.Items.Add(item);
			if (ValueChanged != null) 
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}

		/// <summary>
		/// Overrides the base method to manage changes to the ApplicationAssignment.groupRef.  
		/// <para>When the groupRef has changed, all properties of ApplicationAssigment are stored 
		/// in the m_appSelection.assignments MultSelHashtable under the new key.</para>
		/// </summary>
		/// <param name="sender">The ApplicationAssignment.</param>
		/// <param name="e"></param>
		protected override void ValidateEditAssignment(object sender, CancelEventArgs e) 
		{
			ApplicationAssignment newAccess = sender as ApplicationAssignment;
			MultSelSubObject oldSub = lstAccessPermissions.SelectedItems[0].Tag as MultSelSubObject;
			ApplicationAssignment oldAccess = (ApplicationAssignment)oldSub.displayValue;
			// With the same groupRef the method returns before any change or ValueChanged event,
			// so only a change of group is handled here.
			if (newAccess.groupRef.Equals(oldAccess.groupRef))
				return;

			// A live entry for the new group refuses the edit before anything changes; a deleted
			// one is dropped, as AddNewValue does.
			MultSelSubObject existing = (MultSelSubObject)m_appSelection.assignments[newAccess.groupRef];
			if (existing != null && !existing.isDeleted)
				throw new DuplicateValueException();
			// The key for the MultSelSubObject is changing, since the group has changed
			oldSub.ModifyValue(newAccess);
			// The table is keyed by groupRef, so the same sub-object is re-filed under the new
			// group after the old key is removed.
			if (existing != null)
				m_appSelection.assignments.Remove(newAccess.groupRef);
			m_appSelection.assignments.Remove(oldAccess.groupRef);
			m_appSelection.assignments.Add(newAccess.groupRef, oldSub);

			ListViewItem item = lstAccessPermissions.SelectedItems[0];
			while(item.SubItems.Count > 1)
			{
				item.SubItems.RemoveAt(1);
			}
			setListViewItem(item,oldSub);

			if (ValueChanged != null) 
			{
				ValueChanged(this,EventArgs.Empty);
			}
		}

		protected override void cmdEdit_Click(object sender, System.EventArgs e)
		{
            // Select current assignment into two new things for user group popup
			MultSelSubObject oldSub = lstAccessPermissions.SelectedItems[0].Tag as MultSelSubObject;
			ApplicationAssignment oldAccess = (ApplicationAssignment)oldSub.displayValue;

			// The dialog edits this separate object, so ValidateEditAssignment can still compare
			// the edited group with oldAccess's groupRef.
			ApplicationAssignment newAccess = new ApplicationAssignment();
			oldAccess.Clone(newAccess);

			// Create the popup dialog
			PopupDialog dlg = new PopupDialog(new pgSelectUserGroup(),m_sess,newAccess);
			dlg.OnValidate += new CancelEventHandler(ValidateEditAssignment);
			dlg.ShowDialog();
			dlg.Dispose();
		}
		#endregion

		#region ICustomControl Members

		private ApplicationSelection m_appSelection;
		public void Init(ManagementSession session, object busobj)
		{
			m_appSelection = busobj as ApplicationSelection;
			// m_app takes the first application of the selection.
			m_app = m_appSelection[0];
			m_sess = session;

			lstAccessPermissions.Items.Clear();
			MultSelSubObject mssubVersion;
			foreach (System.Collections.DictionaryEntry o in m_appSelection.assignments) 
			{
				mssubVersion = (MultSelSubObject)o.Value;
				if (!mssubVersion.isDeleted) 
				{
					ListViewItem item = new ListViewItem();
					setListViewItem(item,mssubVersion);
					lstAccessPermissions.Items.Add(item);
				}
			}
		}

		protected void setListViewItem(ListViewItem item, MultSelSubObject accessItem) 
		{
			ApplicationAssignment access = (ApplicationAssignment)accessItem.displayValue;
		    // Entries whose isInitiallyMixed is set are drawn in gray at the end of
		    // setListViewItem.
		    bool DeGray = accessItem.isInitiallyMixed;

			string domainName = cntrlSelectGroupUser.DomainNameFromPath(access.groupRef);
			// An empty domain from the group path falls back to a session lookup by domainId.
			if (domainName.Length < 1) 
			{
				AccountAuthoritySummary aas = m_sess.GetAccountAuthoritySummary(access.domainId);
				domainName = aas.domainName;
			}

			item.Tag = accessItem;
			item.Text = access.displayName;
			// A null or empty display name shows the raw groupRef instead, so the label is never
			// blank when groupRef has text.
			if (item.Text == null || item.Text.Length == 0)
				item.Text = access.groupRef;

			item.SubItems.Add(domainName);
			// The second sub-item is always the fixed text "Connected", whatever the assignment
			// holds.
			item.SubItems.Add("Connected");
			
            if (DeGray)
                item.ForeColor = System.Drawing.Color.Gray;
		}

		public void Validate()
		{
			// Nothing to validate
		}

		public bool IsNull()
		{
			// True only when the list shows no items; entries that are deleted are not listed, so
			// they never count.
			if (lstAccessPermissions.Items.Count == 0)
				return true;
			return false;
		}

		public event EventHandler ValueChanged;

		#endregion
	}
}
