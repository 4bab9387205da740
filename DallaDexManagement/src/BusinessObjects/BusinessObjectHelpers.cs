/*
 * Maps between business objects and the row structs of the data-access layer, and passes those
 * structs to the matching data-access class to read, insert, update or delete rows. Each helper
 * follows one pattern. CreateBusinessObject copies a row into an object, CreateBusinessObjectArray
 * does that for a list and resets each object's state, and CreateDataStruct copies the object back
 * into a row. Add, Update and Delete build a new data-access instance on a connection or a
 * transaction for every call, and HandleUpdate picks one of them from the object's state, always
 * on a transaction the caller supplies. A DallaDexServer draws on two rows, so loading or saving
 * one involves both its own helper and the generic server helper.
 */
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	using RoleAssignments = DallaDex.Management.DataAccess.RoleAssignments;
	using SystemOptions = DallaDex.Management.DataAccess.SystemOptions;
	/// <summary>
	/// Fifteen server columns are mapped in both directions. A column added to ServersData has to
	/// be copied in both CreateBusinessObject and CreateDataStruct, or it is lost on the next load
	/// or save.
	/// </summary>
	internal class GenericServerHelper
	{
		/// <summary>
		/// Builds a new object and fills it through the overload below. The object's state is not
		/// reset here; that happens only in CreateBusinessObjectArray.
		/// </summary>
		public static GenericServer CreateBusinessObject(ServersData data)
		{
			GenericServer item = new GenericServer();
			CreateBusinessObject(item,data);
			return item;
		}

		/// <summary>
		/// Fills an existing object. This lets DallaDexServerHelper reuse it to set the inherited
		/// server fields on a DallaDexServer.
		/// </summary>
		public static void CreateBusinessObject(GenericServer item,ServersData data)
		{
			// Each field is a straight copy with no conversion or check, so null strings or
			// unusual numbers in the row reach the object unchanged.
			item.serverId = data.server_id;
			item.name = data.name;
			item.enabled = data.enabled;
			item.hostname = data.hostname;
			item.version = data.version;
			item.rootPath = data.root_path;
			item.licFile = data.lic_file;
			item.numThreads = data.num_threads;
			item.subagentPort = data.subagent_port;
			item.maxConn = data.max_conn;
			item.certPassword = data.cert_password;
			item.certFilename = data.cert_filename;
			item.certKeyFilename = data.cert_key_filename;
			item.httpMaxHeaderSize = data.http_max_header_size;
			item.httpMaxBodySize = data.http_max_body_size;
		}

		/// <summary>
		/// Converts the rows one for one, in the same order. An empty input gives an empty array,
		/// and a null input throws on data.Length.
		/// </summary>
		public static GenericServer[] CreateBusinessObjectArray(ServersData[] data)
		{
			GenericServer[] array = new GenericServer[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				// The state is reset only once every field has been set. HandleUpdate later acts
				// on that state, so this order decides how a freshly loaded server is treated when
				// changes are saved.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Copies back every field that CreateBusinessObject reads, so a loaded object saved
		/// without changes writes the same values it was read with.
		/// </summary>
		public static ServersData CreateDataStruct(GenericServer item)
		{
			ServersData data = new ServersData();
			data.server_id = item.serverId;
			data.name = item.name;
			data.enabled = item.enabled;
			data.hostname = item.hostname;
			data.version = item.version;
			data.root_path = item.rootPath;
			data.lic_file = item.licFile;
			data.num_threads = item.numThreads;
			data.subagent_port = item.subagentPort;
			data.max_conn = item.maxConn;
			data.cert_password = item.certPassword;
			data.cert_filename = item.certFilename;
			data.cert_key_filename = item.certKeyFilename;
			data.http_max_header_size = item.httpMaxHeaderSize;
			data.http_max_body_size = item.httpMaxBodySize;
			return data;
		}

		/// <summary>
		/// The connection and transaction overloads differ only in which constructor of Servers
		/// they call. Each call builds its own Servers instance and keeps nothing afterwards.
		/// </summary>
		public static void Add(GenericServer item,System.Data.OleDb.OleDbConnection conn)
		{
			Servers cls = new Servers(conn);
			ServersData data = CreateDataStruct(item);
			cls.Add(data);
		}
		/// <summary>
		/// HandleUpdate uses this overload, so an insert made here commits or rolls back with the
		/// rest of the caller's transaction.
		/// </summary>
		public static void Add(GenericServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			Servers cls = new Servers(trans);
			ServersData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(GenericServer item,System.Data.OleDb.OleDbConnection conn)
		{
			Servers cls = new Servers(conn);
			ServersData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(GenericServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			Servers cls = new Servers(trans);
			ServersData data = CreateDataStruct(item);
			cls.Update(data);
		}

		/// <summary>
		/// Only server_id from the built struct is passed on, so that key alone picks the row to
		/// delete, whatever the other fields hold.
		/// </summary>
		public static void Delete(GenericServer item,System.Data.OleDb.OleDbConnection conn)
		{
			Servers cls = new Servers(conn);
			ServersData data = CreateDataStruct(item);
			cls.Delete(data.server_id);
		}
		public static void Delete(GenericServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			Servers cls = new Servers(trans);
			ServersData data = CreateDataStruct(item);
			cls.Delete(data.server_id);
		}

		/// <summary>
		/// Deletes by key alone, for callers that hold only the id and no GenericServer object.
		/// </summary>
		public static void Delete(int server_id,System.Data.OleDb.OleDbConnection conn)
		{
			Servers cls = new Servers(conn);
			cls.Delete(server_id);
		}
		public static void Delete(int server_id,System.Data.OleDb.OleDbTransaction trans)
		{
			Servers cls = new Servers(trans);
			cls.Delete(server_id);
		}

		/// <summary>
		/// Takes only a transaction, so several HandleUpdate calls can share one unit of work that
		/// the caller commits or rolls back. For example, an item in state Added goes to Add, which
		/// turns it into a ServersData and inserts it through a Servers built on trans. Any state
		/// other than Modified, Added or Deleted falls through the switch and makes no database
		/// call.
		/// </summary>
		public static void HandleUpdate(GenericServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}

		/// <summary>
		/// Wraps the rows that Servers.GetList returns as objects whose state
		/// CreateBusinessObjectArray has reset.
		/// </summary>
		public static GenericServer[] GetList(System.Data.OleDb.OleDbConnection conn)
		{
			Servers cls = new Servers(conn);
			ServersData[] data = cls.GetList();
			return CreateBusinessObjectArray(data);
		}
	}

	/// <summary>
	/// Same mapping for DallaDexServer. Each object is built from two rows: the shared ServersData
	/// row and its DallaDexServersData row.
	/// </summary>
	internal class DallaDexServerHelper
	{
		/// <summary>
		/// Needs both rows for the same server. parentData supplies the shared server fields and
		/// data supplies the DallaDex-specific ones.
		/// </summary>
		public static DallaDexServer CreateBusinessObject(DallaDexServersData data,ServersData parentData)
		{
			DallaDexServer item = new DallaDexServer();
			CreateBusinessObject(item,data,parentData);
			return item;
		}

		public static void CreateBusinessObject(DallaDexServer item,DallaDexServersData data,ServersData parentData)
		{
			// The shared server columns are copied first, and then serverId is set again from the
			// DallaDexServers row. If the two rows hold different server_id values, the child
			// row's value is the one kept, so keep this order.
			GenericServerHelper.CreateBusinessObject(item,parentData);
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
		/// Pairs data[i] with parentData[i] by position, not by server_id, so callers must pass the
		/// two arrays in the same order. If parentData is shorter than data, this throws
		/// IndexOutOfRangeException, and any extra parent rows are ignored.
		/// </summary>
		public static DallaDexServer[] CreateBusinessObjectArray(DallaDexServersData[] data,ServersData[] parentData)
		{
			DallaDexServer[] array = new DallaDexServer[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i],parentData[i]);
				// The state is reset only after both rows have been copied into the item.
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		/// <summary>
		/// Only the DallaDexServers columns are copied. The shared server fields that the item
		/// inherits are not part of this struct.
		/// </summary>
		public static DallaDexServersData CreateDataStruct(DallaDexServer item)
		{
			// Twelve columns are copied, server_id included, so the DallaDexServers row is written
			// with the same key the item carries.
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
		/// Inserts only the DallaDexServers row. This method does not write the Servers row for the
		/// same server_id.
		/// </summary>
		public static void Add(DallaDexServer item,System.Data.OleDb.OleDbConnection conn)
		{
			DallaDexServers cls = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Add(data);
		}
		public static void Add(DallaDexServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			DallaDexServers cls = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(DallaDexServer item,System.Data.OleDb.OleDbConnection conn)
		{
			DallaDexServers cls = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(DallaDexServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			DallaDexServers cls = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Update(data);
		}

		/// <summary>
		/// Removes the DallaDexServers row chosen by server_id. This method leaves the matching
		/// Servers row in place.
		/// </summary>
		public static void Delete(DallaDexServer item,System.Data.OleDb.OleDbConnection conn)
		{
			DallaDexServers cls = new DallaDexServers(conn);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Delete(data.server_id);
		}
		public static void Delete(DallaDexServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			DallaDexServers cls = new DallaDexServers(trans);
			DallaDexServersData data = CreateDataStruct(item);
			cls.Delete(data.server_id);
		}

		/// <summary>
		/// Deletes the DallaDexServers row by key alone, without needing a DallaDexServer object.
		/// </summary>
		public static void Delete(int server_id,System.Data.OleDb.OleDbConnection conn)
		{
			DallaDexServers cls = new DallaDexServers(conn);
			cls.Delete(server_id);
		}
		public static void Delete(int server_id,System.Data.OleDb.OleDbTransaction trans)
		{
			DallaDexServers cls = new DallaDexServers(trans);
			cls.Delete(server_id);
		}

		/// <summary>
		/// Only the DallaDexServers row is written here. The shared server columns in that item are
		/// saved by calling GenericServerHelper.HandleUpdate on the same item as well.
		/// </summary>
		public static void HandleUpdate(DallaDexServer item,System.Data.OleDb.OleDbTransaction trans)
		{
			// Both helpers read the same GetState value from the item, so one state change picks
			// the same action for both of its rows.
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}
	}

	/// <summary>
	/// Protocol rows are keyed by server_id and protocol together. port is mapped in both
	/// directions but is never part of a key.
	/// </summary>
	internal class ProtocolHelper
	{
		public static Protocol CreateBusinessObject(ProtocolPortsData data)
		{
			Protocol item = new Protocol();
			CreateBusinessObject(item,data);
			return item;
		}

		public static void CreateBusinessObject(Protocol item,ProtocolPortsData data)
		{
			item.serverId = data.server_id;
			item.protocol = data.protocol;
			item.port = data.port;
		}

		public static Protocol[] CreateBusinessObjectArray(ProtocolPortsData[] data)
		{
			Protocol[] array = new Protocol[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		public static ProtocolPortsData CreateDataStruct(Protocol item)
		{
			ProtocolPortsData data = new ProtocolPortsData();
			data.server_id = item.serverId;
			data.protocol = item.protocol;
			data.port = item.port;
			return data;
		}

		public static void Add(Protocol item,System.Data.OleDb.OleDbConnection conn)
		{
			ProtocolPorts cls = new ProtocolPorts(conn);
			ProtocolPortsData data = CreateDataStruct(item);
			cls.Add(data);
		}
		public static void Add(Protocol item,System.Data.OleDb.OleDbTransaction trans)
		{
			ProtocolPorts cls = new ProtocolPorts(trans);
			ProtocolPortsData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(Protocol item,System.Data.OleDb.OleDbConnection conn)
		{
			ProtocolPorts cls = new ProtocolPorts(conn);
			ProtocolPortsData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(Protocol item,System.Data.OleDb.OleDbTransaction trans)
		{
			ProtocolPorts cls = new ProtocolPorts(trans);
			ProtocolPortsData data = CreateDataStruct(item);
			cls.Update(data);
		}

		public static void Delete(Protocol item,System.Data.OleDb.OleDbConnection conn)
		{
			ProtocolPorts cls = new ProtocolPorts(conn);
			ProtocolPortsData data = CreateDataStruct(item);
			// Deletes by the server_id and protocol pair. port takes no part, so the row removed
			// is the one for that protocol on that server, whatever port the item holds.
			cls.Delete(data.server_id,data.protocol);
		}
		public static void Delete(Protocol item,System.Data.OleDb.OleDbTransaction trans)
		{
			ProtocolPorts cls = new ProtocolPorts(trans);
			ProtocolPortsData data = CreateDataStruct(item);
			cls.Delete(data.server_id,data.protocol);
		}

		/// <summary>
		/// Deletes by the two key parts without needing a Protocol object.
		/// </summary>
		public static void Delete(int server_id,string protocol,System.Data.OleDb.OleDbConnection conn)
		{
			ProtocolPorts cls = new ProtocolPorts(conn);
			cls.Delete(server_id,protocol);
		}
		public static void Delete(int server_id,string protocol,System.Data.OleDb.OleDbTransaction trans)
		{
			ProtocolPorts cls = new ProtocolPorts(trans);
			cls.Delete(server_id,protocol);
		}

		/// <summary>
		/// For example, a Protocol in state Deleted calls Delete(item,trans), which removes the row
		/// for its server_id and protocol inside trans.
		/// </summary>
		public static void HandleUpdate(Protocol item,System.Data.OleDb.OleDbTransaction trans)
		{
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}

		/// <summary>
		/// Wraps the rows that ProtocolPorts.GetList returns, with each object's state reset.
		/// </summary>
		public static Protocol[] GetList(System.Data.OleDb.OleDbConnection conn)
		{
			ProtocolPorts cls = new ProtocolPorts(conn);
			ProtocolPortsData[] data = cls.GetList();
			return CreateBusinessObjectArray(data);
		}
	}

	/// <summary>
	/// Codes rows have a three-part key: lang_id as a short, then code_type and code. short_desc
	/// and description are plain data.
	/// </summary>
	internal class CodeHelper
	{
		public static Code CreateBusinessObject(CodesData data)
		{
			Code item = new Code();
			CreateBusinessObject(item,data);
			return item;
		}

		public static void CreateBusinessObject(Code item,CodesData data)
		{
			item.langId = data.lang_id;
			item.codeType = data.code_type;
			item.code = data.code;
			item.shortDesc = data.short_desc;
			item.description = data.description;
		}

		public static Code[] CreateBusinessObjectArray(CodesData[] data)
		{
			Code[] array = new Code[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		public static CodesData CreateDataStruct(Code item)
		{
			CodesData data = new CodesData();
			data.lang_id = item.langId;
			data.code_type = item.codeType;
			data.code = item.code;
			data.short_desc = item.shortDesc;
			data.description = item.description;
			return data;
		}

		public static void Add(Code item,System.Data.OleDb.OleDbConnection conn)
		{
			Codes cls = new Codes(conn);
			CodesData data = CreateDataStruct(item);
			cls.Add(data);
		}
		public static void Add(Code item,System.Data.OleDb.OleDbTransaction trans)
		{
			Codes cls = new Codes(trans);
			CodesData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(Code item,System.Data.OleDb.OleDbConnection conn)
		{
			Codes cls = new Codes(conn);
			CodesData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(Code item,System.Data.OleDb.OleDbTransaction trans)
		{
			Codes cls = new Codes(trans);
			CodesData data = CreateDataStruct(item);
			cls.Update(data);
		}

		public static void Delete(Code item,System.Data.OleDb.OleDbConnection conn)
		{
			Codes cls = new Codes(conn);
			CodesData data = CreateDataStruct(item);
			// All three key parts go to Codes.Delete. Two codes with the same code_type and code
			// but a different lang_id are therefore separate rows to this call.
			cls.Delete(data.lang_id,data.code_type,data.code);
		}
		public static void Delete(Code item,System.Data.OleDb.OleDbTransaction trans)
		{
			Codes cls = new Codes(trans);
			CodesData data = CreateDataStruct(item);
			cls.Delete(data.lang_id,data.code_type,data.code);
		}

		/// <summary>
		/// Deletes by the three key parts without needing a Code object.
		/// </summary>
		public static void Delete(short lang_id,string code_type,string code,System.Data.OleDb.OleDbConnection conn)
		{
			Codes cls = new Codes(conn);
			cls.Delete(lang_id,code_type,code);
		}
		public static void Delete(short lang_id,string code_type,string code,System.Data.OleDb.OleDbTransaction trans)
		{
			Codes cls = new Codes(trans);
			cls.Delete(lang_id,code_type,code);
		}

		/// <summary>
		/// For example, a Code in state Modified goes to Update, which writes all five fields
		/// through a Codes built on trans.
		/// </summary>
		public static void HandleUpdate(Code item,System.Data.OleDb.OleDbTransaction trans)
		{
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}

		/// <summary>
		/// Wraps the rows that Codes.GetList returns, with each object's state reset.
		/// </summary>
		public static Code[] GetList(System.Data.OleDb.OleDbConnection conn)
		{
			Codes cls = new Codes(conn);
			CodesData[] data = cls.GetList();
			return CreateBusinessObjectArray(data);
		}
	}

	/// <summary>
	/// Role assignments are keyed by id alone. role, groupRef and domainId are plain data.
	/// </summary>
	internal class RoleAssignmentHelper
	{
		public static RoleAssignment CreateBusinessObject(RoleAssignmentsData data)
		{
			RoleAssignment item = new RoleAssignment();
			CreateBusinessObject(item,data);
			return item;
		}

		public static void CreateBusinessObject(RoleAssignment item,RoleAssignmentsData data)
		{
			item.id = data.id;
			item.role = data.role;
			item.groupRef = data.group_ref;
			item.domainId = data.domain_id;
		}

		public static RoleAssignment[] CreateBusinessObjectArray(RoleAssignmentsData[] data)
		{
			RoleAssignment[] array = new RoleAssignment[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		public static RoleAssignmentsData CreateDataStruct(RoleAssignment item)
		{
			RoleAssignmentsData data = new RoleAssignmentsData();
			data.id = item.id;
			data.role = item.role;
			data.group_ref = item.groupRef;
			data.domain_id = item.domainId;
			return data;
		}

		public static void Add(RoleAssignment item,System.Data.OleDb.OleDbConnection conn)
		{
			RoleAssignments cls = new RoleAssignments(conn);
			RoleAssignmentsData data = CreateDataStruct(item);
			cls.Add(data);
		}
		public static void Add(RoleAssignment item,System.Data.OleDb.OleDbTransaction trans)
		{
			RoleAssignments cls = new RoleAssignments(trans);
			RoleAssignmentsData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(RoleAssignment item,System.Data.OleDb.OleDbConnection conn)
		{
			RoleAssignments cls = new RoleAssignments(conn);
			RoleAssignmentsData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(RoleAssignment item,System.Data.OleDb.OleDbTransaction trans)
		{
			RoleAssignments cls = new RoleAssignments(trans);
			RoleAssignmentsData data = CreateDataStruct(item);
			cls.Update(data);
		}

		public static void Delete(RoleAssignment item,System.Data.OleDb.OleDbConnection conn)
		{
			RoleAssignments cls = new RoleAssignments(conn);
			RoleAssignmentsData data = CreateDataStruct(item);
			// Only id is passed on, so it alone picks the row to delete.
			cls.Delete(data.id);
		}
		public static void Delete(RoleAssignment item,System.Data.OleDb.OleDbTransaction trans)
		{
			RoleAssignments cls = new RoleAssignments(trans);
			RoleAssignmentsData data = CreateDataStruct(item);
			cls.Delete(data.id);
		}

		public static void Delete(int id,System.Data.OleDb.OleDbConnection conn)
		{
			RoleAssignments cls = new RoleAssignments(conn);
			cls.Delete(id);
		}
		public static void Delete(int id,System.Data.OleDb.OleDbTransaction trans)
		{
			RoleAssignments cls = new RoleAssignments(trans);
			cls.Delete(id);
		}

		/// <summary>
		/// Follows the same state-to-action mapping as the other helpers. States other than
		/// Modified, Added and Deleted make no database call.
		/// </summary>
		public static void HandleUpdate(RoleAssignment item,System.Data.OleDb.OleDbTransaction trans)
		{
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}

		public static RoleAssignment[] GetList(System.Data.OleDb.OleDbConnection conn)
		{
			RoleAssignments cls = new RoleAssignments(conn);
			RoleAssignmentsData[] data = cls.GetList();
			return CreateBusinessObjectArray(data);
		}
	}

	/// <summary>
	/// SystemOptions.Delete takes no key, so every delete in this helper works on the options as a
	/// whole, not on one chosen row.
	/// </summary>
	internal class SystemOptionHelper
	{
		public static SystemOption CreateBusinessObject(SystemOptionsData data)
		{
			SystemOption item = new SystemOption();
			CreateBusinessObject(item,data);
			return item;
		}

		public static void CreateBusinessObject(SystemOption item,SystemOptionsData data)
		{
			item.maxDbSize = data.max_db_size;
			item.usageHistory = data.usage_history;
			item.defaultContentPath = data.default_content_path;
		}

		public static SystemOption[] CreateBusinessObjectArray(SystemOptionsData[] data)
		{
			SystemOption[] array = new SystemOption[data.Length];
			for (int i=0;i<data.Length;i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		public static SystemOptionsData CreateDataStruct(SystemOption item)
		{
			SystemOptionsData data = new SystemOptionsData();
			data.max_db_size = item.maxDbSize;
			data.usage_history = item.usageHistory;
			data.default_content_path = item.defaultContentPath;
			return data;
		}

		public static void Add(SystemOption item,System.Data.OleDb.OleDbConnection conn)
		{
			SystemOptions cls = new SystemOptions(conn);
			SystemOptionsData data = CreateDataStruct(item);
			cls.Add(data);
		}
		public static void Add(SystemOption item,System.Data.OleDb.OleDbTransaction trans)
		{
			SystemOptions cls = new SystemOptions(trans);
			SystemOptionsData data = CreateDataStruct(item);
			cls.Add(data);
		}

		public static void Update(SystemOption item,System.Data.OleDb.OleDbConnection conn)
		{
			SystemOptions cls = new SystemOptions(conn);
			SystemOptionsData data = CreateDataStruct(item);
			cls.Update(data);
		}
		public static void Update(SystemOption item,System.Data.OleDb.OleDbTransaction trans)
		{
			SystemOptions cls = new SystemOptions(trans);
			SystemOptionsData data = CreateDataStruct(item);
			cls.Update(data);
		}

		public static void Delete(SystemOption item,System.Data.OleDb.OleDbConnection conn)
		{
			SystemOptions cls = new SystemOptions(conn);
			SystemOptionsData data = CreateDataStruct(item);
			// SystemOptions.Delete takes no argument, so the item's fields do not choose which
			// options are removed.
			cls.Delete();
		}
		public static void Delete(SystemOption item,System.Data.OleDb.OleDbTransaction trans)
		{
			SystemOptions cls = new SystemOptions(trans);
			SystemOptionsData data = CreateDataStruct(item);
			cls.Delete();
		}

		/// <summary>
		/// The same keyless delete, for callers that have no SystemOption object.
		/// </summary>
		public static void Delete(System.Data.OleDb.OleDbConnection conn)
		{
			SystemOptions cls = new SystemOptions(conn);
			cls.Delete();
		}
		public static void Delete(System.Data.OleDb.OleDbTransaction trans)
		{
			SystemOptions cls = new SystemOptions(trans);
			cls.Delete();
		}

		/// <summary>
		/// For example, a SystemOption in state Added is inserted inside trans, and one in state
		/// Deleted goes to the keyless SystemOptions.Delete.
		/// </summary>
		public static void HandleUpdate(SystemOption item,System.Data.OleDb.OleDbTransaction trans)
		{
			switch (item.GetState())
			{
				case State.Modified:
					Update(item,trans); break;
				case State.Added:
					Add(item,trans); break;
				case State.Deleted:
					Delete(item,trans); break;
			}
		}

		/// <summary>
		/// The options are returned as an array like the other lists. An empty result from
		/// SystemOptions.GetList gives an empty array.
		/// </summary>
		public static SystemOption[] GetList(System.Data.OleDb.OleDbConnection conn)
		{
			SystemOptions cls = new SystemOptions(conn);
			SystemOptionsData[] data = cls.GetList();
			return CreateBusinessObjectArray(data);
		}
	}
}
