using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// First page of the New Application wizard: the general settings of the base page plus the
	/// application's name, which is typed in here rather than shown.
	/// </summary>
	public class pgWizGeneral : pgAppGeneralBase
	{
		private System.Windows.Forms.TextBox txtApplicationName;
		private System.Windows.Forms.Label lblApplicationName;

		public pgWizGeneral()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The name takes the top row; the inherited fields move down one row below it.
			foreach (Control ctrl in Controls)
			{
				if (ctrl != txtApplicationName && ctrl != lblApplicationName)
					ctrl.Top += 28;
			}
			Height += 28;

			AddAssociation(txtApplicationName, typeof(ManagedApp), "name");
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtApplicationName = new System.Windows.Forms.TextBox();
			this.lblApplicationName = new System.Windows.Forms.Label();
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
			this.lblPageLongTitle.Text = "New Application";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Specify the name and general settings of the application.";
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.Location = new System.Drawing.Point(8, 11);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(146, 16);
			this.lblApplicationName.TabIndex = 0;
			this.lblApplicationName.Text = "&Name:";
			// 
			// txtApplicationName
			// 
			this.txtApplicationName.Location = new System.Drawing.Point(158, 8);
			this.txtApplicationName.Name = "txtApplicationName";
			this.txtApplicationName.Size = new System.Drawing.Size(294, 20);
			this.txtApplicationName.TabIndex = 1;
			this.txtApplicationName.Text = "";
			// 
			// pgWizGeneral
			// 
			this.Controls.Add(this.txtApplicationName);
			this.Controls.Add(this.lblApplicationName);
			this.Name = "pgWizGeneral";
			this.Controls.SetChildIndex(this.lblApplicationName, 0);
			this.Controls.SetChildIndex(this.txtApplicationName, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
