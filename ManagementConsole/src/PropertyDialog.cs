/*
 * Hosts editing pages as tabs of one dialog and drives their save cycle. OnLoad grows the dialog
 * to fit the largest page, wraps each page in a TabPage, initialises it with the shared session,
 * business object and error provider, and listens for changes to its dirty state. A dirty page
 * enables OK and Apply, and a page that fails validation gets an error image on its tab and
 * disables both. Apply submits and then reloads, OK submits only while Apply is enabled, and
 * closing with any dirty page asks for confirmation. Tab indexes and m_alPages indexes must stay
 * in step, because several handlers map one to the other.
 */
namespace ManagementConsole
{
  using System;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Drawing;
  using System.Security.Principal;
  
  /// <summary>
  /// Base dialog that hosts property pages in a tab control.
  /// </summary>
  public class PropertyDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Space the tab control takes around a page on each axis, used in OnLoad both to compare sizes
    /// and to grow them.
    /// </summary>
    private const int TAB_PAGE_PADDING_W        = 16;
    private const int TAB_PAGE_PADDING_H        = 24;

    protected System.Windows.Forms.Panel	   mBottomPanel;
    protected System.Windows.Forms.Button m_btnOK;
    protected System.Windows.Forms.Button m_btnCancel;
    protected System.Windows.Forms.Button m_btnApply;

    // The tab control.
    protected TabControl m_tabControl;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    protected System.Windows.Forms.ErrorProvider m_errorProvider;
    private System.ComponentModel.IContainer components;
    protected System.Windows.Forms.ImageList m_imageList;
    /// <summary>
    /// These two are never assigned here and are passed as they stand to every page by InitPage and
    /// ValidatePage.
    /// </summary>
    protected ManagementSession  m_session;
    protected object m_busobj;

    // list of contained pages
    protected PageControlList m_alPages;

