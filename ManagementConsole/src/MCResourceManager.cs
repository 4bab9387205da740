/*
 * Gives one shared reader for the StringTable resources of this assembly and builds the column
 * header arrays for the console's list views from it.
 */
using System;
using System.Resources;
using System.Reflection;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for MCResourceManager.
	/// </summary>
	public class MCResourceManager : ResourceManager
	{
		static MCResourceManager m_instance;

		/// <summary>
		/// Double-checked locking: the lock is taken only while the instance is null, and the inner
		/// check stops two threads that both saw null from each creating one.
		/// </summary>
		public static MCResourceManager TheManager
		{
			get
			{
				if (m_instance == null)
				{
					lock(typeof(MCResourceManager))
					{
						if (m_instance == null)
						{
							m_instance = new MCResourceManager();
						}
					}
				}
				return m_instance;
			}
		}

		/// <summary>
		/// The constructor is public, so other instances can exist beside TheManager.
		/// </summary>
		public MCResourceManager() : base("ManagementConsole.StringTable", typeof(MCResourceManager).Module.Assembly)
		{
		}

		public string[] GetApplicationColumnHeaders()
		{
			// Nine headers in the order NodeApplication adds its columns: the name, then eight
			// sub-items ending with the type text and the description.
			string[] headers = new string[9];
			// GetString gives null for a key missing from the table, leaving that header null.
			headers[0] = GetString("col_hdr_app_name");
			headers[1] = GetString("col_hdr_app_version");
			headers[2] = GetString("col_hdr_app_package");
			headers[3] = GetString("col_hdr_app_osdpath");
			headers[4] = GetString("col_hdr_app_iconfile");
			headers[5] = GetString("col_hdr_app_enabled");
			headers[6] = GetString("col_hdr_app_applicationlicense");
            // These two are fixed English text rather than string table lookups.
            headers[7] = "Type";
            headers[8] = "Description";

			return headers;
		}

		public string[] GetPckVersionColumnHeaders()
		{
			string[] headers = new string[4];
			headers[0] = GetString("col_hdr_version_number");
			headers[1] = GetString("col_hdr_version_belvofenfile");
			headers[2] = GetString("col_hdr_version_date_added");
			headers[3] = GetString("col_hdr_version_guid");

			return headers;
		}

		public string[] GetServerGroupColumnHeaders()
		{
			string[] headers = new string[1];
			headers[0] = GetString("col_hdr_servergroup_name");

			return headers;
		}

		public string[] GetServerColumnHeaders()
		{
			string[] headers = new string[2];
			headers[0] = GetString("col_hdr_server_name");
			headers[1] = GetString("col_hdr_server_hostname");

			return headers;
		}

		public string[] GetProviderColumnHeaders()
		{
			string[] headers = new string[1];
			headers[0] = GetString("col_hdr_provider_name");

			return headers;
		}

		public string[] GetAccountAuthorityColumnHeaders()
		{
			string[] headers = new string[2];
			headers[0] = GetString("col_hdr_domain_name");
			headers[1] = GetString("col_hdr_domain_type");

			return headers;
		}

		public string[] GetLicenseColumnHeaders()
		{
			string[] headers = new string[4];
			headers[0] = GetString("col_hdr_license_name");
			headers[1] = GetString("col_hdr_license_type");
			headers[2] = GetString("col_hdr_license_expirationdate");
			headers[3] = GetString("col_hdr_license_enabled");

			return headers;
		}
	}
}
