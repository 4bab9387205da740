/*
 * Property page for a managed package: it shows the GUID and the editable name through
 * associations with ManagedPackage members, and lists the package's applications in a details
 * view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for pgPackProperty.
	/// </summary>
	public class pgPackProperty : PageControl
	{
		private System.Windows.Forms.Label lblGUID;
		private System.Windows.Forms.Label txtGUID;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblPackageName;
		private System.Windows.Forms.TextBox txtPackageName;
		private System.Windows.Forms.Label lblApps;
		private System.Windows.Forms.ListView listApps;
		private System.Windows.Forms.ColumnHeader colHdrName;
		private System.Windows.Forms.ColumnHeader colHdrVersion;
		private System.Windows.Forms.ColumnHeader colHdrEnabled;
		private System.ComponentModel.IContainer components;

		public pgPackProperty(ManagedPackage package) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The third argument names the ManagedPackage member each control is associated with:
			// packageGUID for the read-only label and name1 for the text box.
			this.AddAssociation(this.txtGUID, typeof(ManagedPackage),"packageGUID");
			this.AddAssociation(this.txtPackageName, typeof(ManagedPackage),"name1");

			ManagedAppSummary[] apps=package.applications;
			// A package with no applications array leaves the list empty; the associations above
			// are already in place.
			if(apps==null)
				return;
			ListViewItem item;
			foreach(ManagedAppSummary app in apps)
			{
				item=new ListViewItem();
				// Each row stores the app name in Tag and shows the name, the version and an
				// enabled flag written as "True" or "False".
				item.Tag=app.name;
				item.Text=app.name;
				item.SubItems.Add(app.version);
				if(app.enabled==true)
				{
					item.SubItems.Add("True");
				}
				else
				{
					item.SubItems.Add("False");
				}
				this.listApps.Items.Add(item);
			}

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
			this.lblGUID = new System.Windows.Forms.Label();
			this.txtGUID = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblPackageName = new System.Windows.Forms.Label();
			this.txtPackageName = new System.Windows.Forms.TextBox();
			this.lblApps = new System.Windows.Forms.Label();
			this.listApps = new System.Windows.Forms.ListView();
			this.colHdrName = new System.Windows.Forms.ColumnHeader();
			this.colHdrVersion = new System.Windows.Forms.ColumnHeader();
			this.colHdrEnabled = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(16, 24);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Package";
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
			// lblGUID
			// 
			this.lblGUID.Location = new System.Drawing.Point(8, 16);
			this.lblGUID.Name = "lblGUID";
			this.lblGUID.Size = new System.Drawing.Size(40, 16);
			this.lblGUID.TabIndex = 4;
			this.lblGUID.Text = "GUID:";
			// 
			// txtGUID
			// 
			this.txtGUID.Location = new System.Drawing.Point(40, 16);
			this.txtGUID.Name = "txtGUID";
			this.txtGUID.Size = new System.Drawing.Size(248, 16);
			this.txtGUID.TabIndex = 5;
			this.txtGUID.Text = "{EA3E9CC8-D078-4c41-B496-F267D48DAD84}";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 8);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// lblPackageName
			// 
			this.lblPackageName.Location = new System.Drawing.Point(8, 64);
			this.lblPackageName.Name = "lblPackageName";
			this.lblPackageName.Size = new System.Drawing.Size(88, 16);
			this.lblPackageName.TabIndex = 7;
			this.lblPackageName.Text = "Package Name:";
			// 
			// txtPackageName
			// 
			this.txtPackageName.Location = new System.Drawing.Point(8, 80);
			this.txtPackageName.Name = "txtPackageName";
			this.txtPackageName.Size = new System.Drawing.Size(240, 20);
			this.txtPackageName.TabIndex = 8;
			this.txtPackageName.Text = "";
			// 
			// lblApps
			// 
			this.lblApps.Location = new System.Drawing.Point(8, 120);
			this.lblApps.Name = "lblApps";
			this.lblApps.Size = new System.Drawing.Size(232, 23);
			this.lblApps.TabIndex = 9;
			this.lblApps.Text = "Applications associated with this package:";
			// 
			// listApps
			// 
			this.listApps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.colHdrName,
																					   this.colHdrVersion,
																					   this.colHdrEnabled});
			this.listApps.Location = new System.Drawing.Point(8, 136);
			this.listApps.Name = "listApps";
			this.listApps.Size = new System.Drawing.Size(376, 176);
			this.listApps.TabIndex = 10;
			this.listApps.View = System.Windows.Forms.View.Details;
			// 
			// colHdrName
			// 
			this.colHdrName.Text = "Name";
			this.colHdrName.Width = 246;
			// 
			// colHdrVersion
			// 
			this.colHdrVersion.Text = "Version";
			this.colHdrVersion.Width = 62;
			// 
			// colHdrEnabled
			// 
			this.colHdrEnabled.Text = "Enabled";
			this.colHdrEnabled.Width = 51;
			// 
			// pgPackProperty
			// 
			this.Controls.Add(this.lblPackageName);
			this.Controls.Add(this.txtGUID);
			this.Controls.Add(this.lblGUID);
			this.Controls.Add(this.listApps);
			this.Controls.Add(this.lblApps);
			this.Controls.Add(this.txtPackageName);
			this.Controls.Add(this.groupBox1);
			this.Name = "pgPackProperty";
			this.Size = new System.Drawing.Size(392, 328);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.txtPackageName, 0);
			this.Controls.SetChildIndex(this.lblApps, 0);
			this.Controls.SetChildIndex(this.listApps, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblGUID, 0);
			this.Controls.SetChildIndex(this.txtGUID, 0);
			this.Controls.SetChildIndex(this.lblPackageName, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
