/*
 * Holds one license group: its id, name and client warning time, as public fields.
 */
using System.Data.OleDb;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	public class LicenseGroupsData
	{
		public int          lic_group_id;
		public string       name;
		public short          client_warn_time;
	}


}
