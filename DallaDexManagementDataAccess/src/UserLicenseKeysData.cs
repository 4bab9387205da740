namespace DallaDex.Management.DataAccess
{
	using System;

	/// <summary>
	/// Plain field holder for one per-user key of a named license (User_License_Keys table).
	/// </summary>
	public class UserLicenseKeysData
	{
		public int id;
		public int lic_id;
		public string user_ref;
		public int domain_id;
		public string lic_key;
		public bool enabled;
		/// <summary>
		/// DateTime.MinValue when there is no expiry date.
		/// </summary>
		public DateTime expiry_date;
		/// <summary>
		/// Read only; int.MinValue when the column is null.
		/// </summary>
		public int time_left;
	}
}
