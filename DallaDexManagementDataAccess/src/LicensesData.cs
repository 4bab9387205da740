namespace DallaDex.Management.DataAccess
{
	using System;

	/// <summary>
	/// Plain field holder for one row of the Licenses table. The optional columns use the
	/// MinValue markers (and null for lic_key) for a database null.
	/// </summary>
	public class LicensesData
	{
		public int lic_id;
		public int lic_group_id;
		public string description;
		public string lic_type;
		public string lic_key;
		public bool enabled;
		public DateTime expiry_date;
		public short days_valid;
		public int total_qty;
		public int avail_qty;
		public short min_time;
		public int max_time;
	}
}
