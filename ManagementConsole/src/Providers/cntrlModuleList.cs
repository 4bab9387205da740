/*
 * A WinForms user control that lists a provider pipeline's live modules in two columns (type
 * description, library file), ordered by sortOrder, and lets the user add, edit, remove and
 * reorder them. Init must run first: it stores the pipeline and session that every handler uses,
 * fills the list and wires selection handling. Add and edit open a PopupDialog whose OnValidate
 * callback updates the list row and raises ValueChanged, or cancels on error. Reordering only
 * moves rows; Validate later writes the row order back into each module's sortOrder.
 */
namespace ManagementConsole.Providers
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DallaDex.Management.BusinessObjects;
	
	public class cntrlModuleList : System.Windows.Forms.UserControl, ICustomControl
	{
		/// <summary>
		/// Pipeline being edited; its module objects are the Tags of the list rows, so edits and
		/// sort-order changes are made on these same objects.
		/// </summary>
		private DallaDex.Management.BusinessObjects.ProviderPipeline m_rtspPipeline;
		private ManagementSession m_session;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDownArrow;
		private System.Windows.Forms.Button cmdUpArrow;
		private System.Windows.Forms.ListView lstModules;
		private System.Windows.Forms.ColumnHeader colModule;
		private System.Windows.Forms.ColumnHeader colLibrary;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		public cntrlModuleList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region ICustomControl implementation
		
		public void	Init(ManagementSession session, object busobj)
		{ 
			// This property is set to the business object that
			// is being edited.  The property page will validate 
			// that the object is not NULL and that it's a valid type.
   
			m_rtspPipeline	= busobj as DallaDex.Management.BusinessObjects.ProviderPipeline;
			m_session		= session;
			if (m_rtspPipeline.modules == null)
			{
				throw new Exception("Unexpected Error: Empty RTSP pipeline.");
			}

			// SortedList keyed by sortOrder puts modules in ascending order, e.g. sort orders
			// 3,1,2 appear as rows 1,2,3; two live modules with the same sortOrder make Add throw
			// ArgumentException.
			SortedList sortedModules = new SortedList();
			foreach (DallaDex.Management.BusinessObjects.ProviderModule module in m_rtspPipeline.modules)
			{
				if (module.isDeleted() == false)
				{
					sortedModules.Add(module.sortOrder, module);
				}
			}

			lstModules.Items.Clear();
			
			// Maps module_type codes to Code objects whose shortDesc becomes the first column. If
			// it is missing, Init returns early with an empty list and without attaching the
			// selection handler.
			SortedList codeList = m_session.GetCodeList("module_type");
			if (codeList == null)
			{
				MessageBox.Show("Unable to retrieve code values for module_type.");
				return;
			}

			foreach (DictionaryEntry entry in sortedModules)
			{
				DallaDex.Management.BusinessObjects.ProviderModule module = entry.Value as DallaDex.Management.BusinessObjects.ProviderModule;

				// Don't show deleted modules.
				if (module.isDeleted() == true)
					continue;
				
				ListViewItem item = new ListViewItem();
				item.Tag = module;
				
				// Each moduleType must be a key in the code list; a missing key yields null here.
				DallaDex.Management.BusinessObjects.Code code = codeList[module.moduleType] as DallaDex.Management.BusinessObjects.Code;

				item.Text = code.shortDesc;
				item.SubItems.Add(module.libraryFile);
				lstModules.Items.Add(item);
			}

			// From here on every selection change recomputes which buttons are enabled.
			lstModules.SelectedIndexChanged += new System.EventHandler(this.OnSelect);

			// Init as if nothing is selected
			cmdEdit.Enabled = false;
			cmdRemove.Enabled = false;
			cmdUpArrow.Enabled = false;
			cmdDownArrow.Enabled = false;
		}

		/// <summary>
		/// True for the five built-in module classes; OnSelect, cmdEdit_Click and cmdRemove_Click
		/// use it to block edit and remove.
		/// </summary>
		private bool ProtectedModType(DallaDex.Management.BusinessObjects.ProviderModule module)
		{
			//
			// Don't allow user to edit, delete or move the unique MSI provider modules.
			//
			return  module is DallaDex.Management.BusinessObjects.AuthenticationModule ||
					module is DallaDex.Management.BusinessObjects.AuthorizationModule ||
					module is DallaDex.Management.BusinessObjects.MeteringModule ||
					module is DallaDex.Management.BusinessObjects.LicensingModule ||
					module is DallaDex.Management.BusinessObjects.RtspHandlerModule;
		}

		public void	OnSelect (object sender, System.EventArgs e)
		{
			if (lstModules.SelectedIndices.Count == 0)
			{
				cmdEdit.Enabled			= false;
				cmdRemove.Enabled		= false;
				cmdUpArrow.Enabled		= false;
				cmdDownArrow.Enabled	= false;
				return;
			}

			// Only the first selected row decides Edit and Remove, even when several rows are
			// selected; cmdRemove_Click re-checks each row itself.
			DallaDex.Management.BusinessObjects.ProviderModule module = lstModules.SelectedItems[0].Tag as DallaDex.Management.BusinessObjects.ProviderModule;

			//
			// Don't allow user to edit, delete or move the unique MSI provider modules.
			//
			if (ProtectedModType(module) == false)
			{
				cmdEdit.Enabled = true;
				cmdRemove.Enabled = true;
			}
			else
			{
				cmdEdit.Enabled	  = false;
				cmdRemove.Enabled = false;
			}

			// With 5 rows (indices 0-4), Up is enabled for indices 1-3 and Down for 0-2, plus
			// index 3 when it is an RtspHandlerModule. The last row therefore never moves up,
			// which matches Add inserting new rows just above the last row.
			if (lstModules.SelectedItems.Count == 1)
			{
				//
				// One Item is selected.  Enable up/down if not at the top/bottom.
				//
				cmdUpArrow.Enabled		= lstModules.SelectedItems[0].Index != 0 &&
										  lstModules.SelectedItems[0].Index < lstModules.Items.Count - 1;
				cmdDownArrow.Enabled	= lstModules.SelectedItems[0].Index < lstModules.Items.Count - 2 ||
										  (module is DallaDex.Management.BusinessObjects.RtspHandlerModule &&
										   lstModules.SelectedItems[0].Index < lstModules.Items.Count - 1);
			}
			else
			{
				//
				// More than one item is selected.  They can only be removed or edited.
				//
				cmdUpArrow.Enabled		= false;
				cmdDownArrow.Enabled	= false;
			}
		}

		/// <summary>
		/// Walks the rows from the bottom up so that row i (0-based) gets sortOrder i+1, e.g. three
		/// rows get 1,2,3. Only listed modules are renumbered; removed modules keep their old
		/// value. Convert.ToInt16 throws OverflowException above 32767 rows.
		/// </summary>
		public void Validate () 
		{
			short modSortOrder = 0;
			for (modSortOrder = System.Convert.ToInt16(lstModules.Items.Count); modSortOrder > 0; modSortOrder--)
			{
				DallaDex.Management.BusinessObjects.ProviderModule m = lstModules.Items[modSortOrder - 1].Tag as DallaDex.Management.BusinessObjects.ProviderModule;
				m.sortOrder = modSortOrder;
			}
		}
		public bool IsNull () 
		{ 
			return  lstModules.Items.Count == 0; 
		} 
		
		/// <summary>
		/// Raised after add, edit and remove, but not after moving rows up or down.
		/// </summary>
		public event EventHandler ValueChanged;
		
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			DallaDex.Management.BusinessObjects.CustomProviderModule newModule = new DallaDex.Management.BusinessObjects.CustomProviderModule();
			// ValidateAddModule expects the dialog to raise OnValidate with this module as the
			// sender.
			newModule.moduleType = "CUSTOM";  // The only type that can be added by the user.

			//
			// Show the popup property.
			//
			PopupDialog dlg = new PopupDialog(new pgEditPipelineModule(), m_session, newModule);
			dlg.OnValidate += new System.ComponentModel.CancelEventHandler(this.ValidateAddModule);
			dlg.ShowDialog();
			// ShowDialog is modal, so by now any OnValidate callback has finished and the dialog
			// can be disposed.
			dlg.Dispose();
		}

		private void ValidateAddModule(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//
			// User has chosen to add a new module, insert it into the list.
			//
			DallaDex.Management.BusinessObjects.ProviderModule newModule = sender as DallaDex.Management.BusinessObjects.ProviderModule;

			try
			{
				//
				// Set sort order of new item.
				//
				newModule.sortOrder = System.Convert.ToInt16(m_rtspPipeline.modules.Length + 1);

				//
				// Add the new item to the list.
				//
				ListViewItem item = new ListViewItem();
				item.Tag = newModule;
				
				SortedList codeList = m_session.GetCodeList("module_type");
				if (codeList == null)
				{
					throw new Exception("Unexpected Error: Unable to retrieve code values for module_type.");
				}

				DallaDex.Management.BusinessObjects.Code code = codeList[newModule.moduleType] as DallaDex.Management.BusinessObjects.Code;
				item.Text = code.shortDesc;
				// The module joins the pipeline only after the code lookup succeeds, so a failed
				// lookup leaves the pipeline unchanged.
				m_rtspPipeline.AddProviderModule(newModule);
				item.SubItems.Add(newModule.libraryFile);
				lstModules.BeginUpdate();
				try
				{
					lstModules.SelectedItems.Clear();
					//
					// Insert just above the RTSP Handler
					//
					lstModules.Items.Insert(lstModules.Items.Count-1, item);
				}
				finally
				{
					lstModules.EndUpdate();
				}

				//
				// Updated, let the property page know.
				//
				if (ValueChanged != null)
					ValueChanged(this, System.EventArgs.Empty);

			}
			catch(Exception e1)
			{
				// Cancelling tells the dialog that validation failed, after the error has been
				// shown.
				e.Cancel = true;
				MessageManager.DisplayError(new MCException(e1));
			}
			lstModules.Focus();
		}
		
		/// <summary>
		/// Also handles double-clicks on the list (wired in InitializeComponent), so it acts on the
		/// first selected row.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			//
			// Edit the selected module.
			//
			
			DallaDex.Management.BusinessObjects.ProviderModule module = lstModules.SelectedItems[0].Tag as DallaDex.Management.BusinessObjects.ProviderModule;

			//
			// Don't allow user to edit, delete or move the unique MSI provider modules.
			//
			if (ProtectedModType(module) == true)
			{
				// Needed because a double-click reaches this method even while the Edit button is
				// disabled.
				return;
			}

			PopupDialog dlg = new PopupDialog(new pgEditPipelineModule(), m_session, module);
			dlg.OnValidate += new System.ComponentModel.CancelEventHandler(this.ValidateEditModule);
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void ValidateEditModule(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//
			// User has edited the module, update its entry in the list.
			//
			DallaDex.Management.BusinessObjects.ProviderModule module = sender as DallaDex.Management.BusinessObjects.ProviderModule;

			try
			{
				lstModules.BeginUpdate();
				// The dialog is modal, so the selected row is still the one that was opened for
				// editing. SubItems[1] is the library column added by Init or ValidateAddModule.
				ListViewItem item = lstModules.SelectedItems[0];
				item.Tag = module;

				SortedList codeList = m_session.GetCodeList("module_type");
				if (codeList == null)
				{
					throw new Exception("Unexpected Error: Unable to retrieve code values for module_type.");
				}

				DallaDex.Management.BusinessObjects.Code code = codeList[module.moduleType] as DallaDex.Management.BusinessObjects.Code;
				item.Text = code.shortDesc;
				item.SubItems[1].Text = module.libraryFile;

				lstModules.EndUpdate();

				//
				// Updated, let the property page know.
				//
				if (ValueChanged != null)
					ValueChanged(this, System.EventArgs.Empty);
			}
			catch(Exception e1)
			{
				// Pairs with the BeginUpdate above so the list repaints after a failure.
				lstModules.EndUpdate();
				e.Cancel = true;
				MessageManager.DisplayError(new MCException(e1));
			}
			lstModules.Focus();
		}

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			// Protected modules are skipped. Delete is called on each removed module, and Init
			// leaves out modules whose isDeleted() is true. ValueChanged fires even if every
			// selected row was protected.
			foreach(ListViewItem item in lstModules.SelectedItems)
			{
				var module = (ProviderModule)item.Tag;
				if (ProtectedModType(module) == true)
					continue;
				module.Delete();
				lstModules.Items.Remove(item);
			}
			if (ValueChanged != null)
				ValueChanged(this, System.EventArgs.Empty);
		}

		private void cmdUpArrow_Click(object sender, System.EventArgs e)
		{
			if (lstModules.SelectedItems.Count != 1)
			{
				//
				// Not possible, but just in case.
				//
				return;
			}

			//
			// Only move one item at a time.
			//
			int newIndex = lstModules.SelectedItems[0].Index;
			// Moves the row by removing it and reinserting it one position higher. Module
			// sortOrder values stay unchanged until Validate runs.
			if (--newIndex >= 0)
			{
				//
				// Move the item to its new position.
				//
				ListViewItem item = lstModules.SelectedItems[0];
				lstModules.SelectedItems[0].Remove();
				lstModules.Items.Insert(newIndex, item);
			}
			lstModules.Focus();
		}

		private void cmdDownArrow_Click(object sender, System.EventArgs e)
		{
			if (lstModules.SelectedItems.Count != 1)
			{
				//
				// Not possible, but just in case.
				//
				return;
			}

			//
			// Only move one item at a time.
			//
			int newIndex = lstModules.SelectedItems[0].Index;
			// Mirrors the up move: the row is reinserted one position lower only while that index
			// is still inside the list.
			if (++newIndex < lstModules.Items.Count)
			{
				//
				// Move the item to its new position.
				//
				ListViewItem item = lstModules.SelectedItems[0];
				lstModules.SelectedItems[0].Remove();
				lstModules.Items.Insert(newIndex, item);
			}
			lstModules.Focus();
		}
		#endregion
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlModuleList));
			this.lstModules = new System.Windows.Forms.ListView();
			this.colModule = new System.Windows.Forms.ColumnHeader();
			this.colLibrary = new System.Windows.Forms.ColumnHeader();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDownArrow = new System.Windows.Forms.Button();
			this.cmdUpArrow = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstModules
			// 
			this.lstModules.AccessibleDescription = ((string)(resources.GetObject("lstModules.AccessibleDescription")));
			this.lstModules.AccessibleName = ((string)(resources.GetObject("lstModules.AccessibleName")));
			this.lstModules.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstModules.Alignment")));
			this.lstModules.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstModules.Anchor")));
			this.lstModules.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstModules.BackgroundImage")));
			this.lstModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colModule,
																						 this.colLibrary});
			this.lstModules.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstModules.Dock")));
			this.lstModules.Enabled = ((bool)(resources.GetObject("lstModules.Enabled")));
			this.lstModules.Font = ((System.Drawing.Font)(resources.GetObject("lstModules.Font")));
			this.lstModules.FullRowSelect = true;
			this.lstModules.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstModules.ImeMode")));
			this.lstModules.LabelWrap = ((bool)(resources.GetObject("lstModules.LabelWrap")));
			this.lstModules.Location = ((System.Drawing.Point)(resources.GetObject("lstModules.Location")));
			this.lstModules.Name = "lstModules";
			this.lstModules.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstModules.RightToLeft")));
			this.lstModules.Size = ((System.Drawing.Size)(resources.GetObject("lstModules.Size")));
			this.lstModules.TabIndex = ((int)(resources.GetObject("lstModules.TabIndex")));
			this.lstModules.Text = resources.GetString("lstModules.Text");
			this.lstModules.View = System.Windows.Forms.View.Details;
			this.lstModules.Visible = ((bool)(resources.GetObject("lstModules.Visible")));
			this.lstModules.DoubleClick += new System.EventHandler(this.cmdEdit_Click);
			// 
			// colModule
			// 
			this.colModule.Text = resources.GetString("colModule.Text");
			this.colModule.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colModule.TextAlign")));
			this.colModule.Width = ((int)(resources.GetObject("colModule.Width")));
			// 
			// colLibrary
			// 
			this.colLibrary.Text = resources.GetString("colLibrary.Text");
			this.colLibrary.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colLibrary.TextAlign")));
			this.colLibrary.Width = ((int)(resources.GetObject("colLibrary.Width")));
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
			// cmdDownArrow
			// 
			this.cmdDownArrow.AccessibleDescription = ((string)(resources.GetObject("cmdDownArrow.AccessibleDescription")));
			this.cmdDownArrow.AccessibleName = ((string)(resources.GetObject("cmdDownArrow.AccessibleName")));
			this.cmdDownArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdDownArrow.Anchor")));
			this.cmdDownArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdDownArrow.BackgroundImage")));
			this.cmdDownArrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdDownArrow.Dock")));
			this.cmdDownArrow.Enabled = ((bool)(resources.GetObject("cmdDownArrow.Enabled")));
			this.cmdDownArrow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdDownArrow.FlatStyle")));
			this.cmdDownArrow.Font = ((System.Drawing.Font)(resources.GetObject("cmdDownArrow.Font")));
			this.cmdDownArrow.Image = ((System.Drawing.Image)(resources.GetObject("cmdDownArrow.Image")));
			this.cmdDownArrow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdDownArrow.ImageAlign")));
			this.cmdDownArrow.ImageIndex = ((int)(resources.GetObject("cmdDownArrow.ImageIndex")));
			this.cmdDownArrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdDownArrow.ImeMode")));
			this.cmdDownArrow.Location = ((System.Drawing.Point)(resources.GetObject("cmdDownArrow.Location")));
			this.cmdDownArrow.Name = "cmdDownArrow";
			this.cmdDownArrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdDownArrow.RightToLeft")));
			this.cmdDownArrow.Size = ((System.Drawing.Size)(resources.GetObject("cmdDownArrow.Size")));
			this.cmdDownArrow.TabIndex = ((int)(resources.GetObject("cmdDownArrow.TabIndex")));
			this.cmdDownArrow.Text = resources.GetString("cmdDownArrow.Text");
			this.cmdDownArrow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdDownArrow.TextAlign")));
			this.cmdDownArrow.Visible = ((bool)(resources.GetObject("cmdDownArrow.Visible")));
			this.cmdDownArrow.Click += new System.EventHandler(this.cmdDownArrow_Click);
			// 
			// cmdUpArrow
			// 
			this.cmdUpArrow.AccessibleDescription = ((string)(resources.GetObject("cmdUpArrow.AccessibleDescription")));
			this.cmdUpArrow.AccessibleName = ((string)(resources.GetObject("cmdUpArrow.AccessibleName")));
			this.cmdUpArrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdUpArrow.Anchor")));
			this.cmdUpArrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdUpArrow.BackgroundImage")));
			this.cmdUpArrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdUpArrow.Dock")));
			this.cmdUpArrow.Enabled = ((bool)(resources.GetObject("cmdUpArrow.Enabled")));
			this.cmdUpArrow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdUpArrow.FlatStyle")));
			this.cmdUpArrow.Font = ((System.Drawing.Font)(resources.GetObject("cmdUpArrow.Font")));
			this.cmdUpArrow.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpArrow.Image")));
			this.cmdUpArrow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdUpArrow.ImageAlign")));
			this.cmdUpArrow.ImageIndex = ((int)(resources.GetObject("cmdUpArrow.ImageIndex")));
			this.cmdUpArrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdUpArrow.ImeMode")));
			this.cmdUpArrow.Location = ((System.Drawing.Point)(resources.GetObject("cmdUpArrow.Location")));
			this.cmdUpArrow.Name = "cmdUpArrow";
			this.cmdUpArrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdUpArrow.RightToLeft")));
			this.cmdUpArrow.Size = ((System.Drawing.Size)(resources.GetObject("cmdUpArrow.Size")));
			this.cmdUpArrow.TabIndex = ((int)(resources.GetObject("cmdUpArrow.TabIndex")));
			this.cmdUpArrow.Text = resources.GetString("cmdUpArrow.Text");
			this.cmdUpArrow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdUpArrow.TextAlign")));
			this.cmdUpArrow.Visible = ((bool)(resources.GetObject("cmdUpArrow.Visible")));
			this.cmdUpArrow.Click += new System.EventHandler(this.cmdUpArrow_Click);
			// 
			// cntrlModuleList
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdRemove,
																		  this.cmdEdit,
																		  this.cmdAdd,
																		  this.cmdDownArrow,
																		  this.cmdUpArrow,
																		  this.lstModules});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlModuleList";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
