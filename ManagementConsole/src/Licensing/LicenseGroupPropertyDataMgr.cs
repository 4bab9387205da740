/*
 * Property data manager for a license group: the constructor loads the group by id from the
 * session, and SubmitChanges writes it back with ModifyLicenseGroup and returns that result.
 */
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;

namespace ManagementConsole.Licensing
{
	internal class LicenseGroupPropertyDataMgr : PropertyDataMgr
	{
		public LicenseGroupPropertyDataMgr(ManagementSession sess, int lgId) : base(sess, null)
		{
			LicenseGroup lg = sess.GetLicenseGroup(lgId);
			m_busobj = lg;
		}
		protected override bool SubmitChanges()
		{
			LicenseGroup lg = (LicenseGroup) m_busobj;
			return m_session.ModifyLicenseGroup(lg);
		}
	}
}
