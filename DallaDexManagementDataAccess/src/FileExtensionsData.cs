/*
 * Plain field holder for one File_Extensions row, filled and read by FileExtensions.
 */
namespace DallaDex.Management.DataAccess
{
	public class FileExtensionsData
	{
		public int    id;
		public int    file_type_id;
		public string name;
		public string content_type;
		public string perceived_type;
		public bool pub_new_menu;
		
		public FileExtensionsData()
		{
		}
	}
}
