/*
 * Wizard page that lists every package and records the chosen one as the application's package id.
 * Init fills the list from the session, showing each package's highest version and its file. It
 * pre-selects the package whose id the application already holds, and keeps the page not ready
 * while that id is 0. Selecting a row runs OnSelect, which finds the package id by name and writes
 * it onto the application object held in m_busobj.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ManagementConsole;
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Applications
{
	public class pgPackageSelector : ManagementConsole.PageControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListView packageView;
		private System.Windows.Forms.ColumnHeader nameHeader;
		private System.Windows.Forms.ColumnHeader versionHeader;
		private System.Windows.Forms.ColumnHeader colHeadFile;
		private System.Windows.Forms.ColumnHeader colGUIDHeader;

		/// <summary>
		/// The business object being edited; Init and OnSelect cast it to ManagedApp, so it must be
		/// one.
		/// </summary>
		private object m_busobj;
		private ManagementSession m_session = null;

		public pgPackageSelector(ManagementSession session, object busobj)
		{
			m_busobj = busobj;
			m_session = session;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // Pairs the list with ManagedApp's packageId property through the base page; it must follow
      // InitializeComponent, which creates packageView.
      AddAssociation(packageView, typeof(ManagedApp), "packageId");
			this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);

			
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

		// Used to populate the packages
		public override void  Init(ManagementSession session, System.Object busobj, System.Windows.Forms.ErrorProvider err_provider)
		{
			this.m_session = session;
			this.m_busobj = busobj;
			ManagedApp app = (ManagedApp)busobj;

			//load a list of packages and create the corresponding ListViewItem
			ManagedPackage[] packages = m_session.GetPackageList(true);
			// Attached before the rows are added, so the pre-selection below already runs
			// OnSelect.
			packageView.SelectedIndexChanged +=new EventHandler(OnSelect);

			// Clearing first keeps a repeated Init from showing each package twice.
			packageView.Items.Clear();

			int selected_index = 0;
			int i = 0;

			bool foundIt = false;

			foreach(ManagedPackage package in packages)
			{
				string pkg_name=package.name1;
				string pkg_version = "";
				string pkg_sftfile = "";

				if (package.versions != null && package.versions.GetLength(0) != 0)
				{
					// Starting at 0 means only positive version numbers count; for versions 1, 3
					// and 2 the row shows 3 and that version's file, and a package without
					// versions keeps empty cells.
					int highVersion = 0;
					foreach(PackageVersions pv in package.versions)
					{
						if (pv.versionNumber > highVersion)
						{
							highVersion = pv.versionNumber;
							pkg_version = pv.versionNumber.ToString();
							pkg_sftfile = pv.belvofenFile;
						}
					}
				}

				ListViewItem item = new ListViewItem();
				item.Tag = pkg_name;
				item.Text = pkg_name;
				item.SubItems.Add(pkg_version);
				item.SubItems.Add(pkg_sftfile);
				item.SubItems.Add(package.packageGUID.ToString());
				
				// If several packages share the id, the last one's index wins.
				if(app.packageId == package.package_id)
				{
					selected_index = i;
					foundIt = true;
				}
				packageView.Items.Add(item);
				i++;
			}

			//Pre-select the item
			if(foundIt)
			{
				packageView.Items[selected_index].Selected = true;
			}
 
			base.Init(session, busobj, err_provider);

			// For the first page (package), we don't want it to be valid
			// until the user picks a package.

			if(app.packageId == 0)
				mIsReady = false;

		}

		/// <summary>
		/// Update the package id of the ManagedApp
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnSelect(object sender, EventArgs e)
		{
			ManagedApp origApp =   (ManagedApp)m_busobj;
			if(this.packageView.SelectedIndices.Count>0)
			{
				// Reads the name column and matches it against the summary list by exact,
				// case-sensitive name; the first match sets packageId, and no match leaves it
				// unchanged.
				string pkgName = this.packageView.SelectedItems[0].SubItems[0].Text;
				Hashtable packageSummaries = m_session.GetPackageSummaryList(false);
				IDictionaryEnumerator pkgEnum = packageSummaries.GetEnumerator();
				while(pkgEnum.MoveNext())
				{
					ManagedPackageSummary ms = (ManagedPackageSummary)pkgEnum.Value;
					if(ms.name.Equals(pkgName))
					{
						origApp.packageId = ms.package_id;
						break;
					}
				}
			}
		}
		public void Validate()
		{
		}
		public bool IsNull()
		{
			// True while no row is selected, as on a new application before the user picks one.
			if(this.packageView.SelectedIndices.Count>0)
				return false;
			else
				return true;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			packageView = new System.Windows.Forms.ListView();
			nameHeader = new System.Windows.Forms.ColumnHeader();
			versionHeader = new System.Windows.Forms.ColumnHeader();
			colHeadFile = new System.Windows.Forms.ColumnHeader();
			colGUIDHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Select Package";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Select Package";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Select the Package associated with this application from the following list.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// packageView
			// 
			this.packageView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.nameHeader,
																						   this.versionHeader,
																						   this.colHeadFile,
																						   this.colGUIDHeader});
			this.packageView.FullRowSelect = true;
			this.packageView.Location = new System.Drawing.Point(8, 8);
			this.packageView.MultiSelect = false;
			this.packageView.Name = "packageView";
			this.packageView.Size = new System.Drawing.Size(360, 248);
			this.packageView.TabIndex = 4;
			this.packageView.View = System.Windows.Forms.View.Details;
			// 
			// nameHeader
			// 
			this.nameHeader.Text = "Name";
			// 
			// versionHeader
			// 
			this.versionHeader.Text = "Latest Version";
			this.versionHeader.Width = 88;
			// 
			// colHeadFile
			// 
			this.colHeadFile.Text = "Latest Belvofen File";
			this.colHeadFile.Width = 141;
			// 
			// colGUIDHeader
			// 
			this.colGUIDHeader.Text = "GUID";
			// 
			// pgPackageSelector
			// 
			this.Controls.Add(this.packageView);
			this.Name = "pgPackageSelector";
			this.Size = new System.Drawing.Size(376, 264);
			this.Controls.SetChildIndex(this.packageView, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
