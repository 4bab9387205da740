/*
 * Reads and writes Server_Groups rows through OleDb, building one parameterized command per call.
 * Each command runs on the connection given at construction and, when a transaction was given, is
 * enlisted in it, so opening the connection and committing belong to the caller. The list queries
 * join Providers to return a provider name, while Get returns the raw provider_id. int.MinValue
 * stands for a NULL key and a null hostname becomes DBNull. Readers are closed once rows are
 * copied out.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// An instance keeps one connection and an optional transaction for its lifetime; methods share
	/// no other state.
	/// </summary>
	public class ServerGroups
	{
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;
		public ServerGroups( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// The connection is taken from the transaction so that every command and its transaction
		/// sit on the same connection.
		/// </summary>
		public ServerGroups( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Returns the id of the first row the reader yields for this name; if no row matches,
		/// reading column 0 throws and server_group_id is never assigned.
		/// </summary>
		public void GetPrimaryKey( string name, out int server_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT server_group_id FROM Server_Groups WHERE (name=?)";

			// OleDb binds ? placeholders by position, not by name, so parameters must be added in
			// placeholder order; the names only serve the indexer lookups below.
			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters["name"].Value = name;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				server_group_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		public void Add( ServerGroupsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// server_group_id is not in the column list and nothing is returned, so a caller that
			// needs the new id can look it up by name with GetPrimaryKey.
			cmd.CommandText = "INSERT INTO Server_Groups(name,enabled,provider_id,hostname) VALUES (?,?,?,?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "enabled", OleDbType.Boolean, 1, "enabled" );
			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters.Add( "hostname", OleDbType.VarWChar, 256, "hostname" );

			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["enabled"].Value = data.enabled;
			cmd.Parameters["provider_id"].Value = data.provider_id;
			// A null hostname is stored as NULL, and the readers turn a NULL hostname back into
			// null.
			if ( data.hostname == null )
				cmd.Parameters["hostname"].Value = DBNull.Value;
			else
				cmd.Parameters["hostname"].Value = data.hostname;

			cmd.ExecuteNonQuery();
		}
		public void Update( ServerGroupsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "UPDATE Server_Groups SET name=?,enabled=?,provider_id=?,hostname=? WHERE (server_group_id=?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "enabled", OleDbType.Boolean, 1, "enabled" );
			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters.Add( "hostname", OleDbType.VarWChar, 256, "hostname" );
			// Added last because the WHERE placeholder follows the four SET placeholders.
			cmd.Parameters.Add( "server_group_id", OleDbType.Integer, 4, "server_group_id" );

			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["enabled"].Value = data.enabled;
			cmd.Parameters["provider_id"].Value = data.provider_id;
			if ( data.hostname == null )
				cmd.Parameters["hostname"].Value = DBNull.Value;
			else
				cmd.Parameters["hostname"].Value = data.hostname;
			// int.MinValue is sent as NULL, and under SQL comparison rules server_group_id=NULL
			// matches no row, so the update then changes nothing.
			if ( data.server_group_id == int.MinValue )
				cmd.Parameters["server_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_group_id"].Value = data.server_group_id;

			cmd.ExecuteNonQuery();
		}
		public ServerGroupsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// The LEFT OUTER JOIN keeps groups whose provider_id is NULL or has no Providers row;
			// for those, provider_name comes back NULL.
			cmd.CommandText = "SELECT Server_Groups.server_group_id, Server_Groups.name, Server_Groups.enabled, Providers.name as provider_name, Server_Groups.hostname FROM Server_Groups LEFT OUTER JOIN Providers ON Server_Groups.provider_id=Providers.provider_id ";

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			ServerGroupsData data;

			while ( reader.Read() )
			{
				data = GetListDataItem(reader);
				resList.Add( data );
			}

			// An empty result gives a zero-length array, never null.
			ServerGroupsData[] retVal = new ServerGroupsData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (ServerGroupsData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Maps the joined list query's five columns by position; column 3 is the provider name,
		/// and a NULL there or in hostname becomes null.
		/// </summary>
		protected ServerGroupsData GetListDataItem(OleDbDataReader reader)
		{
			ServerGroupsData data = new ServerGroupsData();
			data.server_group_id = (int)reader.GetValue(0);
			data.name = (string)reader.GetValue(1);
			data.enabled = (bool)reader.GetValue(2);
			if ( reader.IsDBNull( 3 ) ) 
				data.provider_name = null;
			else
				data.provider_name = (string)reader.GetValue(3);
			if ( reader.IsDBNull( 4 ) ) 
				data.hostname = null;
			else
				data.hostname = (string)reader.GetValue(4);
			return data;
		}
		/// <summary>
		/// Maps Get's SELECT by position; column 3 is provider_id, unboxed directly, so a NULL
		/// provider_id makes the cast throw.
		/// </summary>
		protected ServerGroupsData GetDataItem(OleDbDataReader reader)
		{
			ServerGroupsData data = new ServerGroupsData();
			data.server_group_id = (int)reader.GetValue(0);
			data.name = (string)reader.GetValue(1);
			data.enabled = (bool)reader.GetValue(2);
			data.provider_id = (int)reader.GetValue(3);
			if ( reader.IsDBNull( 4 ) ) 
				data.hostname = null;
			else
				data.hostname = (string)reader.GetValue(4);
			return data;
		}
		public ServerGroupsData[] GetListBy__provider_id(int provider_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT Server_Groups.server_group_id, Server_Groups.name, Server_Groups.enabled, Providers.name as provider_name, Server_Groups.hostname FROM Server_Groups LEFT OUTER JOIN Providers ON Server_Groups.provider_id=Providers.provider_id " + " WHERE (Server_Groups.provider_id = ?)";
			// With int.MinValue the text is replaced by an IS NULL filter, because provider_id =
			// NULL would match nothing; that text has no placeholder, so no parameter is added.
			if ( provider_id == int.MinValue )
				cmd.CommandText = "SELECT Server_Groups.server_group_id, Server_Groups.name, Server_Groups.enabled, Providers.name as provider_name, Server_Groups.hostname FROM Server_Groups LEFT OUTER JOIN Providers ON Server_Groups.provider_id=Providers.provider_id " + " WHERE (Server_Groups.provider_id is NULL)";
			else
			{
				cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
				cmd.Parameters["provider_id"].Value = provider_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			ServerGroupsData data;

			while ( reader.Read() )
			{
				// Same mapping as GetListDataItem, written out inline.
				data = new ServerGroupsData();
				data.server_group_id = (int)reader.GetValue(0);
				data.name = (string)reader.GetValue(1);
				data.enabled = (bool)reader.GetValue(2);
				if ( reader.IsDBNull( 3 ) ) 
					data.provider_name = null;
				else
					data.provider_name = (string)reader.GetValue(3);
				if ( reader.IsDBNull( 4 ) ) 
					data.hostname = null;
				else
					data.hostname = (string)reader.GetValue(4);
				resList.Add( data );
			}

			ServerGroupsData[] retVal = new ServerGroupsData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (ServerGroupsData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Reads the first matching row; with no match, GetDataItem reads a reader that has no
		/// current row and throws, and the exception leaves after the finally block closes the
		/// reader.
		/// </summary>
		public ServerGroupsData Get( int server_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT server_group_id, name, enabled, provider_id, hostname FROM Server_Groups WHERE (server_group_id=?)";

			cmd.Parameters.Add( "server_group_id", OleDbType.Integer, 4, "server_group_id" );
			if (server_group_id == int.MinValue)
				cmd.Parameters["server_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_group_id"].Value = server_group_id;

			OleDbDataReader reader = cmd.ExecuteReader();

			ServerGroupsData data;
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
		public void Delete( int server_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM Server_Groups WHERE (server_group_id=?)";

			cmd.Parameters.Add( "server_group_id", OleDbType.Integer, 4, "server_group_id" );
			if (server_group_id == int.MinValue)
				cmd.Parameters["server_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_group_id"].Value = server_group_id;

			cmd.ExecuteNonQuery();
		}

	}
}
