/*
 * Property page for an existing file association, showing its extension, file type description,
 * opening application and icon path. The constructor binds these controls to
 * FileAssociationPropertyWrap properties, and the extension is shown in a label. Init prepares the
 * application picker for an installed application without a valid id, lets the base page fill the
 * fields, then shows or clears a conflict warning beside the picker. The Browse button and the
 * picker's commit event fill the icon path the same way pgApplication does.
 */
using System;
using ManagementConsole;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.Applications;

namespace ManagementConsole.FileTypes
{
	/// <summary>
	/// General Setting for a file type association.
	/// </summary>
	public class pgGeneral : PageControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textFileType;
        private System.Windows.Forms.ErrorProvider warning;
        private System.Windows.Forms.TextBox textIconPath;
        private System.Windows.Forms.Label lblExtension;
        private System.Windows.Forms.Button button1;
        private ctrlApplicationPicker comboApp;
       
		public pgGeneral()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Type fAssType = typeof(FileAssociationPropertyWrap);
            // lblExtension is a Label, so the extension name is shown here but cannot be edited.
            AddAssociation(lblExtension, fAssType, "extName");
            AddAssociation(textFileType, fAssType, "name");
		    AddAssociation(comboApp, fAssType, "appId");
            AddAssociation(textIconPath, fAssType, "iconPath");
            pictureBox1.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.FileType);
		}	
        
		public override void Init (ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// The business object is expected to be a FileAssociationPropertyWrap, and its
			// currentApp and hasConflict drive the steps below.
			FileAssociationPropertyWrap fileAssoc = busObject as FileAssociationPropertyWrap;

			ManagedApp currentApp = fileAssoc.currentApp;

			//This appid is assigned to 0 for the currently installed app for whom the icon was installed- in a file association- that no longer has its package present.  This is only 
			//needed since combo application picker will call GetIcon with an appid of 0 which will throw an exception because we dont actually have an app with appid of 0
			if(currentApp != null && currentApp.appId <= 0)
			{
				// Adds an entry labelled with the name and version, for example "Viewer (2.0)" for
				// name "Viewer" and version "2.0". This runs before base.Init.
				comboApp.AllowNullAppSelection(currentApp.name + " (" + currentApp.version + ")");
			}

			base.Init(session, busObject, err_provider);
			
			//Display warning if there is a conflict.
			if (fileAssoc.hasConflict)
				warning.SetError(comboApp, "Possible conflict detected");
			else
				warning.SetError(comboApp, "");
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
		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgGeneral));
			this.label1 = new System.Windows.Forms.Label();
			this.textFileType = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textIconPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.warning = new System.Windows.Forms.ErrorProvider();
			this.lblExtension = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.comboApp = new ManagementConsole.ctrlApplicationPicker();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(216, 160);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "General";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(216, 184);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = new System.Drawing.Point(216, 176);
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = new System.Drawing.Point(248, 224);
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 23);
			this.label1.TabIndex = 4;
			this.label1.Text = "Extension: ";
			// 
			// textFileType
			// 
			this.textFileType.Location = new System.Drawing.Point(16, 112);
			this.textFileType.Name = "textFileType";
			this.textFileType.Size = new System.Drawing.Size(264, 20);
			this.textFileType.TabIndex = 1;
			this.textFileType.Text = "doc";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "File type &description:";
			// 
			// textIconPath
			// 
			this.textIconPath.Location = new System.Drawing.Point(16, 240);
			this.textIconPath.Name = "textIconPath";
			this.textIconPath.Size = new System.Drawing.Size(264, 20);
			this.textIconPath.TabIndex = 3;
			this.textIconPath.Text = "HTTP://server/content/word.ico";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 216);
			this.label3.Name = "label3";
			this.label3.TabIndex = 6;
			this.label3.Text = "Icon &path:";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 8);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 152);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(272, 23);
			this.label4.TabIndex = 11;
			this.label4.Text = "&Open files with this Application:";
			// 
			// warning
			// 
			this.warning.ContainerControl = this;
			this.warning.Icon = ((System.Drawing.Icon)(resources.GetObject("warning.Icon")));
			// 
			// lblExtension
			// 
			this.lblExtension.Location = new System.Drawing.Point(152, 24);
			this.lblExtension.Name = "lblExtension";
			this.lblExtension.TabIndex = 13;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(288, 240);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(64, 23);
			this.button1.TabIndex = 14;
			this.button1.Text = "Browse...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboApp
			// 
			this.comboApp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboApp.Location = new System.Drawing.Point(16, 176);
			this.comboApp.Name = "comboApp";
			this.comboApp.Size = new System.Drawing.Size(336, 22);
			this.comboApp.TabIndex = 2;
			this.comboApp.SelectionChangeCommitted += new System.EventHandler(this.comboApp_SelectionChangeCommitted);
			// 
			// pgGeneral
			// 
			this.Controls.Add(this.comboApp);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblExtension);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textIconPath);
			this.Controls.Add(this.textFileType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Name = "pgGeneral";
			this.Size = new System.Drawing.Size(368, 288);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.textFileType, 0);
			this.Controls.SetChildIndex(this.textIconPath, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.lblExtension, 0);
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
				// Same cut as on the wizard page: everything before the last backslash becomes the
				// dialog's InitialDirectory.
				int lastSlash = path.LastIndexOf("\\");
				oBrowse.InitialDirectory = path.Substring(0,lastSlash);
				
			}
		}

		private void comboApp_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// A non-empty icon path is left alone; only an empty box takes the iconPath of the
			// selected ManagedAppSummary.
			if(this.textIconPath.Text.Length == 0)
			{
				ManagedAppSummary b = comboApp.SelectedItem as ManagedAppSummary;

				this.textIconPath.Text = b.iconPath;
			}
		}
	}
}
