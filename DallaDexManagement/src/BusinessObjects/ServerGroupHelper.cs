using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	using ServerGroups = DallaDex.Management.DataAccess.ServerGroups;
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the ServerGroup class.
	/// </summary>
	internal class ServerGroupHelper
	{
		/// <summary>
		/// Converts a ServerGroupsData struct instance into a ServerGroup object
		/// </summary>
		/// <param name="data">a ServerGroupsData struct instance containing the raw
		/// data</param>
		/// <returns>the ServerGroup object containing the data values</returns>
		public static ServerGroup CreateBusinessObject(ServerGroupsData data)
		{
			// Builds a new ServerGroup and fills it through the overload below.
			ServerGroup item = new ServerGroup();
			CreateBusinessObject(item, data);
			return item;
		}

		/// <summary>
		/// Converts a ServerGroupsData struct instance into a ServerGroup object
		/// </summary>
		/// <param name="data">a ServerGroupsData struct instance containing the raw
		/// data</param>
		/// <param name="item">the ServerGroup object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(ServerGroup item, ServerGroupsData data)
		{
			item.serverGroupId = data.server_group_id;
			item.name = data.name;
			item.enabled = data.enabled;
			// ServerGroup maps provider_id, whereas ServerGroupSummary maps provider_name from the
			// same struct.
			item.providerId = data.provider_id;
			item.hostname = data.hostname;
		}

		/// <summary>
		/// Converts an array of ServerGroupsData struct instances
		/// into a 
		/// ServerGroup[] array
		/// </summary>
		/// <param name="data">an ServerGroupsData[] array providing the
		/// data values</param>
		/// <returns>the ServerGroup[] array populated with
		/// object instances containing the data</returns>
		public static ServerGroup[] CreateBusinessObjectArray(ServerGroupsData[] data)
		{
			// A null data array throws here. An empty array gives an empty result.
			ServerGroup[] array = new ServerGroup[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				// The unmodified state is set after the field copy. Without it, loaded groups
				// could be treated as changed and rewritten.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a ServerGroup object into a ServerGroupsData struct instance
		/// </summary>
		/// <param name="item">the ServerGroup object</param>
		/// <returns>the data struct instance</returns>
		public static ServerGroupsData CreateDataStruct(ServerGroup item)
		{
			// Mirrors CreateBusinessObject field for field, so a field added to one method must be
			// added to the other.
			ServerGroupsData data = new ServerGroupsData();
			data.server_group_id = item.serverGroupId;
			data.name = item.name;
			data.enabled = item.enabled;
			data.provider_id = item.providerId;
			data.hostname = item.hostname;
			return data;
		}

		/// <summary>
		/// Adds a new ServerGroup object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(ServerGroup item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			// This overload uses the connection without a transaction. HandleUpdate uses the
			// transaction overloads so that several writes can share one transaction.
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new ServerGroup object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(ServerGroup item, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerGroup object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(ServerGroup item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerGroup object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(ServerGroup item, OleDbTransaction trans)
		{
			ServerGroups dataAccess = new ServerGroups(trans);
			ServerGroupsData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(ServerGroup item, OleDbConnection conn)
		{
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData data = CreateDataStruct(item);
			// The delete is keyed by server_group_id alone.
			dataAccess.Delete(data.server_group_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(ServerGroup item, OleDbTransaction trans)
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
		public static void HandleUpdate(ServerGroup item, OleDbTransaction trans)
		{
			// States other than NEW, MODIFIED and DELETED make no call.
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
		/// Retrieves a ServerGroup[] array containing all objects
		/// in the persistent store into memory using the OleDb provided connection
		/// </summary>
		public static ServerGroup[] GetList(OleDbConnection conn)
		{
			// All rows become ServerGroup objects marked unmodified.
			ServerGroups dataAccess = new ServerGroups(conn);
			ServerGroupsData[] dataRows = dataAccess.GetList();
			return CreateBusinessObjectArray(dataRows);
		}
	}
}
