/*
 * Property data manager for one license that the caller passes in: SubmitChanges saves it through
 * ModifyLicense, and ReloadBusObj replaces it with a fresh copy fetched by licId.
 */
using System;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using License = DallaDex.Management.BusinessObjects.License;

namespace ManagementConsole.Licensing
{
	internal class LicensePropertyDataMgr : PropertyDataMgr
	{
		public LicensePropertyDataMgr(ManagementSession sess, License lic) : base(sess, lic)
		{
		}
		protected override bool SubmitChanges()
		{
			License lic = (License)m_busobj;
			// Moves a set expiry to 23:59:59 on its own day, so 08:15 becomes 23:59:59;
			// DateTime.MinValue is left untouched.
			if(lic.expiryDate != DateTime.MinValue)
				lic.expiryDate = new DateTime(lic.expiryDate.Year, lic.expiryDate.Month, lic.expiryDate.Day, 23, 59, 59);
			return m_session.ModifyLicense(lic);
		}
		protected override bool ReloadBusObj()
		{
			int licId = ((License) m_busobj).licId;
			m_busobj = m_session.GetLicense(licId); 
			return true;
		}
	}
}
