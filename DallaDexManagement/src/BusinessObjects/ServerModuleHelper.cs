using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the ServerModule class.
	/// </summary>
	internal class ServerModuleHelper
	{
		/// <summary>
		/// Converts a ModulesData struct instance into a ServerModule object
		/// </summary>
		/// <param name="data">a ModulesData struct instance containing the raw
		/// data</param>
		/// <returns>the ServerModule object containing the data values</returns>
		public static ServerModule CreateBusinessObject(ModulesData data)
		{
			// Builds a new ServerModule and fills it through the overload below, so both entry
			// points map the same fields.
			ServerModule item = new ServerModule();
			CreateBusinessObject(item, data);
			return item;
		}

		/// <summary>
		/// Converts a ModulesData struct instance into a ServerModule object
		/// </summary>
		/// <param name="data">a ModulesData struct instance containing the raw
		/// data</param>
		/// <param name="item">the ServerModule object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(ServerModule item, ModulesData data)
		{
			// Copies every ModulesData field onto the object. It does not touch the object's
			// change state, so callers that load from the database must reset it themselves.
			item.moduleId = data.module_id;
			item.pipelineId = data.pipeline_id;
			item.moduleType = data.module_type;
			item.sortOrder = data.sort_order;
			item.libraryFile = data.library_file;
		}

		/// <summary>
		/// Converts an array of ModulesData struct instances
		/// into a 
		/// ServerModule[] array
		/// </summary>
		/// <param name="data">an ModulesData[] array providing the
		/// data values</param>
		/// <returns>the ServerModule[] array populated with
		/// object instances containing the data</returns>
		public static ServerModule[] CreateBusinessObjectArray(ModulesData[] data)
		{
			// A null data array throws here. An empty array gives an empty result.
			ServerModule[] array = new ServerModule[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				// Marks each loaded object as unmodified after its fields are set. Without this,
				// rows just read from the database could count as changed, and HandleUpdate could
				// write them back.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a ServerModule object into a ModulesData struct instance
		/// </summary>
		/// <param name="item">the ServerModule object</param>
		/// <returns>the data struct instance</returns>
		public static ModulesData CreateDataStruct(ServerModule item)
		{
			// Maps exactly the fields read in CreateBusinessObject, so a round trip keeps the same
			// values. A new column must be added in both places.
			ModulesData data = new ModulesData();
			data.module_id = item.moduleId;
			data.pipeline_id = item.pipelineId;
			data.module_type = item.moduleType;
			data.sort_order = item.sortOrder;
			data.library_file = item.libraryFile;
			return data;
		}

		/// <summary>
		/// Adds a new ServerModule object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(ServerModule item, OleDbConnection conn)
		{
			// Runs on the given connection without a transaction, so this write stands alone.
			Modules dataAccess = new Modules(conn);
			ModulesData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new ServerModule object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(ServerModule item, OleDbTransaction trans)
		{
			Modules dataAccess = new Modules(trans);
			ModulesData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerModule object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(ServerModule item, OleDbConnection conn)
		{
			Modules dataAccess = new Modules(conn);
			ModulesData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerModule object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(ServerModule item, OleDbTransaction trans)
		{
			Modules dataAccess = new Modules(trans);
			ModulesData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(ServerModule item, OleDbConnection conn)
		{
			Modules dataAccess = new Modules(conn);
			ModulesData data = CreateDataStruct(item);
			// Only module_id is used for the delete. The other mapped fields do not affect which
			// row is removed.
			dataAccess.Delete(data.module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(ServerModule item, OleDbTransaction trans)
		{
			Modules dataAccess = new Modules(trans);
			ModulesData data = CreateDataStruct(item);
			dataAccess.Delete(data.module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(int module_id, OleDbConnection conn)
		{
			// Deletes by key without building an object first. It matches the item overloads,
			// which also pass only module_id.
			Modules dataAccess = new Modules(conn);
			dataAccess.Delete(module_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(int module_id, OleDbTransaction trans)
		{
			Modules dataAccess = new Modules(trans);
			dataAccess.Delete(module_id);
		}

		/// <summary>
		/// Either adds, updates, or deletes the object's representation in
		/// the persistent store depending on its state using the OleDb provided transaction
		/// </summary>
		public static void HandleUpdate(ServerModule item, OleDbTransaction trans)
		{
			// Only NEW, MODIFIED and DELETED lead to a database call. Any other state makes no
			// call, so an unmodified object is skipped.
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

		/// <summary>
		/// Retrieves a ServerModule[] array containing all objects
		/// in the persistent store into memory using the OleDb provided connection
		/// </summary>
		public static ServerModule[] GetList(OleDbConnection conn)
		{
			// Every row the data layer returns becomes an object already marked unmodified.
			Modules dataAccess = new Modules(conn);
			ModulesData[] dataRows = dataAccess.GetList();
			return CreateBusinessObjectArray(dataRows);
		}
	}
}
