namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// This class represents the properties of the Log_Modules table.
	/// </summary>
	public class LogModulesData
	{
		public int module_id;
		public string log_method;
		public byte log_level;
		public bool consume;
		/// <summary>
		/// null when no log file is set.
		/// </summary>
		public string log_file;
		/// <summary>
		/// Holds int.MinValue when the data source is not set.
		/// </summary>
		public int data_source_id;
	}
}
