/*
 * Wizard page where the user picks the application that opens a new file type, and an icon path
 * for it. The constructor pairs the picker and the icon box with the appId and iconPath properties
 * of FileAssociationNewWrap through AddAssociation. The Browse button fills the icon path from a
 * file dialog. Committing an application fills the path from that application's summary while the
 * box is still empty.
 */
using System;
using ManagementConsole;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.Applications;


namespace ManagementConsole.FileTypes
{
	/// <summary>
	/// Initial file type wizard page.
	/// </summary>
    public class pgApplication : PageControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textIconPath;
        private System.ComponentModel.IContainer components;
        private ctrlApplicationPicker comboApp;

        public pgApplication()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Pairs each control with the named FileAssociationNewWrap property through the
            // PageControl base.
            AddAssociation(this.comboApp, typeof(FileAssociationNewWrap), "appId");
            AddAssociation(this.textIconPath, typeof(FileAssociationNewWrap), "iconPath");

            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.FileType);
        }

        #region Component Designer generated code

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


        private void InitializeComponent()
        {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textIconPath = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.comboApp = new ManagementConsole.ctrlApplicationPicker();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(16, 168);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Application and Icon";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify the application and icon for this file type.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "&Open files with this application:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Icon path:";
			// 
			// textIconPath
			// 
			this.textIconPath.Location = new System.Drawing.Point(16, 128);
			this.textIconPath.Name = "textIconPath";
			this.textIconPath.Size = new System.Drawing.Size(216, 20);
			this.textIconPath.TabIndex = 2;
			this.textIconPath.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(240, 128);
			this.button1.Name = "button1";
			this.button1.TabIndex = 3;
			this.button1.Text = "Browse...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboApp
			// 
			this.comboApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboApp.Location = new System.Drawing.Point(16, 64);
			this.comboApp.Name = "comboApp";
			this.comboApp.Size = new System.Drawing.Size(296, 22);
			this.comboApp.TabIndex = 1;
			this.comboApp.SelectionChangeCommitted += new System.EventHandler(this.comboApp_SelectionChangeCommitted);
			// 
			// pgApplication
			// 
			this.Controls.Add(this.comboApp);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textIconPath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "pgApplication";
			this.Size = new System.Drawing.Size(344, 192);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.textIconPath, 0);
			this.Controls.SetChildIndex(this.button1, 0);
			this.Controls.SetChildIndex(this.comboApp, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog oBrowse = pgAppGeneralBase.GetIconFileBrowser();
			if(oBrowse.ShowDialog() == DialogResult.OK) 
			{
				this.textIconPath.Text = oBrowse.FileName;
				
				//to preserve the directory in which we opened an icon
				string path = oBrowse.FileName;
				// Cuts the chosen file name at its last backslash: "C:\icons\word.ico" has it at
				// index 8, so InitialDirectory becomes "C:\icons".
				int lastSlash = path.LastIndexOf("\\");
				oBrowse.InitialDirectory = path.Substring(0,lastSlash);
				
			}
		}

		private void comboApp_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Only an empty icon box is filled, so a path typed or browsed by the user is kept
			// when the application changes.
			if(this.textIconPath.Text.Length == 0)
			{
				ManagedAppSummary b = comboApp.SelectedItem as ManagedAppSummary;

				this.textIconPath.Text = b.iconPath;
			}
		}
    }
}
