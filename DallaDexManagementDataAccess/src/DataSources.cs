/*
 * Reads and writes rows of the Data_Sources table over OleDb and maps each row to a
 * DataSourcesData object. Every method builds a new OleDbCommand on the shared connection and
 * enlists it in the stored transaction, if one was given. Int32.MinValue stands for a missing port
 * or id, and null stands for a missing string; on write both become DBNull, and on read NULL comes
 * back as the same marker. Add calls a stored procedure that returns the new id, while the other
 * methods send parameterized SQL. No method opens or closes the connection, so it must already be
 * open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// The DataSources class handles getting and saving
	/// DataSources information to and from the database.
	/// </summary>
	public class DataSources
	{
		/// <summary>
		/// Connection shared by every command this instance builds.
		/// </summary>
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Stays null when the connection constructor is used, so commands then run outside any
		/// transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;

		/// <summary>
		/// constructor for DataSources
		/// </summary>
		/// <param name="conn">
		/// sql connection to use for DataSources queries
		/// </param>
		public DataSources(OleDbConnection conn)
			{
				m_mgmtDataConnection = conn; 
			}

		/// <summary>
		/// constructor for DataSources
		/// </summary>
		/// <param name="trans">
		/// transaction to use for DataSources queries
		/// </param>
		public DataSources(OleDbTransaction trans): this(trans.Connection)
		{
			// The chained constructor has already taken the connection from the transaction, so
			// the connection and the transaction always match.
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Inserts one row through a stored procedure and passes back the id the procedure assigns.
		/// </summary>
		public void Add (
			DataSourcesData data,
			out	int data_source_id)
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;

			oleCmd.Transaction = m_mgmtTransaction;

			// OleDb binds "?" placeholders by position, not by name, so the parameters must be
			// added in the procedure's argument order.
			oleCmd.CommandText = "{CALL sp_SFTadddatasource(?,?,?,?,?,?,?,?)}";

			// The id is the first argument and the only output; its direction is set below, before
			// the command runs.
			oleCmd.Parameters.Add("data_source_id", OleDbType.Integer, 
				4, "data_source_id");
			oleCmd.Parameters.Add("data_source_type", OleDbType.VarWChar, 10, 
				"data_source_type");
			oleCmd.Parameters.Add("odbc_driver", OleDbType.VarWChar, 64, 
				"odbc_driver");
			oleCmd.Parameters.Add("username", OleDbType.VarWChar, 256, 
				"username");
			oleCmd.Parameters.Add("password", OleDbType.VarWChar, 128, 
				"password");
			oleCmd.Parameters.Add("hostname", OleDbType.VarWChar, 256, 
				"hostname");
			oleCmd.Parameters.Add("port", OleDbType.Integer, 
				4, "port");
			oleCmd.Parameters.Add("service_name", OleDbType.VarWChar, 64, 
				"service_name");

			oleCmd.Parameters["data_source_type"].Value = data.data_source_type;
			
			// A null string is sent as DBNull so the column gets SQL NULL.
			if (data.odbc_driver == null) 
				oleCmd.Parameters["odbc_driver"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["odbc_driver"].Value = data.odbc_driver;
			
			
			// Username and password get no null check and are assigned as they are.
			oleCmd.Parameters["username"].Value = data.username;
			
			
			oleCmd.Parameters["password"].Value = data.password;
			
			
			if (data.hostname == null) 
				oleCmd.Parameters["hostname"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["hostname"].Value = data.hostname;
			
			
			// Int32.MinValue means "no port": for example, 5000 is sent as 5000, but
			// Int32.MinValue is sent as NULL.
			if (data.port == Int32.MinValue) 
				oleCmd.Parameters["port"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["port"].Value = data.port;

			if (data.service_name == null) 
				oleCmd.Parameters["service_name"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["service_name"].Value = data.service_name;

			// The direction must be set before ExecuteNonQuery, or the procedure's value is not
			// returned into the parameter.
			oleCmd.Parameters["data_source_id"].Direction = ParameterDirection.Output;

			oleCmd.ExecuteNonQuery();
			// The direct cast throws InvalidCastException if the procedure leaves the id as
			// DBNull.
			data_source_id = (int)oleCmd.Parameters["data_source_id"].Value;
		}

		/// <summary>
		/// Overwrites all seven columns of the row whose id equals data.data_source_id.
		/// </summary>
		public void Update (
			DataSourcesData data)
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;
			
			oleCmd.Transaction = m_mgmtTransaction;

			oleCmd.CommandText = "UPDATE Data_Sources"
				+ " SET data_source_type=?,"
				+ "odbc_driver=?,"
				+ "username=?,"
				+ "password=?,"
				+ "hostname=?,"
				+ "port=?,"
				+ "service_name=?"
				+ " WHERE (data_source_id=?)";

			// Parameters follow the order of the "?" marks in the SQL, so the id comes last to
			// match the WHERE clause.
			oleCmd.Parameters.Add("data_source_type", OleDbType.VarWChar, 10, 
				"data_source_type");
			oleCmd.Parameters.Add("odbc_driver", OleDbType.VarWChar, 64, 
				"odbc_driver");
			oleCmd.Parameters.Add("username", OleDbType.VarWChar, 256, 
				"username");
			oleCmd.Parameters.Add("password", OleDbType.VarWChar, 128, 
				"password");
			oleCmd.Parameters.Add("hostname", OleDbType.VarWChar, 256, 
				"hostname");
			oleCmd.Parameters.Add("port", OleDbType.Integer, 
				4, "port");
			oleCmd.Parameters.Add("service_name", OleDbType.VarWChar, 64, 
				"service_name");
			oleCmd.Parameters.Add("data_source_id", OleDbType.Integer, 4, 
				"data_source_id");

			oleCmd.Parameters["data_source_type"].Value = data.data_source_type;
			
			if (data.odbc_driver == null) 
				oleCmd.Parameters["odbc_driver"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["odbc_driver"].Value = data.odbc_driver;
			
			
			oleCmd.Parameters["username"].Value = data.username;
			
			
			oleCmd.Parameters["password"].Value = data.password;
			
			
			if (data.hostname == null) 
				oleCmd.Parameters["hostname"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["hostname"].Value = data.hostname;
			
			
			if (data.port == Int32.MinValue) 
				oleCmd.Parameters["port"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["port"].Value = data.port;

			if (data.service_name == null) 
				oleCmd.Parameters["service_name"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["service_name"].Value = data.service_name;

			// If the id is Int32.MinValue, the WHERE clause compares with NULL, which matches no
			// row under standard SQL, so nothing is updated.
			if (data.data_source_id == Int32.MinValue) 
				oleCmd.Parameters["data_source_id"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["data_source_id"].Value = data.data_source_id;

			oleCmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns every row of Data_Sources, or an empty array if the table is empty.
		/// </summary>
		public DataSourcesData[] GetList()
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;
			
			oleCmd.Transaction = m_mgmtTransaction;
			
			oleCmd.CommandText = "SELECT Data_Sources.data_source_id, "
				+ "Data_Sources.data_source_type, Data_Sources.odbc_driver, "
				+ "Data_Sources.username, Data_Sources.password, "
				+ "Data_Sources.hostname, Data_Sources.port, "
				+ "Data_Sources.service_name "
				+ "FROM Data_Sources";

			OleDbDataReader dr = oleCmd.ExecuteReader();

			ArrayList dataSourcesList = new ArrayList();
			
			while (dr.Read()) 
			{
				DataSourcesData thisDataSources = GetListDataItem(dr);

				dataSourcesList.Add(thisDataSources);
			}

			// Copies the untyped ArrayList into a typed array of the same length.
			DataSourcesData[] dataArray = new DataSourcesData[dataSourcesList.Count];
			
			for (int i = 0;i<dataSourcesList.Count;i++)
				dataArray[i] = (DataSourcesData)dataSourcesList[i];
			
			dr.Close();

			return dataArray;
		}

		/// <summary>
		/// Maps the reader's current row by ordinal, so the column order must match the SELECT
		/// lists in this class.
		/// </summary>
		protected DataSourcesData GetListDataItem(OleDbDataReader reader)
		{
			DataSourcesData data_item = new DataSourcesData();

			// Id, type, username and password are cast directly, so a NULL in any of them throws
			// InvalidCastException.
			data_item.data_source_id = (int)reader.GetValue( 0 );
			data_item.data_source_type = (string)reader.GetValue( 1 );
		
			if (reader.IsDBNull( 2 ))
				data_item.odbc_driver = null;
			else
				data_item.odbc_driver = (string)reader.GetValue( 2 );
			
			data_item.username = (string)reader.GetValue( 3 );
			data_item.password = (string)reader.GetValue( 4 );
		
			if (reader.IsDBNull( 5 ))
				data_item.hostname = null;
			else
				data_item.hostname = (string)reader.GetValue( 5 );
			
			// A NULL port becomes Int32.MinValue, the same marker Add and Update turn back into
			// NULL.
			if (reader.IsDBNull( 6 ))
				data_item.port = Int32.MinValue;
			else
				data_item.port = (int)reader.GetValue( 6 );
			
			if (reader.IsDBNull( 7 ))
				data_item.service_name = null;
			else
				data_item.service_name = (string)reader.GetValue( 7 );
			

			return data_item;
		}

		/// <summary>
		/// Same mapping as GetListDataItem; Get uses this one.
		/// </summary>
		protected DataSourcesData GetDataItem(OleDbDataReader reader)
		{
			DataSourcesData data_item = new DataSourcesData();

			data_item.data_source_id = (int)reader.GetValue( 0 );
			data_item.data_source_type = (string)reader.GetValue( 1 );
		
			if (reader.IsDBNull( 2 ))
				data_item.odbc_driver = null;
			else
				data_item.odbc_driver = (string)reader.GetValue( 2 );
			
			data_item.username = (string)reader.GetValue( 3 );
			data_item.password = (string)reader.GetValue( 4 );
		
			if (reader.IsDBNull( 5 ))
				data_item.hostname = null;
			else
				data_item.hostname = (string)reader.GetValue( 5 );
			
			if (reader.IsDBNull( 6 ))
				data_item.port = Int32.MinValue;
			else
				data_item.port = (int)reader.GetValue( 6 );
			
			if (reader.IsDBNull( 7 ))
				data_item.service_name = null;
			else
				data_item.service_name = (string)reader.GetValue( 7 );
			

			return data_item;
		}

		/// <summary>
		/// Returns the rows matching the given id; Int32.MinValue selects rows whose id is NULL.
		/// </summary>
		public DataSourcesData[] GetListBy__data_source_id(int data_source_id)
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;
			
			oleCmd.Transaction = m_mgmtTransaction;
			
			oleCmd.CommandText = "SELECT Data_Sources.data_source_id, "
				+ "Data_Sources.data_source_type, "
				+ "Data_Sources.odbc_driver, "
				+ "Data_Sources.username, "
				+ "Data_Sources.password, "
				+ "Data_Sources.hostname, "
				+ "Data_Sources.port, "
				+ "Data_Sources.service_name "
				+ "FROM Data_Sources "
				+ "WHERE (Data_Sources.data_source_id = ?)"; 
			// "= ?" bound to DBNull would match nothing, so the sentinel switches to IS NULL. That
			// query has no placeholder, so no parameter is added.
			if (data_source_id == Int32.MinValue)
			{
				oleCmd.CommandText = "SELECT Data_Sources.data_source_id, "
					+ "Data_Sources.data_source_type, "
					+ "Data_Sources.odbc_driver, "
					+ "Data_Sources.username, "
					+ "Data_Sources.password, "
					+ "Data_Sources.hostname, "
					+ "Data_Sources.port, "
					+ "Data_Sources.service_name "
					+ "FROM Data_Sources "
					+ "WHERE (Data_Sources.data_source_id is NULL)"; 
			}
			else
			{
				oleCmd.Parameters.Add("data_source_id", OleDbType.Integer, 4, 
					"data_source_id");
				oleCmd.Parameters["data_source_id"].Value = data_source_id;
			}
			OleDbDataReader dr = oleCmd.ExecuteReader();

			ArrayList dataSourcesList = new ArrayList();
			
			while (dr.Read()) 
			{
				// Repeats the GetListDataItem mapping inline, with the same ordinals and the same
				// NULL handling.
				DataSourcesData thisDataSources = new DataSourcesData();

				thisDataSources.data_source_id = (int)dr.GetValue( 0 );
				thisDataSources.data_source_type = (string)dr.GetValue( 1 );
				if (dr.IsDBNull( 2 ))
					thisDataSources.odbc_driver = null;
				else
					thisDataSources.odbc_driver = (string)dr.GetValue( 2 );
				thisDataSources.username = (string)dr.GetValue( 3 );
				thisDataSources.password = (string)dr.GetValue( 4 );
				if (dr.IsDBNull( 5 ))
					thisDataSources.hostname = null;
				else
					thisDataSources.hostname = (string)dr.GetValue( 5 );
				if (dr.IsDBNull( 6 ))
					thisDataSources.port = Int32.MinValue;
				else
					thisDataSources.port = (int)dr.GetValue( 6 );
				if (dr.IsDBNull( 7 ))
					thisDataSources.service_name = null;
				else
					thisDataSources.service_name = (string)dr.GetValue( 7 );
				

				dataSourcesList.Add(thisDataSources);
			}

			DataSourcesData[] dataArray = new DataSourcesData[dataSourcesList.Count];
			
			for (int i = 0;i<dataSourcesList.Count;i++)
				dataArray[i] = (DataSourcesData)dataSourcesList[i];
			
			dr.Close();

			return dataArray;
		}

		/// <summary>
		/// Returns the single row with the given id.
		/// </summary>
		public DataSourcesData Get(int data_source_id)
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;
			
			oleCmd.Transaction = m_mgmtTransaction;
			
			oleCmd.CommandText = "SELECT data_source_id, data_source_type, odbc_driver, username, password, hostname, port, service_name FROM Data_Sources WHERE (data_source_id=?)";

			oleCmd.Parameters.Add("data_source_id", OleDbType.Integer, 4, 
				"data_source_id");

			// Int32.MinValue is bound as NULL, and "=" against NULL matches no row.
			if (data_source_id == Int32.MinValue) 
				oleCmd.Parameters["data_source_id"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["data_source_id"].Value = data_source_id;

			OleDbDataReader dr = oleCmd.ExecuteReader();
			try
			{
				// The result of Read is not checked, so if no row matches, GetDataItem reads from
				// an empty reader and throws.
				dr.Read();
				DataSourcesData ret = GetDataItem(dr);
				return ret;
			}
			finally
			{
				// Closes the reader whether the mapping returns or throws, so the connection is
				// free for its next command.
				dr.Close();
			}
		}

		/// <summary>
		/// Deletes the row with the given id; Int32.MinValue binds NULL and deletes nothing.
		/// </summary>
		public void Delete (
			int data_source_id)
		{
			OleDbCommand oleCmd = new OleDbCommand();

			oleCmd.Connection = m_mgmtDataConnection;
			
			oleCmd.Transaction = m_mgmtTransaction;
			
			oleCmd.CommandText = "DELETE FROM Data_Sources WHERE (data_source_id=?)";

			oleCmd.Parameters.Add("data_source_id", OleDbType.Integer, 4, 
				"data_source_id");

			if (data_source_id == Int32.MinValue) 
				oleCmd.Parameters["data_source_id"].Value = System.DBNull.Value;
			else
				oleCmd.Parameters["data_source_id"].Value = data_source_id;

			oleCmd.ExecuteNonQuery();
		}
	}

}
