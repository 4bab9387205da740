/*
 * Moves rows of DallaDex_Servers between the database and DallaDexServersData objects using OLE DB
 * commands with positional ? placeholders. Every method builds a fresh command on the stored
 * connection and optional transaction, binds values in the order the placeholders appear, and
 * executes it. Reads open a data reader and map each row by column ordinal through direct casts.
 * They gather the objects in an ArrayList and copy them into a typed array. The group lookup uses
 * Int32.MinValue to stand for a NULL server_group_id, both to choose the IS NULL query and when
 * reading that column back. The class never opens or closes the connection, so it must already be
 * open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Security;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Data access for the DallaDex_Servers table. Each method builds its own command on the shared
	/// connection and, when one was given, the shared transaction, so calls made through one
	/// instance commit or roll back together.
	/// </summary>
	public class DallaDexServers 
	{
		
		//################################################################
		//#####  Start Class Construction Code ###########################
		//################################################################

		#region Class Construction Code
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Stays null when the connection-only constructor is used, so each command then runs with
		/// no transaction attached.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		/// <summary>
		/// Keeps only the connection; m_mgmtTransaction remains null.
		/// </summary>
		public DallaDexServers(OleDbConnection conn)
		{
			// save database connection 
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Reads the connection from the transaction, so the two fields always belong together; a
		/// null transaction throws NullReferenceException before the body runs.
		/// </summary>
		public DallaDexServers(OleDbTransaction trans) : this(trans.Connection)
		{
			// save database transaction 
			m_mgmtTransaction = trans;
		}
		#endregion Class Construction 
	
		//################################################################
		//#####  Start CRUD Code #########################################
		//################################################################

		#region Create Methods
		public void Add(DallaDexServersData data) 
		{
			// A new command is built on every call and nothing is cached, so these methods do not
			// depend on one another's call order.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// OLE DB matches ? placeholders to parameters by position, not by name, so the twelve
			// Parameters.Add calls below must follow this column list exactly.
			cmd.CommandText = "INSERT INTO "
				+ "DallaDex_Servers("
				+ "server_id,"
				+ "server_group_id,"
				+ "core_procs,"
				+ "core_timeout,"
				+ "rtp_min_port,"
				+ "rtp_max_port,"
				+ "rtsp_max_header_size,"
				+ "rtsp_max_body_size,"
				+ "fc_max_chunk_size,"
				+ "fc_max_block_size,"
				+ "fc_max_mem_alloc,"
				+ "fc_warn_mem_alloc) "				
				+ "VALUES (?,?,?,?,?,?,?,?,?,?,?,?)";

			// The first argument is only a lookup key for the Value assignments below. The fourth
			// is the source column name, which matters only when the command is used with a data
			// adapter.
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
			// TinyInt with size 1 matches the byte field core_procs; the SmallInt entries with
			// size 2 take the short fields.
			cmd.Parameters.Add("core_procs", OleDbType.TinyInt, 1, "core_procs");
			cmd.Parameters.Add("core_timeout", OleDbType.SmallInt, 2, "core_timeout");
			cmd.Parameters.Add("rtp_min_port", OleDbType.Integer, 4, "rtp_min_port");
			cmd.Parameters.Add("rtp_max_port", OleDbType.Integer, 4, "rtp_max_port");
			cmd.Parameters.Add("rtsp_max_header_size", OleDbType.SmallInt, 2, "rtsp_max_header_size");
			cmd.Parameters.Add("rtsp_max_body_size", OleDbType.SmallInt, 2, "rtsp_max_body_size");
			cmd.Parameters.Add("fc_max_chunk_size", OleDbType.Integer, 4, "fc_max_chunk_size");
			cmd.Parameters.Add("fc_max_block_size", OleDbType.Integer, 4, "fc_max_block_size");
			cmd.Parameters.Add("fc_max_mem_alloc", OleDbType.SmallInt, 2, "fc_max_mem_alloc");
			cmd.Parameters.Add("fc_warn_mem_alloc", OleDbType.SmallInt, 2, "fc_warn_mem_alloc");

			// Values are bound exactly as they are, with no Int32.MinValue-to-NULL translation, so
			// a server_group_id of Int32.MinValue is written as that number.
			cmd.Parameters["server_id"].Value = data.server_id;
			cmd.Parameters["server_group_id"].Value = data.server_group_id;
			cmd.Parameters["core_procs"].Value = data.core_procs;
			cmd.Parameters["core_timeout"].Value = data.core_timeout;
			cmd.Parameters["rtp_min_port"].Value = data.rtp_min_port;
			cmd.Parameters["rtp_max_port"].Value = data.rtp_max_port;
			cmd.Parameters["rtsp_max_header_size"].Value = data.rtsp_max_header_size;
			cmd.Parameters["rtsp_max_body_size"].Value = data.rtsp_max_body_size;
			cmd.Parameters["fc_max_chunk_size"].Value = data.fc_max_chunk_size;
			cmd.Parameters["fc_max_block_size"].Value = data.fc_max_block_size;
			cmd.Parameters["fc_max_mem_alloc"].Value = data.fc_max_mem_alloc;
			cmd.Parameters["fc_warn_mem_alloc"].Value = data.fc_warn_mem_alloc;

			// The affected-row count is discarded; any failure reported by the database surfaces
			// as an OleDbException from this call.
			cmd.ExecuteNonQuery();
		}
		#endregion Create Methods
		
		#region Update Methods
		/// <summary>
		/// Overwrites every non-key column of the row whose server_id matches data.server_id. When
		/// no row matches, nothing changes and no error is raised, because the row count is
		/// ignored.
		/// </summary>
		public void Update(DallaDexServersData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "UPDATE "
				+ "DallaDex_Servers "
				+ "SET "
				+ "server_group_id=?,"
				+ "core_procs=?,"
				+ "core_timeout=?,"
				+ "rtp_min_port=?,"
				+ "rtp_max_port=?,"
				+ "rtsp_max_header_size=?,"
				+ "rtsp_max_body_size=?,"
				+ "fc_max_chunk_size=?,"
				+ "fc_max_block_size=?,"
				+ "fc_max_mem_alloc=?,"
				+ "fc_warn_mem_alloc=? "				
				+ "WHERE "
				+ "(server_id=?)";

			// server_id is added last because its placeholder is the last one in the text, inside
			// the WHERE clause; adding it first would bind the key value to server_group_id.
			cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
			cmd.Parameters.Add("core_procs", OleDbType.TinyInt, 1, "core_procs");
			cmd.Parameters.Add("core_timeout", OleDbType.SmallInt, 2, "core_timeout");
			cmd.Parameters.Add("rtp_min_port", OleDbType.Integer, 4, "rtp_min_port");
			cmd.Parameters.Add("rtp_max_port", OleDbType.Integer, 4, "rtp_max_port");
			cmd.Parameters.Add("rtsp_max_header_size", OleDbType.SmallInt, 2, "rtsp_max_header_size");
			cmd.Parameters.Add("rtsp_max_body_size", OleDbType.SmallInt, 2, "rtsp_max_body_size");
			cmd.Parameters.Add("fc_max_chunk_size", OleDbType.Integer, 4, "fc_max_chunk_size");
			cmd.Parameters.Add("fc_max_block_size", OleDbType.Integer, 4, "fc_max_block_size");
			cmd.Parameters.Add("fc_max_mem_alloc", OleDbType.SmallInt, 2, "fc_max_mem_alloc");
			cmd.Parameters.Add("fc_warn_mem_alloc", OleDbType.SmallInt, 2, "fc_warn_mem_alloc");
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");

			cmd.Parameters["server_group_id"].Value = data.server_group_id;
			cmd.Parameters["core_procs"].Value = data.core_procs;
			cmd.Parameters["core_timeout"].Value = data.core_timeout;
			cmd.Parameters["rtp_min_port"].Value = data.rtp_min_port;
			cmd.Parameters["rtp_max_port"].Value = data.rtp_max_port;
			cmd.Parameters["rtsp_max_header_size"].Value = data.rtsp_max_header_size;
			cmd.Parameters["rtsp_max_body_size"].Value = data.rtsp_max_body_size;
			cmd.Parameters["fc_max_chunk_size"].Value = data.fc_max_chunk_size;
			cmd.Parameters["fc_max_block_size"].Value = data.fc_max_block_size;
			cmd.Parameters["fc_max_mem_alloc"].Value = data.fc_max_mem_alloc;
			cmd.Parameters["fc_warn_mem_alloc"].Value = data.fc_warn_mem_alloc;
			cmd.Parameters["server_id"].Value = data.server_id;

			cmd.ExecuteNonQuery();
		}
		#endregion Update Methods
		
		#region Get List Methods
		/// <summary>
		/// Returns every server row, in whatever order the database yields them; an empty table
		/// gives an empty array. The reader is closed even if a cast throws.
		/// </summary>
		public DallaDexServersData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "DallaDex_Servers.server_id, "
				+ "DallaDex_Servers.server_group_id, "
				+ "DallaDex_Servers.core_procs, "
				+ "DallaDex_Servers.core_timeout, "
				+ "DallaDex_Servers.rtp_min_port, "
				+ "DallaDex_Servers.rtp_max_port, "
				+ "DallaDex_Servers.rtsp_max_header_size, "
				+ "DallaDex_Servers.rtsp_max_body_size, "
				+ "DallaDex_Servers.fc_max_chunk_size, "
				+ "DallaDex_Servers.fc_max_block_size, "
				+ "DallaDex_Servers.fc_max_mem_alloc, "
				+ "DallaDex_Servers.fc_warn_mem_alloc "				
				+ "FROM DallaDex_Servers";
			
			// ExecuteReader runs before the try, so if it throws there is no reader to close.
			OleDbDataReader reader = cmd.ExecuteReader();
			ArrayList arr = new ArrayList();
			try
			{
			while (reader.Read())
			{
				// GetListDataItem reads the reader's current row, so it may only be called after
				// Read has returned true.
				DallaDexServersData data = GetListDataItem(reader);
				arr.Add(data);
			}
			
			}
			finally
			{
				reader.Close();
			}
			
			// Copies the untyped ArrayList into a typed array so callers get
			// DallaDexServersData[].
			DallaDexServersData[] list = new DallaDexServersData[arr.Count];
			for (int i = 0; i < arr.Count;i++)
				list[i] = (DallaDexServersData)arr[i];
			
			return list;
		}

		/// <summary>
		/// Builds one object from the current row by ordinal, using direct unboxing casts. Each
		/// cast needs the exact boxed type. A NULL in any column throws InvalidCastException,
		/// because DBNull cannot be unboxed; unlike the group lookup, this method does no NULL
		/// mapping.
		/// </summary>
		protected DallaDexServersData GetListDataItem(OleDbDataReader reader)
		{
			DallaDexServersData data = new DallaDexServersData();
			
			// Ordinals 0 through 11 follow the SELECT column order in GetList; reordering either
			// side assigns the wrong fields or fails the casts.
			data.server_id = (int)reader.GetValue(0);
			data.server_group_id = (int)reader.GetValue(1);
			data.core_procs = (byte)reader.GetValue(2);
			data.core_timeout = (short)reader.GetValue(3);
			data.rtp_min_port = (int)reader.GetValue(4);
			data.rtp_max_port = (int)reader.GetValue(5);
			data.rtsp_max_header_size = (short)reader.GetValue(6);
			data.rtsp_max_body_size = (short)reader.GetValue(7);
			data.fc_max_chunk_size = (int)reader.GetValue(8);
			data.fc_max_block_size = (int)reader.GetValue(9);
			data.fc_max_mem_alloc = (short)reader.GetValue(10);
			data.fc_warn_mem_alloc = (short)reader.GetValue(11);
						
			return data;
		}
		#endregion Get List Methods
		
		#region Get By '@' Retrieval Methods
		/// <summary>
		/// Same mapping as GetListDataItem, used by Get for a single row; both rely on the same
		/// column order.
		/// </summary>
		protected DallaDexServersData GetDataItem(OleDbDataReader reader)
		{
			DallaDexServersData data = new DallaDexServersData();
			
			data.server_id = (int)reader.GetValue(0);
			data.server_group_id = (int)reader.GetValue(1);
			data.core_procs = (byte)reader.GetValue(2);
			data.core_timeout = (short)reader.GetValue(3);
			data.rtp_min_port = (int)reader.GetValue(4);
			data.rtp_max_port = (int)reader.GetValue(5);
			data.rtsp_max_header_size = (short)reader.GetValue(6);
			data.rtsp_max_body_size = (short)reader.GetValue(7);
			data.fc_max_chunk_size = (int)reader.GetValue(8);
			data.fc_max_block_size = (int)reader.GetValue(9);
			data.fc_max_mem_alloc = (short)reader.GetValue(10);
			data.fc_warn_mem_alloc = (short)reader.GetValue(11);
						
			return data;
		}
		#endregion Get By '@' Retrieval Methods
		
		//----------------------------------------------------------------
		//          Table: DallaDex_Servers
		//         Method: Get By (Foreign Key) 
		// DB Field Names: server_group_id 
		//Param Var Names: server_group_id_
		//----------------------------------------------------------------
		#region Get By (Foreign Key) server_group_id  
		public DallaDexServersData[] GetListBy__server_group_id(int server_group_id)
		{
			// Returns the servers in one group, or, when given Int32.MinValue, the servers with no
			// group. The result is never null; no matches give an empty array.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// The default text filters on one ? placeholder; the branch below replaces it with the
			// IS NULL form when ungrouped servers are requested.
			cmd.CommandText = "SELECT "
				+ "DallaDex_Servers.server_id, "
				+ "DallaDex_Servers.server_group_id, "
				+ "DallaDex_Servers.core_procs, "
				+ "DallaDex_Servers.core_timeout, "
				+ "DallaDex_Servers.rtp_min_port, "
				+ "DallaDex_Servers.rtp_max_port, "
				+ "DallaDex_Servers.rtsp_max_header_size, "
				+ "DallaDex_Servers.rtsp_max_body_size, "
				+ "DallaDex_Servers.fc_max_chunk_size, "
				+ "DallaDex_Servers.fc_max_block_size, "
				+ "DallaDex_Servers.fc_max_mem_alloc, "
				+ "DallaDex_Servers.fc_warn_mem_alloc "				
				+ "FROM DallaDex_Servers WHERE "
				+ "(DallaDex_Servers.server_group_id = ?)";

			// this method returns all servers not associated
			// with a server group.
			if (Int32.MinValue == server_group_id)
			{
				// The rows selected here have a NULL server_group_id, which is mapped back to
				// Int32.MinValue. An empty result returns an empty array.
				cmd.CommandText = "SELECT "
					+ "DallaDex_Servers.server_id, "
					+ "DallaDex_Servers.server_group_id, "
					+ "DallaDex_Servers.core_procs, "
					+ "DallaDex_Servers.core_timeout, "
					+ "DallaDex_Servers.rtp_min_port, "
					+ "DallaDex_Servers.rtp_max_port, "
					+ "DallaDex_Servers.rtsp_max_header_size, "
					+ "DallaDex_Servers.rtsp_max_body_size, "
					+ "DallaDex_Servers.fc_max_chunk_size, "
					+ "DallaDex_Servers.fc_max_block_size, "
					+ "DallaDex_Servers.fc_max_mem_alloc, "
					+ "DallaDex_Servers.fc_warn_mem_alloc "
					+ "FROM DallaDex_Servers WHERE "
					+ "(DallaDex_Servers.server_group_id is NULL)";
			}
			else
			{
				// Only the placeholder query gets a parameter, since the IS NULL text has no ? to
				// bind.
				cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
				cmd.Parameters["server_group_id"].Value = server_group_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();
			ArrayList arr = new ArrayList();
			
			try
			{
			while (reader.Read())
			{
				// Columns are mapped inline here rather than through GetListDataItem, so that
				// server_group_id can get the IsDBNull check.
				DallaDexServersData data = new DallaDexServersData();
				
				data.server_id = (int)reader.GetValue(0);
				// NULL maps back to Int32.MinValue, so the result carries the same value that
				// selected it. For example, a server with no group comes back with server_group_id
				// -2147483648, and passing that value here again selects the same set.
				data.server_group_id = reader.IsDBNull(1) ? Int32.MinValue : (int)reader.GetValue(1);
				data.core_procs = (byte)reader.GetValue(2);
				data.core_timeout = (short)reader.GetValue(3);
				data.rtp_min_port = (int)reader.GetValue(4);
				data.rtp_max_port = (int)reader.GetValue(5);
				data.rtsp_max_header_size = (short)reader.GetValue(6);
				data.rtsp_max_body_size = (short)reader.GetValue(7);
				data.fc_max_chunk_size = (int)reader.GetValue(8);
				data.fc_max_block_size = (int)reader.GetValue(9);
				data.fc_max_mem_alloc = (short)reader.GetValue(10);
				data.fc_warn_mem_alloc = (short)reader.GetValue(11);
								
				arr.Add(data);
			}
			}
			finally
			{
				// Runs even if a cast above throws, so the reader is released from the shared
				// connection.
				reader.Close();
			}
			
			DallaDexServersData[] list = new DallaDexServersData[arr.Count];
			for (int i = 0; i < arr.Count;i++)
				list[i] = (DallaDexServersData)arr[i];
			
			return list;
		}
		#endregion Get By (Foreign Key) server_group_id  
		//----------------------------------------------------------------
		//     Table: DallaDex_Servers
		//    Method: Get By Primary Key
		//DB Fields: server_id
		//Param Vars: server_id_
		//----------------------------------------------------------------
		#region Get By Primary Key server_id 
		public DallaDexServersData Get(int server_id)
		{
			// Looks up one server by server_id and maps the row through GetDataItem.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// Unqualified column names, in the same order as in GetList, which GetDataItem's
			// ordinals depend on.
			cmd.CommandText = "SELECT "
				+ "server_id, "
				+ "server_group_id, "
				+ "core_procs, "
				+ "core_timeout, "
				+ "rtp_min_port, "
				+ "rtp_max_port, "
				+ "rtsp_max_header_size, "
				+ "rtsp_max_body_size, "
				+ "fc_max_chunk_size, "
				+ "fc_max_block_size, "
				+ "fc_max_mem_alloc, "
				+ "fc_warn_mem_alloc "				
				+ "FROM DallaDex_Servers WHERE "
				+ "(server_id=?)";

			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			cmd.Parameters["server_id"].Value = server_id;

			OleDbDataReader reader = cmd.ExecuteReader();
			// When no row matches, null is returned.
			DallaDexServersData data = null;
			try
			{
				// Only the first row is read; if more than one row matched, the others would be
				// ignored.
				if (reader.Read())
					data = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			
			return data;
		}
		#endregion Get By Primary Key server_id 

		#region Delete Methods
		// Delete that takes a single primary key
		public void Delete(int server_id)
		{
			// Removes the row with the given server_id. A missing row deletes nothing and raises
			// no error, since the count is ignored.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "DELETE FROM DallaDex_Servers WHERE (server_id=?)";

			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			
			cmd.Parameters["server_id"].Value = server_id;

			cmd.ExecuteNonQuery();
		}
		#endregion Delete Methods
	}
}
