/*
 * Wizard that creates a new license, optionally inside a new license group. When a group is given,
 * the constructor puts a group page first, then adds the pages and title for the license type.
 * InitPage and ValidatePage hand each page either the group or the license. SubmitChanges adds the
 * group first and stamps its new id on the license before adding the license. CheckExpirationDate
 * is a shared helper that warns when a checked expiry date lies before today.
 */
using System;
using System.ComponentModel; 
using System.Data; 
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using License = DallaDex.Management.BusinessObjects.License;

namespace ManagementConsole.Licensing
{
	public class fmLicenseWizard : Wizard
	{		
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Group to create along with the license; it stays null when no group page was added.
        /// </summary>
        private LicenseGroup m_licenseGroup;
        
        public fmLicenseWizard(ManagementSession session, Object busobj, LicenseGroup lg)
		{           
			InitializeComponent();
            m_session = session;
            m_busobj = busobj;
            PageControl page;
            // The group page is added before the type pages, so it is shown first.
            if (lg != null)
            {
                page = new pgLicenseGroup();
                AddPage(page);
                m_licenseGroup = lg;
            }

            String licType = ((License)busobj).licType;
            switch (licType)
            {
                case "CONCURRENT":
                    page = new pgWizConcurrent();
                    AddPage(page);
                    Text = MCResourceManager.TheManager.GetString("license_concurrent_wiz_title");
                    break;
                case "UNLIMITED":
                    page = new pgWizUnlimited();
                    AddPage(page);
                    Text = MCResourceManager.TheManager.GetString("license_unlimited_wiz_title");
                    break;
                case "NAMED":
                    page = new pgWizNamed();
                    AddPage(page);
                    // Named licenses also get the named-users page, built with the true flag.
                    page = new pgNamedUsers(true);
                    AddPage(page);
                    Text = MCResourceManager.TheManager.GetString("license_named_wiz_title");
                    break;
                default:
                    throw new MCException(MCErrorCodes.UnknownError);
            }
		}
		/// <summary>
		/// The group page works on the group object, and every other page works on the license.
		/// </summary>
		protected override void InitPage(PageControl page)
		{
            if (page is pgLicenseGroup)
                page.Init(m_session, m_licenseGroup, m_errorProvider);
            else
			    page.Init(m_session, m_busobj, m_errorProvider);
        }
		protected override bool ValidatePage(PageControl page)
		{
            if (page is pgLicenseGroup)
                return page.Validate(m_licenseGroup);
            else
			    return page.Validate(m_busobj);
		}

		protected override bool SubmitChanges()
		{
			// A set expiry becomes 23:59:59 of its day before the license is stored.
			License lic = (License)m_busobj;
			if(lic.expiryDate != DateTime.MinValue)
				lic.expiryDate = new DateTime(lic.expiryDate.Year, lic.expiryDate.Month, lic.expiryDate.Day, 23, 59, 59);
            int licGroupId;
            // The group must exist first, because the id AddLicenseGroup returns is what links the
            // new license to it; with no group, licGroupId on the license is left as the caller
            // set it.
            if (m_licenseGroup != null)
            {
                licGroupId = m_session.AddLicenseGroup(m_licenseGroup);
                lic.licGroupId = licGroupId;
            }
			return m_session.AddLicense(lic);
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
        /// Compares against today's date at midnight, so any time today passes and only earlier
        /// days warn: yesterday at 23:00 is flagged, while today at 00:01 is not. An unchecked
        /// picker never warns.
        /// </summary>
        public static void CheckExpirationDate(DateTimePicker dtExpirationDate, ErrorProvider warnProvider)
        {
            DateTime d = DateTime.Now.Date;
            
            if (dtExpirationDate.Checked && dtExpirationDate.Value < d)
            {
                String s = MCResourceManager.TheManager.GetString("time_past");
                warnProvider.SetError(dtExpirationDate, s);
            }
            else
            {                
                // An empty message clears a warning left by an earlier check.
                warnProvider.SetError(dtExpirationDate, "");
            }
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
