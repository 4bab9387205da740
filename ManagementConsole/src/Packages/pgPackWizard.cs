/*
 * Collects the name and full file path for a new package and passes that path to the relative-path
 * page it was given. Typing or browsing into the path box copies the text into that page's
 * m_mcSFTPath and sets its m_bCalcRelPath flag, so that page rebuilds the relative path on its
 * next Init. Validate rejects the page when m_mcSFTPath does not name an existing file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// New Package wizard page that will gather application package name and SFT file.
	/// </summary>
	public class pgPackWizard : PageControl
	{
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;	
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.TextBox txtSFTFilePath;
        private System.Windows.Forms.Button SFTBrowse;
        private System.Windows.Forms.TextBox txtPackageName;
		private static OpenFileDialog m_browsSft;
		private pgSFTRelativePath m_relPathPage;  //  Reference to a page, we need the CalcRelPath flag from it.

		public pgPackWizard(pgSFTRelativePath relPathPage)
		{
			InitializeComponent();
			AddAssociation(txtPackageName, typeof(DallaDex.Management.BusinessObjects.ManagedPackage), "name1");

			this.m_relPathPage = relPathPage;
            this.mRequiredCtrols.Add(txtSFTFilePath);
            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Package);

			txtSFTFilePath.TextChanged += new EventHandler(OnTextChanged);
		}

		public override bool Validate(Object busObj)
		{
			string message;
			// Checks the path held by the relative-path page rather than this page's box.
			// File.Exists returns false for a null path, so a box that never received text also
			// fails here.
			if (!System.IO.File.Exists(m_relPathPage.m_mcSFTPath))
			{
				message = m_relPathPage.m_mcSFTPath;
				message += " could not be opened.\n";
				message += "Please verify the file name and access permissions.";
				MessageManager.DisplayError(message);
				return false;
			}

			return base.Validate(busObj);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region	Windows Form Designer generated code
		private void InitializeComponent(){	
            this.label1 = new System.Windows.Forms.Label();
            this.txtPackageName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSFTFilePath = new System.Windows.Forms.TextBox();
            this.SFTBrowse = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPageShortTitle (from base class PageControl)
            // 
            this.lblPageShortTitle.Location = new System.Drawing.Point(16, 136);
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.Text = "New Package Wizard";
            // 
            // lblPageLongTitle (from base class PageControl)
            // 
            this.lblPageLongTitle.Location = new System.Drawing.Point(16, 48);
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            this.lblPageLongTitle.Text = "New Package";
            // 
            // lblPageDescription (from base class PageControl)
            // 
            this.lblPageDescription.Name = "lblPageDescription";
            this.lblPageDescription.Text = "Please provide information to create a new Package.";
            // 
            // lblPageImage (from base class PageControl)
            // 
            this.lblPageImage.Name = "lblPageImage";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Package Name:";
            // 
            // txtPackageName
            // 
            this.txtPackageName.Location = new System.Drawing.Point(16, 40);
            this.txtPackageName.Name = "txtPackageName";
            this.txtPackageName.Size = new System.Drawing.Size(240, 20);
            this.txtPackageName.TabIndex = 1;
            this.txtPackageName.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 6;
            // 
            // txtSFTFilePath
            // 
            this.txtSFTFilePath.Location = new System.Drawing.Point(16, 80);
            this.txtSFTFilePath.MaxLength = 512;
            this.txtSFTFilePath.Name = "txtSFTFilePath";
            this.txtSFTFilePath.Size = new System.Drawing.Size(240, 20);
            this.txtSFTFilePath.TabIndex = 3;
            this.txtSFTFilePath.Text = "";
            // 
            // SFTBrowse
            // 
            this.SFTBrowse.Location = new System.Drawing.Point(272, 80);
            this.SFTBrowse.Name = "SFTBrowse";
            this.SFTBrowse.Size = new System.Drawing.Size(75, 24);
            this.SFTBrowse.TabIndex = 2;
            this.SFTBrowse.Text = "Browse...";
            this.SFTBrowse.Click += new System.EventHandler(this.SFTBrowse_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Full path for Belvofen File:";
            // 
            // pgPackWizard
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.label4,
                                                                          this.SFTBrowse,
                                                                          this.txtSFTFilePath,
                                                                          this.label3,
                                                                          this.txtPackageName,
                                                                          this.label1});
            this.Name = "pgPackWizard";
            this.Size = new System.Drawing.Size(376, 120);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtPackageName, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtSFTFilePath, 0);
            this.Controls.SetChildIndex(this.SFTBrowse, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.ResumeLayout(false);
        }

		/// <summary>
		/// One dialog is created on first use and shared by every instance, so the chosen folder
		/// and file carry over between uses. FilterIndex is 1-based, so 1 selects the first filter.
		/// </summary>
		public static OpenFileDialog GetSftFileBrowser()
		{
			if (m_browsSft == null)
			{
				m_browsSft = new OpenFileDialog();
				m_browsSft.Filter = "Belvofen files (*.sft)|*.sft|All files (*.*)|*.*";
				m_browsSft.FilterIndex = 1;
				m_browsSft.RestoreDirectory = true;
			}
			return m_browsSft;
		}

        #endregion

		#region Event Handlers
		
		private void OnTextChanged(object sender, EventArgs e)
		{
			// An empty box leaves m_mcSFTPath at its last value, and only non-empty text replaces
			// it.
			if(txtSFTFilePath.Text.Length != 0)
			{
				m_relPathPage.m_mcSFTPath = txtSFTFilePath.Text;
				DisableAssociation(txtSFTFilePath);
			}
			else
			{
				EnableAssociation(txtSFTFilePath);
			}

			m_relPathPage.m_bCalcRelPath = true;
		}

		private void SFTBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgBrowse = GetSftFileBrowser();
			if (dlgBrowse.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				txtSFTFilePath.Text = dlgBrowse.FileName;
			}
		}
        #endregion
	}
}
