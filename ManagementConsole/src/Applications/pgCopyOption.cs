/*
 * A page built on PageControl that offers two radio choices, copying Applications with or without
 * their Application Groups, and reports the choice through CopyGroup.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Applications
{
	public class pgCopyOption : ManagementConsole.PageControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioCopyBoth;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// True while the first radio button is selected, which it is by default; the buttons share
		/// one parent, so picking the other clears it.
		/// </summary>
		public bool CopyGroup
		{
			get{return radioCopyBoth.Checked;}
		}

		public pgCopyOption()
			: base()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.radioCopyBoth = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Copy Option";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please indicate whether you want to copy Application Groups.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(336, 40);
			this.label1.TabIndex = 4;
			this.label1.Text = "Please indicate whether this copy operation should preserve the Application Group" +
				" hierarchy of the source system for the selected Applications.";
			// 
			// radioCopyBoth
			// 
			this.radioCopyBoth.Checked = true;
			this.radioCopyBoth.Location = new System.Drawing.Point(56, 120);
			this.radioCopyBoth.Name = "radioCopyBoth";
			this.radioCopyBoth.Size = new System.Drawing.Size(288, 24);
			this.radioCopyBoth.TabIndex = 5;
			this.radioCopyBoth.TabStop = true;
			this.radioCopyBoth.Text = "Copy both the Applications and Application Groups";
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(56, 160);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(296, 24);
			this.radioButton1.TabIndex = 6;
			this.radioButton1.Text = "Copy Applications only";
			// 
			// pgCopyOption
			// 
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioCopyBoth);
			this.Controls.Add(this.label1);
			this.Name = "pgCopyOption";
			this.Size = new System.Drawing.Size(384, 224);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.radioCopyBoth, 0);
			this.Controls.SetChildIndex(this.radioButton1, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
