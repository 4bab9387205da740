/*
 * Shows a server group's log pipeline as an ordered list of logging modules, and lets the user
 * add, edit, remove and reorder them. Init finds the group's pipeline of type "LOG" and fills one
 * row per module not marked deleted. Each row's Tag holds a LogModuleFull that wraps the module
 * and, for SQL modules, its data source. Add and edit run a modal PopupDialog whose OnValidate
 * callback updates the pipeline and the list, then raises ValueChanged. Validate turns row order
 * into sort orders, and two data-source methods add, modify or delete SQL data sources around a
 * save. All of these share the session, group and pipeline that Init stores.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// Summary description for cntrlLogPipeline.
	/// </summary>

	public class cntrlLogPipeline : System.Windows.Forms.UserControl, ICustomControl
	{
		#region Windows components
        /// <summary>
        /// Row order here is the pipeline order that Validate reads, and each row's Tag is a
        /// LogModuleFull.
        /// </summary>
        private System.Windows.Forms.ListView lstLogPipeline;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colEventType;
        private System.Windows.Forms.ColumnHeader colConsume;
        private System.Windows.Forms.Button cmdUpArrow;
        private System.Windows.Forms.Button cmdDownArrow;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdRemove;
		private System.ComponentModel.Container components;
		#endregion

        // Private Data Members
        private ServerPipeline	m_logPipeline;
        /// <summary>
        /// Set by Init and used for code-list lookups, the edit dialogs and every data-source call.
        /// </summary>
        private ManagementSession   m_session;
        /// <summary>
        /// Group passed to Init. A new LOG pipeline is attached to it on the first add if it has
        /// none.
        /// </summary>
        private ServerGroup     m_serverGroup;

        // Event handlers
        public event EventHandler ValueChanged;

		#region Constructor and Destructor
		/// <summary>
		/// Only builds the child controls. The control holds no data until Init is called.
		/// </summary>
		public cntrlLogPipeline()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		#endregion

        #region ICustomControl members

        public void Init(ManagementSession session, Object busobj)
        {
            m_session = session;
            m_serverGroup = busobj as ServerGroup;

            if ( m_serverGroup.pipelines != null )
            {
                // If the group has several pipelines typed LOG, the loop leaves the last one in
                // m_logPipeline.
                foreach( ServerPipeline pipeline in m_serverGroup.pipelines )
                    if ( pipeline.pipelineType == "LOG" ) m_logPipeline = pipeline;
            }
            // The handler is attached on every call, so calling Init more than once runs OnSelect
            // several times per selection change.
            lstLogPipeline.SelectedIndexChanged +=new EventHandler(OnSelect);		
            // No row is selected yet, so every row button starts disabled. OnSelect enables them
            // as the selection changes.
            cmdEdit.Enabled = false;
            cmdRemove.Enabled = false;
            cmdUpArrow.Enabled = false;
            cmdDownArrow.Enabled = false;

            // With no log pipeline or no modules, the list keeps whatever it held before. The
            // Edit, Remove and arrow buttons stay disabled.
            if ( m_logPipeline == null || m_logPipeline.modules == null ) return;

            lstLogPipeline.Items.Clear();

            foreach( ServerModule module in m_logPipeline.modules)
            {
                LoggingModule lmodule = (LoggingModule) module;

                // Each module is loaded on its own, so a bad code lookup or cast skips only that
                // row and reports it. The rest of the list still fills.
                try
                {
                    // Modules already marked deleted stay in the pipeline's collection but are not
                    // shown. That keeps them there for cleanupDataSources on save.
                    if ( lmodule.isDeleted() ) continue;

                    ListViewItem item = new ListViewItem();

                    // Only modules whose log method is "SQL" carry a data source. Other modules
                    // get a LogModuleFull that holds the module alone.
                    if ( lmodule.logMethod.Equals("SQL"))
                    {
                        DataSource dataSource;

                        // If the data source fails to load, the module is still listed with a stub
                        // that carries only its id and type. One bad source does not hide the row.
                        try
                        {
                            dataSource = session.GetDataSource( lmodule.dataSourceId );
                        }
                        catch ( MCException mce )
                        {
                            MessageManager.DisplayWarning("Unable to load complete data for a SQL logging module:\n\n"
                                + mce.localizedMessage );
                            dataSource = new DataSource();
                            dataSource.dataSourceId = lmodule.dataSourceId;
                            dataSource.dataSourceType = "SQL";
                        }


                        // The Tag pairs the module with its data source, so edit, remove and
                        // createDataSources can reach both from the row.
                        item.Tag = new LogModuleFull(lmodule, dataSource);
                    } 
                    else
                    {
                        item.Tag = new LogModuleFull(lmodule);
                    }

                    // The first column is the short description of the module's log_method code.
                    // The two sub-items are the log_level description, looked up as a ByteCode,
                    // and the consume flag as "True" or "False".
                    item.Text = ((Code)session.GetCodeList("log_method")[lmodule.logMethod]).shortDesc;
                    item.SubItems.Add(((ByteCode)session.GetCodeList("log_level", true)[lmodule.logLevel]).shortDesc);
                    item.SubItems.Add(lmodule.consume ? "True" : "False");
                    lstLogPipeline.Items.Add(item);
                }
                catch (Exception exc)
                {
                    // Any exception is wrapped in an MCException before it is shown, and the loop
                    // moves on to the next module.
                    MessageManager.DisplayError( new MCException(exc) );
                }
            }        
        }

        /// <summary>
        /// Recomputes all four row buttons from the current selection each time it changes.
        /// </summary>
        public void OnSelect(object sender, EventArgs e)
        {
            if (lstLogPipeline.SelectedIndices.Count==0)
            {
                cmdEdit.Enabled = false;
                cmdRemove.Enabled = false;
                cmdUpArrow.Enabled = false;
                cmdDownArrow.Enabled = false;
            }
            else
            {
                cmdEdit.Enabled = true;
                cmdRemove.Enabled = true;
                // Up needs exactly one selected row that is not the first. Down needs one row that
                // is not the last. Edit and Remove allow several rows.
                cmdUpArrow.Enabled = lstLogPipeline.SelectedItems.Count == 1 && lstLogPipeline.SelectedItems[0].Index != 0 ? true : false;
                // Example: with 3 rows and only row 2 selected, Up is enabled because 2 is not 0,
                // and Down is not because 2 is not below 3 - 1 = 2.
                cmdDownArrow.Enabled = lstLogPipeline.SelectedItems.Count == 1 && lstLogPipeline.SelectedItems[0].Index < lstLogPipeline.Items.Count - 1 ? true : false;
            }
        }

        /// <summary>
        /// Writes sort orders into the modules held by the rows. It changes no rows and saves
        /// nothing.
        /// </summary>
        public void Validate()
        {
            short sortOrder = 0;
            ArrayList modules = new ArrayList();
        
            // Modules run and load in ascending sort order, so the first list row gets 1 and the
            // last the highest. Example: three rows A, B, C give A=1, B=2, C=3.
            sortOrder = Convert.ToInt16(lstLogPipeline.Items.Count);

            // Inserting each tag at the front reverses the list, so the countdown below gives the
            // last row the highest value and the first row 1.
            foreach( ListViewItem item in lstLogPipeline.Items )
                modules.Insert(0, item.Tag);

            foreach(LogModuleFull module in modules)
            {
                // Only the sort order is written here. Rows removed from the list keep their old
                // value, because they are no longer in the list.
                module.loggingModule.sortOrder = sortOrder--;
            }
        }

        /// <summary>
        /// Emptiness is judged by row count alone. Modules marked deleted are not shown, so a
        /// pipeline holding only those counts as empty.
        /// </summary>
        public bool IsNull()
        {
            return (lstLogPipeline.Items.Count == 0);
        }
		#endregion

		#region Events Handlers
		/// <summary>
		/// A new, empty LogModuleFull is handed to the edit page. Nothing joins the pipeline or the
		/// list unless ValidateAddModule runs and succeeds.
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
            LogModuleFull lmodule = new LogModuleFull();
            PopupDialog  pd = new PopupDialog (new pgEditLogModule(), m_session, lmodule);
            // The handler gets the edited LogModuleFull as its sender. Setting Cancel there
            // reports a failed add back to the dialog.
            pd.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateAddModule);
            pd.ShowDialog();
            // Disposed as soon as the modal ShowDialog returns, since the handler has already
            // applied any change.
            pd.Dispose();
		}

        private void ValidateAddModule(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the LogModuleFull edited in the dialog, not the dialog itself.
            LogModuleFull module = sender as LogModuleFull;

            try
            {
                // The first module added to a group with no log pipeline creates a "LOG" pipeline
                // and attaches it to the server group. Later adds reuse that pipeline.
                if ( m_logPipeline == null ) 
                {
                    ServerPipeline pipeline = new ServerPipeline();
                    pipeline.pipelineType = "LOG";
                    pipeline.AddServerModule(module.loggingModule);
                    m_serverGroup.AddServerPipeline( pipeline );
                    m_logPipeline = pipeline;
                }
                else 
                    m_logPipeline.AddServerModule( module.loggingModule );

                // The new row is built the same way as in Init, with the same three columns.
                ListViewItem item = new ListViewItem();
                item.Tag = module;
                item.Text = ((Code)m_session.GetCodeList("log_method")[module.logMethod]).shortDesc;
                item.SubItems.Add(((ByteCode) m_session.GetCodeList("log_level", true)[module.logLevel]).shortDesc);
                item.SubItems.Add(module.consume ? "True" : "False");
          
                // The selection is cleared before the new row is added, so later Edit and Remove
                // calls do not act on a row chosen earlier.
                lstLogPipeline.BeginUpdate();
                lstLogPipeline.SelectedItems.Clear();
                lstLogPipeline.Items.Add(item);
                lstLogPipeline.EndUpdate();

                // Raised only after both the pipeline and the list hold the new module.
                if ( ValueChanged != null ) ValueChanged( this, EventArgs.Empty );
            }
            catch (Exception exc)
            {
                // Setting Cancel tells the dialog the add failed. If the pipeline was changed
                // before the exception, that change stays in place.
                e.Cancel = true;
                MessageManager.DisplayError( new MCException(exc) );                
            }
            // Focus goes back to the list whether or not the add worked.
            lstLogPipeline.Focus();
        }
		
		/// <summary>
		/// Also wired to the list's DoubleClick. When several rows are selected, it edits only the
		/// first one.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{			
            ListViewItem item = lstLogPipeline.SelectedItems[0];
            // The row's own LogModuleFull is passed to the dialog. This method makes no copy of
            // it.
            LogModuleFull lmodule = item.Tag as LogModuleFull;
            PopupDialog  pd = new PopupDialog (new pgEditLogModule(), m_session, lmodule);
            pd.OnValidate += new System.ComponentModel.CancelEventHandler(ValidateEditModule);
            pd.ShowDialog();
            pd.Dispose();
		}

        /// <summary>
        /// Refreshes the selected row's Tag and its three columns from the module the dialog
        /// returns.
        /// </summary>
        private void ValidateEditModule(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LogModuleFull module = sender as LogModuleFull;

            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, so the list repaints
                // even when a code lookup throws.
                lstLogPipeline.BeginUpdate();
                try
                {
                    // The edited row is found again by the current selection. This relies on the
                    // selection not changing while the modal dialog is open.
                    ListViewItem item = lstLogPipeline.SelectedItems[0];
                    item.Tag = module;
                    item.Text = ((Code)m_session.GetCodeList("log_method")[module.logMethod]).shortDesc;
                    item.SubItems[1].Text = ((ByteCode) m_session.GetCodeList("log_level", true)[module.logLevel]).shortDesc;
                    item.SubItems[2].Text = module.consume ? "True" : "False";
                }
                finally
                {
                    lstLogPipeline.EndUpdate();
                }

                if ( ValueChanged != null ) ValueChanged( this, EventArgs.Empty );
            }
            catch (Exception exc)
            {
                e.Cancel = true;
                MessageManager.DisplayError( new MCException(exc) );                
            }
            lstLogPipeline.Focus();
        }

		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
            // Each removed module and its data source are only marked for deletion here. The data
            // source itself is deleted later, by cleanupDataSources after the group is saved.
            foreach ( ListViewItem item in lstLogPipeline.SelectedItems )
            {
                LogModuleFull lm = (LogModuleFull) item.Tag;
                lm.loggingModule.Delete();
                lm.dataSource.Delete();
                // Taking the row out of the list means createDataSources no longer sees it.
                // cleanupDataSources walks the pipeline, so it still finds the module.
                lstLogPipeline.Items.Remove(item);
            }
            ValueChanged.Invoke(this,EventArgs.Empty);
		}
        
        /// <summary>
        /// Example: the selected row at index 2 is removed and put back at index 1, which moves the
        /// row that was at 1 down to 2.
        /// </summary>
        private void cmdUpArrow_Click(object sender, System.EventArgs e)
        {
            if ( lstLogPipeline.SelectedItems.Count != 1 ) return;

            // Move-up takes the single selected row out and puts it back one place higher. The
            // row's object stays the same, so its Tag keeps its module.
            int newIndex = lstLogPipeline.SelectedItems[0].Index;

            // At index 0 the decrement gives -1, so the top row stays where it is.
            if (--newIndex >= 0)
            {
                ListViewItem item = lstLogPipeline.SelectedItems[0];
                lstLogPipeline.SelectedItems[0].Remove();
                lstLogPipeline.Items.Insert(newIndex,item);
            }
            lstLogPipeline.Focus();
        }
        
        /// <summary>
        /// Works like the up move in reverse. With 4 rows, the row at index 1 moves to 2. The last
        /// row stays, because its incremented index equals the count.
        /// </summary>
        private void cmdDownArrow_Click(object sender, System.EventArgs e)
        {
            if ( lstLogPipeline.SelectedItems.Count != 1 ) return;

            int newIndex = lstLogPipeline.SelectedItems[0].Index;
            
            // The count still includes the selected row here, since it is removed only after this
            // check.
            if (++newIndex < lstLogPipeline.Items.Count)
            {
                ListViewItem item = lstLogPipeline.SelectedItems[0];
                lstLogPipeline.SelectedItems[0].Remove();
                lstLogPipeline.Items.Insert(newIndex,item);
            }
            lstLogPipeline.Focus();
        }
		#endregion

        #region Data Sources
        /// <summary>
        /// Runs before the server group is saved, so that newly added SQL modules get their data
        /// source ids first. It stops at the first failure, and sources created before that failure
        /// remain.
        /// </summary>
        public bool createDataSources()
        {
            // Stays true when no SQL module needs work, including when the list is empty.
            bool success = true;

            foreach ( ListViewItem item in lstLogPipeline.Items )
            {
                LogModuleFull lm = item.Tag as LogModuleFull;
                // Non-SQL modules are skipped. Only rows still in the list are checked, so removed
                // modules never get a data source created.
                if ( lm.loggingModule.logMethod.Equals("SQL") )
                {
                    // A newly added module gets its data source created. An existing module marked
                    // modified gets its data source updated instead.
                    if (lm.loggingModule.isAdded())
                    {
                        int dsId = m_session.AddDataSource(lm.dataSource);
                        // An id of zero or less from AddDataSource is treated as a failure.
                        if ( dsId <= 0 ) 		
                        {
                            success = false;
                            break;
                        }
                        else
                        {
                            // The new id is written back to the module, so saving the server group
                            // stores a link to the data source that was just created.
                            lm.loggingModule.dataSourceId = dsId;
                        }
                    } 
                    else if ( lm.loggingModule.isModified() )
                    {
                        bool modified = m_session.ModifyDataSource(lm.dataSource);
                        if ( !modified )
                        {
                            success = false;
                            break;
                        }
                    }
                }
            }

            return success;
       }

       /// <summary>
       /// Runs after the group is saved. It deletes sources only for deleted modules that have an
       /// id above zero, and stops at the first failed delete.
       /// </summary>
       public bool cleanupDataSources()
       {
           bool success = true;
           // With no log pipeline or no modules there is nothing to delete, so the method returns
           // true.
           if ( m_logPipeline == null || m_logPipeline.modules == null ) return success;

           // Walks the pipeline's modules rather than the list rows, because removed modules are
           // no longer in the list.
           foreach( ServerModule module in m_logPipeline.modules)
           {
               LoggingModule lmodule = (LoggingModule) module;

               if ( lmodule.isDeleted() && lmodule.dataSourceId > 0 )
               {
                   // Each delete's result replaces success, so it is still true only if every
                   // delete so far has worked.
                   success = m_session.DeleteDataSource(lmodule.dataSourceId);
                   if (!success) break;
               }
           }

           return success;
       }
        #endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlLogPipeline));
			this.lstLogPipeline = new System.Windows.Forms.ListView();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colEventType = new System.Windows.Forms.ColumnHeader();
			this.colConsume = new System.Windows.Forms.ColumnHeader();
			this.cmdUpArrow = new System.Windows.Forms.Button();
			this.cmdDownArrow = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstLogPipeline
			// 
			this.lstLogPipeline.AccessibleDescription = resources.GetString("lstLogPipeline.AccessibleDescription");
			this.lstLogPipeline.AccessibleName = resources.GetString("lstLogPipeline.AccessibleName");
			this.lstLogPipeline.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstLogPipeline.Alignment")));
			this.lstLogPipeline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstLogPipeline.Anchor")));
			this.lstLogPipeline.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstLogPipeline.BackgroundImage")));
			this.lstLogPipeline.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.colType,
																							  this.colEventType,
																							  this.colConsume});
			this.lstLogPipeline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstLogPipeline.Dock")));
			this.lstLogPipeline.Enabled = ((bool)(resources.GetObject("lstLogPipeline.Enabled")));
			this.lstLogPipeline.Font = ((System.Drawing.Font)(resources.GetObject("lstLogPipeline.Font")));
			this.lstLogPipeline.FullRowSelect = true;
			this.lstLogPipeline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstLogPipeline.ImeMode")));
			this.lstLogPipeline.LabelWrap = ((bool)(resources.GetObject("lstLogPipeline.LabelWrap")));
			this.lstLogPipeline.Location = ((System.Drawing.Point)(resources.GetObject("lstLogPipeline.Location")));
			this.lstLogPipeline.Name = "lstLogPipeline";
			this.lstLogPipeline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstLogPipeline.RightToLeft")));
			this.lstLogPipeline.Size = ((System.Drawing.Size)(resources.GetObject("lstLogPipeline.Size")));
			this.lstLogPipeline.TabIndex = ((int)(resources.GetObject("lstLogPipeline.TabIndex")));
			this.lstLogPipeline.Text = resources.GetString("lstLogPipeline.Text");
			this.lstLogPipeline.View = System.Windows.Forms.View.Details;
			this.lstLogPipeline.Visible = ((bool)(resources.GetObject("lstLogPipeline.Visible")));
			this.lstLogPipeline.DoubleClick += new System.EventHandler(this.cmdEdit_Click);
			// 
			// colType
			// 
			this.colType.Text = resources.GetString("colType.Text");
			this.colType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colType.TextAlign")));
			this.colType.Width = ((int)(resources.GetObject("colType.Width")));
			// 
			// colEventType
			// 
			this.colEventType.Text = resources.GetString("colEventType.Text");
			this.colEventType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colEventType.TextAlign")));
			this.colEventType.Width = ((int)(resources.GetObject("colEventType.Width")));
			// 
			// colConsume
			// 
			this.colConsume.Text = resources.GetString("colConsume.Text");
			this.colConsume.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colConsume.TextAlign")));
			this.colConsume.Width = ((int)(resources.GetObject("colConsume.Width")));
			// 
			// cmdUpArrow
			// 
			this.cmdUpArrow.AccessibleDescription = resources.GetString("cmdUpArrow.AccessibleDescription");
			this.cmdUpArrow.AccessibleName = resources.GetString("cmdUpArrow.AccessibleName");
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
			// cmdDownArrow
			// 
			this.cmdDownArrow.AccessibleDescription = resources.GetString("cmdDownArrow.AccessibleDescription");
			this.cmdDownArrow.AccessibleName = resources.GetString("cmdDownArrow.AccessibleName");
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
			// cntrlLogPipeline
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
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
																		  this.lstLogPipeline});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlLogPipeline";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
