using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the LoggingModule class.
	/// </summary>
	internal class LoggingModuleHelper
	{
		/// <summary>
		/// Converts a LogModulesData struct instance into a LoggingModule object
		/// </summary>
		/// <param name="data">a LogModulesData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ModulesData struct containing the base data</param>
		/// <returns>the LoggingModule object containing the data values</returns>
		public static LoggingModule CreateBusinessObject(LogModulesData data, ModulesData parentData)
		{
			// Builds a new LoggingModule from both the log-module row and its base module row.
			LoggingModule item = new LoggingModule();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		/// <summary>
		/// Converts a LogModulesData struct instance into a LoggingModule object
		/// </summary>
		/// <param name="data">a LogModulesData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ModulesData struct containing the base data</param>
		/// <param name="item">the LoggingModule object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(LoggingModule item, LogModulesData data, ModulesData parentData)
		{
			// The base module fields are mapped first. The lines after it then set the logging
			// fields, and moduleId is taken from the log-module row because it is assigned after
			// the base copy.
			ServerModuleHelper.CreateBusinessObject(item, parentData);
			item.moduleId = data.module_id;
			item.logMethod = data.log_method;
			item.logLevel = data.log_level;
			item.consume = data.consume;
			item.logFile = data.log_file;
			item.dataSourceId = data.data_source_id;
		}

		/// <summary>
		/// Converts an array of LogModulesData struct instances and a corresponding instance of a ModulesData struct
		/// array into a 
		/// LoggingModule[] array
		/// </summary>
		/// <param name="data">an LogModulesData[] array providing the
		/// data values</param>
		/// <param name="parentData">a ModulesData[] array which provides the base data values</param>
		/// <returns>the LoggingModule[] array populated with
		/// object instances containing the data</returns>
		public static LoggingModule[] CreateBusinessObjectArray(LogModulesData[] data, ModulesData[] parentData)
		{
			// The result length comes from data alone, and parentData is read at the same index.
			// The two arrays must be aligned row for row, and a shorter parentData throws
			// IndexOutOfRangeException.
			LoggingModule[] array = new LoggingModule[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i], parentData[i]);
				// Loaded objects start unmodified, so HandleUpdate skips them until they are
				// changed.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a LoggingModule object into a LogModulesData struct instance
		/// </summary>
		/// <param name="item">the LoggingModule object</param>
		/// <returns>the data struct instance</returns>
		public static LogModulesData CreateDataStruct(LoggingModule item)
		{
			// Only the log-module columns go into this struct. The base module fields such as
			// sortOrder or libraryFile are not written by Add or Update here.
			LogModulesData data = new LogModulesData();
			data.module_id = item.moduleId;
			data.log_method = item.logMethod;
			data.log_level = item.logLevel;
			data.consume = item.consume;
			data.log_file = item.logFile;
			data.data_source_id = item.dataSourceId;
			return data;
		}

		/// <summary>
		/// Adds a new LoggingModule object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(LoggingModule item, OleDbConnection conn)
		{
			LogModules dataAccess = new LogModules(conn);
			LogModulesData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new LoggingModule object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(LoggingModule item, OleDbTransaction trans)
		{
			LogModules dataAccess = new LogModules(trans);
			LogModulesData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the LoggingModule object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(LoggingModule item, OleDbConnection conn)
		{
			LogModules dataAccess = new LogModules(conn);
			LogModulesData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the LoggingModule object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(LoggingModule item, OleDbTransaction trans)
		{
			LogModules dataAccess = new LogModules(trans);
			LogModulesData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(LoggingModule item, OleDbConnection conn)
		{
			LogModules dataAccess = new LogModules(conn);
			LogModulesData data = CreateDataStruct(item);
			// Deletes only the log-module row, keyed by module_id. The base module row is not
			// removed by this call.
			dataAccess.Delete(data.module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(LoggingModule item, OleDbTransaction trans)
		{
			LogModules dataAccess = new LogModules(trans);
			LogModulesData data = CreateDataStruct(item);
			dataAccess.Delete(data.module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(int module_id, OleDbConnection conn)
		{
			LogModules dataAccess = new LogModules(conn);
			dataAccess.Delete(module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(int module_id, OleDbTransaction trans)
		{
			LogModules dataAccess = new LogModules(trans);
			dataAccess.Delete(module_id);
		}

		/// <summary>
		/// Either adds, updates, or deletes the object's representation in
		/// the persistent store depending on its state using the OleDb provided transaction
		/// </summary>
		public static void HandleUpdate(LoggingModule item, OleDbTransaction trans)
		{
			// States other than NEW, MODIFIED and DELETED make no database call. This helper has
			// no connection overload of HandleUpdate and no GetList.
			switch (item.GetState())
			{
				case State.Added:
					Add(item, trans);
					break;
				case State.Modified:
					Update(item, trans);
					break;
				case State.Deleted:
					Delete(item, trans);
					break;
			}
		}
	}
}
