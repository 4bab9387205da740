namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// This object represents the properties and methods of a VWFILETYPEASSOCIATIONS.
	/// </summary>
	public class VWFILETYPEASSOCIATIONSData
	{
		/// <summary>
		/// Plain record for one association row, pairing a file type with one of its extensions.
		/// </summary>
		public int    file_type_id;
		public string file_type_name;
		public string icon_file;
		public int    file_ext_id;
		public string file_ext_name;
		
		public VWFILETYPEASSOCIATIONSData()
		{
		}
	}
}
