using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// Property page of a server group's logging pipeline. The list control edits the group's LOG
	/// pipeline in place; SQL logging modules keep their connection data in data sources, which
	/// the owner creates before and cleans up after saving the group, through this page.
	/// </summary>
	public class pgLogPipeline : PageControl
	{
		private System.Windows.Forms.Label label1;
		private cntrlLogPipeline objLogPipeline;
		private System.ComponentModel.IContainer components;

		public pgLogPipeline()
		{
			InitializeComponent();

			AddAssociation(objLogPipeline, typeof(ServerGroup), "pipelines");
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ServerGroup);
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

		/// <summary>
		/// Adds or updates the data sources of new or changed SQL logging modules; call before the
		/// group is saved.
		/// </summary>
		public bool createDataSources()
		{
			return objLogPipeline.createDataSources();
		}

		/// <summary>
		/// Deletes the data sources of removed modules; call after the group is saved.
		/// </summary>
		public bool cleanupDataSources()
		{
			return objLogPipeline.cleanupDataSources();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.objLogPipeline = new cntrlLogPipeline();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Logging";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Logging Pipeline";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Specify where the servers of this group log their events.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(420, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Logging modules, in the order the servers use them:";
			// 
			// objLogPipeline
			// 
			this.objLogPipeline.Location = new System.Drawing.Point(8, 40);
			this.objLogPipeline.Name = "objLogPipeline";
			this.objLogPipeline.TabIndex = 1;
			// 
			// pgLogPipeline
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.objLogPipeline);
			this.Name = "pgLogPipeline";
			this.Size = new System.Drawing.Size(440, 240);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.objLogPipeline, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
