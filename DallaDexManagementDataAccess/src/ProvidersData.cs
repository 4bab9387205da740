/*
 * Holds one provider's settings as plain public fields with no logic of their own; the
 * parameterless constructor leaves every field at its default value.
 */
namespace DallaDex.Management.DataAccess
{
	public class ProvidersData
	{
		public int provider_id;
				public string name;
				public byte client_log_level;
				public short expiration;
				public short renewal_interval;
				public short first_warning;
				public short final_warning;
				public bool remove_expired_apps;
				public short delay_remove;
				public bool manage_shortcuts;
				public bool dc_refresh;
				public int dc_refresh_interval;

		public ProvidersData()
		{
		}
	}
}
