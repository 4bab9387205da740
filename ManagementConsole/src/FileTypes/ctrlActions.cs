/*
 * Lists and edits the actions of a file type, one row per action that is not deleted, with the
 * action object kept in each row's Tag. Init loads the rows from the FileType and the session. New
 * and Edit open a PopupDialog on a pgAction page and do their work in the dialog's OnValidate
 * handlers, which derive the action name, reject duplicates by throwing MCException and then apply
 * the change. Edit validates a clone and copies it into the original only after the checks pass.
 * Every change raises ValueChanged so the container can react.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	public class ctrlActions : System.Windows.Forms.UserControl, ICustomControl
	{
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.ColumnHeader Action;
		private System.Windows.Forms.ColumnHeader Parameters;
		private System.Windows.Forms.ColumnHeader Application;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.ListView listActions;
    private System.ComponentModel.Container components;

		/// <summary>
		/// Set by Init; the handlers below use both, so Init must run before any button is used.
		/// </summary>
		FileType m_fileType;
		ManagementSession m_sess;

		public ctrlActions()
		{
			InitializeComponent();
			//set listeners
			this.listActions.SelectedIndexChanged += new EventHandler(this.OnSelect);

		}

		public void OnSelect(object sender, EventArgs e)
		{
			UpdateButtonState();
		}
	
		/// <summary>
		/// Sets the state of the buttons in response to changes in the selection
		/// </summary>
		private void UpdateButtonState()
		{
			// Edit, Remove and Set Default all read SelectedItems[0], so they are enabled only
			// while a row is selected; Remove also stays off when a single row is left, so it
			// cannot empty the list.
			if (listActions.SelectedIndices.Count == 0)
			{
				btnEdit.Enabled			= false;
				btnRemove.Enabled		= false;
				btnDefault.Enabled	= false;
				return;
			}

			btnEdit.Enabled = true;
			btnRemove.Enabled = true;
			if(listActions.Items.Count < 2)
				btnRemove.Enabled = false;
			btnDefault.Enabled = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
																																							 "&Open",
																																							 "\"%1\"",
																																							 "Microsoft Word (XP)"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
																																							 "&Print",
																																							 "/p %1",
																																							 "Microsoft Word (XP)"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
			this.btnNew = new System.Windows.Forms.Button();
			this.listActions = new System.Windows.Forms.ListView();
			this.Action = new System.Windows.Forms.ColumnHeader();
			this.Parameters = new System.Windows.Forms.ColumnHeader();
			this.Application = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(248, 16);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 23);
			this.btnNew.TabIndex = 10;
			this.btnNew.Text = "&New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// listActions
			// 
			this.listActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.Action,
																									this.Parameters,
																									this.Application});
			this.listActions.FullRowSelect = true;
			this.listActions.HideSelection = false;
			listViewItem1.UseItemStyleForSubItems = false;
			listViewItem2.UseItemStyleForSubItems = false;
			this.listActions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																								listViewItem1,
																								listViewItem2});
			this.listActions.Location = new System.Drawing.Point(0, 16);
			this.listActions.Name = "listActions";
			this.listActions.Size = new System.Drawing.Size(240, 120);
			this.listActions.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listActions.TabIndex = 9;
			this.listActions.View = System.Windows.Forms.View.Details;
			// 
			// Action
			// 
			this.Action.Text = "Action";
			this.Action.Width = 52;
			// 
			// Parameters
			// 
			this.Parameters.Text = "Parameters";
			this.Parameters.Width = 68;
			// 
			// Application
			// 
			this.Application.Text = "Application";
			this.Application.Width = 115;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.TabIndex = 8;
			this.label1.Text = "&Actions:";
			// 
			// btnEdit
			// 
			this.btnEdit.Enabled = false;
			this.btnEdit.Location = new System.Drawing.Point(248, 48);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(80, 23);
			this.btnEdit.TabIndex = 11;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(248, 80);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 23);
			this.btnRemove.TabIndex = 12;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnDefault
			// 
			this.btnDefault.Enabled = false;
			this.btnDefault.Location = new System.Drawing.Point(248, 112);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(80, 23);
			this.btnDefault.TabIndex = 13;
			this.btnDefault.Text = "Set &Default";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// ctrlActions
			// 
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.listActions);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnDefault);
			this.Name = "ctrlActions";
			this.Size = new System.Drawing.Size(328, 144);
			this.ResumeLayout(false);

		}
		#endregion

		public void Init(ManagementSession session, object busobj)
		{
			m_fileType = busobj as FileType;
			m_sess = session;

			this.listActions.Items.Clear();

			// A null action array leaves the list empty; deleted actions are skipped here but
			// remain in the file type's array.
			FileTypeAction[] actions = m_fileType.fileTypeActions;
			if (actions == null)
				return;

			ListViewItem item;
			foreach (FileTypeAction action in actions)
			{
				if (action.isDeleted() == true)
					continue;
				item = new ListViewItem();
				setListViewItem(item, action);					
				this.listActions.Items.Add(item);				
			}
		}

		/// <summary>
		/// Rebuilds a row from an action, filling the Action, Parameters and Application columns.
		/// The application name comes from the session when appId is positive, otherwise from the
		/// wrapper's current app if there is one, else it stays empty.
		/// </summary>
		protected void setListViewItem(ListViewItem item, FileTypeAction act)
		{
			string appName = "";
			if (act.appId > 0)
			{
				ManagedAppSummary app = m_sess.GetManagedAppSummary(act.appId);
				appName = app.name;
			}
      //Hack:  Add App Name for empty string. This is for 4.1
      else if(m_fileType is FileAssociationPropertyWrap)
      {
        FileAssociationPropertyWrap f = (FileAssociationPropertyWrap)m_fileType;
        if(f.currentApp != null)
          appName = f.currentApp.name;
      }

			item.Tag = act;
			item.SubItems.Clear();
			item.Text = act.displayName;
			item.SubItems.Add(act.parameters);
			item.SubItems.Add(appName);
      
			// The default action is shown in bold; because UseItemStyleForSubItems is false, the
			// bold font marks only the Action column.
			if(act.isDefault)
			{
				item.Font = new Font(item.Font, FontStyle.Bold);
			}
      else
      {
        item.Font = new Font(item.Font, FontStyle.Regular);
      }
      
      item.UseItemStyleForSubItems = false;

		}

		public void Validate()
		{
		}

		//needed for required controls
		public bool IsNull()
		{
			// An empty list counts as no value when this control is used as a required one.
			return (listActions.Items.Count == 0);
        }

        public event EventHandler ValueChanged;
        
		/// <summary>
		/// Only turning the default on is checked: a clone with isDefault set goes through
		/// ValidateEditAction, so a second default for the same app shows an error and leaves the
		/// action unchanged. Turning it off is never checked.
		/// </summary>
		private void btnDefault_Click(object sender, EventArgs e)
		{
			ListViewItem item = listActions.SelectedItems[0];
			FileTypeAction act= item.Tag as FileTypeAction ;
            FileTypeAction actNoBitmap;

            //Copy constructor copies Bitmap object along with fileTypeAction object. This causes Marshall Errors to the server
			if(act.isDefault == false)  //validate default when we switch from false to true.
			{
				actNoBitmap = new FileTypeAction();
				act.Clone(actNoBitmap);
				actNoBitmap.isDefault = true;
				try
				{
					ValidateEditAction(actNoBitmap);
				}
				catch (MCException ex)
				{
					MessageManager.DisplayError(ex);
					return;
				}
			}

			act.isDefault = !act.isDefault;
			this.listActions.BeginUpdate();
			setListViewItem(item, act);
			this.listActions.EndUpdate();

			//let container know that value has changed
			if(ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The action is marked deleted with Delete rather than taken out of the file type, which
		/// matches Init and the duplicate checks, since both skip deleted actions.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{			
			string msg = MCResourceManager.TheManager.GetString("confirm_del_action");
			if (!MessageManager.Confirm(msg))
				return;

			ListViewItem item = listActions.SelectedItems[0];
			FileTypeAction act= item.Tag as FileTypeAction  ;
			act.Delete();
			listActions.Items.Remove (item);
			this.UpdateButtonState();
			//let container know that value has changed
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				FileTypeAction act = new FileTypeAction();
				pgAction pg = new pgAction();	
				//A hack for fileAssociation
				if(m_fileType is FileAssociationPropertyWrap)
				{
					// For a file association whose current app has no positive appId, the dialog
					// is told to offer a no-app choice labelled with that app's name and version.
					FileAssociationPropertyWrap f = (FileAssociationPropertyWrap) m_fileType;
					if(f.currentApp != null && f.currentApp.appId <= 0)
						pg.AllowNullAppSelection(f.currentApp.name + " (" + f.currentApp.version + ")");
				}
				PopupDialog dlg = new PopupDialog(pg, m_sess, act);
				dlg.OnValidate += new CancelEventHandler(ValidateNew);
				dlg.ShowDialog();
				dlg.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

        /// <summary>
        /// sender is the action the dialog filled in. The name is built from displayName by
        /// dropping '&amp;' and turning every other character that is not a letter or digit into
        /// '_': "&amp;Open With" becomes "Open_With". A duplicate throws before anything is added;
        /// otherwise the action joins the file type and the re-sorted list.
        /// </summary>
        protected virtual void ValidateNew(object sender, CancelEventArgs e)
		{
			FileTypeAction action = sender as FileTypeAction;

			//the display name passed from the dialog may contain the '&' char (or invalid xml chars)
			//that cannot be used for the name. So we have to remove those.
			char[] ch = action.displayName.ToCharArray();
			System.Text.StringBuilder sb = new System.Text.StringBuilder(action.displayName.Length);
			foreach ( char c in ch)
			{
				if(c == '&') 
					continue;
				if(Char.IsLetterOrDigit (c))
					sb.Append(c);
				else
					sb.Append('_');
			}

			action.name = sb.ToString();
			this.ValidateNewAction(action);

			m_fileType.AddFileTypeAction(action);	
			ListViewItem item = new ListViewItem();
			this.listActions.BeginUpdate();
			setListViewItem(item, action);
			this.listActions.Items.Add(item);
			this.listActions.Sort();
			this.listActions.EndUpdate();
			UpdateButtonState();

			//let container know that the value has changed
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);

			
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			try
			{
				ListViewItem item = listActions.SelectedItems[0];
				FileTypeAction origAction = item.Tag as FileTypeAction;
				// The dialog edits a clone, so the original action and its row change only if
				// ValidateEdit passes its checks.
				FileTypeAction act = new FileTypeAction();
				origAction.Clone(act);

				PopupDialog dlg = new PopupDialog(new pgAction (), m_sess, act);
				dlg.OnValidate += new CancelEventHandler(ValidateEdit);
				dlg.ShowDialog();
				dlg.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Same name derivation as ValidateNew. The row is found again through the current
		/// selection, so the selection must not change while the dialog is open; after the checks,
		/// the copy is cloned back into the action in the Tag.
		/// </summary>
		protected virtual void ValidateEdit(object sender, CancelEventArgs e)
		{
			FileTypeAction action = sender as FileTypeAction;

			//the display name passed from the dialog may contain the '&' char (or invalid xml chars)
			//that cannot be used for the name. So we have to remove those.
			char[] ch = action.displayName.ToCharArray();
			System.Text.StringBuilder sb = new System.Text.StringBuilder(action.displayName.Length);
			foreach ( char c in ch)
			{
				if(c == '&') 
					continue;
				if(Char.IsLetterOrDigit (c))
					sb.Append(c);
				else
					sb.Append('_');
			}

			action.name = sb.ToString();

			this.ValidateEditAction(action);
			ListViewItem item = listActions.SelectedItems[0];
			FileTypeAction org = item.Tag as FileTypeAction;
			action.Clone(org);
			setListViewItem(item, org);

			// let container know that value has changed
			if(ValueChanged != null)
				ValueChanged(this, System.EventArgs.Empty);
		}

    /// <summary>
    /// Two non-deleted actions clash when they share appId and their names match ignoring case,
    /// such as "Open" and "OPEN" for the same app.
    /// </summary>
    protected void ValidateNewAction(FileTypeAction action) 
    {

      if (m_fileType == null || m_fileType.fileTypeActions == null || m_fileType.fileTypeActions.Length == 0)
        return;

      foreach (FileTypeAction act in m_fileType.fileTypeActions)
      {
        if (act.isDeleted())
          continue;

        if (action.appId == act.appId && act.name.ToLower() == action.name.ToLower())
          throw new MCException(MCErrorCodes.DuplicateAction);
      }	
				
    }

    /// <summary>
    /// Skips the action that Equals the selected row's Tag, the one being edited, so it is not
    /// reported as its own duplicate. Among the other actions of the same app, a matching name or a
    /// second default is refused.
    /// </summary>
    protected void ValidateEditAction(FileTypeAction action)
	  {
      if (m_fileType == null || m_fileType.fileTypeActions == null || m_fileType.fileTypeActions.Length == 0)
        return;

      foreach (FileTypeAction act in m_fileType.fileTypeActions)
      {
        if (act.isDeleted())
          continue;

        // an action cannot be edited to match another
        if ( act.appId == action.appId &&
          (!((Object)act).Equals(listActions.SelectedItems[0].Tag)) ) 
        {
          if (act.name.ToLower() == action.name.ToLower())
            throw new MCException(MCErrorCodes.DuplicateAction);

          // only one action can be the default for a given app
          if (act.isDefault && action.isDefault)
            throw new MCException(MCErrorCodes.DuplicateDefaultAction);
        }
      }						
	  }
  }
}
