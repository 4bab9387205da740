/*
 * Reads and writes Servers rows through OleDb, one parameterized command per call, each bound to
 * the connection and optional transaction given at construction. Add and Update turn ServersData
 * fields into positional parameters; GetList, GetListBy__server_id and Get turn result rows back
 * into ServersData by column index. Nullable columns follow a sentinel convention both ways: null
 * strings and short.MinValue sizes become DBNull on write, and NULL becomes null or short.MinValue
 * on read, so a row survives a Get then Update round trip unchanged. int.MinValue stands for a
 * NULL server_id.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// One Servers row as public fields; lic_file, the three cert fields and the two http sizes are
	/// the columns the data access code treats as nullable.
	/// </summary>
	public class ServersData
	{
		public int server_id;
		public string name;
		public bool enabled;
		public string hostname;
		public string version;
		public string root_path;
		public string lic_file;
		public byte num_threads;
		public int subagent_port;
		public short max_conn;
		public string cert_password;
		public string cert_filename;
		public string cert_key_filename;
		/// <summary>
		/// short.MinValue here means the column is NULL; the readers set it for a NULL and Add and
		/// Update write it back as NULL.
		/// </summary>
		public short http_max_header_size;
		public short http_max_body_size;

	}
	/// <summary>
	/// Data access for the Servers table; an instance shares nothing between calls beyond its
	/// connection and transaction.
	/// </summary>
	public class Servers
	{
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;
		public Servers( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// Takes the connection from the transaction so command and transaction always sit on the
		/// same connection.
		/// </summary>
		public Servers( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Returns the server_id of the first row the reader yields for this name; with no match,
		/// reading column 0 throws and server_id is never assigned.
		/// </summary>
		public void GetPrimaryKey( string name, out int server_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT server_id FROM Servers WHERE (name=?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters["name"].Value = name;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				server_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		public void Add( ServersData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Fourteen placeholders bound by position, so the Parameters.Add calls below must keep
			// this exact column order; server_id is not inserted.
			cmd.CommandText = "INSERT INTO Servers(name,enabled,hostname,version,root_path,lic_file,num_threads,subagent_port,max_conn,cert_password,cert_filename,cert_key_filename,http_max_header_size,http_max_body_size) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "enabled", OleDbType.Boolean, 1, "enabled" );
			cmd.Parameters.Add( "hostname", OleDbType.VarWChar, 256, "hostname" );
			cmd.Parameters.Add( "version", OleDbType.VarWChar, 16, "version" );
			cmd.Parameters.Add( "root_path", OleDbType.VarWChar, 512, "root_path" );
			cmd.Parameters.Add( "lic_file", OleDbType.VarWChar, 512, "lic_file" );
			cmd.Parameters.Add( "num_threads", OleDbType.UnsignedTinyInt, 1, "num_threads" );
			cmd.Parameters.Add( "subagent_port", OleDbType.Integer, 4, "subagent_port" );
			cmd.Parameters.Add( "max_conn", OleDbType.SmallInt, 2, "max_conn" );
			cmd.Parameters.Add( "cert_password", OleDbType.VarWChar, 128, "cert_password" );
			cmd.Parameters.Add( "cert_filename", OleDbType.VarWChar, 512, "cert_filename" );
			cmd.Parameters.Add( "cert_key_filename", OleDbType.VarWChar, 512, "cert_key_filename" );
			cmd.Parameters.Add( "http_max_header_size", OleDbType.SmallInt, 2, "http_max_header_size" );
			cmd.Parameters.Add( "http_max_body_size", OleDbType.SmallInt, 2, "http_max_body_size" );

			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["enabled"].Value = data.enabled;
			// hostname, version and root_path get no DBNull mapping, and the readers unbox those
			// columns directly, so a NULL stored in any of them makes later reads throw.
			cmd.Parameters["hostname"].Value = data.hostname;
			cmd.Parameters["version"].Value = data.version;
			cmd.Parameters["root_path"].Value = data.root_path;
			if ( data.lic_file == null )
				cmd.Parameters["lic_file"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_file"].Value = data.lic_file;
			// Sent as UnsignedTinyInt, so num_threads holds 0 to 255, matching the byte field.
			cmd.Parameters["num_threads"].Value = data.num_threads;
			cmd.Parameters["subagent_port"].Value = data.subagent_port;
			cmd.Parameters["max_conn"].Value = data.max_conn;
			if ( data.cert_password == null )
				cmd.Parameters["cert_password"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_password"].Value = data.cert_password;
			if ( data.cert_filename == null )
				cmd.Parameters["cert_filename"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_filename"].Value = data.cert_filename;
			if ( data.cert_key_filename == null )
				cmd.Parameters["cert_key_filename"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_key_filename"].Value = data.cert_key_filename;
			// short.MinValue (-32768) is written as NULL, so a real size of -32768 cannot be
			// stored; a row read with a NULL size carries -32768 back here and stays NULL.
			if ( data.http_max_header_size == short.MinValue )
				cmd.Parameters["http_max_header_size"].Value = DBNull.Value;
			else
				cmd.Parameters["http_max_header_size"].Value = data.http_max_header_size;
			if ( data.http_max_body_size == short.MinValue )
				cmd.Parameters["http_max_body_size"].Value = DBNull.Value;
			else
				cmd.Parameters["http_max_body_size"].Value = data.http_max_body_size;

			cmd.ExecuteNonQuery();
		}
		public void Update( ServersData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Same fourteen columns in the same order as Add, followed by the key in the WHERE
			// clause.
			cmd.CommandText = "UPDATE Servers SET name=?,enabled=?,hostname=?,version=?,root_path=?,lic_file=?,num_threads=?,subagent_port=?,max_conn=?,cert_password=?,cert_filename=?,cert_key_filename=?,http_max_header_size=?,http_max_body_size=? WHERE (server_id=?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "enabled", OleDbType.Boolean, 1, "enabled" );
			cmd.Parameters.Add( "hostname", OleDbType.VarWChar, 256, "hostname" );
			cmd.Parameters.Add( "version", OleDbType.VarWChar, 16, "version" );
			cmd.Parameters.Add( "root_path", OleDbType.VarWChar, 512, "root_path" );
			cmd.Parameters.Add( "lic_file", OleDbType.VarWChar, 512, "lic_file" );
			cmd.Parameters.Add( "num_threads", OleDbType.UnsignedTinyInt, 1, "num_threads" );
			cmd.Parameters.Add( "subagent_port", OleDbType.Integer, 4, "subagent_port" );
			cmd.Parameters.Add( "max_conn", OleDbType.SmallInt, 2, "max_conn" );
			cmd.Parameters.Add( "cert_password", OleDbType.VarWChar, 128, "cert_password" );
			cmd.Parameters.Add( "cert_filename", OleDbType.VarWChar, 512, "cert_filename" );
			cmd.Parameters.Add( "cert_key_filename", OleDbType.VarWChar, 512, "cert_key_filename" );
			cmd.Parameters.Add( "http_max_header_size", OleDbType.SmallInt, 2, "http_max_header_size" );
			cmd.Parameters.Add( "http_max_body_size", OleDbType.SmallInt, 2, "http_max_body_size" );
			// Added fifteenth to match the WHERE placeholder that follows the fourteen SET
			// placeholders.
			cmd.Parameters.Add( "server_id", OleDbType.Integer, 4, "server_id" );

			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["enabled"].Value = data.enabled;
			cmd.Parameters["hostname"].Value = data.hostname;
			cmd.Parameters["version"].Value = data.version;
			cmd.Parameters["root_path"].Value = data.root_path;
			if ( data.lic_file == null )
				cmd.Parameters["lic_file"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_file"].Value = data.lic_file;
			cmd.Parameters["num_threads"].Value = data.num_threads;
			cmd.Parameters["subagent_port"].Value = data.subagent_port;
			cmd.Parameters["max_conn"].Value = data.max_conn;
			if ( data.cert_password == null )
				cmd.Parameters["cert_password"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_password"].Value = data.cert_password;
			if ( data.cert_filename == null )
				cmd.Parameters["cert_filename"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_filename"].Value = data.cert_filename;
			if ( data.cert_key_filename == null )
				cmd.Parameters["cert_key_filename"].Value = DBNull.Value;
			else
				cmd.Parameters["cert_key_filename"].Value = data.cert_key_filename;
			if ( data.http_max_header_size == short.MinValue )
				cmd.Parameters["http_max_header_size"].Value = DBNull.Value;
			else
				cmd.Parameters["http_max_header_size"].Value = data.http_max_header_size;
			if ( data.http_max_body_size == short.MinValue )
				cmd.Parameters["http_max_body_size"].Value = DBNull.Value;
			else
				cmd.Parameters["http_max_body_size"].Value = data.http_max_body_size;
			// int.MinValue is sent as NULL; server_id=NULL matches no row, so the update changes
			// nothing.
			if ( data.server_id == int.MinValue )
				cmd.Parameters["server_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_id"].Value = data.server_id;

			cmd.ExecuteNonQuery();
		}
		public ServersData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Selects every column in the order GetListDataItem reads them, with no filter and no
			// ORDER BY, so row order is up to the provider.
			cmd.CommandText = "SELECT Servers.server_id, Servers.name, Servers.enabled, Servers.hostname, Servers.version, Servers.root_path, Servers.lic_file, Servers.num_threads, Servers.subagent_port, Servers.max_conn, Servers.cert_password, Servers.cert_filename, Servers.cert_key_filename, Servers.http_max_header_size, Servers.http_max_body_size FROM Servers";

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			ServersData data;

			while ( reader.Read() )
			{
				data = GetListDataItem(reader);
				resList.Add( data );
			}

			// An empty table gives a zero-length array, never null.
			ServersData[] retVal = new ServersData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (ServersData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Maps columns 0 to 14 by position, so the SELECT column order must not change without
		/// this method changing too.
		/// </summary>
		protected ServersData GetListDataItem(OleDbDataReader reader)
		{
			ServersData data = new ServersData();
			data.server_id = (int)reader.GetValue(0);
			data.name = (string)reader.GetValue(1);
			data.enabled = (bool)reader.GetValue(2);
			data.hostname = (string)reader.GetValue(3);
			data.version = (string)reader.GetValue(4);
			data.root_path = (string)reader.GetValue(5);
			if ( reader.IsDBNull( 6 ) ) 
				data.lic_file = null;
			else
				data.lic_file = (string)reader.GetValue(6);
			// Unboxing casts need the exact boxed type: column 7 must arrive as Byte, column 9 as
			// Int16 and column 8 as Int32, or the cast throws.
			data.num_threads = (byte)reader.GetValue(7);
			data.subagent_port = (int)reader.GetValue(8);
			data.max_conn = (short)reader.GetValue(9);
			if ( reader.IsDBNull( 10 ) ) 
				data.cert_password = null;
			else
				data.cert_password = (string)reader.GetValue(10);
			if ( reader.IsDBNull( 11 ) ) 
				data.cert_filename = null;
			else
				data.cert_filename = (string)reader.GetValue(11);
			if ( reader.IsDBNull( 12 ) ) 
				data.cert_key_filename = null;
			else
				data.cert_key_filename = (string)reader.GetValue(12);
			// A NULL size becomes short.MinValue rather than 0, which keeps a missing limit apart
			// from a limit of zero.
			if ( reader.IsDBNull( 13 ) ) 
				data.http_max_header_size = short.MinValue;
			else
				data.http_max_header_size = (short)reader.GetValue(13);
			if ( reader.IsDBNull( 14 ) ) 
				data.http_max_body_size = short.MinValue;
			else
				data.http_max_body_size = (short)reader.GetValue(14);
			return data;
		}
		/// <summary>
		/// Maps the fifteen columns of Get's SELECT by position with the same rules as
		/// GetListDataItem.
		/// </summary>
		protected ServersData GetDataItem(OleDbDataReader reader)
		{
			ServersData data = new ServersData();
			data.server_id = (int)reader.GetValue(0);
			data.name = (string)reader.GetValue(1);
			data.enabled = (bool)reader.GetValue(2);
			data.hostname = (string)reader.GetValue(3);
			data.version = (string)reader.GetValue(4);
			data.root_path = (string)reader.GetValue(5);
			if ( reader.IsDBNull( 6 ) ) 
				data.lic_file = null;
			else
				data.lic_file = (string)reader.GetValue(6);
			data.num_threads = (byte)reader.GetValue(7);
			data.subagent_port = (int)reader.GetValue(8);
			data.max_conn = (short)reader.GetValue(9);
			if ( reader.IsDBNull( 10 ) ) 
				data.cert_password = null;
			else
				data.cert_password = (string)reader.GetValue(10);
			if ( reader.IsDBNull( 11 ) ) 
				data.cert_filename = null;
			else
				data.cert_filename = (string)reader.GetValue(11);
			if ( reader.IsDBNull( 12 ) ) 
				data.cert_key_filename = null;
			else
				data.cert_key_filename = (string)reader.GetValue(12);
			if ( reader.IsDBNull( 13 ) ) 
				data.http_max_header_size = short.MinValue;
			else
				data.http_max_header_size = (short)reader.GetValue(13);
			if ( reader.IsDBNull( 14 ) ) 
				data.http_max_body_size = short.MinValue;
			else
				data.http_max_body_size = (short)reader.GetValue(14);
			return data;
		}
		/// <summary>
		/// Unlike Get, returns an array, so no match gives a zero-length array instead of an
		/// exception.
		/// </summary>
		public ServersData[] GetListBy__server_id(int server_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT Servers.server_id, Servers.name, Servers.enabled, Servers.hostname, Servers.version, Servers.root_path, Servers.lic_file, Servers.num_threads, Servers.subagent_port, Servers.max_conn, Servers.cert_password, Servers.cert_filename, Servers.cert_key_filename, Servers.http_max_header_size, Servers.http_max_body_size FROM Servers" + " WHERE (Servers.server_id = ?)";
			// int.MinValue swaps in an IS NULL filter, since server_id = NULL would match nothing;
			// that text has no placeholder, so no parameter is added.
			if ( server_id == int.MinValue )
				cmd.CommandText = "SELECT Servers.server_id, Servers.name, Servers.enabled, Servers.hostname, Servers.version, Servers.root_path, Servers.lic_file, Servers.num_threads, Servers.subagent_port, Servers.max_conn, Servers.cert_password, Servers.cert_filename, Servers.cert_key_filename, Servers.http_max_header_size, Servers.http_max_body_size FROM Servers" + " WHERE (Servers.server_id is NULL)";
			else
			{
				cmd.Parameters.Add( "server_id", OleDbType.Integer, 4, "server_id" );
				cmd.Parameters["server_id"].Value = server_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			ServersData data;

			while ( reader.Read() )
			{
				// Same mapping as GetListDataItem, written out inline.
				data = new ServersData();
				data.server_id = (int)reader.GetValue(0);
				data.name = (string)reader.GetValue(1);
				data.enabled = (bool)reader.GetValue(2);
				data.hostname = (string)reader.GetValue(3);
				data.version = (string)reader.GetValue(4);
				data.root_path = (string)reader.GetValue(5);
				if ( reader.IsDBNull( 6 ) ) 
					data.lic_file = null;
				else
					data.lic_file = (string)reader.GetValue(6);
				data.num_threads = (byte)reader.GetValue(7);
				data.subagent_port = (int)reader.GetValue(8);
				data.max_conn = (short)reader.GetValue(9);
				if ( reader.IsDBNull( 10 ) ) 
					data.cert_password = null;
				else
					data.cert_password = (string)reader.GetValue(10);
				if ( reader.IsDBNull( 11 ) ) 
					data.cert_filename = null;
				else
					data.cert_filename = (string)reader.GetValue(11);
				if ( reader.IsDBNull( 12 ) ) 
					data.cert_key_filename = null;
				else
					data.cert_key_filename = (string)reader.GetValue(12);
				if ( reader.IsDBNull( 13 ) ) 
					data.http_max_header_size = short.MinValue;
				else
					data.http_max_header_size = (short)reader.GetValue(13);
				if ( reader.IsDBNull( 14 ) ) 
					data.http_max_body_size = short.MinValue;
				else
					data.http_max_body_size = (short)reader.GetValue(14);
				resList.Add( data );
			}

			ServersData[] retVal = new ServersData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (ServersData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Reads the first row for this id; with no match, GetDataItem reads a reader with no
		/// current row and throws after the finally block has closed it.
		/// </summary>
		public ServersData Get( int server_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT server_id, name, enabled, hostname, version, root_path, lic_file, num_threads, subagent_port, max_conn, cert_password, cert_filename, cert_key_filename, http_max_header_size, http_max_body_size FROM Servers WHERE (server_id=?)";

			cmd.Parameters.Add( "server_id", OleDbType.Integer, 4, "server_id" );
			// int.MinValue becomes NULL, which matches no row, so Get then throws rather than
			// returning null.
			if (server_id == int.MinValue)
				cmd.Parameters["server_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_id"].Value = server_id;

			OleDbDataReader reader = cmd.ExecuteReader();

			ServersData data;
			try
			{
				reader.Read();

				data = GetDataItem( reader );
			}
			finally
			{
				reader.Close();
			}

			return data;
		}
		/// <summary>
		/// int.MinValue is sent as NULL, which matches no row, so nothing is deleted.
		/// </summary>
		public void Delete( int server_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM Servers WHERE (server_id=?)";

			cmd.Parameters.Add( "server_id", OleDbType.Integer, 4, "server_id" );
			if (server_id == int.MinValue)
				cmd.Parameters["server_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_id"].Value = server_id;

			cmd.ExecuteNonQuery();
		}

	}
}
