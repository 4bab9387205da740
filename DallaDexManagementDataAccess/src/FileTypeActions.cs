/*
 * Reads and writes rows of the File_Type_Actions table over OLE DB, each row carried by a
 * FileTypeActionsData object of twelve columns. Every method makes a new OleDbCommand on the
 * connection and optional transaction stored at construction, binds values to positional ?
 * placeholders, and executes it straight away. Optional strings travel as DBNull when null, and
 * int.MinValue stands for a null integer in Update, Get, Delete and the two GetListBy filters. The
 * reading methods map rows by column index, so each SELECT's column order has to match the indexes
 * used when copying values out.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Collections;	
	using System.Data.OleDb;

	public class FileTypeActions
	{
		/// <summary>
		/// Shared by every command; no method opens it, so it must be open before any call.
		/// </summary>
		protected OleDbConnection    m_mgmtDataConnection;
		/// <summary>
		/// Null when built from a connection alone, so commands then run without a transaction;
		/// only the transaction constructor sets it.
		/// </summary>
		protected OleDbTransaction	 m_mgmtTransaction;
		
		public FileTypeActions(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Borrows the transaction's own connection so the commands and the transaction share one
		/// connection.
		/// </summary>
		public FileTypeActions(OleDbTransaction trans) :
			this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Inserts one row built from data, inside the stored transaction when there is one.
		/// </summary>
		public void Add(FileTypeActionsData data)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			// Copying the transaction to each command is needed because OLE DB refuses a command
			// on a connection with a pending local transaction unless the command carries it.
			cmdToExec.Transaction = m_mgmtTransaction;
			// Eleven columns and eleven ? placeholders; the provider binds them by position, so
			// the Parameters.Add calls must keep this order. id is not inserted, so data.id is
			// ignored here and the new row's id is not returned.
			cmdToExec.CommandText = "INSERT INTO File_Type_Actions(app_id,file_type_id,display_name,hidden_name,parameters,is_default,use_dde,dde_application,dde_topic,dde_command,dde_ifexec_command) VALUES (?,?,?,?,?,?,?,?,?,?,?)";
			cmdToExec.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
			cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
			cmdToExec.Parameters.Add("display_name", OleDbType.VarWChar, 128, "display_name");
			cmdToExec.Parameters.Add("hidden_name", OleDbType.VarWChar, 128, "hidden_name");
			cmdToExec.Parameters.Add("parameters", OleDbType.VarWChar, 256, "parameters");
			cmdToExec.Parameters.Add("is_default", OleDbType.Boolean, 1, "is_default");
			cmdToExec.Parameters.Add("use_dde", OleDbType.Boolean, 1, "use_dde");
			cmdToExec.Parameters.Add("dde_application", OleDbType.VarWChar, 256, "dde_application");
			cmdToExec.Parameters.Add("dde_topic", OleDbType.VarWChar, 256, "dde_topic");
			cmdToExec.Parameters.Add("dde_command", OleDbType.VarWChar, 512, "dde_command");
			cmdToExec.Parameters.Add("dde_ifexec_command", OleDbType.VarWChar, 512, "dde_ifexec_command");
			// app_id and file_type_id are written as they stand, with no int.MinValue check, and
			// display_name and hidden_name get no DBNull mapping.
			cmdToExec.Parameters["app_id"].Value = data.app_id;
			cmdToExec.Parameters["file_type_id"].Value = data.file_type_id;
			cmdToExec.Parameters["display_name"].Value = data.display_name;
			cmdToExec.Parameters["hidden_name"].Value = data.hidden_name;
			// Each optional string (parameters and the four dde_ fields) becomes DBNull when null
			// so the column is stored as NULL.
			if (data.parameters == null)
			{
				cmdToExec.Parameters["parameters"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["parameters"].Value = data.parameters;
			}
			// The two flags are plain bools and are written unconditionally, false included.
			cmdToExec.Parameters["is_default"].Value = data.is_default;
			cmdToExec.Parameters["use_dde"].Value = data.use_dde;
			if (data.dde_application == null)
			{
				cmdToExec.Parameters["dde_application"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_application"].Value = data.dde_application;
			}
			if (data.dde_topic == null)
			{
				cmdToExec.Parameters["dde_topic"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_topic"].Value = data.dde_topic;
			}
			if (data.dde_command == null)
			{
				cmdToExec.Parameters["dde_command"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_command"].Value = data.dde_command;
			}
			if (data.dde_ifexec_command == null)
			{
				cmdToExec.Parameters["dde_ifexec_command"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_ifexec_command"].Value = data.dde_ifexec_command;
			}

			// ExecuteNonQuery returns the affected row count, which is discarded.
			cmdToExec.ExecuteNonQuery();
		}

		/// <summary>
		/// Replaces all eleven data columns of the row whose id equals data.id, so the caller
		/// should pass a complete object, such as one returned by Get; a null dde_topic, for
		/// instance, writes NULL over the stored value.
		/// </summary>
		public void Update(FileTypeActionsData data)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "UPDATE File_Type_Actions SET app_id=?,file_type_id=?,display_name=?,hidden_name=?,parameters=?,is_default=?,use_dde=?,dde_application=?,dde_topic=?,dde_command=?,dde_ifexec_command=? WHERE (id=?)";
			cmdToExec.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
			cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
			cmdToExec.Parameters.Add("display_name", OleDbType.VarWChar, 128, "display_name");
			cmdToExec.Parameters.Add("hidden_name", OleDbType.VarWChar, 128, "hidden_name");
			cmdToExec.Parameters.Add("parameters", OleDbType.VarWChar, 256, "parameters");
			cmdToExec.Parameters.Add("is_default", OleDbType.Boolean, 1, "is_default");
			cmdToExec.Parameters.Add("use_dde", OleDbType.Boolean, 1, "use_dde");
			cmdToExec.Parameters.Add("dde_application", OleDbType.VarWChar, 256, "dde_application");
			cmdToExec.Parameters.Add("dde_topic", OleDbType.VarWChar, 256, "dde_topic");
			cmdToExec.Parameters.Add("dde_command", OleDbType.VarWChar, 512, "dde_command");
			cmdToExec.Parameters.Add("dde_ifexec_command", OleDbType.VarWChar, 512, "dde_ifexec_command");
			// id comes last because it fills the final ? in the WHERE clause.
			cmdToExec.Parameters.Add("id", OleDbType.Integer, 4, "id");
			cmdToExec.Parameters["app_id"].Value = data.app_id;
			cmdToExec.Parameters["file_type_id"].Value = data.file_type_id;
			cmdToExec.Parameters["display_name"].Value = data.display_name;
			cmdToExec.Parameters["hidden_name"].Value = data.hidden_name;
			if (data.parameters == null)
			{
				cmdToExec.Parameters["parameters"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["parameters"].Value = data.parameters;
			}
			cmdToExec.Parameters["is_default"].Value = data.is_default;
			cmdToExec.Parameters["use_dde"].Value = data.use_dde;
			if (data.dde_application == null)
			{
				cmdToExec.Parameters["dde_application"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_application"].Value = data.dde_application;
			}
			if (data.dde_topic == null)
			{
				cmdToExec.Parameters["dde_topic"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_topic"].Value = data.dde_topic;
			}
			if (data.dde_command == null)
			{
				cmdToExec.Parameters["dde_command"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_command"].Value = data.dde_command;
			}
			if (data.dde_ifexec_command == null)
			{
				cmdToExec.Parameters["dde_ifexec_command"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["dde_ifexec_command"].Value = data.dde_ifexec_command;
			}
			// int.MinValue is bound as DBNull; id=NULL is true for no row, so the update then
			// changes nothing.
			if (data.id == int.MinValue)
			{
				cmdToExec.Parameters["id"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["id"].Value = data.id;
			}

			cmdToExec.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns all rows as a typed array built from an ArrayList; an empty table yields a
		/// zero-length array, never null.
		/// </summary>
		public FileTypeActionsData[] GetList()
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT File_Type_Actions.id, File_Type_Actions.app_id, File_Type_Actions.file_type_id, File_Type_Actions.display_name, File_Type_Actions.hidden_name, File_Type_Actions.parameters, File_Type_Actions.is_default, File_Type_Actions.use_dde, File_Type_Actions.dde_application, File_Type_Actions.dde_topic, File_Type_Actions.dde_command, File_Type_Actions.dde_ifexec_command FROM File_Type_Actions";

			OleDbDataReader reader = cmdToExec.ExecuteReader();
			ArrayList alData = new ArrayList();
			while(reader.Read())
			{
				FileTypeActionsData data = GetListDataItem(reader);
				alData.Add(data);
			}

			// The ArrayList grows as rows arrive; the typed array is sized from its final Count
			// and each element is cast back from object.
			FileTypeActionsData[] arrData = new FileTypeActionsData[alData.Count];
			for(int i=0; i<alData.Count; i++)
				arrData[i] = (FileTypeActionsData)alData[i];

			reader.Close();
			return arrData;
		}

		/// <summary>
		/// Copies the current row by index in the order id, app_id, file_type_id, display_name,
		/// hidden_name, parameters, is_default, use_dde, dde_application, dde_topic, dde_command,
		/// dde_ifexec_command. Only indexes 5 and 8 to 11 are null-checked; a NULL in any other
		/// column makes its cast throw InvalidCastException.
		/// </summary>
		protected FileTypeActionsData GetListDataItem(OleDbDataReader reader)
		{
			FileTypeActionsData data = new FileTypeActionsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.file_type_id = (int)reader.GetValue(2);
			data.display_name = (string)reader.GetValue(3);
			data.hidden_name = (string)reader.GetValue(4);
			if (reader.IsDBNull(5))
			{
				data.parameters = null;
			}
			else
			{
				data.parameters = (string)reader.GetValue(5);
			}
			data.is_default = (bool)reader.GetValue(6);
			data.use_dde = (bool)reader.GetValue(7);
			if (reader.IsDBNull(8))
			{
				data.dde_application = null;
			}
			else
			{
				data.dde_application = (string)reader.GetValue(8);
			}
			if (reader.IsDBNull(9))
			{
				data.dde_topic = null;
			}
			else
			{
				data.dde_topic = (string)reader.GetValue(9);
			}
			if (reader.IsDBNull(10))
			{
				data.dde_command = null;
			}
			else
			{
				data.dde_command = (string)reader.GetValue(10);
			}
			if (reader.IsDBNull(11))
			{
				data.dde_ifexec_command = null;
			}
			else
			{
				data.dde_ifexec_command = (string)reader.GetValue(11);
			}

			return data;
		}		

		/// <summary>
		/// Identical index mapping to GetListDataItem, called by Get; the SELECT in Get names its
		/// columns in the same order.
		/// </summary>
		protected FileTypeActionsData GetDataItem(OleDbDataReader reader)
		{
			FileTypeActionsData data = new FileTypeActionsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.file_type_id = (int)reader.GetValue(2);
			data.display_name = (string)reader.GetValue(3);
			data.hidden_name = (string)reader.GetValue(4);
			if (reader.IsDBNull(5))
			{
				data.parameters = null;
			}
			else
			{
				data.parameters = (string)reader.GetValue(5);
			}
			data.is_default = (bool)reader.GetValue(6);
			data.use_dde = (bool)reader.GetValue(7);
			if (reader.IsDBNull(8))
			{
				data.dde_application = null;
			}
			else
			{
				data.dde_application = (string)reader.GetValue(8);
			}
			if (reader.IsDBNull(9))
			{
				data.dde_topic = null;
			}
			else
			{
				data.dde_topic = (string)reader.GetValue(9);
			}
			if (reader.IsDBNull(10))
			{
				data.dde_command = null;
			}
			else
			{
				data.dde_command = (string)reader.GetValue(10);
			}
			if (reader.IsDBNull(11))
			{
				data.dde_ifexec_command = null;
			}
			else
			{
				data.dde_ifexec_command = (string)reader.GetValue(11);
			}

			return data;
		}		
		
		/// <summary>
		/// Rows whose app_id equals the argument. Example: 7 runs the "app_id = ?" query with 7
		/// bound; int.MinValue runs the "is NULL" query instead, since = never matches NULL in SQL.
		/// </summary>
		public FileTypeActionsData[] GetListBy__app_id(int app_id)		// = int.minvalue means null
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT File_Type_Actions.id, File_Type_Actions.app_id, File_Type_Actions.file_type_id, File_Type_Actions.display_name, File_Type_Actions.hidden_name, File_Type_Actions.parameters, File_Type_Actions.is_default, File_Type_Actions.use_dde, File_Type_Actions.dde_application, File_Type_Actions.dde_topic, File_Type_Actions.dde_command, File_Type_Actions.dde_ifexec_command FROM File_Type_Actions WHERE (File_Type_Actions.app_id = ?)";
			// The first CommandText is overwritten here, and because the "is NULL" text has no
			// placeholder, the parameter is added only in the else branch.
			if (app_id == int.MinValue)
			{
				cmdToExec.CommandText = "SELECT File_Type_Actions.id, File_Type_Actions.app_id, File_Type_Actions.file_type_id, File_Type_Actions.display_name, File_Type_Actions.hidden_name, File_Type_Actions.parameters, File_Type_Actions.is_default, File_Type_Actions.use_dde, File_Type_Actions.dde_application, File_Type_Actions.dde_topic, File_Type_Actions.dde_command, File_Type_Actions.dde_ifexec_command FROM File_Type_Actions WHERE (File_Type_Actions.app_id is NULL)";
			}
			else
			{
				cmdToExec.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
				cmdToExec.Parameters["app_id"].Value = app_id;
			}

			// Rows are mapped inline instead of through GetListDataItem; the difference is the
			// IsDBNull check on app_id, which that helper casts directly.
			OleDbDataReader reader = cmdToExec.ExecuteReader();
			ArrayList alData = new ArrayList();
			while(reader.Read())
			{
				FileTypeActionsData data = new FileTypeActionsData();
				data.id = (int)reader.GetValue(0);
				// A NULL app_id, found through the "is NULL" branch, comes back as int.MinValue.
				if (reader.IsDBNull(1))
				{
					data.app_id = int.MinValue;
				}
				else
				{
					data.app_id = (int)reader.GetValue(1);
				}
				// file_type_id, unlike app_id here, is cast without a null check, so a matching
				// row with a NULL file_type_id makes this call throw.
				data.file_type_id = (int)reader.GetValue(2);
				data.display_name = (string)reader.GetValue(3);
				data.hidden_name = (string)reader.GetValue(4);
				if (reader.IsDBNull(5))
				{
					data.parameters = null;
				}
				else
				{
					data.parameters = (string)reader.GetValue(5);
				}
				data.is_default = (bool)reader.GetValue(6);
				data.use_dde = (bool)reader.GetValue(7);
				if (reader.IsDBNull(8))
				{
					data.dde_application = null;
				}
				else
				{
					data.dde_application = (string)reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					data.dde_topic = null;
				}
				else
				{
					data.dde_topic = (string)reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					data.dde_command = null;
				}
				else
				{
					data.dde_command = (string)reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					data.dde_ifexec_command = null;
				}
				else
				{
					data.dde_ifexec_command = (string)reader.GetValue(11);
				}
				
				alData.Add(data);
			}

			// Same array copy as GetList; no match gives an empty array.
			FileTypeActionsData[] arrData = new FileTypeActionsData[alData.Count];
			for(int i=0; i<alData.Count; i++)
				arrData[i] = (FileTypeActionsData)alData[i];

			reader.Close();	
			return arrData;
		}		
		
		/// <summary>
		/// Same pattern as GetListBy__app_id, filtering on file_type_id instead: a value binds to
		/// "file_type_id = ?", while int.MinValue selects the "is NULL" rows.
		/// </summary>
		public FileTypeActionsData[] GetListBy__file_type_id(int file_type_id)		// = int.minvalue means null
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT File_Type_Actions.id, File_Type_Actions.app_id, File_Type_Actions.file_type_id, File_Type_Actions.display_name, File_Type_Actions.hidden_name, File_Type_Actions.parameters, File_Type_Actions.is_default, File_Type_Actions.use_dde, File_Type_Actions.dde_application, File_Type_Actions.dde_topic, File_Type_Actions.dde_command, File_Type_Actions.dde_ifexec_command FROM File_Type_Actions WHERE (File_Type_Actions.file_type_id = ?)";
			// Only the non-null branch adds a parameter, matching the single ? in the first query
			// text.
			if (file_type_id == int.MinValue)
			{
				cmdToExec.CommandText = "SELECT File_Type_Actions.id, File_Type_Actions.app_id, File_Type_Actions.file_type_id, File_Type_Actions.display_name, File_Type_Actions.hidden_name, File_Type_Actions.parameters, File_Type_Actions.is_default, File_Type_Actions.use_dde, File_Type_Actions.dde_application, File_Type_Actions.dde_topic, File_Type_Actions.dde_command, File_Type_Actions.dde_ifexec_command FROM File_Type_Actions WHERE (File_Type_Actions.file_type_id is NULL)";
			}
			else
			{
				cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
				cmdToExec.Parameters["file_type_id"].Value = file_type_id;
			}

			// As above, rows are mapped inline; here the extra null check is on file_type_id at
			// index 2.
			OleDbDataReader reader = cmdToExec.ExecuteReader();
			ArrayList alData = new ArrayList();
			while(reader.Read())
			{
				FileTypeActionsData data = new FileTypeActionsData();
				data.id = (int)reader.GetValue(0);
				// Here app_id is cast directly, so a NULL app_id in a matching row throws.
				data.app_id = (int)reader.GetValue(1);
				// A NULL file_type_id, found through the "is NULL" branch, comes back as int.MinValue.
				if (reader.IsDBNull(2))
				{
					data.file_type_id = int.MinValue;
				}
				else
				{
					data.file_type_id = (int)reader.GetValue(2);
				}
				data.display_name = (string)reader.GetValue(3);
				data.hidden_name = (string)reader.GetValue(4);
				if (reader.IsDBNull(5))
				{
					data.parameters = null;
				}
				else
				{
					data.parameters = (string)reader.GetValue(5);
				}
				data.is_default = (bool)reader.GetValue(6);
				data.use_dde = (bool)reader.GetValue(7);
				if (reader.IsDBNull(8))
				{
					data.dde_application = null;
				}
				else
				{
					data.dde_application = (string)reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					data.dde_topic = null;
				}
				else
				{
					data.dde_topic = (string)reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					data.dde_command = null;
				}
				else
				{
					data.dde_command = (string)reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					data.dde_ifexec_command = null;
				}
				else
				{
					data.dde_ifexec_command = (string)reader.GetValue(11);
				}
				
				alData.Add(data);
			}

			FileTypeActionsData[] arrData = new FileTypeActionsData[alData.Count];
			for(int i=0; i<alData.Count; i++)
				arrData[i] = (FileTypeActionsData)alData[i];

			reader.Close();	
			return arrData;
		}		
		
		/// <summary>
		/// Fetches one row by primary key; int.MinValue is bound as DBNull, which matches no row,
		/// so such a call returns null.
		/// </summary>
		public FileTypeActionsData Get(int id)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT id, app_id, file_type_id, display_name, hidden_name, parameters, is_default, use_dde, dde_application, dde_topic, dde_command, dde_ifexec_command FROM File_Type_Actions WHERE (id=?)";
			cmdToExec.Parameters.Add("id", OleDbType.Integer, 4, "id");
			if (id == int.MinValue)
			{
				cmdToExec.Parameters["id"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmdToExec.ExecuteReader();
			// When no row matches, null is returned.
			FileTypeActionsData data = null;
			// Read is checked before mapping, so GetDataItem never reads from an empty result;
			// only the first row is used.
			if (reader.Read())
			{
				data = GetDataItem(reader);
			}
			reader.Close();
			return data;
		}

		/// <summary>
		/// Deletes the row with this id through the stored transaction, if any; int.MinValue binds
		/// DBNull and so deletes nothing.
		/// </summary>
		public void Delete(int id)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "DELETE FROM File_Type_Actions WHERE (id=?)";
			cmdToExec.Parameters.Add("id", OleDbType.Integer, 4, "id");
			if (id == int.MinValue)
			{
				cmdToExec.Parameters["id"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["id"].Value = id;
			}

			cmdToExec.ExecuteNonQuery();
		}
	}
}
