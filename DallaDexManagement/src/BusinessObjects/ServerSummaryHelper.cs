using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the ServerSummary class.
	/// </summary>
	internal class ServerSummaryHelper
	{
		/// <summary>
		/// Converts a DallaDexServersData struct instance into a ServerSummary object
		/// </summary>
		/// <param name="data">a DallaDexServersData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ServersData struct containing the base data</param>
		/// <returns>the ServerSummary object containing the data values</returns>
		public static ServerSummary CreateBusinessObject(DallaDexServersData data, ServersData parentData)
		{
			// Builds a ServerSummary from the server-specific row plus its base ServersData row.
			ServerSummary item = new ServerSummary();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		/// <summary>
		/// Converts a DallaDexServersData struct instance into a ServerSummary object
		/// </summary>
		/// <param name="data">a DallaDexServersData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ServersData struct containing the base data</param>
		/// <param name="item">the ServerSummary object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(ServerSummary item, DallaDexServersData data, ServersData parentData)
		{
			// The base server fields are mapped first. serverId and the other fields assigned
			// after it therefore take their values from the DallaDexServersData row.
			GenericServerHelper.CreateBusinessObject(item, parentData);
			item.serverId = data.server_id;
			item.serverGroupId = data.server_group_id;
			item.coreProcs = data.core_procs;
			item.coreTimeout = data.core_timeout;
			item.rtpMinPort = data.rtp_min_port;
			item.rtpMaxPort = data.rtp_max_port;
			item.rtspMaxHeaderSize = data.rtsp_max_header_size;
			item.rtspMaxBodySize = data.rtsp_max_body_size;
			item.fcMaxChunkSize = data.fc_max_chunk_size;
			item.fcMaxBlockSize = data.fc_max_block_size;
			item.fcMaxMemAlloc = data.fc_max_mem_alloc;
			item.fcWarnMemAlloc = data.fc_warn_mem_alloc;
		}

		/// <summary>
		/// Converts an array of DallaDexServersData struct instances and a corresponding instance of a ServersData struct
		/// array into a 
		/// ServerSummary[] array
		/// </summary>
		/// <param name="data">an DallaDexServersData[] array providing the
		/// data values</param>
		/// <param name="parentData">a ServersData[] array which provides the base data values</param>
		/// <returns>the ServerSummary[] array populated with
		/// object instances containing the data</returns>
		public static ServerSummary[] CreateBusinessObjectArray(DallaDexServersData[] data, ServersData[] parentData)
		{
			// The length comes from data, and parentData is indexed in step. Both arrays must
			// describe the same servers in the same order, and a shorter parentData throws
			// IndexOutOfRangeException.
			ServerSummary[] array = new ServerSummary[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i], parentData[i]);
				// Loaded summaries start unmodified, so HandleUpdate leaves them alone until they
				// change.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a ServerSummary object into a DallaDexServersData struct instance
		/// </summary>
		/// <param name="item">the ServerSummary object</param>
		/// <returns>the data struct instance</returns>
		public static DallaDexServersData CreateDataStruct(ServerSummary item)
		{
			// Only the DallaDexServers columns are written. The base ServersData fields mapped in
			// CreateBusinessObject are not part of this struct, so Add and Update here do not save
			// them.
			DallaDexServersData data = new DallaDexServersData();
			data.server_id = item.serverId;
			data.server_group_id = item.serverGroupId;
			data.core_procs = item.coreProcs;
			data.core_timeout = item.coreTimeout;
			data.rtp_min_port = item.rtpMinPort;
			data.rtp_max_port = item.rtpMaxPort;
			data.rtsp_max_header_size = item.rtspMaxHeaderSize;
			data.rtsp_max_body_size = item.rtspMaxBodySize;
			data.fc_max_chunk_size = item.fcMaxChunkSize;
			data.fc_max_block_size = item.fcMaxBlockSize;
			data.fc_max_mem_alloc = item.fcMaxMemAlloc;
			data.fc_warn_mem_alloc = item.fcWarnMemAlloc;
			return data;
		}

		/// <summary>
		/// Adds a new ServerSummary object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(ServerSummary item, OleDbConnection conn)
		{
			// Inserts only the DallaDexServers row through the given connection.
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new ServerSummary object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(ServerSummary item, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerSummary object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(ServerSummary item, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the ServerSummary object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(ServerSummary item, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(ServerSummary item, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			// Deletes by server_id in DallaDexServers only. The base server row is not touched
			// here.
			dataAccess.Delete(data.server_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(ServerSummary item, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Delete(data.server_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(int server_id, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			dataAccess.Delete(server_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store using the foreign key
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(int server_id, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			dataAccess.Delete(server_id);
		}

		/// <summary>
		/// Either adds, updates, or deletes the object's representation in
		/// the persistent store depending on its state using the OleDb provided transaction
		/// </summary>
		public static void HandleUpdate(ServerSummary item, OleDbTransaction trans)
		{
			// Any state other than NEW, MODIFIED or DELETED makes no call. This helper has no
			// GetList.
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
