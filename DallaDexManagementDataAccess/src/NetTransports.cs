/*
 * Stores pairs of provider id and transport name over the caller's connection, building a new
 * command for each call. Add inserts a pair. Delete removes a pair only when both values match.
 * Update changes the transport name on every row for a provider. GetList and
 * GetListBy__provider_id pass query text to Select, which binds at most one id and maps both
 * columns inline. No value written here is turned into DBNull.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Data access for the Net_Transports table, keyed by provider and transport. Commands share
	/// the caller's connection and, if one was given, its transaction.
	/// </summary>
	public class NetTransports
	{
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;
		public NetTransports( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		public NetTransports( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		public void Add( NetTransportsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "INSERT INTO Net_Transports(provider_id,net_transport) VALUES (?,?)";

			// The parameters are added in the same order as the INSERT column list, because the
			// "?" markers bind by position.
			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters.Add( "net_transport", OleDbType.VarWChar, 10, "net_transport" );
			// Unlike the other tables' classes, an int.MinValue provider_id is not converted to
			// NULL here; it is inserted as that number.
			cmd.Parameters["provider_id"].Value = data.provider_id;
			cmd.Parameters["net_transport"].Value = data.net_transport;

			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// The row holds no column beside its key, so an update rewrites the provider's transport.
		/// </summary>
		public void Update( NetTransportsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Every row of the provider matches, so a provider with several transports ends up
			// with the same name on all of them.
			cmd.CommandText = "UPDATE Net_Transports SET net_transport=? WHERE (provider_id=?)";

			// net_transport is added first because its SET placeholder comes before the WHERE
			// placeholder.
			cmd.Parameters.Add( "net_transport", OleDbType.VarWChar, 10, "net_transport" );
			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters["net_transport"].Value = data.net_transport;
			cmd.Parameters["provider_id"].Value = data.provider_id;

			cmd.ExecuteNonQuery();
		}
		public NetTransportsData[] GetList()
		{
			return Select( "SELECT Net_Transports.provider_id, Net_Transports.net_transport FROM Net_Transports", int.MinValue );
		}
		public NetTransportsData[] GetListBy__provider_id( int provider_id )
		{
			// int.MinValue selects rows whose provider_id is NULL, using "is NULL" because "=
			// NULL" never matches. That query has no placeholder.
			if ( provider_id == int.MinValue )
				return Select( "SELECT Net_Transports.provider_id, Net_Transports.net_transport FROM Net_Transports WHERE (Net_Transports.provider_id is NULL)", int.MinValue );
			return Select( "SELECT Net_Transports.provider_id, Net_Transports.net_transport FROM Net_Transports WHERE (Net_Transports.provider_id = ?)", provider_id );
		}
		protected NetTransportsData[] Select( string commandText, int id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = commandText;
			// Only an id other than int.MinValue gets bound, to the single "?" in the query text.
			if ( id != int.MinValue )
			{
				cmd.Parameters.Add( "id", OleDbType.Integer, 4, "id" );
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			while ( reader.Read() )
			{
				NetTransportsData data = new NetTransportsData();
				// Both columns are cast directly, so a NULL value in either one throws
				// InvalidCastException.
				data.provider_id = (int)reader.GetValue(0);
				data.net_transport = (string)reader.GetValue(1);
				resList.Add( data );
			}

			// Rows are copied from the ArrayList into a typed array. No matching rows gives an
			// empty array.
			NetTransportsData[] retVal = new NetTransportsData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (NetTransportsData)resList[i];

			reader.Close();
			return retVal;
		}
		public void Delete( int provider_id, string net_transport )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Both values are matched because a provider can have more than one transport row.
			cmd.CommandText = "DELETE FROM Net_Transports WHERE (provider_id=?) AND (net_transport=?)";

			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters.Add( "net_transport", OleDbType.VarWChar, 10, "net_transport" );
			cmd.Parameters["provider_id"].Value = provider_id;
			cmd.Parameters["net_transport"].Value = net_transport;

			cmd.ExecuteNonQuery();
		}

	}
}
