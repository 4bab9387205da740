/*
 * Reads and writes Db_System_Options, which the code treats as one settings row: Update and Delete
 * have no WHERE clause, and Get reads only the first row returned. Each nullable column travels in
 * DbSystemOptionsData with a sentinel for NULL: null for the strings, and Byte.MinValue,
 * DateTime.MinValue and Int32.MinValue for the others. Add and Update turn those sentinels into
 * DBNull before binding, and the two item readers turn DBNull back into them, so a row that is
 * read and written again keeps its NULLs. Commands use the stored connection and optional
 * transaction as DallaDexServers does.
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
	/// Plain holder for one options row; a field equal to its sentinel means that column is NULL.
	/// </summary>
	public class DbSystemOptionsData
	{
		public string db_log_method;																	  
		/// <summary>
		/// Byte.MinValue is 0, so a level of 0 is written as NULL and read back as 0; in this
		/// mapping, 0 and NULL cannot be told apart.
		/// </summary>
		public byte db_log_level;																	  
		public string db_version;																	  
		/// <summary>
		/// DateTime.MinValue stands for a NULL date.
		/// </summary>
		public DateTime db_version_date;								  
		/// <summary>
		/// Int32.MinValue stands for a NULL offset.
		/// </summary>
		public int db_msg_offset;																	  
		
		public DbSystemOptionsData()
		{
		}
	}

	public class DbSystemOptions 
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
		
		public DbSystemOptions(OleDbConnection conn)
		{
			// save database connection 
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Takes the connection from the transaction; a null argument throws before the body runs.
		/// </summary>
		public DbSystemOptions(OleDbTransaction trans) : this(trans.Connection)
		{
			// save database transaction 
			m_mgmtTransaction = trans;
		}
		#endregion Class Construction 
	
		//################################################################
		//#####  Start CRUD Code #########################################
		//################################################################

		#region Create Methods
		public void Add(DbSystemOptionsData data) 
		{
			// Add inserts without removing any existing row, so calling it when a row already
			// exists leaves several rows, of which Get reads only the first.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "INSERT INTO "
				+ "Db_System_Options("
				+ "db_log_method,"
				+ "db_log_level,"
				+ "db_version,"
				+ "db_version_date,"
				+ "db_msg_offset) "				
				+ "VALUES (?,?,?,?,?)";

			// Bound by position in the same order as the column list; the two string parameters
			// have sizes 10 and 16.
			cmd.Parameters.Add("db_log_method", OleDbType.VarWChar, 10, "db_log_method");
			cmd.Parameters.Add("db_log_level", OleDbType.TinyInt, 1, "db_log_level");
			cmd.Parameters.Add("db_version", OleDbType.VarWChar, 16, "db_version");
			cmd.Parameters.Add("db_version_date", OleDbType.Date, 8, "db_version_date");
			cmd.Parameters.Add("db_msg_offset", OleDbType.Integer, 4, "db_msg_offset");

			if (data.db_log_method == null)
				cmd.Parameters["db_log_method"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_log_method"].Value = data.db_log_method;

			// Sentinel check. For example, a db_log_level of 0 equals Byte.MinValue and is bound
			// as DBNull, while 3 is bound as 3.
			if (data.db_log_level == Byte.MinValue)
				cmd.Parameters["db_log_level"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_log_level"].Value = data.db_log_level;

			if (data.db_version == null)
				cmd.Parameters["db_version"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_version"].Value = data.db_version;

			// A DateTime field that was never set holds DateTime.MinValue, so an unset date is
			// stored as NULL.
			if(data.db_version_date == DateTime.MinValue)
				cmd.Parameters["db_version_date"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_version_date"].Value = data.db_version_date;

			if (data.db_msg_offset == Int32.MinValue)
				cmd.Parameters["db_msg_offset"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_msg_offset"].Value = data.db_msg_offset;

			cmd.ExecuteNonQuery();
		}
		#endregion Create Methods
		
		#region Update Methods
		/// <summary>
		/// With no WHERE clause, every row in the table receives these values; on an empty table
		/// this changes nothing and does not insert a row.
		/// </summary>
		public void Update(DbSystemOptionsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "UPDATE "
				+ "Db_System_Options "
				+ "SET "
				+ "db_log_method=?,"
				+ "db_log_level=?,"
				+ "db_version=?,"
				+ "db_version_date=?,"
				+ "db_msg_offset=?";
				
			// Same types, sizes and order as in Add, matching the five SET placeholders.
			cmd.Parameters.Add("db_log_method", OleDbType.VarWChar, 10, "db_log_method");
			cmd.Parameters.Add("db_log_level", OleDbType.TinyInt, 1, "db_log_level");
			cmd.Parameters.Add("db_version", OleDbType.VarWChar, 16, "db_version");
			cmd.Parameters.Add("db_version_date", OleDbType.Date, 8, "db_version_date");
			cmd.Parameters.Add("db_msg_offset", OleDbType.Integer, 4, "db_msg_offset");

			if (data.db_log_method == null)
				cmd.Parameters["db_log_method"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_log_method"].Value = data.db_log_method;

			if (data.db_log_level == Byte.MinValue)
				cmd.Parameters["db_log_level"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_log_level"].Value = data.db_log_level;

			if (data.db_version == null)
				cmd.Parameters["db_version"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_version"].Value = data.db_version;

			if(data.db_version_date == DateTime.MinValue)
				cmd.Parameters["db_version_date"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_version_date"].Value = data.db_version_date;

			if (data.db_msg_offset == Int32.MinValue)
				cmd.Parameters["db_msg_offset"].Value = System.DBNull.Value;
			else
				cmd.Parameters["db_msg_offset"].Value = data.db_msg_offset;

			cmd.ExecuteNonQuery();
		}
		#endregion Update Methods
		
		#region Get List Methods
		/// <summary>
		/// Returns every row, unlike Get, which returns only the first.
		/// </summary>
		public DbSystemOptionsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "Db_System_Options.db_log_method, "
				+ "Db_System_Options.db_log_level, "
				+ "Db_System_Options.db_version, "
				+ "Db_System_Options.db_version_date, "
				+ "Db_System_Options.db_msg_offset "				
				+ "FROM Db_System_Options";
			
			OleDbDataReader reader = cmd.ExecuteReader();
			ArrayList arr = new ArrayList();
						
			while (reader.Read())
			{
				DbSystemOptionsData data = GetListDataItem(reader);
				arr.Add(data);
			}
			
			DbSystemOptionsData[] list = new DbSystemOptionsData[arr.Count];
			for (int i = 0; i < arr.Count;i++)
				list[i] = (DbSystemOptionsData)arr[i];
			
			// The reader is closed only after the copy loop has finished.
			reader.Close();
			
			return list;
		}

		/// <summary>
		/// Inverse of the sentinel mapping in Add and Update, reading the five columns by ordinal
		/// in SELECT order.
		/// </summary>
		protected DbSystemOptionsData GetListDataItem(OleDbDataReader reader)
		{
			DbSystemOptionsData data = new DbSystemOptionsData();

			// nullable Db_Log_Method
			if (reader.IsDBNull(0))
				data.db_log_method = null;
			else
				data.db_log_method = (string)reader.GetValue(0);

			// nullable Db_Log_Level
			if (reader.IsDBNull(1))
				data.db_log_level = Byte.MinValue;
			else
				data.db_log_level = (byte)reader.GetValue(1);

			// nullable Db_Version
			if (reader.IsDBNull(2))
				data.db_version = null;
			else
				data.db_version = (string)reader.GetValue(2);

			// nullable Db_Version_Date
			if (reader.IsDBNull(3))
				data.db_version_date = DateTime.MinValue;
			else
				data.db_version_date = (DateTime)reader.GetValue(3);

			// nullable Db_Msg_Offset
			if (reader.IsDBNull(4))
				data.db_msg_offset = Int32.MinValue;
			else
				data.db_msg_offset = (int)reader.GetValue(4);
						
			return data;
		}
		#endregion Get List Methods
		
		#region Get By '@' Retrieval Methods
		/// <summary>
		/// Same mapping as GetListDataItem; Get relies on it matching Get's column order.
		/// </summary>
		protected DbSystemOptionsData GetDataItem(OleDbDataReader reader)
		{
			DbSystemOptionsData data = new DbSystemOptionsData();

			// nullable Db_Log_Method
			if (reader.IsDBNull(0))
				data.db_log_method = null;
			else
				data.db_log_method = (string)reader.GetValue(0);
				
			// nullable Db_Log_Level
			if (reader.IsDBNull(1))
				data.db_log_level = Byte.MinValue;
			else
				data.db_log_level = (byte)reader.GetValue(1);
				
			// nullable Db_Version
			if (reader.IsDBNull(2))
				data.db_version = null;
			else
				data.db_version = (string)reader.GetValue(2);
				
			// nullable Db_Version_Date
			if (reader.IsDBNull(3))
				data.db_version_date = DateTime.MinValue;
			else
				data.db_version_date = (DateTime)reader.GetValue(3);
				
			// nullable Db_Msg_Offset
			if (reader.IsDBNull(4))
				data.db_msg_offset = Int32.MinValue;
			else
				data.db_msg_offset = (int)reader.GetValue(4);
				
			return data;
		}
		#endregion Get By '@' Retrieval Methods
		
		//----------------------------------------------------------------
		//     Table: Db_System_Options
		//    Method: Get Single Row
		//DB Fields: none
		//Param Vars: none
		//----------------------------------------------------------------
		#region Get Single Row  
		public DbSystemOptionsData Get()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT "
				+ "db_log_method, "
				+ "db_log_level, "
				+ "db_version, "
				+ "db_version_date, "
				+ "db_msg_offset "				
				+ "FROM Db_System_Options";

			OleDbDataReader reader = cmd.ExecuteReader();
			DbSystemOptionsData data;
			try
			{
				// Read's result is not checked. On an empty table there is no current row, so
				// GetDataItem throws InvalidOperationException instead of returning null; the
				// finally block still closes the reader.
				reader.Read();
						
				data = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			
			return data;
		}
		#endregion Get Single Row
		#region Delete Methods
		// Delete that removes all rows
		public void Delete()
		{
			// Empties the table; after this, Get throws until a row is added again.
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "DELETE FROM Db_System_Options";

			cmd.ExecuteNonQuery();
		}
		#endregion Delete Methods
	}
}
