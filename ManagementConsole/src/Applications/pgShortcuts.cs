/*
 * Wizard page where the locations for publishing the application's shortcuts are chosen. The
 * constructor binds the publish-locations control to ManagedApp's publishTos property, while the
 * explanatory text and layout come from InitializeComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	public class pgShortcuts : ManagementConsole.PageControl
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>

		private Label label1;
		private ManagementConsole.Applications.cntrlPublishTos m_cntrlPublishTos;
		private System.ComponentModel.IContainer components = null;

		public pgShortcuts()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates m_cntrlPublishTos.
			AddAssociation(m_cntrlPublishTos, typeof(ManagedApp), "publishTos");
			// Any exception while loading the icon is caught, so the page still builds, only
			// without its image.
			try{this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);}catch(Exception){;}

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
      this.label1 = new System.Windows.Forms.Label();
			this.m_cntrlPublishTos = new ManagementConsole.Applications.cntrlPublishTos();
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
      this.lblPageDescription.Text = "Indicate whether or not shortcuts should be published for this application.";      
      // 
      // lblPageImage
      //
      this.lblPageImage.Name = "lblPageImage";


      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 40);
			this.label1.TabIndex = 4;
			this.label1.Text = "The DallaDex Client can be setup to automatically publish shortcuts for applicatio" +
				"ns managed by the DallaDex Management Console.  If you plan to use this feature," +
				" please indicate where to publish the shortcuts.";

			this.m_cntrlPublishTos.Location = new System.Drawing.Point(8, 64);
			this.m_cntrlPublishTos.Name = "m_cntrlPublishTos";
			this.m_cntrlPublishTos.Size = new System.Drawing.Size(360, 184);
			this.m_cntrlPublishTos.TabIndex = 5;
			// 
			// pgShortcuts
			// 
			this.Controls.Add(this.m_cntrlPublishTos);
			this.Controls.Add(this.label1);
			this.Name = "pgShortcuts";
			this.Size = new System.Drawing.Size(388, 248);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.m_cntrlPublishTos, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