    public PropertyDialog() 
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      // OnLoad builds the tabs once from this list, so pages must be added before the dialog
      // loads.
      m_alPages = new PageControlList();
    }

    /// <summary>
    /// Clean up any resources being used.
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

    protected override void OnLoad(EventArgs e)
    {
      // Add padding to fit the size of the Page.
      base.OnLoad(e);

      // With no pages, the dialog keeps its designer size and no tabs are built.
      if(m_alPages == null || m_alPages.Count == 0)
        return;
      
      
      int nPageWidth, nPageHeight;
      TabPage tabPage;

      // Calculate the size of the biggest Page, so that we can fit everyone in
      
      // Start with the dimension of the beginning tab page
      nPageWidth    = m_tabControl.ClientSize.Width;
      nPageHeight   = m_tabControl.ClientSize.Height;

      // take the largest of the two
      foreach(PageControl page in m_alPages)
      {
        // A page fits when it is no larger than the tab's client size minus the padding. For
        // example, with a tab client width of 248 and a page width of 300, 300 > 232, so
        // nPageWidth becomes 316 and the dialog grows by 68.
        if((page.Size.Width) > (nPageWidth - TAB_PAGE_PADDING_W))
          nPageWidth = page.Size.Width + TAB_PAGE_PADDING_W;

        if((page.Size.Height) > (nPageHeight - TAB_PAGE_PADDING_H))
          nPageHeight = page.Size.Height + TAB_PAGE_PADDING_H;
      }


      // resize the whole dialog
      this.Size = new Size(this.Size.Width  + (nPageWidth  - m_tabControl.ClientSize.Width),
                           this.Size.Height + (nPageHeight - m_tabControl.ClientSize.Height));



      // Start adding Pages
      foreach(PageControl page in m_alPages)
      {
        // move the page's origin to 0,0 so that it goes snug in the tab.
        page.Location   = new Point(0, 0);
        page.TabIndex   = 0;
        page.TabStop    = true;
        page.Visible    = true;

        // Create the TabPage for this guy
        tabPage         = new TabPage(page.GetShortTitle());
        tabPage.Size    = page.Size;
        tabPage.Controls.Add(page);

        tabPage.CausesValidation    = true;
        tabPage.TabIndex            = 0;
        tabPage.TabStop             = true;
        // Each tab validates its own page when focus leaves it.
        tabPage.Validating         += new CancelEventHandler(ValidateCurrentPage);
        m_tabControl.TabPages.Add(tabPage);


        InitPage(page);
        // The handler is attached after InitPage, so whatever InitPage does to the dirty state
        // cannot enable OK and Apply.
        page.DirtyStateChanged   += new EventHandler(OnPageDirty);
      }

      m_tabControl.ImageList      = m_imageList;
      m_tabControl.SelectedIndex  = 0;
    }


    protected override void OnActivated(EventArgs e)
    {
      // When the dialog gets the focus, give it to the first control
      base.OnActivated(e);

      // A value of -1 means no tab is selected. Otherwise, the tab index is also the page's index
      // in m_alPages, because the tabs were added in list order.
      if(m_tabControl.SelectedIndex != -1)
      {
        PageControl page = (PageControl)m_alPages[m_tabControl.SelectedIndex];
        page.Focus();
      }
    }



    protected void ValidateCurrentPage(object sender, CancelEventArgs e) 
    {
      TabPage        tabPage  = (TabPage)sender;
      // Each TabPage holds only the page that OnLoad put in it.
      PageControl    page     = (PageControl)tabPage.Controls[0];

      // Pages the user has not changed are not validated and keep their current mark.
      if(!page.IsDirty)
        return;

      if(ValidatePage(page))
        tabPage.ImageIndex = -1;
      else
      {
        // Image 0 is the error mark and -1 clears it. The disabled buttons come back only when a
        // page raises DirtyStateChanged.
        tabPage.ImageIndex    = 0;
        m_btnApply.Enabled    = false;
        m_btnOK.Enabled       = false;
      }
    } 



    protected void OnPageDirty(object sender, EventArgs e) 
    {
      m_btnApply.Enabled = true;
      m_btnOK.Enabled    = true;
    }




    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyDialog));
		this.mBottomPanel = new System.Windows.Forms.Panel();
		this.m_btnOK = new System.Windows.Forms.Button();
		this.m_btnCancel = new System.Windows.Forms.Button();
		this.m_btnApply = new System.Windows.Forms.Button();
		this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
		this.m_tabControl = new System.Windows.Forms.TabControl();
		this.m_imageList = new System.Windows.Forms.ImageList(this.components);
		this.mBottomPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// mBottomPanel
		// 
		this.mBottomPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
						this.m_btnOK,
						this.m_btnCancel,
						this.m_btnApply});
		this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.mBottomPanel.Location = new System.Drawing.Point(4, 133);
		this.mBottomPanel.Name = "mBottomPanel";
		this.mBottomPanel.Size = new System.Drawing.Size(256, 36);
		this.mBottomPanel.TabIndex = 6;
		// 
		// m_btnOK
		// 
		this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.m_btnOK.Location = new System.Drawing.Point(0, 12);
		this.m_btnOK.Name = "m_btnOK";
		this.m_btnOK.TabIndex = 1;
		this.m_btnOK.Text = "OK";
		this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
		// 
		// m_btnCancel
		// 
		this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.m_btnCancel.Location = new System.Drawing.Point(88, 12);
		this.m_btnCancel.Name = "m_btnCancel";
		this.m_btnCancel.TabIndex = 3;
		this.m_btnCancel.Text = "Cancel";
		this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
		// 
		// m_btnApply
		// 
		this.m_btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.m_btnApply.Enabled = false;
		this.m_btnApply.Location = new System.Drawing.Point(176, 12);
		this.m_btnApply.Name = "m_btnApply";
		this.m_btnApply.TabIndex = 2;
		this.m_btnApply.Text = "Apply";
		this.m_btnApply.Click += new System.EventHandler(this.m_btnApply_Click);
		// 
		// m_errorProvider
		// 
		this.m_errorProvider.ContainerControl = this;
		// 
		// m_tabControl
		// 
		this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tabControl.Location = new System.Drawing.Point(4, 4);
		this.m_tabControl.Name = "m_tabControl";
		this.m_tabControl.SelectedIndex = 0;
		this.m_tabControl.ShowToolTips = true;
		this.m_tabControl.Size = new System.Drawing.Size(256, 129);
		this.m_tabControl.TabIndex = 0;
		this.m_tabControl.SelectedIndexChanged += new System.EventHandler(this.m_tabControl_SelectedIndexChanged);
		// 
		// m_imageList
		// 
		this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
		this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
		this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// PropertyDialog
		// 
		this.AcceptButton = this.m_btnOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.m_btnCancel;
		this.ClientSize = new System.Drawing.Size(264, 173);
		this.Controls.Add(this.m_tabControl);
		this.Controls.Add(this.mBottomPanel);
		this.DockPadding.All = 4;
		this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.Name = "PropertyDialog";
		this.ShowInTaskbar = false;
		this.Text = "{obj} Properties";
		this.Closing += new System.ComponentModel.CancelEventHandler(this.PropertyDialog_Closing);
		this.mBottomPanel.ResumeLayout(false);
		this.ResumeLayout(false);
    }

    /// <summary>
    /// These overridable hooks succeed by default; if any of them returns false, DoSubmit or
    /// DoReload stops.
    /// </summary>
    protected virtual bool SubmitChanges()
    {
      return true;
    }

    protected virtual bool ReloadBusObj()
    {
      return true;
    }

    protected virtual bool ValidateBusObj()
    {
      // Ensure the bus obj is valid before accepting changes, just incase
      // the user has not tabbed off the field they last editted
      DallaDex.Management.BusinessObject busobj = m_busobj as DallaDex.Management.BusinessObject;
      if (busobj != null)
      {
        busobj.Validate();
      }

      return true;
    }

    private bool DoSubmit() 
    {
      // We have to do our own validation first, since we can't trust the Tab Order to
      // be consistent.  
      foreach(PageControl page in m_alPages)
      {
        // Parent is the TabPage that OnLoad created for this page.
        TabPage    tab = (TabPage)page.Parent;
        // The loop stops at the first invalid page. For pages A, B and C where B fails, A's mark
        // is cleared, B is marked, and C is left unchanged.
        if(!ValidatePage(page))
        {
          tab.ImageIndex    = 0;
          m_btnApply.Enabled = false;
          m_btnOK.Enabled  = false;	
          return false; 
        }

        tab.ImageIndex      = -1;
      }

      try 
      {
        this.Cursor         = Cursors.WaitCursor;
        // SubmitChanges runs only if ValidateBusObj succeeds. On failure the dirty flags stay set,
        // so closing still prompts.
        if(!ValidateBusObj() || !SubmitChanges())
        {
          return false;
        }

        foreach(PageControl page in m_alPages)
        {
          // Clearing the dirty flags here stops PropertyDialog_Closing from prompting after a
          // successful OK.
          page.IsDirty = false;
        }
      }
      catch (MCException mce) 
      {
        MessageManager.DisplayError(mce);
        // The false result makes m_btnOK_Click set DialogResult to None.
        return false;		// we don't want to destroy the form
      }
      catch (Exception ce) 
      {
        MessageManager.DisplayError(new MCException(ce));
        return false;		// we don't want to destroy the form
      } 
      finally 
      {
        this.Cursor         = Cursors.Default;
      }
      return true;
    }

    private bool DoReload() 
    {
      try 
      {
        // Re-initialising each page from the reloaded object also clears its dirty flag.
        if(ReloadBusObj())
        {
          foreach(PageControl page in m_alPages)
          {
            InitPage(page);
          }
          return true;
        }
      }
      catch (Exception ce) 
      {
        MCException mce = new MCException(ce);
        string message = MCResourceManager.TheManager.GetString("reload_error") + 
                          "\n\n" + mce.localizedMessage;	
        MessageManager.DisplayError(message);
      }
      return false;
    }

    private void m_btnApply_Click(object sender, System.EventArgs e)
    {
      // verify all the pages, change visuals accordingly.

      if(DoSubmit() && DoReload())
      {
        // If either step fails, Apply stays enabled so the user can try again.
        m_btnApply.Enabled    = false;
      }
    }

    private void m_btnCancel_Click(object sender, System.EventArgs e)
    {

    }

    private void m_btnOK_Click(object sender, System.EventArgs e)

    {
      // An enabled Apply button means there are unsaved edits; otherwise OK simply closes. The
      // button carries no DialogResult (Mono raises Closing as soon as one is set), so OK is set
      // here once the changes are in.
      if(!m_btnApply.Enabled || DoSubmit())
        this.DialogResult = DialogResult.OK;
    }

    private void m_tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // InitPage runs on the chosen page when its tab is selected and it holds no unsaved edits,
      // using the same tab-to-list index mapping.
      PageControl page = (PageControl)m_alPages[m_tabControl.SelectedIndex];

      // Initialize pages one by one as the user sees them.
      if(!page.IsDirty)
        InitPage(page);
      page.Focus();
    }

    private void PropertyDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // One dirty page is enough to prompt, and declining the confirmation cancels the close.
      bool ChangesMade = false;
      // If there are changes, kick up a sheet asking if they're sure.
      foreach(PageControl page in m_alPages)
      {
        if(page.IsDirty)
          ChangesMade = true;
      }

      if(ChangesMade)
      {
        e.Cancel = !MessageManager.Confirm("Are you sure you want to discard the changes?");
      }
    }




    protected virtual bool ValidatePage(PageControl page) 
    {
      // Both ValidateCurrentPage and DoSubmit validate through this method.
      return page.Validate(m_busobj);
    }

    protected virtual void InitPage(PageControl page)
    {
      // Every page gets the same session, object and error provider, so errors from all pages
      // appear on this form.
      page.Init(m_session, m_busobj, m_errorProvider);
      page.IsDirty    = false;
    }


    protected override void WndProc(ref Message m)
    {
      const int WM_ACTIVATEAPP = 0x001C;
      // When the application is activated (WParam non-zero) and this dialog owns no open forms, it
      // activates itself to come to the front. If it owns a form, activation is left to that form.
      if(m.Msg == WM_ACTIVATEAPP)
      {
        if(m.WParam != IntPtr.Zero && OwnedForms.Length == 0)
          Activate();
      }

      base.WndProc(ref m);
    }

  }
}
