/*
 * A wizard page for adding a version to an existing package. The package's name and identity are
 * shown in read-only labels, and the user types or browses for the full path of the new file.
 * Every edit to the path box is passed to the shared relative-path page and tells it to
 * recalculate. Before the wizard moves on, Validate checks that the path now held by that page
 * exists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for pgAddVersion.
	/// </summary>
	public class pgAddVersion : PageControl
	{
		public System.Windows.Forms.TextBox txtSFTFilePath;
		private System.Windows.Forms.Button SFTBrowse;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label txtPackage;
		private System.Windows.Forms.Label lblGUID;
		private System.Windows.Forms.Label txtGUID;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblSFTFile;

		//popups
		static System.Windows.Forms.OpenFileDialog m_browsSft;

		/// <summary>
		/// This is shared with the relative-path page. This page writes the path and the
		/// recalculation flag into it, and Validate reads the path back from it, so the path
		/// checked is the one stored there, not the box text itself.
		/// </summary>
		private pgSFTRelativePath m_relPathPage;
        private DallaDex.Management.BusinessObjects.ManagedPackage m_package;

        public pgAddVersion(pgSFTRelativePath relPathPage,
            DallaDex.Management.BusinessObjects.ManagedPackage package) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_relPathPage = relPathPage;

            m_package = package;
			
			// The two labels are tied to the package's name1 and packageGUID fields through the
			// base page's associations; the text set in InitializeComponent is only a designer
			// placeholder.
			AddAssociation(this.txtPackage, typeof(DallaDex.Management.BusinessObjects.ManagedPackage), "name1");
			AddAssociation(this.txtGUID, typeof(DallaDex.Management.BusinessObjects.ManagedPackage), "packageGUID");


			this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Version);
			// The path box is required, so the page cannot advance while it is empty.
			mRequiredCtrols.Add(this.txtSFTFilePath);

			// The handler is attached after InitializeComponent, so the designer's initial empty
			// Text does not reach the relative-path page.
			this.txtSFTFilePath.TextChanged+=new EventHandler(this.OnTextChanged);
		}

        /// <summary>
        /// Fails and shows a message when the file held by the relative-path page does not exist;
        /// otherwise the base result is returned.
        /// </summary>
        public override bool Validate(object busObj)
        {
            // File.Exists also returns false for a null or empty path and for a file it cannot
            // access, so an unset path fails here too.
            if (System.IO.File.Exists(this.m_relPathPage.m_mcSFTPath) == false)
            {
                string szErrorString;
                szErrorString = this.m_relPathPage.m_mcSFTPath;
                szErrorString += " could not be opened.\n";
                szErrorString += "Please verify the file name and access permissions.";

                MessageManager.DisplayError(szErrorString);

                return false;
            }

            // The base checks, such as the required path box, run only once the file is known to
            // exist.
            return base.Validate(busObj);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtSFTFilePath = new System.Windows.Forms.TextBox();
			this.SFTBrowse = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.txtPackage = new System.Windows.Forms.Label();
			this.lblGUID = new System.Windows.Forms.Label();
			this.txtGUID = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblSFTFile = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.Text = "Add Package Version";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Add Package Version";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Select new Belvofen File";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// txtSFTFilePath
			// 
			this.txtSFTFilePath.Location = new System.Drawing.Point(8, 112);
			this.txtSFTFilePath.Name = "txtSFTFilePath";
			this.txtSFTFilePath.Size = new System.Drawing.Size(256, 20);
			this.txtSFTFilePath.TabIndex = 4;
			this.txtSFTFilePath.Text = "";
			// 
			// SFTBrowse
			// 
			this.SFTBrowse.Location = new System.Drawing.Point(288, 112);
			this.SFTBrowse.Name = "SFTBrowse";
			this.SFTBrowse.Size = new System.Drawing.Size(75, 24);
			this.SFTBrowse.TabIndex = 5;
			this.SFTBrowse.Text = "Browse...";
			this.SFTBrowse.Click += new System.EventHandler(this.SFTBrowse_Click);
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(88, 16);
			this.lblName.TabIndex = 6;
			this.lblName.Text = "Package Name:";
			// 
			// txtPackage
			// 
			this.txtPackage.Location = new System.Drawing.Point(88, 16);
			this.txtPackage.Name = "txtPackage";
			this.txtPackage.Size = new System.Drawing.Size(272, 16);
			this.txtPackage.TabIndex = 7;
			this.txtPackage.Text = "Package Name";
			// 
			// lblGUID
			// 
			this.lblGUID.Location = new System.Drawing.Point(8, 40);
			this.lblGUID.Name = "lblGUID";
			this.lblGUID.Size = new System.Drawing.Size(40, 16);
			this.lblGUID.TabIndex = 8;
			this.lblGUID.Text = "GUID:";
			// 
			// txtGUID
			// 
			this.txtGUID.Location = new System.Drawing.Point(88, 40);
			this.txtGUID.Name = "txtGUID";
			this.txtGUID.Size = new System.Drawing.Size(272, 16);
			this.txtGUID.TabIndex = 9;
			this.txtGUID.Text = "{23F7D178-C2EF-46d5-93D7-0B2AAAE27EB2}";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 8);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// lblSFTFile
			// 
			this.lblSFTFile.Location = new System.Drawing.Point(8, 96);
			this.lblSFTFile.Name = "lblSFTFile";
			this.lblSFTFile.Size = new System.Drawing.Size(144, 16);
			this.lblSFTFile.TabIndex = 11;
			this.lblSFTFile.Text = "Full path for Belvofen File:";
			// 
			// pgAddVersion
			// 
			this.Controls.Add(this.lblSFTFile);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtGUID);
			this.Controls.Add(this.lblGUID);
			this.Controls.Add(this.txtPackage);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.SFTBrowse);
			this.Controls.Add(this.txtSFTFilePath);
			this.Name = "pgAddVersion";
			this.Size = new System.Drawing.Size(392, 144);
			this.Controls.SetChildIndex(this.txtSFTFilePath, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.SFTBrowse, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.txtPackage, 0);
			this.Controls.SetChildIndex(this.lblGUID, 0);
			this.Controls.SetChildIndex(this.txtGUID, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.lblSFTFile, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The file dialog is shared by all instances and created once, so it remembers the last
		/// folder.
		/// </summary>
		static protected OpenFileDialog GetSftFileBrowser()
		{
			if(m_browsSft == null)
			{
				// The dialog is created lazily on the first browse and kept in the static field
				// afterwards.
				m_browsSft = new OpenFileDialog();

				m_browsSft.Filter = "Belvofen files (*.sft)|*.sft|All files (*.*)|*.*";
				m_browsSft.FilterIndex = 1 ;
				m_browsSft.RestoreDirectory = true ;
			}
			return m_browsSft;
		}
		/// <summary>
		/// Typed text overrides the generated path and turns off the box's binding; clearing it
		/// restores the binding so the relative-path page supplies the path. Either way the
		/// relative path is recalculated.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
        {
            if (this.txtSFTFilePath.Text.Length > 0)
            {
                //Manual selection.
                this.m_relPathPage.m_mcSFTPath = this.txtSFTFilePath.Text;

                this.DisableAssociation(this.txtSFTFilePath);
            }
            else
            {
                //The address is going to be generated by the relative address page.
                this.EnableAssociation(this.txtSFTFilePath);
            }
            // The flag is set in both branches, so the relative-path page recalculates after an
            // edit and after a clear alike.
            this.m_relPathPage.m_bCalcRelPath = true;
		}

		private void SFTBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog browser = GetSftFileBrowser();
			if (browser.ShowDialog() == DialogResult.OK) 
			{
				// Setting Text raises OnTextChanged, which hands the path to the relative-path
				// page; a cancelled dialog changes nothing.
				this.txtSFTFilePath.Text = browser.FileName;
			}
		}

	}
}
