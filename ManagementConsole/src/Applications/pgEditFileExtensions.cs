/*
 * Form page for one file association: three text boxes for extension, description and icon path,
 * tied to FileExtension members, plus a button that fills the icon path from a file dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Edits one file association on a page of three text boxes, each bound through the base page's
	/// AddAssociation to a FileExtension member (extension, description, icon path). The Browse
	/// button fills the icon path from a shared file dialog and then points that dialog at the
	/// chosen file's folder, so the next browse opens there.
	/// </summary>
	public class pgEditFileExtensions : PageControl
	{
		private System.Windows.Forms.TextBox txtFileExtension;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtIconPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnBrowse;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent has to run before the AddAssociation calls, because it creates the
		/// text boxes they bind; member names are passed as strings, so renaming a FileExtension
		/// member is not caught by the compiler.
		/// </summary>
		public pgEditFileExtensions() 
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Pairs each text box with the FileExtension member of the given name through the base
			// page's AddAssociation.
			AddAssociation(txtFileExtension, typeof(DallaDex.Management.BusinessObjects.FileExtension), "appExt");
			AddAssociation(txtDescription, typeof(DallaDex.Management.BusinessObjects.FileExtension), "name");
			AddAssociation(txtIconPath, typeof(DallaDex.Management.BusinessObjects.FileExtension), "iconPath");
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, while base.Dispose
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each SetChildIndex(control, 0) brings that control to the front, so the call order sets
		/// the stacking and btnBrowse, set last, ends up on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtFileExtension = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtIconPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Size = new System.Drawing.Size(128, 16);
			this.lblPageShortTitle.Text = "Add/Edit File Association";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// txtFileExtension
			// 
			this.txtFileExtension.Location = new System.Drawing.Point(8, 24);
			this.txtFileExtension.Name = "txtFileExtension";
			this.txtFileExtension.Size = new System.Drawing.Size(272, 20);
			this.txtFileExtension.TabIndex = 5;
			this.txtFileExtension.Text = "textBox1";
			// 
			// label1
			// 
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "File &Extension:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(8, 80);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(272, 20);
			this.txtDescription.TabIndex = 7;
			this.txtDescription.Text = "textBox1";
			// 
			// label2
			// 
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Description:";
			// 
			// txtIconPath
			// 
			this.txtIconPath.Location = new System.Drawing.Point(8, 136);
			this.txtIconPath.Name = "txtIconPath";
			this.txtIconPath.Size = new System.Drawing.Size(192, 20);
			this.txtIconPath.TabIndex = 8;
			this.txtIconPath.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 120);
			this.label3.Name = "label3";
			this.label3.TabIndex = 9;
			this.label3.Text = "&Icon Path:";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(208, 136);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 10;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// pgEditFileExtensions
			// 
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtIconPath);
			this.Controls.Add(this.txtFileExtension);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Name = "pgEditFileExtensions";
			this.Size = new System.Drawing.Size(288, 176);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.txtDescription, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.txtFileExtension, 0);
			this.Controls.SetChildIndex(this.txtIconPath, 0);
			this.Controls.SetChildIndex(this.btnBrowse, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// The dialog comes from pgAppGeneralBase and is cast to OpenFileDialog; only an OK
			// result changes the path.
			OpenFileDialog openFileDialog1 = pgAppGeneralBase.GetIconFileBrowser();
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtIconPath.Text = openFileDialog1.FileName;
				string fname = openFileDialog1.FileName;
				int slash = fname.LastIndexOf("\\");
				// Cuts at the last backslash to point the dialog at the chosen file's folder, e.g.
				// "C:\Icons\doc.ico" gives "C:\Icons".
				openFileDialog1.InitialDirectory = fname.Substring(0, slash);
			}
		}
	}
}
