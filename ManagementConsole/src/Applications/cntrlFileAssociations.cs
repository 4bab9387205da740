/*
 * Shows an application's file associations as rows of extension and file type, and edits them in
 * place on the application object. Init creates any missing associations from the app's file
 * types, fills a map of those types keyed by id, and lists every association that is not deleted.
 * Add and Edit open modal dialogs whose validate callbacks update the map, the associations and
 * the rows, then raise ValueChanged. Remove asks for confirmation, then deletes the row's
 * association and, depending on the case, the type, one extension or this app's actions. Validate
 * copies the map back to the app's file types, so it must run after the edits.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Applications
{	
	using ManagementConsole;
	using ManagementConsole.FileTypes;

	/// <summary>
	/// Control for associating an application with a file type.
	/// </summary>
	internal class cntrlFileAssociations : UserControl, ICustomControl
	{
		private ListView lstFileAssociations;
		private ColumnHeader Extension;
		private Button cmdRemove;
		private Button cmdEdit;
		private Button cmdAdd;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Housekeeping: Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlFileAssociations));
			this.lstFileAssociations = new System.Windows.Forms.ListView();
			this.Extension = new System.Windows.Forms.ColumnHeader();
			this.Description = new System.Windows.Forms.ColumnHeader();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFileAssociations
			// 
			this.lstFileAssociations.AccessibleDescription = resources.GetString("lstFileAssociations.AccessibleDescription");
			this.lstFileAssociations.AccessibleName = resources.GetString("lstFileAssociations.AccessibleName");
			this.lstFileAssociations.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstFileAssociations.Alignment")));
			this.lstFileAssociations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstFileAssociations.Anchor")));
			this.lstFileAssociations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstFileAssociations.BackgroundImage")));
			this.lstFileAssociations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.Extension,
																								  this.Description});
			this.lstFileAssociations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstFileAssociations.Dock")));
			this.lstFileAssociations.Enabled = ((bool)(resources.GetObject("lstFileAssociations.Enabled")));
			this.lstFileAssociations.Font = ((System.Drawing.Font)(resources.GetObject("lstFileAssociations.Font")));
			this.lstFileAssociations.FullRowSelect = true;
			this.lstFileAssociations.HideSelection = false;
			this.lstFileAssociations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstFileAssociations.ImeMode")));
			this.lstFileAssociations.LabelWrap = ((bool)(resources.GetObject("lstFileAssociations.LabelWrap")));
			this.lstFileAssociations.Location = ((System.Drawing.Point)(resources.GetObject("lstFileAssociations.Location")));
			this.lstFileAssociations.MultiSelect = false;
			this.lstFileAssociations.Name = "lstFileAssociations";
			this.lstFileAssociations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstFileAssociations.RightToLeft")));
			this.lstFileAssociations.Size = ((System.Drawing.Size)(resources.GetObject("lstFileAssociations.Size")));
			this.lstFileAssociations.SmallImageList = this.m_imageList;
			this.lstFileAssociations.TabIndex = ((int)(resources.GetObject("lstFileAssociations.TabIndex")));
			this.lstFileAssociations.Text = resources.GetString("lstFileAssociations.Text");
			this.lstFileAssociations.View = System.Windows.Forms.View.Details;
			this.lstFileAssociations.Visible = ((bool)(resources.GetObject("lstFileAssociations.Visible")));
			// 
			// Extension
			// 
			this.Extension.Text = resources.GetString("Extension.Text");
			this.Extension.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Extension.TextAlign")));
			this.Extension.Width = ((int)(resources.GetObject("Extension.Width")));
			// 
			// Description
			// 
			this.Description.Text = resources.GetString("Description.Text");
			this.Description.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Description.TextAlign")));
			this.Description.Width = ((int)(resources.GetObject("Description.Width")));
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_imageList.ImageSize")));
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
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
			// cntrlFileAssociations
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdRemove,
																		  this.cmdEdit,
																		  this.cmdAdd,
																		  this.lstFileAssociations});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlFileAssociations";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

		private DallaDex.Management.BusinessObjects.ManagedApp m_app;
		private ColumnHeader Description;
		/// <summary>
		/// Working set of file types keyed by id; Validate writes its values back to the app.
		/// </summary>
		private Hashtable m_fileTypes = new Hashtable();
		/// <summary>
		/// Source of negative ids for items created here, shared by types, extensions and new
		/// dialog wraps, decremented after each use.
		/// </summary>
		private int m_nextId = -1;
		/// <summary>
		/// Index 0 is the default icon; loaded icons are appended after it.
		/// </summary>
		private System.Windows.Forms.ImageList m_imageList;
		private ManagementSession m_sess;

		public cntrlFileAssociations()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Must run before any other member, since every handler reads m_app and m_sess set here.
		/// </summary>
		public void Init(ManagementSession session, object busobj)
		{
			m_app = busobj as DallaDex.Management.BusinessObjects.ManagedApp;
			m_sess = session;

			// Each call to Init adds one more handler.
			lstFileAssociations.SelectedIndexChanged += new System.EventHandler(OnSelect);

			lstFileAssociations.Items.Clear();

			if (m_app.fileAssociations == null)
			{
				if ((m_app.fileTypes == null) || (m_app.fileTypes.Length == 0))
				{
					// Returns with an empty map, since there are no types to hold.
					m_fileTypes.Clear();
					return;
				}

				foreach (FileType ft in m_app.fileTypes)
				{
					// Ids count down from -1: a type with two extensions gets -1, its extensions
					// -2 and -3, and the next type -4.
					ft.id = m_nextId--;

					FileAssociation assoc = null;

					if ((ft.fileExtensions == null) || (ft.fileExtensions.Length == 0))
					{
						assoc = new FileAssociation();
						assoc.fileTypeId = ft.id;
						// int.MinValue marks a type that has no extension.
						assoc.fileExtId = int.MinValue;
						assoc.fileTypeName = ft.name;
						assoc.fileExtName = "[none]";
						m_app.AddFileAssociation(assoc);
					}
					else
					{
						foreach (FileExtension fe in ft.fileExtensions)
						{
							fe.id = m_nextId--;

							assoc = new FileAssociation();
							assoc.fileTypeId = ft.id;
							assoc.fileExtId = fe.id;
							assoc.fileTypeName = ft.name;
							assoc.fileExtName = fe.name;
							m_app.AddFileAssociation(assoc);
						}
					}
				}
			}

			m_fileTypes.Clear();
			if (m_app.fileTypes != null)
			{
				foreach (FileType ft in m_app.fileTypes)
				{
					m_fileTypes.Add(ft.id, ft);
				}
			}

			foreach (FileAssociation assoc in m_app.fileAssociations)
			{
				// Deleted associations stay on the app but get no row.
				if (!assoc.isDeleted())
				{
					ListViewItem item = new ListViewItem();
					setListViewItem(item, assoc);
					lstFileAssociations.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Edit and Remove read SelectedItems[0], so they are enabled only while a row is selected;
		/// MultiSelect is off, so there is at most one.
		/// </summary>
		public void OnSelect(object sender, System.EventArgs e)
		{
			if (lstFileAssociations.SelectedIndices.Count == 0)
			{
				cmdEdit.Enabled = false;
				cmdRemove.Enabled = false;

				return;
			}

			cmdEdit.Enabled = true;
			cmdRemove.Enabled = true;
		}

		private void setListViewItem(ListViewItem item, FileAssociation ext)
		{
			// Clearing the subitems lets a row being edited be refilled without duplicate columns.
			item.SubItems.Clear();
			item.Tag = ext;

			if (ext.fileExtName == null)
				item.Text = "[none]";
			else
				item.Text = ext.fileExtName;

			item.SubItems.Add(ext.fileTypeName);

			item.ImageIndex = 0;
			// Each call that loads an icon appends a new image and points the row at the last
			// index.
			object obj = m_sess.loadIcon(ext.iconPath);
			if (obj != null)
			{
				if (obj is Bitmap)
					m_imageList.Images.Add((Bitmap)obj);
				else
					m_imageList.Images.Add((Icon)obj);

				item.ImageIndex = m_imageList.Images.Count - 1;
			}
		}

		public void Validate()
		{
			// With an empty map, the app's file types are left as they were only when it has none.
			if ((m_fileTypes.Count > 0) || ((m_app.fileTypes != null) && (m_app.fileTypes.Length > 0)))
			{
				FileType[] ftypes = new FileType[m_fileTypes.Count];

				int i = 0;
				foreach (object o in m_fileTypes.Values)
				{
					ftypes[i++] = o as FileType;
				}

				m_app.fileTypes = ftypes;
			}
		}

		/// <summary>
		/// True when no row is listed.
		/// </summary>
		public bool IsNull()
		{
			return (lstFileAssociations.Items.Count == 0);
		}

		/// <summary>
		/// Indicates that a value has been modified by this control.
		/// </summary>
		public event System.EventHandler ValueChanged;


		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			FileAssociationNewWrap wrap = new FileAssociationNewWrap();

			PopupDialog popup = new PopupDialog(new pgNewAssociation(), m_sess, wrap);

			// The dialog calls ValidateAddFileType, which does all the work; nothing is read back
			// after ShowDialog.
			popup.OnValidate += new CancelEventHandler(ValidateAddFileType);
			popup.ShowDialog();
			popup.Dispose();
		}

		private void ValidateAddFileType(object sender, CancelEventArgs e)
		{
			// The cast shows the dialog passes the wrap as sender.
			FileAssociationNewWrap wrap = sender as FileAssociationNewWrap;

			wrap.id = m_nextId--;

			FileType ft = null;
			// A positive id refers to a type that already exists; if the map lacks it, the wrap's
			// own type is added under that id.
			if (wrap.fileTypeId > 0)
			{
				ft = m_fileTypes[wrap.fileTypeId] as FileType;

				if (ft == null)
				{
					ft = wrap.fileType;
					m_fileTypes.Add(ft.id, ft);
				}
			}
			else
			{
				ft = wrap.fileType;
				// A new type gets a negative id, which later tells Remove it was only created
				// here.
				ft.id = m_nextId--;
				// default to app's icon
				ft.iconPath = m_app.iconPath;

				m_fileTypes.Add(ft.id, ft);
			}

			// The wrap's id, set above, becomes the new extension's id.
			FileExtension fe = wrap.Clone() as FileExtension;
			ft.AddFileExtension(fe);

			bool addAction = true;

			// Only one action per app is added to a type; an existing one is reused.
			if (ft.fileTypeActions != null)
			{
				foreach (FileTypeAction fta in ft.fileTypeActions)
				{
					if (fta.appId == m_app.appId)
					{
						addAction = false;
						break;
					}
				}
			}

			if (addAction)
			{
				FileTypeAction fta = new FileTypeAction();
				fta.appId = m_app.appId;
				fta.name = "open";
				fta.displayName = "&Open";
				fta.isDefault = true;
				ft.AddFileTypeAction(fta);
			}

			FileAssociation assoc = new FileAssociation();
			assoc.iconPath = ft.iconPath;
			assoc.fileTypeName = ft.name;
			assoc.fileTypeId = ft.id;
			assoc.fileExtId = fe.id;
			assoc.fileExtName = fe.name;
			m_app.AddFileAssociation(assoc);

			ListViewItem item = new ListViewItem();
			setListViewItem(item, assoc);
			lstFileAssociations.Items.Add(item);

			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void ValidateEditFileType(object sender, CancelEventArgs e)
		{
			FileAssociationPropertyWrap wrap = sender as FileAssociationPropertyWrap;

			// The edited clone replaces any map entry with the same id.
			FileType ft = wrap.Clone() as FileType;

			if (m_fileTypes.Contains(ft.id))
				m_fileTypes.Remove(ft.id);

			m_fileTypes.Add(ft.id, ft);

			// The dialog is modal, so the selection is still the edited row.
			ListViewItem item = lstFileAssociations.SelectedItems[0];

			FileAssociation assoc = item.Tag as FileAssociation;
			assoc.iconPath = wrap.iconPath;
			assoc.fileTypeName = wrap.name;
			assoc.fileTypeId = wrap.id;
			// Without an extension on the wrap, the association keeps its old extension.
			if (wrap.extension != null)
			{
				assoc.fileExtId = wrap.extension.id;
				assoc.fileExtName = wrap.extName;
			}

			setListViewItem(item, assoc);

			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			FileAssociation assoc = lstFileAssociations.SelectedItems[0].Tag as FileAssociation;
			FileType ft = m_fileTypes[assoc.fileTypeId] as FileType;

			// A type missing from the map or marked deleted is fetched from the session.
			if ((ft == null) || ft.isDeleted())
				ft = m_sess.GetFileType(assoc.fileTypeId);

			FileAssociationPropertyWrap wrap = new FileAssociationPropertyWrap(assoc.fileExtId, ft);
			wrap.currentApp = m_app;
			fmEditFileAssociation popup = new fmEditFileAssociation(m_sess, wrap);

			popup.OnValidate += new CancelEventHandler(ValidateEditFileType);
			popup.ShowDialog();
			popup.Dispose();
		}

		/// <summary>
		/// Marks, rather than removes, the actions owned by appId; expects fileTypeActions to be
		/// non-null.
		/// </summary>
		private void removeFileTypeActionsByAppId(FileType ft, int appId)
		{
			foreach (FileTypeAction fta in ft.fileTypeActions)
			{
				if (fta.appId == appId)
					fta.Delete();
			}
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			FileAssociation assoc = lstFileAssociations.SelectedItems[0].Tag as FileAssociation;
			FileType ft = m_fileTypes[assoc.fileTypeId] as FileType;

			if (ft == null)
			{
				// The fetched type joins the map so Validate writes back the deletions below.
				ft = m_sess.GetFileType(assoc.fileTypeId);
				m_fileTypes.Add(ft.id, ft);
			}

			bool appHasFileAssoc = false;
			int num = 0;
			foreach (FileTypeAction fta in ft.fileTypeActions)
			{
				if (fta.appId == m_app.appId)
					num++;
			}

			// True when some action belongs to another app: 3 actions, 1 of them this app's, gives
			// 1 < 3, true.
			appHasFileAssoc = num < ft.fileTypeActions.Length;

			bool otherFileExts = true;
			// True when the type has at least two extensions.
			if ((ft.fileExtensions == null) || (ft.fileExtensions.Length < 2))
				otherFileExts = false;


			string message = MCResourceManager.TheManager.GetString("confirm_del_app_extension");

			if (otherFileExts)
			{
				if (appHasFileAssoc)
				{
					// The wider message is used only when both other extensions and other apps'
					// actions exist.
					message = MCResourceManager.TheManager.GetString("confirm_del_app_extension_all");
				}
			}

			if (!MessageManager.Confirm(message))
				return;

			assoc.Delete();

			lstFileAssociations.Items.Remove(lstFileAssociations.SelectedItems[0]);

			// delete the file type if necessary	
			if (!otherFileExts && !appHasFileAssoc)
			{
				// A negative id was given by this control, so the type is only dropped from the
				// map; otherwise it is marked deleted.
				if (ft.id < 0)
				{
					m_fileTypes.Remove(ft.id);
				}
				else
				{	
					ft.Delete();
				}
			}

			// Other apps still use the type, so only this app's actions go.
			if (!otherFileExts)
			{
				if (appHasFileAssoc)
				{
					removeFileTypeActionsByAppId(ft, m_app.appId);
				}
			}

			// delete the file extension if necessary	
			if (otherFileExts && !appHasFileAssoc)
			{
				foreach (FileExtension fe in ft.fileExtensions)
				{
					if (fe.id == assoc.fileExtId)
					{
						fe.Delete();
					}
				}
			}

			// With both other extensions and other apps, this app's actions go and every
			// association of the type is deleted and its row removed.
			if (otherFileExts)
			{
				if (appHasFileAssoc)
				{
					removeFileTypeActionsByAppId(ft, m_app.appId);

					foreach (ListViewItem item in lstFileAssociations.Items)
					{
						FileAssociation fa = (FileAssociation)item.Tag;
						if (fa.fileTypeId == ft.id)
						{
							fa.Delete();
							lstFileAssociations.Items.Remove(item);
						}
					}
				}
			}


			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}
}
