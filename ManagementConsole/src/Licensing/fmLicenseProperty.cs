/*
 * Property dialog for an existing license. The window title's {obj} placeholder is replaced with
 * the license description, and the pages depend on licType: concurrent and unlimited licenses get
 * one page each, while named licenses get a property page and a named-users page. Any other type
 * makes the constructor throw MCException. On submit, a set expiry is moved to the end of its day
 * and the license is saved with ModifyLicense; ReloadBusObj swaps in a freshly fetched copy of the
 * same licId.
 */
using System;
using System.ComponentModel; 
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management;
using Microsoft.ManagementConsole;
using License = DallaDex.Management.BusinessObjects.License;

namespace ManagementConsole.Licensing
{
	public class fmLicenseProperty : PropertyDialog
	{		
		private System.ComponentModel.IContainer components;

        public fmLicenseProperty(ManagementSession session, License license)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_session	= session;
			m_busobj	= license;

			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.Text);
			Text = sb.Replace(@"{obj}", license.description).ToString();			
			PageControl page;
			String licType = license.licType;
			// The licType strings must match exactly; a type not listed here fails the dialog
			// before it opens.
			switch(licType)
			{
				case "CONCURRENT":
					page = new pgPropConcurrent();
					AddPage(page);
					break;
				case "UNLIMITED":
                    page = new pgPropUnlimited();
					AddPage(page);
					break;
				case "NAMED":
					page = new pgPropNamed();
					AddPage(page);
					page = new pgNamedUsers();
					AddPage(page);
					break;
				default:
					throw new MCException(MCErrorCodes.UnknownError);
			}
		}
		public void AddPage(PageControl page)
		{
			m_alPages.Add(page);	
		}
		protected override bool SubmitChanges()
		{
			License lic = (License)m_busobj;
			// Turns a set expiry into 23:59:59 of that day, so a time of 08:15 is saved as
			// 23:59:59; MinValue is kept as is.
			if(lic.expiryDate != DateTime.MinValue)
				lic.expiryDate = new DateTime(lic.expiryDate.Year, lic.expiryDate.Month, lic.expiryDate.Day, 23, 59, 59);
			return m_session.ModifyLicense(lic);
		}
		protected override bool ReloadBusObj()
		{
			// The id is read before m_busobj is replaced, because the new object is looked up by
			// it.
			int licId = ((License) m_busobj).licId;
			m_busobj = m_session.GetLicense(licId); 
			return true;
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
