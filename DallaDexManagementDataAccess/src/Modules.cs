/*
 * Reads and writes module rows over the caller's OLE DB connection, building a new parameterized
 * command for each call. Add and Update both take their column values from SetParameters, so its
 * parameter order must match the placeholder order in both statements. Update then appends
 * module_id for its WHERE clause. GetList and GetListBy__pipeline_id pass query text to Select,
 * which binds at most one id and maps each row through GetDataItem. library_file is the one column
 * written as DBNull when null and read back as null.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Data access for the Modules table (one row per module of a pipeline, ordered by
	/// sort_order). Commands share the caller's connection and, if one was given, its transaction.
	/// </summary>
	public class Modules
	{
		/// <summary>
		/// m_mgmtTransaction stays null when the connection constructor is used, so commands then
		/// run with no transaction.
		/// </summary>
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;
		public Modules( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// trans.Connection is read before the body runs, so a null trans throws
		/// NullReferenceException here.
		/// </summary>
		public Modules( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// A sort order is unique within its pipeline. Read is not checked, so a missing row
		/// throws on GetValue.
		/// </summary>
		public void GetPrimaryKey( int pipeline_id, short sort_order, out int module_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT module_id FROM Modules WHERE (pipeline_id=?) AND (sort_order=?)";

			// OLE DB binds "?" markers by position, not by name, so pipeline_id must be added
			// before sort_order.
			cmd.Parameters.Add( "pipeline_id", OleDbType.Integer, 4, "pipeline_id" );
			cmd.Parameters.Add( "sort_order", OleDbType.SmallInt, 2, "sort_order" );
			cmd.Parameters["pipeline_id"].Value = pipeline_id;
			cmd.Parameters["sort_order"].Value = sort_order;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				module_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		public void Add( ModulesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// The column list order matches the order in which SetParameters adds its four
			// parameters.
			cmd.CommandText = "INSERT INTO Modules(pipeline_id,module_type,sort_order,library_file) VALUES (?,?,?,?)";

			SetParameters( cmd, data );

			cmd.ExecuteNonQuery();
		}
		public void Update( ModulesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "UPDATE Modules SET pipeline_id=?,module_type=?,sort_order=?,library_file=? WHERE (module_id=?)";

			// SetParameters fills the four SET placeholders, and module_id, added after them,
			// binds the fifth placeholder in WHERE.
			SetParameters( cmd, data );
			cmd.Parameters.Add( "module_id", OleDbType.Integer, 4, "module_id" );
			// int.MinValue marks an unset id and is sent as NULL; "module_id = NULL" matches no
			// row, so nothing is updated.
			if ( data.module_id == int.MinValue )
				cmd.Parameters["module_id"].Value = DBNull.Value;
			else
				cmd.Parameters["module_id"].Value = data.module_id;

			cmd.ExecuteNonQuery();
		}
		protected void SetParameters( OleDbCommand cmd, ModulesData data )
		{
			cmd.Parameters.Add( "pipeline_id", OleDbType.Integer, 4, "pipeline_id" );
			cmd.Parameters.Add( "module_type", OleDbType.VarWChar, 10, "module_type" );
			cmd.Parameters.Add( "sort_order", OleDbType.SmallInt, 2, "sort_order" );
			cmd.Parameters.Add( "library_file", OleDbType.VarWChar, 512, "library_file" );

			// Only library_file gets a null check; the other three values are passed as they are.
			cmd.Parameters["pipeline_id"].Value = data.pipeline_id;
			cmd.Parameters["module_type"].Value = data.module_type;
			cmd.Parameters["sort_order"].Value = data.sort_order;
			if ( data.library_file == null )
				cmd.Parameters["library_file"].Value = DBNull.Value;
			else
				cmd.Parameters["library_file"].Value = data.library_file;
		}
		public ModulesData[] GetList()
		{
			// int.MinValue tells Select to add no parameter. This query has no ORDER BY, so the
			// database chooses the row order.
			return Select( "SELECT Modules.module_id, Modules.pipeline_id, Modules.module_type, Modules.sort_order, Modules.library_file FROM Modules", int.MinValue );
		}
		/// <summary>
		/// The modules come in sort order, the order the pipeline runs them.
		/// </summary>
		public ModulesData[] GetListBy__pipeline_id( int pipeline_id )
		{
			// A separate "is NULL" query is needed because "= NULL" never matches in SQL. That
			// query has no placeholder.
			if ( pipeline_id == int.MinValue )
				return Select( "SELECT Modules.module_id, Modules.pipeline_id, Modules.module_type, Modules.sort_order, Modules.library_file FROM Modules WHERE (Modules.pipeline_id is NULL) ORDER BY Modules.sort_order", int.MinValue );
			return Select( "SELECT Modules.module_id, Modules.pipeline_id, Modules.module_type, Modules.sort_order, Modules.library_file FROM Modules WHERE (Modules.pipeline_id = ?) ORDER BY Modules.sort_order", pipeline_id );
		}
		/// <summary>
		/// Runs a select with at most one id placeholder (none when id is int.MinValue) and maps
		/// every row.
		/// </summary>
		protected ModulesData[] Select( string commandText, int id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = commandText;
			// Because int.MinValue means "no parameter", it can never be bound as a real id
			// through this method.
			if ( id != int.MinValue )
			{
				cmd.Parameters.Add( "id", OleDbType.Integer, 4, "id" );
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			// The row count is unknown until the reader is exhausted, so rows go into an ArrayList
			// first. An empty result gives a zero-length array.
			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			while ( reader.Read() )
				resList.Add( GetDataItem(reader) );

			ModulesData[] retVal = new ModulesData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (ModulesData)resList[i];

			reader.Close();
			return retVal;
		}
		protected ModulesData GetDataItem(OleDbDataReader reader)
		{
			ModulesData data = new ModulesData();
			// Indexes 0 to 4 follow the column order of all three SELECTs. Columns 0 to 3 are cast
			// directly, so a NULL there throws InvalidCastException, and sort_order must come back
			// as a short for its unboxing cast.
			data.module_id = (int)reader.GetValue(0);
			data.pipeline_id = (int)reader.GetValue(1);
			data.module_type = (string)reader.GetValue(2);
			data.sort_order = (short)reader.GetValue(3);
			if ( reader.IsDBNull( 4 ) )
				data.library_file = null;
			else
				data.library_file = (string)reader.GetValue(4);
			return data;
		}
		/// <summary>
		/// The module's detail row (authentication, license, meter or log settings) goes with it.
		/// </summary>
		public void Delete( int module_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM Modules WHERE (module_id=?)";

			cmd.Parameters.Add( "module_id", OleDbType.Integer, 4, "module_id" );
			// A module_id of int.MinValue is sent as NULL and deletes no row.
			if (module_id == int.MinValue)
				cmd.Parameters["module_id"].Value = DBNull.Value;
			else
				cmd.Parameters["module_id"].Value = module_id;

			cmd.ExecuteNonQuery();
		}

	}
}
