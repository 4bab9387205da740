/*
 * Reads and writes rows of the Applications table over OLE DB, converting between database rows
 * and ApplicationsData objects. Each method that talks to the database builds its own OleDbCommand
 * on the connection and optional transaction given to a constructor, binds values to positional ?
 * placeholders and runs it at once, so the connection must already be open. Optional strings
 * travel as null and optional integer ids as Int32.MinValue, turned into DBNull on write and back
 * on read. List queries left-join the server group, license group and package tables to return
 * names in place of those ids, while Get returns the raw ids through GetDataItem. The lookups by a
 * foreign key switch to an IS NULL query when given the sentinel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Holds no row state, only the connection and optional transaction that every command it
	/// creates runs on, so one instance can serve many calls in sequence.
	/// </summary>
	public class ApplicationsBase
	{
		/// <summary>
		/// Every command runs on this connection. It is never opened or closed here, so the caller
		/// must open it before calling any method and owns its lifetime.
		/// </summary>
		protected OleDbConnection m_mgmtDataConnection = null;
		/// <summary>
		/// Stays null when the object is built from a bare connection. When set, each command is
		/// enlisted in it, which OLE DB requires while a local transaction is pending on the
		/// connection, and it lets the caller commit or roll back several calls together.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction = null;

		/// <summary>
		/// Use when no transaction is pending on the connection; each statement then takes effect
		/// on its own.
		/// </summary>
		public ApplicationsBase(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// Chains to the connection constructor with trans.Connection, so a null transaction throws
		/// NullReferenceException before any field is set.
		/// </summary>
		public ApplicationsBase(OleDbTransaction trans) : this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Returns through the out parameter the app_id of a row whose name and version both match.
		/// If several rows match, the first one the provider returns wins. If none matches, Read
		/// returns false and the GetValue call throws, so app_id is never assigned and the
		/// exception reaches the caller.
		/// </summary>
		public void GetPrimaryKey(string name, string version, out int app_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// OLE DB binds ? placeholders by position, not by name, so the Add calls below must
			// stay in placeholder order. The names only serve the lookups by name when the values
			// are set.
			cmd.CommandText = "SELECT app_id FROM Applications WHERE (name=? AND version=?)";
			// The fourth argument names a source column, which is used only when a data adapter
			// fills parameters from a DataRow. Here the values are assigned directly, so it has no
			// effect.
			cmd.Parameters.Add("name", OleDbType.VarWChar, 64, "name");
			cmd.Parameters.Add("version", OleDbType.VarWChar, 16, "version");
			cmd.Parameters["name"].Value = name;
			cmd.Parameters["version"].Value = version;

			// The reader is created before the try. Once it exists, finally closes it even when
			// the read or the cast throws.
			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				// The cast assumes app_id comes back as a 32-bit integer. Any other type throws
				// InvalidCastException.
				app_id = (int) reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}

		}
		/// <summary>
		/// Inserts one row built from data. app_id is not in the column list, so data.app_id is
		/// ignored here. GetPrimaryKey with the same name and version can afterwards look up the id
		/// the new row received.
		/// </summary>
		public void Add(ApplicationsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// The eleven placeholders line up one-to-one with the eleven Parameters.Add calls
			// below, in the same order. Adding a column means extending the column list, the
			// VALUES list and the Add calls at the same position.
			cmd.CommandText = "INSERT INTO Applications(name,enabled,belvofen_file,osd_file,version,icon_file,lic_group_id,server_group_id,description,app_group_id,package_id) VALUES (?,?,?,?,?,?,?,?,?,?,?)";
			cmd.Parameters.Add("name", OleDbType.VarWChar, 64, "name");
			cmd.Parameters.Add("enabled", OleDbType.Boolean, 1, "enabled");
			cmd.Parameters.Add("belvofen_file", OleDbType.VarWChar, 512, "belvofen_file");
			cmd.Parameters.Add("osd_file", OleDbType.VarWChar, 512, "osd_file");
			cmd.Parameters.Add("version", OleDbType.VarWChar, 16, "version");
			cmd.Parameters.Add("icon_file", OleDbType.VarWChar, 512, "icon_file");
			cmd.Parameters.Add("lic_group_id", OleDbType.Integer, 4, "lic_group_id");
			cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
			cmd.Parameters.Add("description", OleDbType.VarWChar, 512, "description");
			cmd.Parameters.Add("app_group_id", OleDbType.Integer, 4, "app_group_id");
			cmd.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			cmd.Parameters["name"].Value = data.name;
			// name, enabled and version get no null-to-DBNull mapping, unlike the optional
			// columns, so they are treated as required values.
			cmd.Parameters["enabled"].Value = data.enabled;
			// Optional strings use null in ApplicationsData for a missing value and are written as
			// DBNull. This is the reverse of the IsDBNull checks in GetDataItem.
			if (data.belvofen_file == null)
			{
				cmd.Parameters["belvofen_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["belvofen_file"].Value = data.belvofen_file;
			}
			if (data.osd_file == null)
			{
				cmd.Parameters["osd_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["osd_file"].Value = data.osd_file;
			}
			cmd.Parameters["version"].Value = data.version;
			if (data.icon_file == null)
			{
				cmd.Parameters["icon_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["icon_file"].Value = data.icon_file;
			}
			// Optional integer ids use Int32.MinValue as their marker for no value, since an int
			// field cannot hold null. For example, lic_group_id = -2147483648 is stored as NULL,
			// while any other number, such as 7, is stored unchanged.
			if (data.lic_group_id == Int32.MinValue)
			{
				cmd.Parameters["lic_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["lic_group_id"].Value = data.lic_group_id;
			}
			if (data.server_group_id == Int32.MinValue)
			{
				cmd.Parameters["server_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["server_group_id"].Value = data.server_group_id;
			}
			if (data.description == null)
			{
				cmd.Parameters["description"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["description"].Value = data.description;
			}
			if (data.app_group_id == Int32.MinValue)
			{
				cmd.Parameters["app_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_group_id"].Value = data.app_group_id;
			}
			cmd.Parameters["package_id"].Value = data.package_id;

			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Overwrites every listed column of the row whose app_id equals data.app_id. Fields left
		/// at null or Int32.MinValue therefore clear the stored value rather than keep it. If no
		/// row has that id, nothing changes and no error is raised.
		/// </summary>
		public void Update(ApplicationsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "UPDATE Applications SET name=?,enabled=?,belvofen_file=?,osd_file=?,version=?,icon_file=?,lic_group_id=?,server_group_id=?,description=?,app_group_id=?,package_id=? WHERE (app_id=?)";
			cmd.Parameters.Add("name", OleDbType.VarWChar, 64, "name");
			cmd.Parameters.Add("enabled", OleDbType.Boolean, 1, "enabled");
			cmd.Parameters.Add("belvofen_file", OleDbType.VarWChar, 512, "belvofen_file");
			cmd.Parameters.Add("osd_file", OleDbType.VarWChar, 512, "osd_file");
			cmd.Parameters.Add("version", OleDbType.VarWChar, 16, "version");
			cmd.Parameters.Add("icon_file", OleDbType.VarWChar, 512, "icon_file");
			cmd.Parameters.Add("lic_group_id", OleDbType.Integer, 4, "lic_group_id");
			cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
			cmd.Parameters.Add("description", OleDbType.VarWChar, 512, "description");
			cmd.Parameters.Add("app_group_id", OleDbType.Integer, 4, "app_group_id");
			cmd.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			// app_id is added last because its placeholder is in the WHERE clause, after the
			// eleven SET placeholders.
			cmd.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["enabled"].Value = data.enabled;
			if (data.belvofen_file == null)
			{
				cmd.Parameters["belvofen_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["belvofen_file"].Value = data.belvofen_file;
			}
			if (data.osd_file == null)
			{
				cmd.Parameters["osd_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["osd_file"].Value = data.osd_file;
			}
			cmd.Parameters["version"].Value = data.version;
			if (data.icon_file == null)
			{
				cmd.Parameters["icon_file"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["icon_file"].Value = data.icon_file;
			}
			if (data.lic_group_id == Int32.MinValue)
			{
				cmd.Parameters["lic_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["lic_group_id"].Value = data.lic_group_id;
			}
			if (data.server_group_id == Int32.MinValue)
			{
				cmd.Parameters["server_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["server_group_id"].Value = data.server_group_id;
			}
			if (data.description == null)
			{
				cmd.Parameters["description"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["description"].Value = data.description;
			}
			if (data.app_group_id == Int32.MinValue)
			{
				cmd.Parameters["app_group_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_group_id"].Value = data.app_group_id;
			}
			cmd.Parameters["package_id"].Value = data.package_id;
			// With the sentinel, the WHERE clause compares app_id to NULL, which is never true in
			// SQL, so the statement updates no row.
			if (data.app_id == Int32.MinValue)
			{
				cmd.Parameters["app_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_id"].Value = data.app_id;
			}

			// The affected-row count that ExecuteNonQuery returns is not passed back to the
			// caller.
			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Returns every application, one element per row of the joined query. Rows come in
		/// whatever order the database yields, since there is no ORDER BY. An empty table gives a
		/// zero-length array, never null.
		/// </summary>
		public ApplicationsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// The LEFT OUTER JOINs keep applications whose server group, license group or package
			// id is NULL or points to no row. Those name columns then read as DBNull and become
			// null. Columns 7, 8 and 11 are names from the joined tables, so items from this query
			// carry license_group_name, server_group_name and package_name, not lic_group_id,
			// server_group_id or package_id.
			cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id ";
			OleDbDataReader reader = cmd.ExecuteReader();

			// Rows are collected in an untyped ArrayList because the count is unknown until the
			// reader is exhausted. They are then copied into an exactly sized typed array.
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			
			while(reader.Read())
			{
				ApplicationsData item = GetListDataItem(reader);
				list.Add(item);
			}
			ApplicationsData[] retval = new ApplicationsData[list.Count];
			for (int i = 0; i < list.Count; i++)
				retval[i] = (ApplicationsData) list[i];
			reader.Close();
			return retval;
		}
		/// <summary>
		/// Maps the current row of a list query by ordinal, so its indices must track the SELECT
		/// column order of GetList and the GetListBy queries. Ordinals 0 to 6 run from app_id to
		/// icon_file, then come 7 license group name, 8 server group name, 9 description, 10
		/// app_group_id and 11 package name. The reader must already be positioned on a row.
		/// </summary>
		protected ApplicationsData GetListDataItem(OleDbDataReader reader)
		{
			ApplicationsData data = new ApplicationsData();
			// app_id, name, enabled and version are cast without a DBNull check, so a NULL in any
			// of them throws InvalidCastException.
			data.app_id = (int) reader.GetValue(0);
			data.name = (string) reader.GetValue(1);
			data.enabled = (bool) reader.GetValue(2);
			if (reader.IsDBNull(3))
			{
				data.belvofen_file = null;
			}
			else
			{
				data.belvofen_file = (string) reader.GetValue(3);
			}
			if (reader.IsDBNull(4))
			{
				data.osd_file = null;
			}
			else
			{
				data.osd_file = (string) reader.GetValue(4);
			}
			data.version = (string) reader.GetValue(5);
			if (reader.IsDBNull(6))
			{
				data.icon_file = null;
			}
			else
			{
				data.icon_file = (string) reader.GetValue(6);
			}
			// In these joined queries a NULL here also arises when lic_group_id refers to no
			// License_Groups row, because of the outer join.
			if (reader.IsDBNull(7))
			{
				data.license_group_name = null;
			}
			else
			{
				data.license_group_name = (string) reader.GetValue(7);
			}
			if (reader.IsDBNull(8))
			{
				data.server_group_name = null;
			}
			else
			{
				data.server_group_name = (string) reader.GetValue(8);
			}
			if (reader.IsDBNull(9))
			{
				data.description = null;
			}
			else
			{
				data.description = (string) reader.GetValue(9);
			}
			// A NULL app_group_id becomes Int32.MinValue, the same marker that Add and Update turn
			// back into NULL.
			if (reader.IsDBNull(10))
			{
				data.app_group_id = Int32.MinValue;
			}
			else
			{
				data.app_group_id = (int) reader.GetValue(10);
			}
			if (reader.IsDBNull(11))
			{
				data.package_name = null;
			}
			else
			{
				data.package_name = (string) reader.GetValue(11);
			}
			return data;
		}
		/// <summary>
		/// Counterpart of GetListDataItem for the single-table query in Get. Ordinals 0 to 6, 9 and
		/// 10 match, but 7, 8 and 11 hold the raw lic_group_id, server_group_id and package_id,
		/// each NULL mapped to Int32.MinValue. Using the wrong mapper on a row throws on the casts
		/// at those ordinals whenever they are not NULL.
		/// </summary>
		protected ApplicationsData GetDataItem(OleDbDataReader reader)
		{
			ApplicationsData data = new ApplicationsData();
			data.app_id = (int) reader.GetValue(0);
			data.name = (string) reader.GetValue(1);
			data.enabled = (bool) reader.GetValue(2);
			if (reader.IsDBNull(3))
			{
				data.belvofen_file = null;
			}
			else
			{
				data.belvofen_file = (string) reader.GetValue(3);
			}
			if (reader.IsDBNull(4))
			{
				data.osd_file = null;
			}
			else
			{
				data.osd_file = (string) reader.GetValue(4);
			}
			data.version = (string) reader.GetValue(5);
			if (reader.IsDBNull(6))
			{
				data.icon_file = null;
			}
			else
			{
				data.icon_file = (string) reader.GetValue(6);
			}
			if (reader.IsDBNull(7))
			{
				data.lic_group_id = Int32.MinValue;
			}
			else
			{
				data.lic_group_id = (int) reader.GetValue(7);
			}
			if (reader.IsDBNull(8))
			{
				data.server_group_id = Int32.MinValue;
			}
			else
			{
				data.server_group_id = (int) reader.GetValue(8);
			}
			if (reader.IsDBNull(9))
			{
				data.description = null;
			}
			else
			{
				data.description = (string) reader.GetValue(9);
			}
			if (reader.IsDBNull(10))
			{
				data.app_group_id = Int32.MinValue;
			}
			else
			{
				data.app_group_id = (int) reader.GetValue(10);
			}
			if (reader.IsDBNull(11))
			{
				data.package_id = Int32.MinValue;
			}
			else
			{
				data.package_id = (int) reader.GetValue(11);
			}
			return data;
		}
		/// <summary>
		/// Returns the applications in the given server group. Passing Int32.MinValue instead
		/// returns those with no server group. Rows are mapped inline, with the same ordinals as
		/// GetListDataItem.
		/// </summary>
		public ApplicationsData[] GetListBy__server_group_id(int server_group_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// This default text compares against a placeholder; it is replaced below when the
			// sentinel is passed.
			cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.server_group_id = ?)";
			// A NULL is matched only by IS NULL, since = NULL is never true, so the sentinel swaps
			// in a query with no placeholder and no parameter is added. For example,
			// server_group_id 5 binds 5, while Int32.MinValue binds nothing.
			if (server_group_id == Int32.MinValue)
			{
				cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.server_group_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("server_group_id", OleDbType.Integer, 4, "server_group_id");
				cmd.Parameters["server_group_id"].Value = server_group_id;
			}
			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			
			// Repeats the per-row mapping of GetListDataItem inline. A change to the SELECT column
			// list must be made here, in the three sibling GetListBy methods and in
			// GetListDataItem.
			while(reader.Read())
			{
				ApplicationsData item = new ApplicationsData();
				item.app_id = (int) reader.GetValue(0);
				item.name = (string) reader.GetValue(1);
				item.enabled = (bool) reader.GetValue(2);
				if (reader.IsDBNull(3))
				{
					item.belvofen_file = null;
				}
				else
				{
					item.belvofen_file = (string) reader.GetValue(3);
				}
				if (reader.IsDBNull(4))
				{
					item.osd_file = null;
				}
				else
				{
					item.osd_file = (string) reader.GetValue(4);
				}
				item.version = (string) reader.GetValue(5);
				if (reader.IsDBNull(6))
				{
					item.icon_file = null;
				}
				else
				{
					item.icon_file = (string) reader.GetValue(6);
				}
				if (reader.IsDBNull(7))
				{
					item.license_group_name = null;
				}
				else
				{
					item.license_group_name = (string) reader.GetValue(7);
				}
				if (reader.IsDBNull(8))
				{
					item.server_group_name = null;
				}
				else
				{
					item.server_group_name = (string) reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					item.description = null;
				}
				else
				{
					item.description = (string) reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					item.app_group_id = Int32.MinValue;
				}
				else
				{
					item.app_group_id = (int) reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					item.package_name = null;
				}
				else
				{
					item.package_name = (string) reader.GetValue(11);
				}
				list.Add(item);
			}
			ApplicationsData[] retval = new ApplicationsData[list.Count];
			for (int i = 0; i < list.Count; i++)
				retval[i] = (ApplicationsData) list[i];
			reader.Close();
			return retval;
		}
		/// <summary>
		/// Same pattern as GetListBy__server_group_id, filtering on lic_group_id. Int32.MinValue
		/// selects rows whose lic_group_id is NULL.
		/// </summary>
		public ApplicationsData[] GetListBy__lic_group_id(int lic_group_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.lic_group_id = ?)";
			// The sentinel switches to the IS NULL query; any other value is bound to the single
			// placeholder.
			if (lic_group_id == Int32.MinValue)
			{
				cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.lic_group_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("lic_group_id", OleDbType.Integer, 4, "lic_group_id");
				cmd.Parameters["lic_group_id"].Value = lic_group_id;
			}
			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			
			while(reader.Read())
			{
				ApplicationsData item = new ApplicationsData();
				item.app_id = (int) reader.GetValue(0);
				item.name = (string) reader.GetValue(1);
				item.enabled = (bool) reader.GetValue(2);
				if (reader.IsDBNull(3))
				{
					item.belvofen_file = null;
				}
				else
				{
					item.belvofen_file = (string) reader.GetValue(3);
				}
				if (reader.IsDBNull(4))
				{
					item.osd_file = null;
				}
				else
				{
					item.osd_file = (string) reader.GetValue(4);
				}
				item.version = (string) reader.GetValue(5);
				if (reader.IsDBNull(6))
				{
					item.icon_file = null;
				}
				else
				{
					item.icon_file = (string) reader.GetValue(6);
				}
				if (reader.IsDBNull(7))
				{
					item.license_group_name = null;
				}
				else
				{
					item.license_group_name = (string) reader.GetValue(7);
				}
				if (reader.IsDBNull(8))
				{
					item.server_group_name = null;
				}
				else
				{
					item.server_group_name = (string) reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					item.description = null;
				}
				else
				{
					item.description = (string) reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					item.app_group_id = Int32.MinValue;
				}
				else
				{
					item.app_group_id = (int) reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					item.package_name = null;
				}
				else
				{
					item.package_name = (string) reader.GetValue(11);
				}
				list.Add(item);
			}
			ApplicationsData[] retval = new ApplicationsData[list.Count];
			for (int i = 0; i < list.Count; i++)
				retval[i] = (ApplicationsData) list[i];
			reader.Close();
			return retval;
		}
		/// <summary>
		/// Same pattern, filtering on app_group_id. Int32.MinValue selects rows whose app_group_id
		/// is NULL.
		/// </summary>
		public ApplicationsData[] GetListBy__app_group_id(int app_group_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.app_group_id = ?)";
			// The sentinel selects the IS NULL text and adds no parameter; otherwise the value
			// fills the placeholder.
			if (app_group_id == Int32.MinValue)
			{
				cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.app_group_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("app_group_id", OleDbType.Integer, 4, "app_group_id");
				cmd.Parameters["app_group_id"].Value = app_group_id;
			}
			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			
			while(reader.Read())
			{
				ApplicationsData item = new ApplicationsData();
				item.app_id = (int) reader.GetValue(0);
				item.name = (string) reader.GetValue(1);
				item.enabled = (bool) reader.GetValue(2);
				if (reader.IsDBNull(3))
				{
					item.belvofen_file = null;
				}
				else
				{
					item.belvofen_file = (string) reader.GetValue(3);
				}
				if (reader.IsDBNull(4))
				{
					item.osd_file = null;
				}
				else
				{
					item.osd_file = (string) reader.GetValue(4);
				}
				item.version = (string) reader.GetValue(5);
				if (reader.IsDBNull(6))
				{
					item.icon_file = null;
				}
				else
				{
					item.icon_file = (string) reader.GetValue(6);
				}
				if (reader.IsDBNull(7))
				{
					item.license_group_name = null;
				}
				else
				{
					item.license_group_name = (string) reader.GetValue(7);
				}
				if (reader.IsDBNull(8))
				{
					item.server_group_name = null;
				}
				else
				{
					item.server_group_name = (string) reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					item.description = null;
				}
				else
				{
					item.description = (string) reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					item.app_group_id = Int32.MinValue;
				}
				else
				{
					item.app_group_id = (int) reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					item.package_name = null;
				}
				else
				{
					item.package_name = (string) reader.GetValue(11);
				}
				list.Add(item);
			}
			ApplicationsData[] retval = new ApplicationsData[list.Count];
			for (int i = 0; i < list.Count; i++)
				retval[i] = (ApplicationsData) list[i];
			reader.Close();
			return retval;
		}
		/// <summary>
		/// Same pattern, filtering on package_id. Int32.MinValue selects rows whose package_id is
		/// NULL.
		/// </summary>
		public ApplicationsData[] GetListBy__package_id(int package_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.package_id = ?)";
			// The sentinel selects the IS NULL text and adds no parameter; otherwise the value
			// fills the placeholder.
			if (package_id == Int32.MinValue)
			{
				cmd.CommandText = "SELECT Applications.app_id, Applications.name, Applications.enabled, Applications.belvofen_file, Applications.osd_file, Applications.version, Applications.icon_file, License_Groups.name as license_group_name, Server_Groups.name as server_group_name, Applications.description, Applications.app_group_id, Packages.name as package_name FROM Applications LEFT OUTER JOIN Server_Groups ON Applications.server_group_id=Server_Groups.server_group_id  LEFT OUTER JOIN License_Groups ON Applications.lic_group_id=License_Groups.lic_group_id  LEFT OUTER JOIN Packages ON Applications.package_id=Packages.package_id  WHERE (Applications.package_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
				cmd.Parameters["package_id"].Value = package_id;
			}
			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList list = new System.Collections.ArrayList();
			
			while(reader.Read())
			{
				ApplicationsData item = new ApplicationsData();
				item.app_id = (int) reader.GetValue(0);
				item.name = (string) reader.GetValue(1);
				item.enabled = (bool) reader.GetValue(2);
				if (reader.IsDBNull(3))
				{
					item.belvofen_file = null;
				}
				else
				{
					item.belvofen_file = (string) reader.GetValue(3);
				}
				if (reader.IsDBNull(4))
				{
					item.osd_file = null;
				}
				else
				{
					item.osd_file = (string) reader.GetValue(4);
				}
				item.version = (string) reader.GetValue(5);
				if (reader.IsDBNull(6))
				{
					item.icon_file = null;
				}
				else
				{
					item.icon_file = (string) reader.GetValue(6);
				}
				if (reader.IsDBNull(7))
				{
					item.license_group_name = null;
				}
				else
				{
					item.license_group_name = (string) reader.GetValue(7);
				}
				if (reader.IsDBNull(8))
				{
					item.server_group_name = null;
				}
				else
				{
					item.server_group_name = (string) reader.GetValue(8);
				}
				if (reader.IsDBNull(9))
				{
					item.description = null;
				}
				else
				{
					item.description = (string) reader.GetValue(9);
				}
				if (reader.IsDBNull(10))
				{
					item.app_group_id = Int32.MinValue;
				}
				else
				{
					item.app_group_id = (int) reader.GetValue(10);
				}
				if (reader.IsDBNull(11))
				{
					item.package_name = null;
				}
				else
				{
					item.package_name = (string) reader.GetValue(11);
				}
				list.Add(item);
			}
			ApplicationsData[] retval = new ApplicationsData[list.Count];
			for (int i = 0; i < list.Count; i++)
				retval[i] = (ApplicationsData) list[i];
			reader.Close();
			return retval;
		}
		/// <summary>
		/// Returns the full row for app_id with its raw foreign-key ids. GetDataItem fills every
		/// field that Update writes, so the result can be edited and passed back to Update.
		/// </summary>
		public ApplicationsData Get(int app_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// Columns are listed in the order GetDataItem reads them by ordinal, so this list and
			// that method must change together.
			cmd.CommandText = "SELECT app_id, name, enabled, belvofen_file, osd_file, version, icon_file, lic_group_id, server_group_id, description, app_group_id, package_id FROM Applications WHERE (app_id=?)";
			cmd.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
			// Int32.MinValue binds DBNull, which matches no row, so the call then fails the same
			// way as an unknown id.
			if (app_id == Int32.MinValue)
			{
				cmd.Parameters["app_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_id"].Value = app_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();
			ApplicationsData retval;
			try
			{
				// The result of Read is not checked. If no row has this id, the first GetValue in
				// GetDataItem throws, and the exception propagates after finally closes the
				// reader.
				reader.Read();
				retval = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			return retval;
		}
		/// <summary>
		/// Removes the row with this app_id. An unknown id, or Int32.MinValue bound as NULL,
		/// deletes nothing and raises no error.
		/// </summary>
		public void Delete(int app_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "DELETE FROM Applications WHERE (app_id=?)";
			cmd.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id");
			if (app_id == Int32.MinValue)
			{
				cmd.Parameters["app_id"].Value = System.DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_id"].Value = app_id;
			}

			cmd.ExecuteNonQuery();
		}
	}
}
