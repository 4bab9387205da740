/*
 * Edits one package version: the constructor loads it from the session by package id and version
 * number, and SubmitChanges casts the held object back and saves it through UpdatePackageVersion.
 */
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for PckVersionPropertyDataMgr.
	/// </summary>
	internal class PckVersionPropertyDataMgr : PropertyDataMgr
	{
		private int m_packageId;

		public PckVersionPropertyDataMgr(ManagementSession sess, int packageId, int versionNumber)
			: base(sess, null)
		{
			DallaDex.Management.BusinessObjects.PackageVersions version=
				sess.GetPackageVersion(packageId, versionNumber);
			m_busobj=version;
		}

		protected override bool SubmitChanges()
		{
			PackageVersions ver=(PackageVersions)m_busobj;
			return m_session.UpdatePackageVersion(ver);
		}
	}

}
