/*
 * Reads and writes Pipelines rows with OLE DB commands created per call on the stored connection
 * and, if set, the stored transaction. The two public GetPrimaryKey overloads feed different WHERE
 * text to one protected query, Add and Update share SetParameters, and the three list methods
 * share Select and GetDataItem. In memory a missing owner id is int.MinValue, and it becomes NULL
 * in the database: SetParameters converts it on write and GetDataItem on read. No method opens the
 * connection, so it must already be open.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Data access for the Pipelines table. A pipeline belongs to a provider (type RTSP) or to a
	/// server (type LOG); the other owner id is a database null, held as int.MinValue. Commands
	/// share the caller's connection and, if one was given, its transaction.
	/// </summary>
	public class Pipelines
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Left null by the connection constructor, so commands built from it carry no transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		public Pipelines( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// Taking the connection from trans keeps every command on the connection that owns the
		/// transaction; a null trans throws here.
		/// </summary>
		public Pipelines( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Finds a provider's pipeline of the given type. Read is not checked, so a missing row
		/// throws on GetValue.
		/// </summary>
		public void GetPrimaryKey( string pipeline_type, int provider_id, out int pipeline_id )
		{
			GetPrimaryKey( "SELECT pipeline_id FROM Pipelines WHERE (pipeline_type=?) AND (provider_id=?)", pipeline_type, provider_id, out pipeline_id );
		}
		/// <summary>
		/// Finds a server's pipeline of the given type.
		/// </summary>
		public void GetPrimaryKey( int server_id, string pipeline_type, out int pipeline_id )
		{
			// The swapped argument order is the only thing that tells this overload from the
			// provider one, since both take a string and an int.
			GetPrimaryKey( "SELECT pipeline_id FROM Pipelines WHERE (pipeline_type=?) AND (server_id=?)", pipeline_type, server_id, out pipeline_id );
		}
		/// <summary>
		/// Markers bind by position: pipeline_type first, then owner_id, matching the order of the
		/// two "?" in either command text.
		/// </summary>
		protected void GetPrimaryKey( string commandText, string pipeline_type, int owner_id, out int pipeline_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = commandText;

			cmd.Parameters.Add( "pipeline_type", OleDbType.VarWChar, 10, "pipeline_type" );
			cmd.Parameters.Add( "owner_id", OleDbType.Integer, 4, "owner_id" );
			cmd.Parameters["pipeline_type"].Value = pipeline_type;
			cmd.Parameters["owner_id"].Value = owner_id;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				// With several matching rows, only the first one returned supplies the id.
				reader.Read();
				pipeline_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		public void Add( PipelinesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// pipeline_id is not in the column list, so its value comes from the database; call
			// GetPrimaryKey with the type and owner afterwards to learn it.
			cmd.CommandText = "INSERT INTO Pipelines(pipeline_type,provider_id,server_id) VALUES (?,?,?)";

			SetParameters( cmd, data );

			cmd.ExecuteNonQuery();
		}
		public void Update( PipelinesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "UPDATE Pipelines SET pipeline_type=?,provider_id=?,server_id=? WHERE (pipeline_id=?)";

			SetParameters( cmd, data );
			// Added after SetParameters because its marker is the fourth "?", after the three SET
			// markers.
			cmd.Parameters.Add( "pipeline_id", OleDbType.Integer, 4, "pipeline_id" );
			if ( data.pipeline_id == int.MinValue )
				cmd.Parameters["pipeline_id"].Value = DBNull.Value;
			else
				cmd.Parameters["pipeline_id"].Value = data.pipeline_id;

			cmd.ExecuteNonQuery();
		}
		protected void SetParameters( OleDbCommand cmd, PipelinesData data )
		{
			cmd.Parameters.Add( "pipeline_type", OleDbType.VarWChar, 10, "pipeline_type" );
			cmd.Parameters.Add( "provider_id", OleDbType.Integer, 4, "provider_id" );
			cmd.Parameters.Add( "server_id", OleDbType.Integer, 4, "server_id" );

			cmd.Parameters["pipeline_type"].Value = data.pipeline_type;
			// Example: provider_id 7 and server_id int.MinValue bind as 7 and NULL.
			if ( data.provider_id == int.MinValue )
				cmd.Parameters["provider_id"].Value = DBNull.Value;
			else
				cmd.Parameters["provider_id"].Value = data.provider_id;
			if ( data.server_id == int.MinValue )
				cmd.Parameters["server_id"].Value = DBNull.Value;
			else
				cmd.Parameters["server_id"].Value = data.server_id;
		}
		public PipelinesData[] GetList()
		{
			// int.MinValue tells Select to add no parameter, matching this query's lack of a
			// marker.
			return Select( "SELECT Pipelines.pipeline_id, Pipelines.pipeline_type, Pipelines.provider_id, Pipelines.server_id FROM Pipelines", int.MinValue );
		}
		public PipelinesData[] GetListBy__provider_id( int provider_id )
		{
			// For a missing id (int.MinValue) the query uses "is NULL" and adds no parameter.
			if ( provider_id == int.MinValue )
				return Select( "SELECT Pipelines.pipeline_id, Pipelines.pipeline_type, Pipelines.provider_id, Pipelines.server_id FROM Pipelines WHERE (Pipelines.provider_id is NULL)", int.MinValue );
			return Select( "SELECT Pipelines.pipeline_id, Pipelines.pipeline_type, Pipelines.provider_id, Pipelines.server_id FROM Pipelines WHERE (Pipelines.provider_id = ?)", provider_id );
		}
		public PipelinesData[] GetListBy__server_id( int server_id )
		{
			if ( server_id == int.MinValue )
				return Select( "SELECT Pipelines.pipeline_id, Pipelines.pipeline_type, Pipelines.provider_id, Pipelines.server_id FROM Pipelines WHERE (Pipelines.server_id is NULL)", int.MinValue );
			return Select( "SELECT Pipelines.pipeline_id, Pipelines.pipeline_type, Pipelines.provider_id, Pipelines.server_id FROM Pipelines WHERE (Pipelines.server_id = ?)", server_id );
		}
		/// <summary>
		/// Runs a select with at most one id placeholder (none when id is int.MinValue) and maps
		/// every row.
		/// </summary>
		protected PipelinesData[] Select( string commandText, int id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = commandText;
			// int.MinValue means "no parameter" here, so it can never be bound as a real id; the
			// list methods route it to the "is NULL" text instead.
			if ( id != int.MinValue )
			{
				cmd.Parameters.Add( "id", OleDbType.Integer, 4, "id" );
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			while ( reader.Read() )
				resList.Add( GetDataItem(reader) );

			// Copying into a typed array means no rows give an empty array, not null.
			PipelinesData[] retVal = new PipelinesData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (PipelinesData)resList[i];

			reader.Close();
			return retVal;
		}
		protected PipelinesData GetDataItem(OleDbDataReader reader)
		{
			PipelinesData data = new PipelinesData();
			data.pipeline_id = (int)reader.GetValue(0);
			data.pipeline_type = (string)reader.GetValue(1);
			// Mirrors SetParameters, so a row read here and passed to Update keeps its NULL owner.
			// pipeline_id and pipeline_type are cast directly, and a NULL in either throws.
			if ( reader.IsDBNull( 2 ) )
				data.provider_id = int.MinValue;
			else
				data.provider_id = (int)reader.GetValue(2);
			if ( reader.IsDBNull( 3 ) )
				data.server_id = int.MinValue;
			else
				data.server_id = (int)reader.GetValue(3);
			return data;
		}
		/// <summary>
		/// The pipeline's modules and their detail rows go with it (they cascade).
		/// </summary>
		public void Delete( int pipeline_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM Pipelines WHERE (pipeline_id=?)";

			cmd.Parameters.Add( "pipeline_id", OleDbType.Integer, 4, "pipeline_id" );
			// NULL makes "pipeline_id=NULL", which matches no row, so nothing is deleted.
			if (pipeline_id == int.MinValue)
				cmd.Parameters["pipeline_id"].Value = DBNull.Value;
			else
				cmd.Parameters["pipeline_id"].Value = pipeline_id;

			cmd.ExecuteNonQuery();
		}

	}
}
