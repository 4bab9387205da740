/*
 * Keeps Protocol_Ports rows, each addressed by the pair of server_id and protocol. Add, Update,
 * Get and Delete all locate a row by that pair, binding the parameters in the order the
 * placeholders appear in the text. GetListBy__server_id filters by server and treats
 * Int32.MinValue as a request for rows whose server_id is NULL, mapping such NULLs back to
 * Int32.MinValue when it reads them. All other reads cast each column directly, so they expect no
 * NULLs.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using System.Security;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// One row: a server, a protocol name and a port. server_id holds Int32.MinValue when
	/// GetListBy__server_id reads it from a NULL column.
	/// </summary>
	public class ProtocolPortsData
	{
		public int server_id;																	  
		public string protocol;																	  
		public int port;																	  
		
		public ProtocolPortsData()
		{
		}
	}

	/// <summary>
	/// Data access for Protocol_Ports, the port each server uses per protocol. It follows the same
	/// connection and transaction rules as DallaDexServers.
	/// </summary>
	public class ProtocolPorts 
	{
		//################################################################
		//#####  Start Class Construction Code ###########################
		//################################################################

		#region Class Construction Code
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null unless the instance was built from a transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		public ProtocolPorts(OleDbConnection conn)
		{
			// save database connection 
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Takes the connection from the transaction; passing null throws NullReferenceException.
		/// </summary>
		public ProtocolPorts(OleDbTransaction trans) : this(trans.Connection)
		{
			// save database transaction 
			m_mgmtTransaction = trans;
		}
		#endregion Class Construction 
	
		//################################################################
		//#####  Start CRUD Code #########################################
		//################################################################

		#region Create Methods
		public void Add(ProtocolPortsData data) 
		{
			// Inserts one server and protocol pair with its port; values are bound as given, with
			// no sentinel mapping.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "INSERT INTO "
				+ "Protocol_Ports("
				+ "server_id,"
				+ "protocol,"
				+ "port) "				
				+ "VALUES (?,?,?)";

			// The order here must match the three placeholders in VALUES, since OLE DB binds by
			// position.
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			// protocol is bound as a variable-length Unicode string with size 10.
			cmd.Parameters.Add("protocol", OleDbType.VarWChar, 10, "protocol");
			cmd.Parameters.Add("port", OleDbType.Integer, 4, "port");

			cmd.Parameters["server_id"].Value = data.server_id;
			cmd.Parameters["protocol"].Value = data.protocol;
			cmd.Parameters["port"].Value = data.port;

			cmd.ExecuteNonQuery();
		}
		#endregion Create Methods
		
		#region Update Methods
		/// <summary>
		/// Only the port can change. Moving a port to another server or protocol needs Delete
		/// followed by Add, because both key columns are in the WHERE clause.
		/// </summary>
		public void Update(ProtocolPortsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "UPDATE "
				+ "Protocol_Ports "
				+ "SET "
				+ "port=? "				
				+ "WHERE "
				+ "(server_id=? AND protocol=?)";

			// port is added first because its placeholder comes before the two key placeholders in
			// the text.
			cmd.Parameters.Add("port", OleDbType.Integer, 4, "port");
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			cmd.Parameters.Add("protocol", OleDbType.VarWChar, 10, "protocol");

			cmd.Parameters["port"].Value = data.port;
			cmd.Parameters["server_id"].Value = data.server_id;
			cmd.Parameters["protocol"].Value = data.protocol;

			cmd.ExecuteNonQuery();
		}
		#endregion Update Methods
		
		#region Get List Methods
		/// <summary>
		/// Returns every row as a typed array, which is empty when the table is empty.
		/// </summary>
		public ProtocolPortsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "Protocol_Ports.server_id, "
				+ "Protocol_Ports.protocol, "
				+ "Protocol_Ports.port "				
				+ "FROM Protocol_Ports";
			
			// The reader is opened outside any try block and is closed only after the copy loop
			// has finished.
			OleDbDataReader reader = cmd.ExecuteReader();
			ArrayList arr = new ArrayList();
						
			while (reader.Read())
			{
				ProtocolPortsData data = GetListDataItem(reader);
				arr.Add(data);
			}
			
			ProtocolPortsData[] list = new ProtocolPortsData[arr.Count];
			for (int i = 0; i < arr.Count;i++)
				list[i] = (ProtocolPortsData)arr[i];
			
			reader.Close();
			
			return list;
		}

		/// <summary>
		/// Direct casts: a NULL server_id would fail the (int) unboxing with InvalidCastException;
		/// only GetListBy__server_id checks for NULL.
		/// </summary>
		protected ProtocolPortsData GetListDataItem(OleDbDataReader reader)
		{
			ProtocolPortsData data = new ProtocolPortsData();
			
			data.server_id = (int)reader.GetValue(0);
			data.protocol = (string)reader.GetValue(1);
			data.port = (int)reader.GetValue(2);
						
			return data;
		}
		#endregion Get List Methods
		
		#region Get By '@' Retrieval Methods
		/// <summary>
		/// Same three-column mapping as GetListDataItem, used by Get.
		/// </summary>
		protected ProtocolPortsData GetDataItem(OleDbDataReader reader)
		{
			ProtocolPortsData data = new ProtocolPortsData();
			
			data.server_id = (int)reader.GetValue(0);
			data.protocol = (string)reader.GetValue(1);
			data.port = (int)reader.GetValue(2);
						
			return data;
		}
		#endregion Get By '@' Retrieval Methods
		
		//----------------------------------------------------------------
		//          Table: Protocol_Ports
		//         Method: Get By (Foreign Key) 
		// DB Field Names: server_id 
		//Param Var Names: server_id_
		//----------------------------------------------------------------
		#region Get By (Foreign Key) server_id  
		public ProtocolPortsData[] GetListBy__server_id(int server_id)
		{
			// Returns the ports of one server, or, when given Int32.MinValue, the rows whose
			// server_id is NULL.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "Protocol_Ports.server_id, "
				+ "Protocol_Ports.protocol, "
				+ "Protocol_Ports.port "				
				+ "FROM Protocol_Ports WHERE "
				+ "(Protocol_Ports.server_id = ?)";

			// this method returns all ports not associated
			// with a server.
			if (Int32.MinValue == server_id)
			{
				// When server_id is Int32.MinValue, ports with a NULL server are selected. Such
				// rows are returned with server_id set to Int32.MinValue.
				cmd.CommandText = "SELECT "
					+ "Protocol_Ports.server_id, "
					+ "Protocol_Ports.protocol, "
					+ "Protocol_Ports.port "
					+ "FROM Protocol_Ports WHERE "
					+ "(Protocol_Ports.server_id is NULL)";
			}
			else
			{
				// Only the filtered query has a placeholder, so only it gets a parameter.
				cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
				cmd.Parameters["server_id"].Value = server_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();
			ArrayList arr = new ArrayList();
			
			while (reader.Read())
			{
				ProtocolPortsData data = new ProtocolPortsData();
				
				// For example, a NULL server_id becomes -2147483648, the same value that selects
				// these rows, so the result can be passed back into this method.
				data.server_id = reader.IsDBNull(0) ? Int32.MinValue : (int)reader.GetValue(0);
				data.protocol = (string)reader.GetValue(1);
				data.port = (int)reader.GetValue(2);
								
				arr.Add(data);
			}
			
			ProtocolPortsData[] list = new ProtocolPortsData[arr.Count];
			for (int i = 0; i < arr.Count;i++)
				list[i] = (ProtocolPortsData)arr[i];

			reader.Close();
			
			return list;
		}
		#endregion Get By (Foreign Key) server_id  
		//----------------------------------------------------------------
		//     Table: Protocol_Ports
		//    Method: Get By Primary Key
		//DB Fields: server_id, protocol
		//Param Vars: server_id_, protocol_
		//----------------------------------------------------------------
		#region Get By Primary Key server_id  protocol 
		public ProtocolPortsData Get(int server_id, string protocol)
		{
			// Looks up one port by the composite key of server_id and protocol.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "server_id, "
				+ "protocol, "
				+ "port "				
				+ "FROM Protocol_Ports WHERE "
				+ "(server_id=? AND protocol=?)";

			// server_id first, then protocol, matching the order in the WHERE text.
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			cmd.Parameters.Add("protocol", OleDbType.VarWChar, 10, "protocol");
			cmd.Parameters["server_id"].Value = server_id;
			cmd.Parameters["protocol"].Value = protocol;

			OleDbDataReader reader = cmd.ExecuteReader();
			// A missing row causes a throw rather than a null return.
			reader.Read();
						
			ProtocolPortsData data;
			try
			{
				// With no current row, GetDataItem throws; the catch closes the reader, and the
				// bare throw rethrows the exception with its original stack trace.
				data = GetDataItem(reader);
			}
			catch
			{
				reader.Close();
				throw;
			}
			
			reader.Close();
			
			return data;
		}
		#endregion Get By Primary Key server_id  protocol 

		#region Delete Methods
		// Delete that takes the composite primary key
		public void Delete(int server_id, string protocol)
		{
			// Removes the row for the given pair; a pair that does not exist deletes nothing and
			// raises no error.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "DELETE FROM Protocol_Ports WHERE (server_id=? AND protocol=?)";

			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id");
			cmd.Parameters.Add("protocol", OleDbType.VarWChar, 10, "protocol");
			
			cmd.Parameters["server_id"].Value = server_id;
			cmd.Parameters["protocol"].Value = protocol;

			cmd.ExecuteNonQuery();
		}
		#endregion Delete Methods
	}
}
