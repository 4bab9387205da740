/*
 * A Windows Forms page that shows an application's shortcut locations as PublishTo records and
 * lets the user add, edit or remove them. Init fills the list and stores the session and the
 * ManagedApp that the button handlers rely on. Add and Edit open a PopupDialog hosting
 * pgAddEditShortcut, and the dialog's OnValidate event runs ValidateAdd or ValidateEdit to update
 * the app and the list. Each change raises FireDirtyStateChangedEvent.
 */
namespace ManagementConsole.Applications
{
	#region using directives

	using System.Windows.Forms;
	using System.ComponentModel;
	using System;
	using DallaDex.Management.BusinessObjects;
	using System.Web;
	using System.Drawing;

	#endregion
	public class pgShortcutList : PageControl
	{
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label label1;
        private IContainer components = null;
		
		protected ManagementSession m_sess;
		private System.Windows.Forms.ListBox listShortcuts;

		protected ManagedApp m_app;

		/// <summary>
		/// Class Constructor
		/// 
		/// </summary>
		public pgShortcutList()
		{
			// This call is required by the Windows Form Designer.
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

		public override void Init (ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			m_sess = session;
			// m_app stays null when busObject is not a ManagedApp.
			m_app = busObject as ManagedApp;

			listShortcuts.BeginUpdate();
			// Clearing drops the two placeholder strings added in InitializeComponent, so the list
			// holds only PublishTo objects, which the handlers cast to.
			listShortcuts.Items.Clear();
			listShortcuts.DisplayMember = "publishTo";

			PublishTo[] publishTos = m_app.publishTos;
			if (publishTos !=null)
			{
				foreach (PublishTo publishTo in publishTos)
				{
					// Deleted records stay in the app's array but are not shown.
					if (!publishTo.isDeleted())
						listShortcuts.Items.Add(publishTo);
				}
			}
			listShortcuts.EndUpdate();

		}

		private void InitializeComponent()
		{
			this.listShortcuts = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Shortcut Locations";
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Shortcut Locations";
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageImage.Name = "lblPageImage";
			// 
			// listShortcuts
			// 
			this.listShortcuts.ItemHeight = 14;
			this.listShortcuts.Items.AddRange(new object[] {
																											 "%CSIDL_DESKTOP%",
																											 "%CSIDL_PROGRAMS%\\DallaDex Applications"});
			this.listShortcuts.Location = new System.Drawing.Point(16, 40);
			this.listShortcuts.Name = "listShortcuts";
			this.listShortcuts.Size = new System.Drawing.Size(360, 186);
			this.listShortcuts.Sorted = true;
			this.listShortcuts.TabIndex = 4;
			this.listShortcuts.SelectedIndexChanged += new System.EventHandler(this.listShortcuts_SelectedIndexChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(128, 240);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "&Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Enabled = false;
			this.btnEdit.Location = new System.Drawing.Point(216, 240);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.TabIndex = 5;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(304, 240);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.TabIndex = 5;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(352, 24);
			this.label1.TabIndex = 6;
			this.label1.Text = "The Application will be published to the following locations:";
			// 
			// pgShortcutList
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.listShortcuts);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnRemove);
			this.Name = "pgShortcutList";
			this.Size = new System.Drawing.Size(392, 272);
			this.Load += new System.EventHandler(this.pgShortcutList_Load);
			this.Controls.SetChildIndex(this.btnRemove, 0);
			this.Controls.SetChildIndex(this.btnEdit, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.listShortcuts, 0);
			this.Controls.SetChildIndex(this.btnAdd, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);
		}

		private void pgShortcutList_Load(object sender, System.EventArgs e)
		{
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The new record starts with the app's name and icon path as defaults for the
				// dialog.
				PublishTo publishto = new PublishTo();
				publishto.name = m_app.name;
				publishto.iconPath = m_app.iconPath;
				PopupDialog popupDialog = new PopupDialog(new pgAddEditShortcut(), m_sess,publishto);
				popupDialog.OnValidate += new CancelEventHandler(this.ValidateAdd);
				popupDialog.ShowDialog();
				popupDialog.Dispose();
			}
			catch (Exception ve)
			{
			    System.Windows.Forms.MessageBox.Show(ve.Message);
			}
		}

		protected virtual void ValidateAdd(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The handler treats sender as the record the dialog validated.
			PublishTo publishto = sender as PublishTo;
			m_app.AddPublishTo(publishto);
			listShortcuts.Items.Add(publishto);
			listShortcuts.SelectedItem = publishto;
			FireDirtyStateChangedEvent();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				PublishTo publishto = listShortcuts.SelectedItem as PublishTo;
				PopupDialog popupDialog = new PopupDialog(new pgAddEditShortcut(), m_sess,publishto);
				popupDialog.OnValidate += new CancelEventHandler(this.ValidateEdit);
				popupDialog.ShowDialog();
				popupDialog.Dispose();
			}
			catch (Exception ve)
			{
			    System.Windows.Forms.MessageBox.Show(ve.Message);
			}
		}

		protected virtual void ValidateEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			PublishTo publishto = sender as PublishTo;
			// An edit is stored as a replacement: the fields are copied into a fresh record, the
			// old one is marked deleted, and the copy is added to the app and selected.
			PublishTo newPublishto = new PublishTo();
			newPublishto.name = publishto.name;
			newPublishto.parameters = publishto.parameters;
			newPublishto.publishTo = publishto.publishTo;
			newPublishto.iconPath = publishto.iconPath;
			newPublishto.appId = publishto.appId;

			listShortcuts.Items.Remove(publishto);
			publishto.Delete();
			m_app.AddPublishTo(newPublishto);
			listShortcuts.Items.Add(newPublishto);
			listShortcuts.SelectedItem = newPublishto;
			FireDirtyStateChangedEvent();
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Removing only marks the record deleted, so Init later hides it instead of it leaving
			// the app's array.
			PublishTo publishTo = listShortcuts.SelectedItem as PublishTo;
			listShortcuts.Items.Remove(publishTo);
			publishTo.Delete();
			FireDirtyStateChangedEvent();
		}

		private void listShortcuts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Edit and Remove work only with a selection; after a removal SelectedIndex can be -1,
			// which disables both.
			bool enabled = (listShortcuts.Items.Count > 0) && (listShortcuts.SelectedIndex >= 0);
			this.btnEdit.Enabled = enabled;
			this.btnRemove.Enabled = enabled;
		}
	}
}
