/*
 * Reads and writes rows of the File_Extensions table over OLE DB, moving each row to and from a
 * FileExtensionsData object. Every method builds a fresh OleDbCommand on the shared connection and
 * optional transaction kept from construction, binds values to positional ? placeholders, and runs
 * it at once. Null strings travel as DBNull, and int.MinValue stands for a null integer in Update,
 * Get, Delete and the file_type_id filter. Readers map rows to objects by column position, so the
 * column order in each SELECT must match the index reads that follow.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Collections;	
	using System.Data.OleDb;

	public class FileExtensions
	{
		/// <summary>
		/// Connection used by every command; no method here opens it, so it must already be open
		/// before any call.
		/// </summary>
		protected OleDbConnection    m_mgmtDataConnection;
		/// <summary>
		/// Stays null when built from a bare connection, so commands then run outside any
		/// transaction; only the transaction constructor sets it.
		/// </summary>
		protected OleDbTransaction	 m_mgmtTransaction;
		
		public FileExtensions(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Takes the connection from the transaction, so commands run on the same connection the
		/// transaction belongs to.
		/// </summary>
		public FileExtensions(OleDbTransaction trans) :
			this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}

		public void Add(FileExtensionsData data)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			// Each command carries the transaction because OLE DB rejects a command on a
			// connection with a pending local transaction unless the command is given that
			// transaction.
			cmdToExec.Transaction = m_mgmtTransaction;
			// OLE DB binds ? placeholders by position, not by name, so the Parameters.Add calls
			// below must stay in the same order as the column list; id is not inserted, so data.id
			// has no effect here.
			cmdToExec.CommandText = "INSERT INTO File_Extensions(file_type_id,name,content_type,perceived_type,pub_new_menu) VALUES (?,?,?,?,?)";
			cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
			cmdToExec.Parameters.Add("name", OleDbType.VarWChar, 16, "name");
			cmdToExec.Parameters.Add("content_type", OleDbType.VarWChar, 128, "content_type");
			cmdToExec.Parameters.Add("perceived_type", OleDbType.VarWChar, 64, "perceived_type");
			cmdToExec.Parameters.Add("pub_new_menu", OleDbType.Boolean, 1, "pub_new_menu");
			// file_type_id is written as it stands, with no int.MinValue check, and name gets no
			// DBNull mapping.
			cmdToExec.Parameters["file_type_id"].Value = data.file_type_id;
			cmdToExec.Parameters["name"].Value = data.name;
			// A null content_type or perceived_type becomes DBNull so the column is stored as
			// NULL.
			if (data.content_type == null)
			{
				cmdToExec.Parameters["content_type"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["content_type"].Value = data.content_type;
			}
			if (data.perceived_type == null)
			{
				cmdToExec.Parameters["perceived_type"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["perceived_type"].Value = data.perceived_type;
			}
			cmdToExec.Parameters["pub_new_menu"].Value = data.pub_new_menu;

			cmdToExec.ExecuteNonQuery();
		}

		/// <summary>
		/// Overwrites every column of the row whose id equals data.id, so a partial object clears
		/// fields: a null content_type writes NULL. Example: data.id = 42 changes only row 42.
		/// </summary>
		public void Update(FileExtensionsData data)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "UPDATE File_Extensions SET file_type_id=?,name=?,content_type=?,perceived_type=?,pub_new_menu=? WHERE (id=?)";
			cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
			cmdToExec.Parameters.Add("name", OleDbType.VarWChar, 16, "name");
			cmdToExec.Parameters.Add("content_type", OleDbType.VarWChar, 128, "content_type");
			cmdToExec.Parameters.Add("perceived_type", OleDbType.VarWChar, 64, "perceived_type");
			cmdToExec.Parameters.Add("pub_new_menu", OleDbType.Boolean, 1, "pub_new_menu");
			// id is added last because it fills the final ? in the WHERE clause.
			cmdToExec.Parameters.Add("id", OleDbType.Integer, 4, "id");
			cmdToExec.Parameters["file_type_id"].Value = data.file_type_id;
			cmdToExec.Parameters["name"].Value = data.name;
			if (data.content_type == null)
			{
				cmdToExec.Parameters["content_type"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["content_type"].Value = data.content_type;
			}
			if (data.perceived_type == null)
			{
				cmdToExec.Parameters["perceived_type"].Value = System.DBNull.Value;
			}
			else
			{
				cmdToExec.Parameters["perceived_type"].Value = data.perceived_type;
			}
			cmdToExec.Parameters["pub_new_menu"].Value = data.pub_new_menu;
			// int.MinValue is sent as DBNull; the comparison id=NULL is true for no row, so
			// nothing is updated then.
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
		/// Returns every row as a typed array copied from an ArrayList; an empty table gives a
		/// zero-length array, not null.
		/// </summary>
		public FileExtensionsData[] GetList()
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT File_Extensions.id, File_Extensions.file_type_id, File_Extensions.name, File_Extensions.content_type, File_Extensions.perceived_type, File_Extensions.pub_new_menu FROM File_Extensions";

			OleDbDataReader reader = cmdToExec.ExecuteReader();
			ArrayList alData = new ArrayList();
			while(reader.Read())
			{
				FileExtensionsData data = GetListDataItem(reader);
				alData.Add(data);
			}

			FileExtensionsData[] arrData = new FileExtensionsData[alData.Count];
			for(int i=0; i<alData.Count; i++)
				arrData[i] = (FileExtensionsData)alData[i];

			reader.Close();
			return arrData;
		}

		/// <summary>
		/// Maps the reader's current row by column index in the order id, file_type_id, name,
		/// content_type, perceived_type, pub_new_menu; only indexes 3 and 4 are null-checked, so a
		/// NULL in any other column makes its cast throw.
		/// </summary>
		protected FileExtensionsData GetListDataItem(OleDbDataReader reader)
		{
			FileExtensionsData data = new FileExtensionsData();
			data.id = (int)reader.GetValue(0);
			data.file_type_id = (int)reader.GetValue(1);
			data.name = (string)reader.GetValue(2);
			if (reader.IsDBNull(3))
			{
				data.content_type = null;
			}
			else
			{
				data.content_type = (string)reader.GetValue(3);
			}
			if (reader.IsDBNull(4))
			{
				data.perceived_type = null;
			}
			else
			{
				data.perceived_type = (string)reader.GetValue(4);
			}
			data.pub_new_menu = (bool)reader.GetValue(5);

			return data;
		}		

		/// <summary>
		/// Same index mapping as GetListDataItem, used by Get, whose SELECT lists its columns in
		/// that order.
		/// </summary>
		protected FileExtensionsData GetDataItem(OleDbDataReader reader)
		{
			FileExtensionsData data = new FileExtensionsData();
			data.id = (int)reader.GetValue(0);
			data.file_type_id = (int)reader.GetValue(1);
			data.name = (string)reader.GetValue(2);
			if (reader.IsDBNull(3))
			{
				data.content_type = null;
			}
			else
			{
				data.content_type = (string)reader.GetValue(3);
			}
			if (reader.IsDBNull(4))
			{
				data.perceived_type = null;
			}
			else
			{
				data.perceived_type = (string)reader.GetValue(4);
			}
			data.pub_new_menu = (bool)reader.GetValue(5);

			return data;
		}		
		
		public FileExtensionsData[] GetListBy__file_type_id(int file_type_id)		// = int.minvalue means null
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT File_Extensions.id, File_Extensions.file_type_id, File_Extensions.name, File_Extensions.content_type, File_Extensions.perceived_type, File_Extensions.pub_new_menu FROM File_Extensions WHERE (File_Extensions.file_type_id = ?)";
			// int.MinValue swaps in the "is NULL" query, which has no placeholder, so the
			// parameter is added only in the other branch; SQL's = never matches NULL, hence the
			// separate text.
			if (file_type_id == int.MinValue)
			{
				cmdToExec.CommandText = "SELECT File_Extensions.id, File_Extensions.file_type_id, File_Extensions.name, File_Extensions.content_type, File_Extensions.perceived_type, File_Extensions.pub_new_menu FROM File_Extensions WHERE (File_Extensions.file_type_id is NULL)";
			}
			else
			{
				cmdToExec.Parameters.Add("file_type_id", OleDbType.Integer, 4, "file_type_id");
				cmdToExec.Parameters["file_type_id"].Value = file_type_id;
			}

			OleDbDataReader reader = cmdToExec.ExecuteReader();
			// The finally block closes the reader even when a cast throws part way through the
			// rows.
			try
			{
				ArrayList alData = new ArrayList();
				while(reader.Read())
				{
					FileExtensionsData data = new FileExtensionsData();
					data.id = (int)reader.GetValue(0);
					// Under the "is NULL" branch the NULL file_type_id it selected is mapped to
					// int.MinValue.
					if (reader.IsDBNull(1))
					{
						data.file_type_id = int.MinValue;
					}
					else
					{
						data.file_type_id = (int)reader.GetValue(1);
					}
					data.name = (string)reader.GetValue(2);
					if (reader.IsDBNull(3))
					{
						data.content_type = null;
					}
					else
					{
						data.content_type = (string)reader.GetValue(3);
					}
					if (reader.IsDBNull(4))
					{
						data.perceived_type = null;
					}
					else
					{
						data.perceived_type = (string)reader.GetValue(4);
					}
					data.pub_new_menu = (bool)reader.GetValue(5);
				
					alData.Add(data);
				}

				FileExtensionsData[] arrData = new FileExtensionsData[alData.Count];
				for(int i=0; i<alData.Count; i++)
					arrData[i] = (FileExtensionsData)alData[i];

				return arrData;
			}
			finally
			{
				reader.Close();
			}
		}		
		
		/// <summary>
		/// Looks up one row by primary key; int.MinValue is sent as DBNull.
		/// </summary>
		public FileExtensionsData Get(int id)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "SELECT id, file_type_id, name, content_type, perceived_type, pub_new_menu FROM File_Extensions WHERE (id=?)";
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
			FileExtensionsData data;
			try
			{
				// The result of Read is not used: with no matching row the reader has no current
				// row, GetDataItem's first GetValue throws, and the finally block still closes the
				// reader.
				reader.Read();

				data = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			return data;
		}

		public void Delete(int id)
		{
			OleDbCommand cmdToExec = new OleDbCommand();
			cmdToExec.Connection = m_mgmtDataConnection;
			cmdToExec.Transaction = m_mgmtTransaction;
			cmdToExec.CommandText = "DELETE FROM File_Extensions WHERE (id=?)";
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
