namespace DallaDex.Management.BusinessObjects
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Provides shared static methods for working with the DataSources business object.
	/// </summary>
	internal class DataSourceHelper
	{
		/// <summary>
		/// Creates a business object using a data structure.
		/// </summary>
		/// <param name="data">Data structure containing data for a new business object.</param>
		/// <returns>A new object containing the data provided.</returns>
		public static DataSource CreateBusinessObject(DataAccess.DataSourcesData data)
		{
			// This fills the DataSource object from the same DataSourcesData mapping that
			// DataSourceSummaryHelper uses.
			DataSource item = new DataSource();
			DataSourceHelper.CreateBusinessObject(item, data);
			return item;
		}
		
		/// <summary>
		/// Initializes a business object using a data structure.
		/// </summary>
		/// <param name="item">Object to be initialized.</param>
		/// <param name="data">Data structure containing the new values.</param>
		public static void CreateBusinessObject(DataSource item, DataAccess.DataSourcesData data)
		{
			// This must stay in step with CreateDataStruct; the field list matches
			// DataSourceSummaryHelper exactly.
			item.dataSourceId = data.data_source_id;
			item.dataSourceType = data.data_source_type;
			item.odbcDriver = data.odbc_driver;
			item.username = data.username;
			item.password = data.password;
			item.hostname = data.hostname;
			item.serviceName = data.service_name;
			item.port = data.port;
		}

		/// <summary>
		/// Converts a data result set to an array of business objects.
		/// </summary>
		/// <param name="data">Result set to be converted.</param>
		/// <returns>The array of business objects.</returns>
		public static DataSource[] CreateBusinessObjectArray(DataAccess.DataSourcesData[] data)
		{
			// One element per record; an empty result set gives an empty array.
			DataSource[] list = new DataSource[data.Length];
			for(int l=0; l < data.Length; l++)
			{
				list[l] = DataSourceHelper.CreateBusinessObject(data[l]);
				// Marked unmodified so that loaded data sources start with no pending change.
				list[l].SetUnmodifiedState();
			}
			return list;
		}

		/// <summary>
		/// Gets a data structure containing the current values of the object.
		/// </summary>
		/// <param name="item">Object to be used.</param>
		/// <returns>Data structure containing the current values.</returns>
		public static DataAccess.DataSourcesData CreateDataStruct(DataSource item)
		{
			DataAccess.DataSourcesData data = new DataAccess.DataSourcesData();
			data.data_source_id = item.dataSourceId;
			data.data_source_type = item.dataSourceType;
			data.odbc_driver = item.odbcDriver;
			data.username = item.username;
			data.password = item.password;
			data.hostname = item.hostname;
			data.service_name = item.serviceName;
			data.port = item.port;
			return data;
		}
		
		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Update(DataSource item, OleDbConnection conn)
		{
			// This helper has no Add and no HandleUpdate, so inserts for this table are not made
			// through it.
			DataAccess.DataSources data = new DataAccess.DataSources(conn);
			DataAccess.DataSourcesData strc = DataSourceHelper.CreateDataStruct(item);
			data.Update(strc);
		}
		
		
		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Update(DataSource item, OleDbTransaction trans)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(trans);
			DataAccess.DataSourcesData strc = DataSourceHelper.CreateDataStruct(item);
			data.Update(strc);
		}

		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(DataSource item, OleDbConnection conn)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(conn);
			DataAccess.DataSourcesData strc = DataSourceHelper.CreateDataStruct(item);
			// Only the data_source_id key is used for the delete.
			data.Delete(strc.data_source_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(DataSource item, OleDbTransaction trans)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(trans);
			DataAccess.DataSourcesData strc = DataSourceHelper.CreateDataStruct(item);
			data.Delete(strc.data_source_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="data_source_id">Primary key of record to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(int data_source_id, OleDbConnection conn)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(conn);
			data.Delete(data_source_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="data_source_id">Primary key of record to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(int data_source_id, OleDbTransaction trans)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(trans);
			data.Delete(data_source_id);
		}
	
		/// <summary>
		/// Generates a list of all items matching the requested criteria.
		/// </summary>
		/// <param name="conn">The connection to be used.</param>
		/// <returns>An array of data objects containing the data retrieved.</returns>
		public static DataSource[] GetList(OleDbConnection conn)
		{
			DataAccess.DataSources data = new DataAccess.DataSources(conn);
			DataAccess.DataSourcesData[] list = data.GetList();
			return DataSourceHelper.CreateBusinessObjectArray(list);
		}
	}
}
