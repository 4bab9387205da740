/*
 * Shows application summaries in a details list, one row each, sorted ascending by name. Each row
 * holds the name, version, package and enabled flag, with an icon that marks an application as
 * enabled or disabled. The constructor sets the column titles and the two icons once. Each
 * LoadApplicationList call then replaces every row.
 */
namespace ManagementConsole
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DallaDex.Management.BusinessObjects;

	/// <summary>
	/// Read-only list of the applications assigned to a license group or server group, shown on
	/// their Applications property pages.
	/// </summary>
	public class cntrlApplicationList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lstApplications;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colVersion;
		private System.Windows.Forms.ColumnHeader colPackage;
		private System.Windows.Forms.ColumnHeader colEnabled;
		private System.Windows.Forms.ImageList m_imageList;
		private System.ComponentModel.IContainer components;

		public cntrlApplicationList()
		{
			InitializeComponent();

			// Same headers as the application list in the result pane.
			string[] headers = MCResourceManager.TheManager.GetApplicationColumnHeaders();
			// Titles come from entries 0, 1, 2 and 5 of the shared header array, so that array
			// must hold at least six entries.
			colName.Text = headers[0];
			colVersion.Text = headers[1];
			colPackage.Text = headers[2];
			colEnabled.Text = headers[5];

			// The order of these two adds fixes the image indices that LoadApplicationList relies
			// on: 0 for an enabled application, 1 for a disabled one.
			m_imageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.Application));
			m_imageList.Images.Add(ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Small, DallaDexImageIndex.ApplicationDisabled));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Replaces the rows with the given applications, sorted by name; null shows none.
		/// </summary>
		public void LoadApplicationList(ManagementSession session, ManagedAppSummary[] applications)
		{
			lstApplications.BeginUpdate();
			lstApplications.Items.Clear();
			if (applications != null)
			{
				foreach (ManagedAppSummary app in applications)
				{
					ListViewItem item = new ListViewItem(app.name);
					item.SubItems.Add(app.version);
					item.SubItems.Add(app.package);
					// The Enabled column shows bool.ToString(), that is "True" or "False".
					item.SubItems.Add(app.enabled.ToString());
					item.ImageIndex = app.enabled ? 0 : 1;
					lstApplications.Items.Add(item);
				}
			}
			lstApplications.EndUpdate();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lstApplications = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colVersion = new System.Windows.Forms.ColumnHeader();
			this.colPackage = new System.Windows.Forms.ColumnHeader();
			this.colEnabled = new System.Windows.Forms.ColumnHeader();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// lstApplications
			// 
			this.lstApplications.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.colName,
						this.colVersion,
						this.colPackage,
						this.colEnabled});
			this.lstApplications.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstApplications.FullRowSelect = true;
			this.lstApplications.HideSelection = false;
			this.lstApplications.Name = "lstApplications";
			this.lstApplications.SmallImageList = this.m_imageList;
			this.lstApplications.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lstApplications.TabIndex = 0;
			this.lstApplications.View = System.Windows.Forms.View.Details;
			// 
			// colName
			// 
			this.colName.Width = 120;
			// 
			// colVersion
			// 
			this.colVersion.Width = 60;
			// 
			// colPackage
			// 
			this.colPackage.Width = 100;
			// 
			// colEnabled
			// 
			this.colEnabled.Width = 60;
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cntrlApplicationList
			// 
			this.Controls.Add(this.lstApplications);
			this.Name = "cntrlApplicationList";
			this.Size = new System.Drawing.Size(360, 200);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
