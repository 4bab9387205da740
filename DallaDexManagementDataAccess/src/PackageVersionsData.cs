using System;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// This object represents the properties and methods of a PackageVersions.
	///</summary>
	public class PackageVersionsData
	{
		/// <summary>
		/// Plain field holder with no checks; the DateTime fields cannot hold NULL and default to
		/// DateTime.MinValue.
		/// </summary>
		public int version_number;
		public System.Guid version_guid;
		public System.String belvofen_file;
		public System.DateTime create_date;
		public System.DateTime last_access_date;
		public System.Int32 package_id;
	
		public PackageVersionsData()
		{
		}
	}
}
