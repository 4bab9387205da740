/*
 * Reads and writes rows of the Log_Modules table through OleDb, using either a bare connection or
 * an open transaction chosen at construction. Each method builds a new command, binds the stored
 * connection and transaction, fills positional ? parameters, and runs it. The nullable columns
 * log_file and data_source_id are held in LogModulesData as null and int.MinValue, turned into
 * DBNull on write and mapped back on read. The read methods take columns by position, so each
 * SELECT lists the six columns in one fixed order.
 */
using System;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// This object represents the properties and methods of a LogModules table.
	/// </summary>
	public class LogModules
	{
		protected System.Data.OleDb.OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Stays null when the connection-only constructor is used, so commands then run outside
		/// any transaction.
		/// </summary>
		protected System.Data.OleDb.OleDbTransaction m_mgmtTransaction;
		
		public LogModules(System.Data.OleDb.OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}
		
		/// <summary>
		/// Takes the connection from the transaction itself, so the command's connection and
		/// transaction always belong together.
		/// </summary>
		public LogModules(System.Data.OleDb.OleDbTransaction trans) :
			this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}

		public void Add(LogModulesData data)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// OleDb binds ? placeholders by position, not by name, so the Parameters.Add calls
			// below must follow the column order in this text.
			cmd.CommandText = "INSERT INTO Log_Modules(module_id,log_method,log_level,consume,log_file,data_source_id) VALUES (?,?,?,?,?,?)";
			
			cmd.Parameters.Add("module_id",System.Data.OleDb.OleDbType.Integer, 4, "module_id");
			cmd.Parameters.Add("log_method",System.Data.OleDb.OleDbType.VarWChar, 10, "log_method");
			cmd.Parameters.Add("log_level",System.Data.OleDb.OleDbType.TinyInt, 1, "log_level");
			cmd.Parameters.Add("consume",System.Data.OleDb.OleDbType.Boolean, 1, "consume");
			cmd.Parameters.Add("log_file",System.Data.OleDb.OleDbType.VarWChar, 512, "log_file");
			cmd.Parameters.Add("data_source_id",System.Data.OleDb.OleDbType.Integer, 4, "data_source_id");
			
			cmd.Parameters["module_id"].Value = data.module_id;
			cmd.Parameters["log_method"].Value = data.log_method;
			cmd.Parameters["log_level"].Value = data.log_level;
			cmd.Parameters["consume"].Value = data.consume;
			// A null string is sent as DBNull so the column is stored as SQL NULL.
			if(data.log_file == null)
				cmd.Parameters["log_file"].Value = DBNull.Value;
			else
				cmd.Parameters["log_file"].Value = data.log_file;
			// int.MinValue marks "no data source" and is stored as NULL; GetListDataItem and
			// GetDataItem turn a NULL back into int.MinValue, so the value survives a write and a
			// read.
			if(data.data_source_id == int.MinValue)
				cmd.Parameters["data_source_id"].Value = DBNull.Value;
			else
				cmd.Parameters["data_source_id"].Value = data.data_source_id;
			cmd.ExecuteNonQuery();
		}
		
		public void Update(LogModulesData data)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// module_id sits last here because its ? is in the WHERE clause after the five SET
			// placeholders.
			cmd.CommandText = "UPDATE Log_Modules SET log_method=?,log_level=?,consume=?,log_file=?,data_source_id=? WHERE (module_id=?)";
			
			cmd.Parameters.Add("log_method",System.Data.OleDb.OleDbType.VarWChar, 10, "log_method");
			cmd.Parameters.Add("log_level",System.Data.OleDb.OleDbType.TinyInt, 1, "log_level");
			cmd.Parameters.Add("consume",System.Data.OleDb.OleDbType.Boolean, 1, "consume");
			cmd.Parameters.Add("log_file",System.Data.OleDb.OleDbType.VarWChar, 512, "log_file");
			cmd.Parameters.Add("data_source_id",System.Data.OleDb.OleDbType.Integer, 4, "data_source_id");
			// Added last to match the position of its ? in the WHERE clause; moving it would bind
			// values to the wrong columns.
			cmd.Parameters.Add("module_id",System.Data.OleDb.OleDbType.Integer, 4, "module_id");
			
			cmd.Parameters["log_method"].Value = data.log_method;
			cmd.Parameters["log_level"].Value = data.log_level;
			cmd.Parameters["consume"].Value = data.consume;
			if(data.log_file == null)
				cmd.Parameters["log_file"].Value = DBNull.Value;
			else
				cmd.Parameters["log_file"].Value = data.log_file;
			if(data.data_source_id == int.MinValue)
				cmd.Parameters["data_source_id"].Value = DBNull.Value;
			else
				cmd.Parameters["data_source_id"].Value = data.data_source_id;
			// Only selects the row to change; module_id itself is never updated.
			cmd.Parameters["module_id"].Value = data.module_id;
			cmd.ExecuteNonQuery();
		}
		
		///<summary>
		/// Returns an array of LogModulesData objects.
		///</summary>
		public LogModulesData[] GetList()
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT Log_Modules.module_id, Log_Modules.log_method, Log_Modules.log_level, Log_Modules.consume, Log_Modules.log_file, Log_Modules.data_source_id FROM Log_Modules";
			
			// Every row is read before the array is built, so an empty table gives a zero-length
			// array.
			System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
			System.Collections.ArrayList Temp = new System.Collections.ArrayList();

			LogModulesData data;
			while(reader.Read())
			{
				data = GetListDataItem(reader);
				Temp.Add(data);
			}

			// Copies the untyped ArrayList into a typed array; the count is known only after the
			// reader is exhausted.
			LogModulesData[] Arr = new LogModulesData[Temp.Count];
			for(int i = 0; i < Temp.Count; i++) {
				Arr[i]  = (LogModulesData) Temp[i];
			}

			// Closing the reader frees the connection for the next command, since an open reader
			// blocks other commands on it.
			reader.Close();
			return Arr;
		}
		
		/// <summary>
		/// Returns a LogModulesData object.
		/// </summary>
		/// <param name="reader">
		/// The reader is positioned to the record of interest.
		/// </param>
		protected LogModulesData GetListDataItem(System.Data.OleDb.OleDbDataReader reader)
		{
			LogModulesData data = new LogModulesData();
			// Ordinals 0 to 5 follow the column order of the SELECT in GetList; columns 0 to 3 are
			// cast without a null check.
			data.module_id = (int) reader.GetValue(0);
			data.log_method = (string) reader.GetValue(1);
			// log_level is cast to Byte to match the TinyInt type used when writing it.
			data.log_level = (System.Byte) reader.GetValue(2);
			data.consume = (bool) reader.GetValue(3);
			if(reader.IsDBNull(4))
				data.log_file = null;
			else
				data.log_file = (string) reader.GetValue(4);
			if(reader.IsDBNull(5))
				data.data_source_id = int.MinValue;
			else
				data.data_source_id = (int) reader.GetValue(5);
			return data;
		}
		
		/// <summary>
		/// Returns a LogModulesData object.
		/// </summary>
		/// <param name="reader">
		/// The reader is positioned to the record of interest.
		/// </param>
		protected LogModulesData GetDataItem(System.Data.OleDb.OleDbDataReader reader)
		{
			// Maps exactly as GetListDataItem does; Get uses it, and its SELECT lists the columns
			// in the same order.
			LogModulesData data = new LogModulesData();
			data.module_id = (int) reader.GetValue(0);
			data.log_method = (string) reader.GetValue(1);
			data.log_level = (System.Byte) reader.GetValue(2);
			data.consume = (bool) reader.GetValue(3);
			if(reader.IsDBNull(4))
				data.log_file = null;
			else
				data.log_file = (string) reader.GetValue(4);
			if(reader.IsDBNull(5))
				data.data_source_id = int.MinValue;
			else
				data.data_source_id = (int) reader.GetValue(5);
			return data;
		}

		///<summary>
		///Returns an array of LogModulesData objects.
		///</summary>
		public LogModulesData[] GetListBy__module_id(int module_id)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "SELECT Log_Modules.module_id, Log_Modules.log_method, Log_Modules.log_level, Log_Modules.consume, Log_Modules.log_file, Log_Modules.data_source_id FROM Log_Modules WHERE (Log_Modules.module_id = ?)";
			// int.MinValue is the same "no value" marker used on write, so it becomes an IS NULL
			// test, because "= ?" with a NULL parameter would not match NULL rows.
			if(module_id == int.MinValue)
			{
				// This text has no placeholder, so no parameter is added for this case.
				cmd.CommandText = "SELECT Log_Modules.module_id, Log_Modules.log_method, Log_Modules.log_level, Log_Modules.consume, Log_Modules.log_file, Log_Modules.data_source_id FROM Log_Modules WHERE (Log_Modules.module_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("module_id",System.Data.OleDb.OleDbType.Integer, 4, "module_id");
				cmd.Parameters["module_id"].Value = module_id;
			}
			System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
			System.Collections.ArrayList Temp = new System.Collections.ArrayList();

			LogModulesData data;
			while(reader.Read())
			{
				// Maps the row inline in the same way as GetListDataItem, with the same column
				// order and null handling.
				data = new LogModulesData();
				data.module_id = (int) reader.GetValue(0);
				data.log_method = (string) reader.GetValue(1);
				data.log_level = (System.Byte) reader.GetValue(2);
				data.consume = (bool) reader.GetValue(3);
				if(reader.IsDBNull(4))
					data.log_file = null;
				else
					data.log_file = (string) reader.GetValue(4);
				if(reader.IsDBNull(5))
					data.data_source_id = int.MinValue;
				else
					data.data_source_id = (int) reader.GetValue(5);
				Temp.Add(data);
			}

			LogModulesData[] Arr = new LogModulesData[Temp.Count];
			for(int i = 0; i < Temp.Count; i++) {
				Arr[i]  = (LogModulesData) Temp[i];
			}

			reader.Close();
			return Arr;
		}
		
		///<summary>
		///Returns a LogModulesData object.
		///</summary>
		public LogModulesData Get(int module_id)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			// The WHERE clause names module_id, so at most one row per id is read here, unlike the
			// array that GetListBy__module_id returns.
			cmd.CommandText = "SELECT module_id, log_method, log_level, consume, log_file, data_source_id FROM Log_Modules WHERE (module_id=?)";
			cmd.Parameters.Add("module_id",System.Data.OleDb.OleDbType.Integer, 4, "module_id");
			cmd.Parameters["module_id"].Value = module_id;
			System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
			
			LogModulesData data;
			try
			{
				// The result of Read is not checked; the mapping below reads whatever row the
				// reader is on.
				reader.Read();
				data = GetDataItem(reader);
			}
			finally
			{
				// In finally, the reader is closed even if a cast in GetDataItem throws.
				reader.Close();
			}
			return data;
		}
		
		public void Delete(int module_id)
		{
			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			
			cmd.CommandText = "DELETE FROM Log_Modules WHERE (module_id=?)";
			cmd.Parameters.Add("module_id",System.Data.OleDb.OleDbType.Integer, 4, "module_id");
			cmd.Parameters["module_id"].Value = module_id;
			// Affects the rows whose module_id matches; a missing id deletes nothing and raises no
			// error here.
			cmd.ExecuteNonQuery();
		}
	}
}
