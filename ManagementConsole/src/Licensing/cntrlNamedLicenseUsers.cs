/*
 * Editor for the named users of one license, shown as a list with Add, Edit and Remove buttons.
 * Init binds the control to a License and a session, then fills one row for each user license key
 * that is not marked deleted; each row keeps its UserLicenseKey in Tag. Add and Edit open a
 * PopupDialog on pgSelectLicenseUser, and its OnValidate handlers normalize the key's expiry,
 * update the license or the selected row, and raise ValueChanged. Remove marks keys deleted on the
 * license object and drops their rows, so a later Init does not list them again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using License = DallaDex.Management.BusinessObjects.License;

namespace ManagementConsole.Licensing
{
    public class cntrlNamedLicenseUsers : UserControl, ICustomControl
    {
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.ListView lstNamedUsers;
        private System.Windows.Forms.ColumnHeader colDomain;
        private System.Windows.Forms.ColumnHeader colUserName;
        private System.Windows.Forms.ColumnHeader colEnabled;
        private System.Windows.Forms.ColumnHeader colLicenseKey;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The license whose users array is listed and edited; it is set by Init and must be set
        /// before any button handler runs.
        /// </summary>
        private License m_license;
        private ManagementSession m_sess;

        #region ICustomControl Members

        public void Init(ManagementSession session, Object busobj)
        {
            m_license = (busobj as License);
            m_sess = session;
            // Keeps Edit and Remove in step with the selection from here on.
            lstNamedUsers.SelectedIndexChanged +=new EventHandler(OnSelect);
            lstNamedUsers.Items.Clear();
            UserLicenseKey[] arrULK = m_license.users;
            if (null == arrULK)
                return;
            foreach (UserLicenseKey ulk in arrULK)
            {
                // Keys already marked deleted stay in the array but get no row.
                if (ulk.isDeleted())
                    continue;

                ListViewItem lvi = new ListViewItem();
                setListViewItem(lvi, ulk);
                lstNamedUsers.Items.Add(lvi);
            }
        }

        #endregion

        /// <summary>
        /// Fills or refills one row. Clearing the subitems first lets an edit reuse an existing row
        /// without appending duplicate columns; the added subitems follow the column order Domain,
        /// Enabled, LicenseKey after the user name.
        /// </summary>
        private void setListViewItem(ListViewItem item, UserLicenseKey ulk)
        {
            String domainName = cntrlSelectGroupUser.DomainNameFromPath(ulk.userRef);
            // An empty domain from the path falls back to the domain name the session holds for
            // the key's domainId.
            if (domainName.Length<1)
            {
                AccountAuthoritySummary aas = m_sess.GetAccountAuthoritySummary(ulk.domainId);
                domainName = aas.domainName;
            }
            item.SubItems.Clear();
            item.Tag = ulk;
            item.Text = ulk.displayName;
            // When there is no display name, the raw userRef is shown so the row is never blank.
            if (item.Text == null || item.Text.Length == 0)
                item.Text = ulk.userRef;
            item.SubItems.Add(domainName);
            item.SubItems.Add(ulk.enabled.ToString());
            item.SubItems.Add(ulk.licKey);
        }

        public void OnSelect(Object sender, EventArgs e)
        {
            if (lstNamedUsers.SelectedIndices.Count == 0)
            {
                cmdEdit.Enabled = false;
                cmdRemove.Enabled = false;
                return;
            }
            cmdEdit.Enabled = true;
            cmdRemove.Enabled = true;
        }

        #region ICustomControl Members

        public void Validate()
        {
        }
        /// <summary>
        /// The control counts as empty when no rows are listed, deleted keys included in that
        /// absence.
        /// </summary>
        public bool IsNull()
        {
            return lstNamedUsers.Items.Count == 0;
        }
        public event EventHandler ValueChanged;

        #endregion

        public cntrlNamedLicenseUsers()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlNamedLicenseUsers));
			this.lstNamedUsers = new System.Windows.Forms.ListView();
			this.colUserName = new System.Windows.Forms.ColumnHeader();
			this.colDomain = new System.Windows.Forms.ColumnHeader();
			this.colEnabled = new System.Windows.Forms.ColumnHeader();
			this.colLicenseKey = new System.Windows.Forms.ColumnHeader();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstNamedUsers
			// 
			this.lstNamedUsers.AccessibleDescription = ((string)(resources.GetObject("lstNamedUsers.AccessibleDescription")));
			this.lstNamedUsers.AccessibleName = ((string)(resources.GetObject("lstNamedUsers.AccessibleName")));
			this.lstNamedUsers.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstNamedUsers.Alignment")));
			this.lstNamedUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstNamedUsers.Anchor")));
			this.lstNamedUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstNamedUsers.BackgroundImage")));
			this.lstNamedUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colUserName,
																							this.colDomain,
																							this.colEnabled,
																							this.colLicenseKey});
			this.lstNamedUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstNamedUsers.Dock")));
			this.lstNamedUsers.Enabled = ((bool)(resources.GetObject("lstNamedUsers.Enabled")));
			this.lstNamedUsers.Font = ((System.Drawing.Font)(resources.GetObject("lstNamedUsers.Font")));
			this.lstNamedUsers.FullRowSelect = true;
			this.lstNamedUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstNamedUsers.ImeMode")));
			this.lstNamedUsers.LabelWrap = ((bool)(resources.GetObject("lstNamedUsers.LabelWrap")));
			this.lstNamedUsers.Location = ((System.Drawing.Point)(resources.GetObject("lstNamedUsers.Location")));
			this.lstNamedUsers.Name = "lstNamedUsers";
			this.lstNamedUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstNamedUsers.RightToLeft")));
			this.lstNamedUsers.Size = ((System.Drawing.Size)(resources.GetObject("lstNamedUsers.Size")));
			this.lstNamedUsers.TabIndex = ((int)(resources.GetObject("lstNamedUsers.TabIndex")));
			this.lstNamedUsers.Text = resources.GetString("lstNamedUsers.Text");
			this.lstNamedUsers.View = System.Windows.Forms.View.Details;
			this.lstNamedUsers.Visible = ((bool)(resources.GetObject("lstNamedUsers.Visible")));
			// 
			// colUserName
			// 
			this.colUserName.Text = resources.GetString("colUserName.Text");
			this.colUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colUserName.TextAlign")));
			this.colUserName.Width = ((int)(resources.GetObject("colUserName.Width")));
			// 
			// colDomain
			// 
			this.colDomain.Text = resources.GetString("colDomain.Text");
			this.colDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colDomain.TextAlign")));
			this.colDomain.Width = ((int)(resources.GetObject("colDomain.Width")));
			// 
			// colEnabled
			// 
			this.colEnabled.Text = resources.GetString("colEnabled.Text");
			this.colEnabled.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colEnabled.TextAlign")));
			this.colEnabled.Width = ((int)(resources.GetObject("colEnabled.Width")));
			// 
			// colLicenseKey
			// 
			this.colLicenseKey.Text = resources.GetString("colLicenseKey.Text");
			this.colLicenseKey.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colLicenseKey.TextAlign")));
			this.colLicenseKey.Width = ((int)(resources.GetObject("colLicenseKey.Width")));
			// 
			// cmdAdd
			// 
			this.cmdAdd.AccessibleDescription = ((string)(resources.GetObject("cmdAdd.AccessibleDescription")));
			this.cmdAdd.AccessibleName = ((string)(resources.GetObject("cmdAdd.AccessibleName")));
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
			// cmdEdit
			// 
			this.cmdEdit.AccessibleDescription = ((string)(resources.GetObject("cmdEdit.AccessibleDescription")));
			this.cmdEdit.AccessibleName = ((string)(resources.GetObject("cmdEdit.AccessibleName")));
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
			// cmdRemove
			// 
			this.cmdRemove.AccessibleDescription = ((string)(resources.GetObject("cmdRemove.AccessibleDescription")));
			this.cmdRemove.AccessibleName = ((string)(resources.GetObject("cmdRemove.AccessibleName")));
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
			// cntrlNamedLicenseUsers
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.cmdEdit);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.lstNamedUsers);
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlNamedLicenseUsers";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Starts from a blank key; the dialog fills it in, and the key reaches the license only if
        /// ValidateAdd runs.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            try
            {
                UserLicenseKey ulk = new UserLicenseKey();
                PopupDialog dlg = new PopupDialog(new pgSelectLicenseUser(), m_sess, ulk);
                dlg.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateAdd);
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is reported to the user rather
                // than propagated.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs when the add dialog validates; sender is the key being edited, which is then
        /// attached to the license and given a new row.
        /// </summary>
        private void ValidateAdd(object sender, CancelEventArgs e)
        {
            UserLicenseKey ulk = (sender as UserLicenseKey);
            // Same end-of-day rule as on save: a set expiry becomes 23:59:59 of that day.
            if (ulk.expiryDate != DateTime.MinValue)
                ulk.expiryDate = new DateTime(ulk.expiryDate.Year, ulk.expiryDate.Month, ulk.expiryDate.Day, 23, 59, 59);            
            m_license.AddUserLicenseKey(ulk);
            ListViewItem lvi = new ListViewItem();
            setListViewItem(lvi, ulk);
            lstNamedUsers.Items.Add(lvi);
            ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs when the edit dialog validates; the key is already the one held in the selected
        /// row's Tag, so only its row is redrawn.
        /// </summary>
        private void ValidateEdit(object sender, CancelEventArgs e)
        {
            UserLicenseKey ulk = (sender as UserLicenseKey);
            if (ulk.expiryDate != DateTime.MinValue)
                ulk.expiryDate = new DateTime(ulk.expiryDate.Year, ulk.expiryDate.Month, ulk.expiryDate.Day, 23, 59, 59);
            ListViewItem lvi = lstNamedUsers.SelectedItems[0];
            // Suspends drawing while the row's subitems are rebuilt.
            lstNamedUsers.BeginUpdate();
            setListViewItem(lvi, ulk);
            lstNamedUsers.EndUpdate();
            ValueChanged(this, EventArgs.Empty);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit is enabled only when a row is selected, so the first selected row is the one
            // edited.
            UserLicenseKey ulk = lstNamedUsers.SelectedItems[0].Tag as UserLicenseKey;
            PopupDialog dlg = new PopupDialog(new pgSelectLicenseUser(), m_sess, ulk);
            dlg.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateEdit);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// Each selected key is marked deleted rather than removed from the array, which keeps it
        /// on the license object while Init hides it.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lstNamedUsers.SelectedItems)
            {
                UserLicenseKey ulk = (UserLicenseKey) lvi.Tag;
                ulk.Delete();
                lstNamedUsers.Items.Remove(lvi);
            }
            // Raised once after the whole selection is processed.
            ValueChanged(this, EventArgs.Empty);
        }
	}
}
