namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// This class represents the properties of the Meter_Modules table.
	/// </summary>
	public class MeterModulesData
	{
		/// <summary>
		/// Public constructor for class MeterModulesData.
		/// </summary>
		public MeterModulesData()
		{
		}

		/// <summary>
		/// int.MinValue is the convention for NULL on int columns in these data classes.
		/// </summary>
		public int module_id;
		public string meter_method;
		/// <summary>
		/// Holds int.MinValue when the data source is not set.
		/// </summary>
		public int data_source_id;
	}
}
