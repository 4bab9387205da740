using System;
using System.ComponentModel; 
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management;
using Microsoft.ManagementConsole;

namespace ManagementConsole.Licensing
{
	/// <summary>
	/// Property sheet for one license group, with a group page and an applications page over the
	/// same LicenseGroup.
	/// </summary>
	public class fmLicenseGroupProperty : PropertyDialog
	{		
		private System.ComponentModel.IContainer components;

        public fmLicenseGroupProperty(ManagementSession session, int licenseGroupId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_session	= session;
			// The group is fetched by id, so the pages edit the session's copy and not an object
			// passed in by the caller.
			m_busobj	= session.GetLicenseGroup(licenseGroupId);
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.Text);
			// The dialog title holds an {obj} placeholder that is replaced with the group name.
			Text = sb.Replace(@"{obj}", ((LicenseGroup)m_busobj).name).ToString();			
			PageControl page = new pgPropLicenseGroup();
			m_alPages.Add(page);	
			page = new pgApplications();
			m_alPages.Add(page);	
		}
		protected override bool SubmitChanges()
		{
			LicenseGroup lg = (LicenseGroup) m_busobj;
			return m_session.ModifyLicenseGroup(lg);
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
