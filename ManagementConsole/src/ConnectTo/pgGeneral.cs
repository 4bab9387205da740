/*
 * Edits the default content path held in SystemOption.defaultContentPath through one bound text
 * box, which a Browse button can fill from a folder picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ConnectTo
{
	public class pgGeneral : PageControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textPath;
		private System.Windows.Forms.Button btnBrowse;
    private System.ComponentModel.IContainer components;

		public pgGeneral()
		{
			InitializeComponent();
			
			// add data bindings to properties on this page. No paired controls.
			Type systemOption = typeof(SystemOption);
			// Bound after InitializeComponent so that textPath exists.
			AddAssociation(textPath,  systemOption, "defaultContentPath");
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.textPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "General";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "General";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "System Options";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnBrowse);
			this.groupBox1.Controls.Add(this.textPath);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 176);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Default Content &Path";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(272, 88);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// textPath
			// 
			this.textPath.Location = new System.Drawing.Point(16, 88);
			this.textPath.Name = "textPath";
			this.textPath.Size = new System.Drawing.Size(240, 20);
			this.textPath.TabIndex = 1;
			this.textPath.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please specify the default UNC share or URL location for OSD and icon files. ";
			// 
			// pgGeneral
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "pgGeneral";
			this.Size = new System.Drawing.Size(384, 232);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The picker starts at the desktop root with the box's current text preselected and offers
		/// no new-folder button. It overwrites the box only when the user confirms with OK.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog b = new FolderBrowserDialog();
			b.Description = "Please pick a shared folder:";
			b.ShowNewFolderButton = false;
			b.RootFolder = Environment.SpecialFolder.Desktop;
			b.SelectedPath = this.textPath.Text;
			if (b.ShowDialog() == DialogResult.OK)
			{
				this.textPath.Text = b.SelectedPath;
			}
		}

	}
}
