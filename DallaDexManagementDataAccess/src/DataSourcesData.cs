/*
 * Carries one data source's connection details as public fields with no logic; data_source_id and
 * port are ints, the rest strings.
 */
namespace DallaDex.Management.DataAccess
{
public class DataSourcesData
{
	public int                  data_source_id;
	public string               data_source_type;
	public string               odbc_driver;
	public string               username;
	public string               password;
	public string               hostname;
	public int                  port;
	public string               service_name;
}
}
