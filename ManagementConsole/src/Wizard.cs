/*
 * Hosts a sequence of PageControl pages in one dialog with a header and Back, Next, Finish and
 * Cancel buttons. Subclasses set m_session and m_busobj and call AddPage before the form loads.
 * OnLoad then sizes the form to the largest page, adds every page hidden and shows the first. Each
 * page shown is initialised with the session, the shared business object and the error provider,
 * and its readiness enables Next or Finish. Finish validates, calls the overridable SubmitChanges
 * and clears dirty flags; closing while any page is dirty asks for confirmation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole
{
	public class Wizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel mPagePanel;
		private System.Windows.Forms.Panel mHeaderPanel;
		private System.Windows.Forms.PictureBox mPageIcon;
		private System.Windows.Forms.Label mPageDescription;
		private System.Windows.Forms.Label mPageTitle;
		private System.Windows.Forms.Panel mBottomPanel;
		private System.Windows.Forms.GroupBox mSeparator;

		private System.ComponentModel.Container components = null;
		protected ManagementSession        m_session    = null;
		protected object                   m_busobj     = null;
		protected ErrorProvider            m_errorProvider;

		protected PageControlList          m_alPages    = new PageControlList();

		private int                        m_SelectedIndex   = 0;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_btnBack;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnNext;
		private System.Windows.Forms.Button m_btnFinish;
		private const int                  WIZARD_LEFT_BORDER = 55;

		public Wizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// resize according to the size of all pages
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// With no pages the form keeps its designer size and SelectPage is never called, since
			// it would index an empty list.
			if (m_alPages.Count < 1)
				return;

			// go through all pages, find the max size
			int width  = mPagePanel.Width;
			int height = mPagePanel.Height;

			foreach (PageControl curpage in m_alPages)
			{
				if (curpage.Size.Width + WIZARD_LEFT_BORDER > width)
					width = curpage.Size.Width + WIZARD_LEFT_BORDER;
				if (curpage.Size.Height > height)
					height = curpage.Size.Height;
			}

			// resize
			height = this.Size.Height + 
				(height - mPagePanel.Size.Height);
			this.Size = new Size(width + 8, height);

			// now add pages
			foreach (PageControl curpage in m_alPages)
			{
				curpage.Location = new Point(WIZARD_LEFT_BORDER, 0);
				curpage.TabIndex = 0;
				curpage.Visible  = false;
				mPagePanel.Controls.Add(curpage);
				curpage.ReadyStateChanged += new System.EventHandler(this.OnPageReadyStateChanged);
			}
			SelectPage(0);
		}

		public void AddPage(PageControl page)
		{
			m_alPages.Add(page);
		}
      
		/// <summary>
		/// The current page is hidden before m_SelectedIndex moves, so one page is visible at a
		/// time, and the page's Init runs on every visit. With a single page, index 0 gives
		/// previous -1, which disables Back, and next 1 equal to Count, which hides Next and makes
		/// Finish the default.
		/// </summary>
		protected void SelectPage(int index)
		{
			// hide current page
			m_alPages[m_SelectedIndex].Visible = false;

			// now show new page
			m_SelectedIndex = index;
			m_alPages[m_SelectedIndex].Visible = true;
		
			if (GetPreviousPageIndex(m_SelectedIndex) == -1)
				m_btnBack.Enabled = false;
			else
				m_btnBack.Enabled = true;

			Button defaultButton = m_btnNext;
			if (GetNextPageIndex(m_SelectedIndex) == m_alPages.Count)
			{
				m_btnNext.Visible = false;
				defaultButton = m_btnFinish;
			}
			else
				m_btnFinish.Visible = false;

			PageControl page = m_alPages[m_SelectedIndex];
			// init page
			InitPage(page);

			// enable and set as default button
			defaultButton.Visible = true;
			this.AcceptButton = defaultButton;

			if (m_alPages[m_SelectedIndex].IsReady)
				defaultButton.Enabled = true;
			else
				defaultButton.Enabled = false;
			
			mPageTitle.Text = page.GetLongTitle();
			mPageDescription.Text = page.GetPageDescription();
			mPageIcon.Image = page.GetPageImage();

			page.Focus();
		}

		protected virtual void InitPage(PageControl page)
		{
			page.Init(m_session, m_busobj, m_errorProvider);
		}

		/// <summary>
		/// Overrides can change the page order; -1 here and Count from GetNextPageIndex mark the
		/// ends that SelectPage and OnPageReadyStateChanged read.
		/// </summary>
		protected virtual int GetPreviousPageIndex(int index)
		{
			int previndex = index - 1;

			return previndex;
		}

		protected virtual int GetNextPageIndex(int index)
		{
			int nextindex = index + 1;

			return nextindex;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Wizard));
			this.mPagePanel = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.mHeaderPanel = new System.Windows.Forms.Panel();
			this.mPageIcon = new System.Windows.Forms.PictureBox();
			this.mPageDescription = new System.Windows.Forms.Label();
			this.mPageTitle = new System.Windows.Forms.Label();
			this.mBottomPanel = new System.Windows.Forms.Panel();
			this.mSeparator = new System.Windows.Forms.GroupBox();
			this.m_btnBack = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnNext = new System.Windows.Forms.Button();
			this.m_btnFinish = new System.Windows.Forms.Button();
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.mPagePanel.SuspendLayout();
			this.mHeaderPanel.SuspendLayout();
			this.mBottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mPagePanel
			// 
			this.mPagePanel.Controls.Add(this.groupBox1);
			this.mPagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mPagePanel.Location = new System.Drawing.Point(0, 56);
			this.mPagePanel.Name = "mPagePanel";
			this.mPagePanel.Size = new System.Drawing.Size(496, 257);
			this.mPagePanel.TabIndex = 0;
			this.mPagePanel.TabStop = true;
			this.mPagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mPagePanel_Paint);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(6, -4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(488, 7);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// mHeaderPanel
			// 
			this.mHeaderPanel.BackColor = System.Drawing.SystemColors.Window;
			this.mHeaderPanel.Controls.Add(this.mPageIcon);
			this.mHeaderPanel.Controls.Add(this.mPageDescription);
			this.mHeaderPanel.Controls.Add(this.mPageTitle);
			this.mHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.mHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.mHeaderPanel.Name = "mHeaderPanel";
			this.mHeaderPanel.Size = new System.Drawing.Size(496, 56);
			this.mHeaderPanel.TabIndex = 6;
			this.mHeaderPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mHeaderPanel_Paint);
			// 
			// mPageIcon
			// 
			this.mPageIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mPageIcon.Image = ((System.Drawing.Image)(resources.GetObject("mPageIcon.Image")));
			this.mPageIcon.Location = new System.Drawing.Point(442, 4);
			this.mPageIcon.Name = "mPageIcon";
			this.mPageIcon.Size = new System.Drawing.Size(48, 48);
			this.mPageIcon.TabIndex = 2;
			this.mPageIcon.TabStop = false;
			// 
			// mPageDescription
			// 
			this.mPageDescription.Location = new System.Drawing.Point(24, 32);
			this.mPageDescription.Name = "mPageDescription";
			this.mPageDescription.Size = new System.Drawing.Size(432, 20);
			this.mPageDescription.TabIndex = 1;
			this.mPageDescription.Text = "Descriptions of the page here. ";
			// 
			// mPageTitle
			// 
			this.mPageTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mPageTitle.Location = new System.Drawing.Point(12, 12);
			this.mPageTitle.Name = "mPageTitle";
			this.mPageTitle.Size = new System.Drawing.Size(372, 16);
			this.mPageTitle.TabIndex = 0;
			this.mPageTitle.Text = "Page title goes here";
			// 
			// mBottomPanel
			// 
			this.mBottomPanel.Controls.Add(this.mSeparator);
			this.mBottomPanel.Controls.Add(this.m_btnBack);
			this.mBottomPanel.Controls.Add(this.m_btnCancel);
			this.mBottomPanel.Controls.Add(this.m_btnNext);
			this.mBottomPanel.Controls.Add(this.m_btnFinish);
			this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mBottomPanel.Location = new System.Drawing.Point(0, 313);
			this.mBottomPanel.Name = "mBottomPanel";
			this.mBottomPanel.Size = new System.Drawing.Size(496, 48);
			this.mBottomPanel.TabIndex = 5;
			// 
			// mSeparator
			// 
			this.mSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mSeparator.Location = new System.Drawing.Point(8, 0);
			this.mSeparator.Name = "mSeparator";
			this.mSeparator.Size = new System.Drawing.Size(486, 7);
			this.mSeparator.TabIndex = 1;
			this.mSeparator.TabStop = false;
			// 
			// m_btnBack
			// 
			this.m_btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBack.Location = new System.Drawing.Point(230, 16);
			this.m_btnBack.Name = "m_btnBack";
			this.m_btnBack.TabIndex = 1;
			this.m_btnBack.Text = "<  Back";
			this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(408, 16);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.TabIndex = 3;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_btnNext
			// 
			this.m_btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnNext.Location = new System.Drawing.Point(310, 16);
			this.m_btnNext.Name = "m_btnNext";
			this.m_btnNext.TabIndex = 2;
			this.m_btnNext.Text = "Next  >";
			this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
			// 
			// m_btnFinish
			// 
			this.m_btnFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnFinish.Enabled = false;
			this.m_btnFinish.Location = new System.Drawing.Point(310, 16);
			this.m_btnFinish.Name = "m_btnFinish";
			this.m_btnFinish.TabIndex = 2;
			this.m_btnFinish.Text = "Finish";
			this.m_btnFinish.Visible = false;
			this.m_btnFinish.Click += new System.EventHandler(this.m_btnFinish_Click);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.DataMember = "";
			// 
			// Wizard
			// 
			this.AcceptButton = this.m_btnNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Controls.Add(this.mPagePanel);
			this.Controls.Add(this.mHeaderPanel);
			this.Controls.Add(this.mBottomPanel);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Wizard";
			this.ShowInTaskbar = false;
			this.Text = "Wizard";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Wizard_Closing);
			this.mPagePanel.ResumeLayout(false);
			this.mHeaderPanel.ResumeLayout(false);
			this.mBottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void mHeaderPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void mPagePanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		private void m_btnNext_Click(object sender, System.EventArgs e)
		{
			PageControl curpage = m_alPages[m_SelectedIndex];
			if (ValidatePage(curpage))
				SelectPage(GetNextPageIndex(m_SelectedIndex));
		}

		private void m_btnBack_Click(object sender, System.EventArgs e)
		{
			PageControl curpage = m_alPages[m_SelectedIndex];
			// Back moves to the previous page whatever the validation result.
			ValidatePage(curpage);
			SelectPage(GetPreviousPageIndex(m_SelectedIndex));
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		protected virtual bool SubmitChanges()
		{
			return true;
		}

		protected virtual bool ValidateBusObj()
		{
			// Failure shows up only as an exception from Validate, which m_btnFinish_Click catches
			// and displays; this method itself returns true.
			DallaDex.Management.BusinessObject busobj = m_busobj as DallaDex.Management.BusinessObject;
			if (busobj != null)
				busobj.Validate();
			return true;
		}

		/// <summary>
		/// Finish closes the form with OK only once the changes are submitted (the button carries no
		/// DialogResult: Mono raises Closing as soon as one is set). The checks short-circuit, so
		/// SubmitChanges runs only after the page and the business object pass.
		/// </summary>
		private void m_btnFinish_Click(object sender, System.EventArgs e)
		{
			bool submitted = false;
			try
			{
				Cursor = Cursors.WaitCursor;
				PageControl curpage = m_alPages[m_SelectedIndex];
				if (ValidatePage(curpage) && ValidateBusObj() && SubmitChanges())
				{
					submitted = true;
   
					// Reset dirty flags to avoid the wizard_closing message
					foreach (PageControl curpg in m_alPages)
						curpg.IsDirty = false;
				}
			}
			catch (MCException mce)
			{
				MessageManager.DisplayError(mce);
			}
			catch (Exception ex)
			{
				MessageManager.DisplayError(new MCException(ex));
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			if (submitted)
				DialogResult = DialogResult.OK;
		}

		protected virtual bool ValidatePage(PageControl page)
		{
			return page.Validate(m_busobj);
		}
		
		private void OnPageReadyStateChanged(object sender, System.EventArgs e)
		{
			Button defaultButton = m_btnNext;
			if (GetNextPageIndex(m_SelectedIndex) == m_alPages.Count)
			{
				defaultButton = m_btnFinish;
			}

			PageControl page = sender as PageControl;
			defaultButton.Enabled = page.IsReady;
		}

		private void Wizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Check to see if any page is dirty
			bool bDirty = false;
			foreach (PageControl curpage in m_alPages)
			{
				if (curpage.IsDirty == true)
					bDirty = true;
			}

			// Cancel is set only when the user declines to discard changes; after a successful
			// Finish every flag is false, so no prompt appears.
			if (bDirty == true)
				e.Cancel = !MessageManager.ConfirmCancelChanges() ;
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// See if we are valid to access the parent
			if ( (m.Msg == (int)0x1C /* WM_ACTIVATEAPP */) &&                                          // The parent is being activated
				 (m.WParam != (IntPtr)0) &&                                                           // We are not being deactivated
				 (this.OwnedForms.Length == 0) )                                                      // We don't have child windows
			{
				this.Activate();                                                                      // So take focus
			}
			base.WndProc (ref m);
		}
	}
}
