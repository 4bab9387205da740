/*
 * Shows a package summary on a page control: a read-only rich text box gets up to two sections,
 * each a bold heading copied from a hidden label followed by one package name per line.
 */
using Microsoft.ManagementConsole;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Collections;
using System.Windows.Forms.Design;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Summary description for pgCopyPackage.
	/// </summary>
	public class pgCopyPackage : PageControl
	{
		/// <summary>
		/// Both labels stay hidden, and only their Text and Font are used, as section headings.
		/// </summary>
		private System.Windows.Forms.Label lblCreatePackage;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label lblLinkPackage;

        /// <summary>
		///		Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pgCopyPackage()
		{						
			InitializeComponent();									
		}

		/// <summary>
		/// Text is appended at the caret and the box is never cleared, so a second call repeats the
		/// sections. A null or empty list skips its section, and each element must be a string.
		/// </summary>
		public void ShowPackageCreationInfo(ArrayList copyPackages, ArrayList linkPackages)
		{
			if (copyPackages != null && copyPackages.Count > 0)
			{							
				// Setting SelectionFont before SelectedText gives the inserted heading the label's
				// bold font.
				richTextBox1.SelectionFont = lblCreatePackage.Font;
				richTextBox1.SelectedText = lblCreatePackage.Text;
				richTextBox1.SelectedText = "\n";	
				// This switches back to the page font, so the spacer lines and the names are not
				// bold.
				richTextBox1.SelectionFont = this.Font;
				richTextBox1.SelectedText = " \n";
				foreach (string pkg in copyPackages)
				{
					richTextBox1.SelectedText = pkg + "\n";
				}
				richTextBox1.SelectedText = " \n";	
			}

			if (linkPackages != null && linkPackages.Count > 0)
			{				
				richTextBox1.SelectionFont = lblLinkPackage.Font;
				richTextBox1.SelectedText = lblLinkPackage.Text;
				richTextBox1.SelectedText = "\n";	
				richTextBox1.SelectionFont = this.Font;
				richTextBox1.SelectedText = " \n";
				foreach (string pkg in linkPackages)
				{
					richTextBox1.SelectedText = pkg + "\n";
				}
				richTextBox1.SelectedText = " \n";	
			}														
		}

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.lblLinkPackage = new System.Windows.Forms.Label();
            this.lblCreatePackage = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.Text = "Package Creation";
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            this.lblPageLongTitle.Text = "Package Creation";
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Name = "lblPageDescription";
            this.lblPageDescription.Text = "Please review  the following package creation summary.";
            // 
            // lblPageImage
            // 
            this.lblPageImage.Name = "lblPageImage";
            // 
            // lblLinkPackage
            // 
            this.lblLinkPackage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLinkPackage.Location = new System.Drawing.Point(16, 128);
            this.lblLinkPackage.Name = "lblLinkPackage";
            this.lblLinkPackage.Size = new System.Drawing.Size(360, 88);
            this.lblLinkPackage.TabIndex = 9;
            this.lblLinkPackage.Text = "The following package(s) conflict with what is in the target system. Therefore th" +
                "e corresponding applications copied will be linked to these existing packages.  " +
                "Please check the versions of the following packages. If they are not up to date, the latest belvofen files must be copied to the content directory of the target system and the new package versions must be added:";
            this.lblLinkPackage.Visible = false;
            // 
            // lblCreatePackage
            // 
            this.lblCreatePackage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCreatePackage.Location = new System.Drawing.Point(16, 16);
            this.lblCreatePackage.Name = "lblCreatePackage";
            this.lblCreatePackage.Size = new System.Drawing.Size(360, 80);
            this.lblCreatePackage.TabIndex = 8;
            this.lblCreatePackage.Text = "The  Management Console will also copy the following package(s) with all their ve" +
                "rsions to the target system. The Belvofen files for the packages must be copied to the content directory of the target system after the copy process finishes:";
            this.lblCreatePackage.Visible = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Location = new System.Drawing.Point(8, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(376, 240);
            this.richTextBox1.TabIndex = 7;
            this.richTextBox1.Text = "";
            // 
            // pgCopyPackage
            // 
            this.Controls.Add(this.lblLinkPackage);
            this.Controls.Add(this.lblCreatePackage);
            this.Controls.Add(this.richTextBox1);
            this.Name = "pgCopyPackage";
            this.Size = new System.Drawing.Size(392, 256);
            this.Controls.SetChildIndex(this.richTextBox1, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.lblCreatePackage, 0);
            this.Controls.SetChildIndex(this.lblLinkPackage, 0);
            this.ResumeLayout(false);

        }
		#endregion				
	}
}
