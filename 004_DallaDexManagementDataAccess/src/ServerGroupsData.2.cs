namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// provider_name is filled only by list queries, and provider_id only by Get.
	/// </summary>
	public class ServerGroupsData
	{
		public int server_group_id;
		public string name;
		public bool enabled;
		public int provider_id;
		public string provider_name;
		public string hostname;
	}
}
