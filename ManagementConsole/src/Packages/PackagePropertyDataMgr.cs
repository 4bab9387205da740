/*
 * Edits one managed package as a property object: the constructor loads it by id from the session,
 * and SubmitChanges sends the edited object back through ModifyManagedPackage.
 */
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for PackagePropertyDataMgr.
	/// </summary>
	internal class PackagePropertyDataMgr : PropertyDataMgr
	{
		public PackagePropertyDataMgr(ManagementSession sess, int packageId)
			: base(sess, null)
		{
			DallaDex.Management.BusinessObjects.ManagedPackage package = sess.GetManagedPackage(packageId);
			m_busobj = package;
		}

		protected override bool SubmitChanges()
		{
			ManagedPackage package = (ManagedPackage)m_busobj;
			return m_session.ModifyManagedPackage(package);
		}
	}
}
