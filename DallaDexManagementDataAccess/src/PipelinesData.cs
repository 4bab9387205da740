namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Plain field holder for one pipeline. A pipeline belongs either to a provider or to a
	/// server; the other id holds int.MinValue (a database null).
	/// </summary>
	public class PipelinesData
	{
		public int pipeline_id;
		public string pipeline_type;
		public int provider_id;
		public int server_id;
	}
}
