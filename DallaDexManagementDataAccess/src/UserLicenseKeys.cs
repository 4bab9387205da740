/*
 * Maps rows of the User_License_Keys table to UserLicenseKeysData objects and back, through a
 * fresh OleDbCommand built for each call. Every method runs on the connection and optional
 * transaction stored at construction, so the caller must open the connection, and begin any
 * transaction, beforehand. Reads take reader columns by position 0 to 7, so each SELECT lists them
 * in the order id, lic_id, user_ref, domain_id, lic_key, enabled, expiry_date, time_left. Database
 * NULLs are carried in the data object as sentinels: null for lic_key, DateTime.MinValue for
 * expiry_date, and int.MinValue for time_left and id.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace DallaDex.Management.DataAccess
{
	public class UserLicenseKeys
	{
		/// <summary>
		/// Every command built here uses this connection; this class never opens or closes it.
		/// </summary>
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null when constructed from a bare connection; otherwise it is attached to every command
		/// so the commands join the caller's transaction.
		/// </summary>
		protected OleDbTransaction	m_mgmtTransaction;

		public UserLicenseKeys(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}
		
		/// <summary>
		/// Takes the connection from the transaction so both fields refer to the same connection.
		/// </summary>
		public UserLicenseKeys(OleDbTransaction trans) : this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Inserts one row from data; id and time_left are left out of the column list.
		/// </summary>
		public void Add(UserLicenseKeysData data)
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			// OleDb binds ? placeholders by position, so the Parameters.Add calls below must
			// follow this column order; the names serve only for the value lookups that follow.
			objCmd.CommandText = "INSERT INTO User_License_Keys(lic_id,user_ref,domain_id,lic_key,enabled,expiry_date) VALUES (?,?,?,?,?,?)";
			objCmd.Parameters.Add("lic_id", OleDbType.Integer, 4, "lic_id");
			objCmd.Parameters.Add("user_ref", OleDbType.VarWChar, 256, "user_ref");
			objCmd.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");
			objCmd.Parameters.Add("lic_key", OleDbType.VarWChar, 512, "lic_key");
			objCmd.Parameters.Add("enabled", OleDbType.Boolean, 1, "enabled");
			objCmd.Parameters.Add("expiry_date", OleDbType.Date, 8, "expiry_date");
			objCmd.Parameters["lic_id"].Value = data.lic_id;
			objCmd.Parameters["user_ref"].Value = data.user_ref;
			objCmd.Parameters["domain_id"].Value = data.domain_id;
			// A null key is sent as DBNull so the column is stored as NULL.
			if ( data.lic_key != null )
			{
				objCmd.Parameters["lic_key"].Value = data.lic_key;
			}
			else
			{
				objCmd.Parameters["lic_key"].Value = DBNull.Value;
			}
			objCmd.Parameters["enabled"].Value = data.enabled;
			// DateTime.MinValue marks no expiry and is written as NULL; the read methods turn NULL
			// back into DateTime.MinValue, so the value round-trips.
			if ( data.expiry_date != DateTime.MinValue )
			{
				objCmd.Parameters["expiry_date"].Value = data.expiry_date;
			}
			else
			{
				objCmd.Parameters["expiry_date"].Value = DBNull.Value;
			}
			objCmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Overwrites every written column of the row whose id equals data.id; time_left is not
		/// touched.
		/// </summary>
		public void Update(UserLicenseKeysData data)
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			objCmd.CommandText = "UPDATE User_License_Keys SET lic_id=?,user_ref=?,domain_id=?,lic_key=?,enabled=?,expiry_date=? WHERE (id=?)";
			objCmd.Parameters.Add("lic_id", OleDbType.Integer, 4, "lic_id");
			objCmd.Parameters.Add("user_ref", OleDbType.VarWChar, 256, "user_ref");
			objCmd.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");
			objCmd.Parameters.Add("lic_key", OleDbType.VarWChar, 512, "lic_key");
			objCmd.Parameters.Add("enabled", OleDbType.Boolean, 1, "enabled");
			objCmd.Parameters.Add("expiry_date", OleDbType.Date, 8, "expiry_date");
			// Added last because it fills the final ? in the WHERE clause.
			objCmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
			objCmd.Parameters["lic_id"].Value = data.lic_id;
			objCmd.Parameters["user_ref"].Value = data.user_ref;
			objCmd.Parameters["domain_id"].Value = data.domain_id;
			if ( data.lic_key != null )
			{
				objCmd.Parameters["lic_key"].Value = data.lic_key;
			}
			else
			{
				objCmd.Parameters["lic_key"].Value = DBNull.Value;
			}
			objCmd.Parameters["enabled"].Value = data.enabled;
			if ( data.expiry_date != DateTime.MinValue )
			{
				objCmd.Parameters["expiry_date"].Value = data.expiry_date;
			}
			else
			{
				objCmd.Parameters["expiry_date"].Value = DBNull.Value;
			}
			// int.MinValue stands for no id and is sent as DBNull.
			if ( data.id != int.MinValue )
			{
				objCmd.Parameters["id"].Value = data.id;
			}
			else
			{
				objCmd.Parameters["id"].Value = DBNull.Value;
			}
			objCmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Reads every row without a filter, maps each with GetListDataItem, then copies the
		/// ArrayList into a typed array; an empty table yields a zero-length array.
		/// </summary>
		public UserLicenseKeysData[] GetList()
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			objCmd.CommandText = "SELECT User_License_Keys.id, User_License_Keys.lic_id, User_License_Keys.user_ref, User_License_Keys.domain_id, User_License_Keys.lic_key, User_License_Keys.enabled, User_License_Keys.expiry_date, User_License_Keys.time_left FROM User_License_Keys";
			OleDbDataReader myReader = objCmd.ExecuteReader();
			ArrayList objList = new ArrayList();
			while (myReader.Read())
			{
				UserLicenseKeysData objUserLicenseKeysData = GetListDataItem(myReader);
				objList.Add(objUserLicenseKeysData);
			}
			UserLicenseKeysData[] listArray = new UserLicenseKeysData[objList.Count];
			for ( int i = 0; i < objList.Count; i++)
			{
				listArray[i] = (UserLicenseKeysData) objList[i];
			}
			myReader.Close();
			return listArray;
		}
		/// <summary>
		/// Reads the current row by column position; id, lic_id, user_ref, domain_id and enabled
		/// are cast directly, so those columns are expected to be non-null.
		/// </summary>
		protected UserLicenseKeysData GetListDataItem(OleDbDataReader reader)
		{
			UserLicenseKeysData data = new UserLicenseKeysData();
			data.id = (int)reader.GetValue(0);
			data.lic_id = (int)reader.GetValue(1);
			data.user_ref = (string)reader.GetValue(2);
			data.domain_id = (int)reader.GetValue(3);
			if ( reader.IsDBNull(4) )
				data.lic_key = null;
			else
				data.lic_key = (string)reader.GetValue(4);
			data.enabled = (bool)reader.GetValue(5);
			if ( reader.IsDBNull(6) )
				data.expiry_date = DateTime.MinValue;
			else
				data.expiry_date = (DateTime)reader.GetValue(6);
			// time_left is only read by this class, never written; NULL becomes int.MinValue.
			if ( reader.IsDBNull(7) )
				data.time_left = int.MinValue;
			else
				data.time_left = (int)reader.GetValue(7);
			return data;
		}
		/// <summary>
		/// Same positional mapping as GetListDataItem, used by Get for a single row.
		/// </summary>
		protected UserLicenseKeysData GetDataItem(OleDbDataReader reader)
		{
			UserLicenseKeysData data = new UserLicenseKeysData();
			data.id = (int)reader.GetValue(0);
			data.lic_id = (int)reader.GetValue(1);
			data.user_ref = (string)reader.GetValue(2);
			data.domain_id = (int)reader.GetValue(3);
			if ( reader.IsDBNull(4) )
				data.lic_key = null;
			else
				data.lic_key = (string)reader.GetValue(4);
			data.enabled = (bool)reader.GetValue(5);
			if ( reader.IsDBNull(6) )
				data.expiry_date = DateTime.MinValue;
			else
				data.expiry_date = (DateTime)reader.GetValue(6);
			if ( reader.IsDBNull(7) )
				data.time_left = int.MinValue;
			else
				data.time_left = (int)reader.GetValue(7);
			return data;
		}

		/// <summary>
		/// Returns all rows for one lic_id, mapping each row inline in the same column order as
		/// GetListDataItem.
		/// </summary>
		public UserLicenseKeysData[] GetListBy__lic_id(int lic_id)
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			objCmd.CommandText = "SELECT User_License_Keys.id, User_License_Keys.lic_id, User_License_Keys.user_ref, User_License_Keys.domain_id, User_License_Keys.lic_key, User_License_Keys.enabled, User_License_Keys.expiry_date, User_License_Keys.time_left FROM User_License_Keys WHERE (User_License_Keys.lic_id = ?)";
			// int.MinValue asks for rows whose lic_id is NULL; since = bound to NULL matches no
			// row in SQL, the query text changes instead and no parameter is added. For example, 7
			// runs the parameterised query with 7, while int.MinValue runs the IS NULL query.
			if (lic_id == int.MinValue )
			{
				objCmd.CommandText = "SELECT User_License_Keys.id, User_License_Keys.lic_id, User_License_Keys.user_ref, User_License_Keys.domain_id, User_License_Keys.lic_key, User_License_Keys.enabled, User_License_Keys.expiry_date, User_License_Keys.time_left FROM User_License_Keys WHERE (User_License_Keys.lic_id is NULL)";
			}
			else
			{
				objCmd.Parameters.Add("lic_id", OleDbType.Integer, 4, "lic_id");
				objCmd.Parameters["lic_id"].Value = lic_id;
			}

			OleDbDataReader myReader = objCmd.ExecuteReader();
			ArrayList objList = new ArrayList();
			while (myReader.Read())
			{
				UserLicenseKeysData objUserLicenseKeysData = new UserLicenseKeysData();
				objUserLicenseKeysData.id = (int)myReader.GetValue(0);
				objUserLicenseKeysData.lic_id = (int)myReader.GetValue(1);
				objUserLicenseKeysData.user_ref = (string)myReader.GetValue(2);
				objUserLicenseKeysData.domain_id = (int)myReader.GetValue(3);
				if ( myReader.IsDBNull(4) )
					objUserLicenseKeysData.lic_key = null;
				else
					objUserLicenseKeysData.lic_key = (string)myReader.GetValue(4);
				objUserLicenseKeysData.enabled = (bool)myReader.GetValue(5);
				if ( myReader.IsDBNull(6) )
					objUserLicenseKeysData.expiry_date = DateTime.MinValue;
				else
					objUserLicenseKeysData.expiry_date = (DateTime)myReader.GetValue(6);
				if ( myReader.IsDBNull(7) )
					objUserLicenseKeysData.time_left = int.MinValue;
				else
					objUserLicenseKeysData.time_left = (int)myReader.GetValue(7);
				objList.Add(objUserLicenseKeysData);
			}
			UserLicenseKeysData[] listArray = new UserLicenseKeysData[objList.Count];
			for ( int i = 0; i < objList.Count; i++)
			{
				listArray[i] = (UserLicenseKeysData) objList[i];
			}
			myReader.Close();
			return listArray;
		}
		/// <summary>
		/// Advances to the first row for id and maps it with GetDataItem; the finally block closes
		/// the reader even when mapping throws.
		/// </summary>
		public UserLicenseKeysData Get(int id)
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			objCmd.CommandText = "SELECT id, lic_id, user_ref, domain_id, lic_key, enabled, expiry_date, time_left FROM User_License_Keys WHERE (id=?)";
			objCmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
			// int.MinValue is sent as DBNull, as in Update and Delete.
			if ( id == int.MinValue )
			{
				objCmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				objCmd.Parameters["id"].Value = id;
			}
			OleDbDataReader myReader = objCmd.ExecuteReader();
			UserLicenseKeysData data;
			try
			{
				myReader.Read();
				data = GetDataItem(myReader);
			}
			finally
			{
				myReader.Close();
			}
			return data;
		}

		/// <summary>
		/// Removes the row with the given id; the affected-row count is discarded, so an id that
		/// matches nothing deletes nothing and raises no error.
		/// </summary>
		public void Delete(int id)
		{
			OleDbCommand objCmd = new OleDbCommand();
			objCmd.Connection = m_mgmtDataConnection;
			objCmd.Transaction = m_mgmtTransaction;
			objCmd.CommandText = "DELETE FROM User_License_Keys WHERE (id=?)";
			objCmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
			if ( id == int.MinValue )
			{
				objCmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				objCmd.Parameters["id"].Value = id;
			}
			objCmd.ExecuteNonQuery();
		}
	}
}
