using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	using ServerGroups = DallaDex.Management.DataAccess.ServerGroups;
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the ServerGroupSummary class.
	/// </summary>
	internal class ServerGroupSummaryHelper
	{
		/// <summary>
		/// Converts a ServerGroupsData struct instance into a ServerGroupSummary object
		/// </summary>
		/// <param name="data">a ServerGroupsData struct instance containing the raw
		/// data</param>
		/// <returns>the ServerGroupSummary object containing the data values</returns>
		public static ServerGroupSummary CreateBusinessObject(ServerGroupsData data)
		{
			// Fills a summary object from the same ServerGroupsData row that ServerGroup uses.
			ServerGroupSummary item = new ServerGroupSummary();
			CreateBusinessObject(item, data);
			return item;
		}

		/// <summary>
		/// Converts a ServerGroupsData struct instance into a ServerGroupSummary object
		/// </summary>
		/// <param name="data">a ServerGroupsData struct instance containing the raw
		/// data</param>
		/// <param name="item">the ServerGroupSummary object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(ServerGroupSummary item, ServerGroupsData data)
		{
			item.serverGroupId = data.server_group_id;
			item.name = data.name;
			item.enabled = data.enabled;
			// The summary maps provider_name, while ServerGroup maps provider_id from the same
			// struct. The two types carry different provider fields.
			item.providerName = data.provider_name;
			item.hostname = data.hostname;
		}

		/// <summary>
		/// Converts an array of ServerGroupsData struct instances
		/// into a 
		/// ServerGroupSummary[] array
		/// </summary>
		/// <param name="data">an ServerGroupsData[] array providing the
		/// data values</param>
		/// <returns>the ServerGroupSummary[] array populated with
		/// object instances containing the data</returns>
		public static ServerGroupSummary[] CreateBusinessObjectArray(ServerGroupsData[] data)
		{
			// A null data array throws here. An empty array returns an empty array.
			ServerGroupSummary[] array = new ServerGroupSummary[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				// Each object is marked unmodified after its fields are set, so freshly read
				// groups are not saved back by HandleUpdate.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a ServerGroupSummary object into a ServerGroupsData struct instance
		/// </summary>
		/// <param name="item">the ServerGroupSummary object</param>
		/// <returns>the data struct instance</returns>
		public static ServerGroupsData CreateDataStruct(ServerGroupSummary item)
		{
			// Writes back the same five fields that CreateBusinessObject reads, including
			// provider_name and not provider_id.
			ServerGroupsData data = new ServerGroupsData();
			data.server_group_id = item.serverGroupId;
			data.name = item.name;
			data.enabled = item.enabled;
			data.provider_name = item.providerName;
			data.hostname = item.hostname;
			return data;
		}

		/// <summary>
		/// Adds a new ServerGroupSummary object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(ServerGroupSummary item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			// Add, Update and Delete go through the same ServerGroups data layer as
			// ServerGroupHelper. Both helpers therefore act on the same rows.
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new ServerGroupSummary object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(ServerGroupSummary item, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerGroupSummary object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(ServerGroupSummary item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerGroupSummary object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(ServerGroupSummary item, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(ServerGroupSummary item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			// Only server_group_id selects the row to delete.
			dataAccess.Delete(data.server_group_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(ServerGroupSummary item, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Delete(data.server_group_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(int server_group_id, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			dataAccess.Delete(server_group_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(int server_group_id, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			dataAccess.Delete(server_group_id);
		}

		/// <summary>
		/// Either adds, updates, or deletes the object's representation in
		/// the persistent store depending on its state using the OleDb provided transaction
		/// </summary>
		public static void HandleUpdate(ServerGroupSummary item, OleDbTransaction trans)
		{
			// Only NEW, MODIFIED and DELETED cause a write. Any other state is ignored.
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
		/// Retrieves a ServerGroupSummary[] array containing all objects
		/// in the persistent store into memory using the OleDb provided connection
		/// </summary>
		public static ServerGroupSummary[] GetList(OleDbConnection conn)
		{
			// Every returned row becomes a summary object marked unmodified.
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData[] dataRows = dataAccess.GetList();
			return CreateBusinessObjectArray(dataRows);
		}
	}
}
