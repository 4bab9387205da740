/*
 * Offers the session's managed applications in a combo box, sorted by display text with case
 * ignored, for choosing a report's application. The constructor registers the combo against
 * ReportInfo's appId through AddAssociation. On the first Init, the page fetches the application
 * list, builds display copies, sorts them with its own Compare and binds them. The combo shows
 * each copy's licensePool text while its value is the appId.
 */
using Microsoft.ManagementConsole ;
using System ;
using System.Collections;
using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;

namespace ManagementConsole.Reports
{
    public class PgApplication : PageControl, IComparer
	{
		private System.Windows.Forms.Label label1 ;
		private System.Windows.Forms.ComboBox cboApp ;

		private System.ComponentModel.IContainer components = null ;

		/// <summary>
		/// Set after the first Init, so later calls keep the bound list instead of querying the
		/// session again.
		/// </summary>
		private bool m_isInitialized ;

        public PgApplication()
		{
			InitializeComponent() ;
            AddAssociation(cboApp, typeof(ReportInfo), "appId");
            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose() ;
				}
			}
			base.Dispose( disposing ) ;
		}

		public override void Init( ManagementSession session, object busObject, ErrorProvider err_provider )
		{
			if ( !m_isInitialized )
			{
                ICollection collection = session.GetManagedAppList(false).Values;
                ArrayList al = new ArrayList(collection.Count);
                foreach (DallaDex.Management.BusinessObjects.ManagedAppSummary appSum in collection)
                {
                    // New objects are built so the session's summaries keep their own licensePool;
                    // for name "Editor" and version "2.1" the copy's licensePool becomes "Editor
                    // (2.1)" with the same appId.
                    DallaDex.Management.BusinessObjects.ManagedAppSummary m = new DallaDex.Management.BusinessObjects.ManagedAppSummary();
                    m.licensePool = appSum.name + " (" + appSum.version + ")";
                    m.appId= appSum.appId;
                    al.Add(m);
                }

                // since this is a sortable ArrayList, it sort it
                al.Sort(0, al.Count, this);

				cboApp.DataSource = al;
				cboApp.ValueMember = "appId";
				cboApp.DisplayMember = "licensePool";
				
			}
			m_isInitialized = true;

			// base.Init runs on every call, even when the list is already bound.
			base.Init( session, busObject, err_provider ) ;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.cboApp = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Application";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Application";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please select the Application";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// cboApp
			// 
			this.cboApp.Location = new System.Drawing.Point(24, 56);
			this.cboApp.Name = "cboApp";
			this.cboApp.Size = new System.Drawing.Size(328, 21);
			this.cboApp.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.TabIndex = 5;
			this.label1.Text = "&Application:";
			// 
			// PgApplication
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboApp);
			this.Name = "PgApplication";
			this.Size = new System.Drawing.Size(392, 150);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.cboApp, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);

		}
		#endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            return 0;
        }

        #endregion
        #region IComparer Members

        /// <summary>
        /// Orders by licensePool ignoring case, so "editor (2.1)" and "Editor (2.1)" compare equal;
        /// a pair where either item is not a ManagedAppSummary is also treated as equal.
        /// </summary>
        public int Compare(object a, object b)
        {
            if (a is DallaDex.Management.BusinessObjects.ManagedAppSummary && b is DallaDex.Management.BusinessObjects.ManagedAppSummary)
            {
                DallaDex.Management.BusinessObjects.ManagedAppSummary x = a as DallaDex.Management.BusinessObjects.ManagedAppSummary;
                DallaDex.Management.BusinessObjects.ManagedAppSummary y = b as DallaDex.Management.BusinessObjects.ManagedAppSummary;
                return CaseInsensitiveComparer.Default.Compare(x.licensePool, y.licensePool);
            }

            return 0;
        }

        #endregion
    }
}
