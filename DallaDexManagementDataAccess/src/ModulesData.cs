namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Plain field holder for one module of a pipeline; the type-specific settings live in the
	/// detail tables keyed by module_id.
	/// </summary>
	public class ModulesData
	{
		public int module_id;
		public int pipeline_id;
		public string module_type;
		public short sort_order;
		public string library_file;
	}
}
