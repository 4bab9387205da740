using DallaDex.Management.DataAccess;
using DallaDex.Management;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// This class is INTERNAL use only!!! It contains only the
	/// helper methods that act against the database via the
	/// DAL. Application code must use the Server class.
	/// </summary>
	internal class ServerHelper
	{
		/// <summary>
		/// Converts a DallaDexServersData struct instance into a Server object
		/// </summary>
		/// <param name="data">a DallaDexServersData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ServersData struct containing the base data</param>
		/// <returns>the Server object containing the data values</returns>
		public static Server CreateBusinessObject(DallaDexServersData data, ServersData parentData)
		{
			// Builds a Server from the server-specific row plus its base ServersData row, in the
			// same way as ServerSummaryHelper.
			Server item = new Server();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		/// <summary>
		/// Converts a DallaDexServersData struct instance into a Server object
		/// </summary>
		/// <param name="data">a DallaDexServersData struct instance containing the raw
		/// data</param>
		/// <param name="parentData">a ServersData struct containing the base data</param>
		/// <param name="item">the Server object which will contain the data
		/// values</param>
		public static void CreateBusinessObject(Server item, DallaDexServersData data, ServersData parentData)
		{
			// Base fields come first, so the DallaDexServers values assigned below take
			// precedence, including serverId.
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
		/// Server[] array
		/// </summary>
		/// <param name="data">an DallaDexServersData[] array providing the
		/// data values</param>
		/// <param name="parentData">a ServersData[] array which provides the base data values</param>
		/// <returns>the Server[] array populated with
		/// object instances containing the data</returns>
		public static Server[] CreateBusinessObjectArray(DallaDexServersData[] data, ServersData[] parentData)
		{
			// The result is sized by data, and parentData is read at the same index. The arrays
			// must be aligned, and a shorter parentData throws IndexOutOfRangeException.
			Server[] array = new Server[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i], parentData[i]);
				// The unmodified state is set after mapping, so a freshly loaded server is not
				// treated as new or changed.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Converts a Server object into a DallaDexServersData struct instance
		/// </summary>
		/// <param name="item">the Server object</param>
		/// <returns>the data struct instance</returns>
		public static DallaDexServersData CreateDataStruct(Server item)
		{
			// Only the DallaDexServers columns are included. The base server fields from
			// ServersData are not written by these Add and Update methods.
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
		/// Adds a new Server object to the database 
		/// using the provided OleDb connection
		/// </summary>
		public static void Add(Server item, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			// Writes only the DallaDexServers row, on the connection without a transaction.
			dataAccess.Add(data);
		}

		/// <summary>
		/// Adds a new Server object to the database 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Add(Server item, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Add(data);
		}

		/// <summary>
		/// Updates the persistent store with the Server object's values 
		/// using the provided OleDb connection
		/// </summary>
		public static void Update(Server item, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Updates the persistent store with the Server object's values 
		/// using the provided OleDb transaction
		/// </summary>
		public static void Update(Server item, OleDbTransaction trans)
		{
			DallaDexServers dataAccess = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			dataAccess.Update(data);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb connection
		/// </summary>
		public static void Delete(Server item, OleDbConnection conn)
		{
			DallaDexServers dataAccess = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			// Only server_id selects the row, and only the DallaDexServers table is affected.
			dataAccess.Delete(data.server_id);
		}

		/// <summary>
		/// Deletes the object's representation in the persistent store
		/// using the provided OleDb transaction
		/// </summary>
		public static void Delete(Server item, OleDbTransaction trans)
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
		public static void HandleUpdate(Server item, OleDbTransaction trans)
		{
			// Only NEW, MODIFIED and DELETED reach the database. Other states make no call.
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
