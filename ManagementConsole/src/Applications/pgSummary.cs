using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Last page of the New Application wizard: a read-only summary of the application about to
	/// be created, with the files the servers will need to reach. Each heading is written in bold,
	/// the lines under it in the page font.
	/// </summary>
	public class pgSummary : PageControl
	{
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.IContainer components = null;

		public pgSummary()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the summary from the ManagedApp each time the page is shown.
		/// </summary>
		public override void Init(ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			ManagedApp app = (ManagedApp)busObject;

			richTextBox1.Clear();

			AddHeading("The following application will be created:");
			richTextBox1.SelectedText = app.name + "(" + app.version + ")\n";
			if (app.description != null && app.description.Length > 0)
				richTextBox1.SelectedText = app.description + "\n";
			richTextBox1.SelectedText = "\n";

			if (app.fileTypes != null && app.fileTypes.Length > 0)
			{
				AddHeading("File types:");
				foreach (FileType fileType in app.fileTypes)
				{
					if (fileType.fileExtensions == null)
						continue;
					foreach (FileExtension fileExt in fileType.fileExtensions)
						richTextBox1.SelectedText = fileExt.name + "\n";
				}
				richTextBox1.SelectedText = "\n";
			}

			AddHeading("Next steps:");
			richTextBox1.SelectedText = "Ensure the following files are available to the servers:\n";
			richTextBox1.SelectedText = app.osdFile + "\n";
			richTextBox1.SelectedText = app.iconPath + "\n";
		}

		private void AddHeading(string text)
		{
			richTextBox1.SelectionFont = new Font(this.Font, FontStyle.Bold);
			richTextBox1.SelectedText = text + "\n";
			richTextBox1.SelectionFont = this.Font;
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
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Summary";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Summary";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Review the application, then click Finish to create it.";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(8, 8);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(368, 256);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.Text = "";
			// 
			// pgSummary
			// 
			this.Controls.Add(this.richTextBox1);
			this.Name = "pgSummary";
			this.Size = new System.Drawing.Size(384, 272);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.richTextBox1, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
