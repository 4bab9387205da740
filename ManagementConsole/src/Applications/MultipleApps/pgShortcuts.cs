/*
 * Builds a page that shows an explanatory label above a cntrlPublishTos control, and uses
 * AddAssociation to tie that control to the ApplicationSelection type under the key "shortcuts".
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

#endregion

namespace ManagementConsole.Applications.MultipleApps
{
	public class pgShortcuts : PageControl
	{
		private System.Windows.Forms.Label label1;
		private cntrlPublishTos cntrlPublishTos;
		private System.ComponentModel.IContainer components;

		#region public Constructor pgShortcuts()
		public pgShortcuts()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Associate this page with an interface
			AddAssociation(this.cntrlPublishTos,
				typeof(ApplicationSelection), "shortcuts" );

			// Any exception from the image lookup is swallowed, so the page is still built, just
			// without its large image.
			try
			{
				lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
			}
			catch(Exception)
			{
			}
		}//end of Constructor pgShortcuts()
		#endregion

		#region protected Function Dispose(bool disposing)
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer container; when called from a
			// finalizer, managed objects are left alone.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}//end of Function Dispose(bool disposing)
		#endregion

		#region private Function InitializeComponent()
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cntrlPublishTos = new ManagementConsole.Applications.MultipleApps.cntrlPublishTos();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Shortcuts";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Published Shortcuts";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Indicate whether or not shortcuts should be published for the applications.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(344, 56);
			this.label1.TabIndex = 4;
			this.label1.Text = "The DallaDex Client can be setup to automatically publish shortcuts for applications managed by the DallaDex Management Console.  If you plan to use this feature, please indicate where to publish the shortcuts.";
			// 
			// cntrlPublishTos
			// 
			this.cntrlPublishTos.Location = new System.Drawing.Point(16, 72);
			this.cntrlPublishTos.Name = "cntrlPublishTos";
			this.cntrlPublishTos.Size = new System.Drawing.Size(352, 184);
			this.cntrlPublishTos.TabIndex = 5;
			// 
			// pgShortcuts
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cntrlPublishTos);
			this.Name = "pgShortcuts";
			this.Size = new System.Drawing.Size(388, 264);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.cntrlPublishTos, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);

		}//end of Function InitializeComponent()
		#endregion
	}//end of Class pgShortcuts
}//end of namespace ManagementConsole.Applications.MultipleApps
