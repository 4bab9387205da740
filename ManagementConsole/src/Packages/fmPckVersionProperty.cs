/*
 * Shows the property dialog for one package version. The constructor clones the version with
 * SmartClone and keeps the clone as the edited object, while the single page is built from the
 * original. SubmitChanges saves the clone through UpdatePackageVersion and returns its result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for fmPckVersionProperty.
	/// </summary>
	public class fmPckVersionProperty : PropertyDialog
	{
		private System.ComponentModel.IContainer components;
        private pgPckVersionProperty page;
		private DallaDex.Management.BusinessObjects.PackageVersions originalVersion;
		private Guid m_packageGUID;

		public fmPckVersionProperty(ManagementSession session,
			DallaDex.Management.BusinessObjects.PackageVersions version,
			Guid packageGUID) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_session = session;
			DallaDex.Management.BusinessObjects.PackageVersions version_clone =
                (DallaDex.Management.BusinessObjects.PackageVersions)DallaDex.Management.BusinessObject.SmartClone(version);
			m_busobj=version_clone;
			originalVersion=version;
			m_packageGUID=packageGUID;

			// The page receives the original version object, not the clone held in m_busobj.
			page=new pgPckVersionProperty(version);
			m_alPages.Add(page);

			System.Text.StringBuilder strbldr=new System.Text.StringBuilder(this.Text);
			// InitializeComponent must run first because it sets the "{obj}" title template;
			// version 3 gives "Properties for Version 3 ".
			this.Text = strbldr.Replace("{obj}",version.versionNumber.ToString()).ToString();
		}

		protected override bool SubmitChanges()
		{
			DallaDex.Management.BusinessObjects.PackageVersions version=
				(DallaDex.Management.BusinessObjects.PackageVersions) m_busobj;

			bool bret=m_session.UpdatePackageVersion(version);
			return bret;
		}


		#region heavily-modified Windows Form designer generated code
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fmPckVersionProperty));
			this.mBottomPanel.Name = "mBottomPanel";
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnApply.Name = "m_btnApply";
            this.m_tabControl.Name = "m_tabControl";
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 173);
			this.DockPadding.All = 4;
			this.Name = "fmPckVersionProperty";
			this.Text = "Properties for Version {obj} ";
		}
		#endregion
	}
}
