/*
 * Reads and writes application, application-assignment and application-extension rows over OLE DB.
 * Each class holds a connection and an optional transaction, and every method builds a fresh
 * command bound to both. The command's `?` placeholders are filled in the order its parameters are
 * added, then it runs and any rows are copied into plain data objects. Int32.MinValue passed as an
 * id stands for SQL NULL. Readers are read to the end and closed before the typed array is
 * returned, so callers never hold an open reader.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Uses the connection and transaction fields and the GetDataItem row mapper it inherits from
	/// ApplicationsBase, since none of them is declared in this class.
	/// </summary>
	public class Applications : ApplicationsBase
	{
		public Applications(OleDbConnection conn) : base(conn) {}

		public Applications(OleDbTransaction trans) : base(trans) {}

		/// <summary>
		/// Sends the two id filters to a stored procedure as comma-joined strings and maps each
		/// returned row with the inherited GetDataItem. A null or empty array is sent as DBNull.
		/// </summary>
		public ApplicationsData[] GetListBy__selection(int[] group_ids, int[] app_ids)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// ODBC call-escape syntax. OLE DB binds the two `?` by position, so the Add order
			// below must stay group ids first, app ids second, and the names serve only for lookup
			// in this method.
			cmd.CommandText = "{CALL sp_SFTgetselectedapps(?,?)}";

			cmd.Parameters.Add("app_group_ids",OleDbType.VarWChar);
			cmd.Parameters.Add("app_ids",OleDbType.VarWChar);

			// A null array and an empty array are treated alike; both pass NULL to the procedure
			// rather than an empty string.
			if (group_ids == null || group_ids.Length == 0)
			{
				cmd.Parameters["app_group_ids"].Value = DBNull.Value;
			}
			else
			{
				// Builds the list by hand. For example, {3,7,12} becomes "3" then "3,7" then
				// "3,7,12", with no spaces and no trailing comma.
				string temp = group_ids[0].ToString();

				for (int ii=1;ii<group_ids.Length;ii++)
				{
					temp = temp + "," + group_ids[ii];
				}
				cmd.Parameters["app_group_ids"].Value = temp;
			}

			// Create the list of application ids
			if (app_ids == null || app_ids.Length == 0)
			{
				cmd.Parameters["app_ids"].Value = DBNull.Value;
			}
			else
			{
				// Same joining as the group list. For example, {5} stays "5" because the loop
				// below starts at index 1 and does not run.
				string temp = app_ids[0].ToString();

				for (int ii=1;ii<app_ids.Length;ii++)
				{
					temp = temp + "," + app_ids[ii];
				}
				cmd.Parameters["app_ids"].Value = temp;
			}

			// Rows are drained fully before the reader is closed, and the connection cannot run
			// another command on it until then.
			OleDbDataReader reader = cmd.ExecuteReader();

			ArrayList arr_list = new ArrayList();

			while (reader.Read())
			{
				ApplicationsData data = GetDataItem(reader);
				arr_list.Add(data);
			}

			// Copies the untyped ArrayList into a correctly sized typed array. No rows gives a
			// zero-length array, not null.
			ApplicationsData [] data_list = new ApplicationsData[arr_list.Count];
			for (int ii=0;ii<arr_list.Count;ii++)
			{
				data_list[ii] = (ApplicationsData)arr_list[ii];
			}

			reader.Close();
			return data_list;
		}

		/// <summary>
		/// Reassigns every listed application to dest_group_id in one UPDATE. A null or empty list
		/// returns before any command is built, so the database is not touched.
		/// </summary>
		public void MoveApps(int [] app_ids, int dest_group_id)
		{
			if (app_ids == null || app_ids.Length == 0)
			{
				return;
			}

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Create the list of application ids
			string app_id_list = "(";
			// The ids go into the SQL text as an IN list. For example, {5,9} gives "(5,9)", and
			// the finished text reads "... WHERE (app_id in (5,9))".
			app_id_list += app_ids[0].ToString();

			for (int ii=1;ii<app_ids.Length;ii++)
			{
				app_id_list += "," + app_ids[ii];
			}
			app_id_list += ")";


			// Only the destination group goes through the single `?` parameter; the id list is
			// already literal text.
			cmd.CommandText="UPDATE Applications SET app_group_id=? WHERE (app_id in " + app_id_list + ")";

			cmd.Parameters.Add("app_group_id",OleDbType.Integer,4,"app_group_id");

			// Int32.MinValue writes NULL into app_group_id, so the applications end up with no
			// group instead of being moved into one.
			if (dest_group_id == Int32.MinValue)
			{
				cmd.Parameters["app_group_id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["app_group_id"].Value = dest_group_id;
			}

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Moves the listed groups under dest_group_id by rewriting their parent_id. Like MoveApps,
		/// it joins the ids into a literal IN list and returns early on a null or empty array.
		/// </summary>
		public void MoveGroups(int [] group_ids, int dest_group_id)
		{
			if (group_ids == null || group_ids.Length == 0)
			{
				return;
			}

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;


			// For example, {2,4,6} gives "(2,4,6)".
			string group_id_list = "(";
			group_id_list += group_ids[0].ToString();

			for (int ii=1;ii<group_ids.Length;ii++)
			{
				group_id_list += "," + group_ids[ii];
			}
			group_id_list += ")";

			cmd.CommandText="UPDATE Application_Groups SET parent_id=? WHERE (app_group_id in " + group_id_list + ")";

			cmd.Parameters.Add("parent_id",OleDbType.Integer,4,"parent_id");

			// Int32.MinValue stores NULL as parent_id, which leaves the groups without a parent.
			if (dest_group_id == Int32.MinValue)
			{
				cmd.Parameters["parent_id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["parent_id"].Value = dest_group_id;
			}

			cmd.ExecuteNonQuery();
		}
	} // Applications

	/// <summary>
	/// Holds one application row as filled by the inherited GetDataItem. The three *_name fields
	/// carry names that come back alongside the ids.
	/// </summary>
	public class ApplicationsData
	{
		public int app_id;
		public string name;
		public bool enabled;
		public string belvofen_file;
		public string osd_file;
		public string version;
		public string icon_file;
		public int lic_group_id;
		public int server_group_id;
		public string description;
		public int app_group_id;
		public int package_id;
		public string license_group_name;
		public string server_group_name;
		public string package_name;
	} // ApplicationsData

    #region Application Assignments
    /// <summary>
    /// Holds one Application_Assignments row. The id is the table key; Add does not send it, so it
    /// is only known after reading the row back.
    /// </summary>
    public class ApplicationAssignmentsData {
        public int id;
        public int app_id;
        public string group_ref;
        public int domain_id;
    } // ApplicationAssignmentsData

	/// <summary>
	/// Handles CRUD on Application_Assignments. It has no base class, so it declares its own
	/// connection and transaction fields with the same names the other classes use.
	/// </summary>
	public class ApplicationAssignments
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Stays null when the object is built from a bare connection, so commands then run outside
		/// any transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;

		public ApplicationAssignments(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Chains to the connection constructor first, so both fields are set, and the connection
		/// is the one the transaction belongs to.
		/// </summary>
		public ApplicationAssignments(OleDbTransaction trans) : this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Finds the id of the assignment matching all three columns, for example to learn the key
		/// the database gave a row just inserted by Add. If several rows match, the first one read
		/// is used.
		/// </summary>
		public void GetPrimaryKey(
                int   app_id,
                string group_ref,
                int domain_id,
                out  int  id
        )
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "SELECT id FROM Application_Assignments WHERE (app_id=? AND group_ref=? AND domain_id=?)";

            cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
            cmd.Parameters.Add("group_ref",OleDbType.VarWChar,256,"group_ref");
            cmd.Parameters.Add("domain_id",OleDbType.Integer,4,"domain_id");

            cmd.Parameters["app_id"].Value = app_id;
            cmd.Parameters["group_ref"].Value = group_ref;
            cmd.Parameters["domain_id"].Value = domain_id;

            OleDbDataReader reader = cmd.ExecuteReader();
            try
            {
            // If nothing matches, Read returns false and the GetValue below throws, so the out
            // value is not set; the finally still closes the reader.
            reader.Read();

            id = (int)reader.GetValue(0);
            }
            finally
            {
            reader.Close();
            }
        } // GetPrimaryKey

		/// <summary>
		/// Inserts a row without an id, leaving the key to the database; GetPrimaryKey can fetch it
		/// afterwards.
		/// </summary>
		public void Add(ApplicationAssignmentsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="INSERT INTO Application_Assignments(app_id,group_ref,domain_id) VALUES (?,?,?)";

			cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
			cmd.Parameters.Add("group_ref",OleDbType.VarWChar,256,"group_ref");
			cmd.Parameters.Add("domain_id",OleDbType.Integer,4,"domain_id");

			cmd.Parameters["app_id"].Value = data.app_id;
			cmd.Parameters["group_ref"].Value = data.group_ref;
			cmd.Parameters["domain_id"].Value = data.domain_id;

			cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Overwrites all three columns of the row whose id matches. Parameters are added in the
		/// same order as the `?` in the SQL, with id last.
		/// </summary>
		public void Update(ApplicationAssignmentsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="UPDATE Application_Assignments SET app_id=?,group_ref=?,domain_id=? WHERE (id=?)";

			cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
			cmd.Parameters.Add("group_ref",OleDbType.VarWChar,256,"group_ref");
			cmd.Parameters.Add("domain_id",OleDbType.Integer,4,"domain_id");
			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			cmd.Parameters["app_id"].Value = data.app_id;
			cmd.Parameters["group_ref"].Value = data.group_ref;
			cmd.Parameters["domain_id"].Value = data.domain_id;

			// Int32.MinValue binds NULL, and `id = NULL` is never true in SQL, so no row is
			// updated and no error is raised.
			if (data.id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = data.id;
			}
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns every assignment in whatever order the database yields.
		/// </summary>
		public ApplicationAssignmentsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"Application_Assignments.id, " + 
				"Application_Assignments.app_id, " + 
				"Application_Assignments.group_ref, " + 
				"Application_Assignments.domain_id " + 
				"FROM Application_Assignments";

			OleDbDataReader reader = cmd.ExecuteReader();

			ArrayList arr_list = new ArrayList();
			while (reader.Read()) {
				ApplicationAssignmentsData data = GetListDataItem(reader);
				arr_list.Add(data);
			}

			ApplicationAssignmentsData[] data_list = new ApplicationAssignmentsData[arr_list.Count];
			for (int ii=0;ii<arr_list.Count;ii++) {
				data_list[ii] = (ApplicationAssignmentsData)arr_list[ii];
			}

			reader.Close();
			return data_list;
		}

		/// <summary>
		/// Maps columns 0 to 3 by position, so it depends on the SELECT listing id, app_id,
		/// group_ref, domain_id in that order. The direct casts throw if any column holds DBNull.
		/// </summary>
		protected ApplicationAssignmentsData GetListDataItem(OleDbDataReader reader)
		{
			ApplicationAssignmentsData data = new ApplicationAssignmentsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.group_ref = (string)reader.GetValue(2);
			data.domain_id = (int)reader.GetValue(3);
			return data;
		}

		/// <summary>
		/// Has the same body as GetListDataItem. Get uses this one, so a change to column handling
		/// must be made in both.
		/// </summary>
		protected ApplicationAssignmentsData GetDataItem(OleDbDataReader reader)
		{
			ApplicationAssignmentsData data = new ApplicationAssignmentsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.group_ref = (string)reader.GetValue(2);
			data.domain_id = (int)reader.GetValue(3);
			return data;
		}

		/// <summary>
		/// Returns the assignments for one application. Int32.MinValue switches to an IS NULL query
		/// because `app_id = ?` with a NULL value would match no rows.
		/// </summary>
		public ApplicationAssignmentsData[] GetListBy__app_id(int app_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"Application_Assignments.id, " + 
				"Application_Assignments.app_id, " + 
				"Application_Assignments.group_ref, " + 
				"Application_Assignments.domain_id " + 
				"FROM Application_Assignments WHERE (Application_Assignments.app_id = ?)";

			if (app_id == Int32.MinValue)
			{
				// This branch adds no parameter, since the text has no `?` left to bind.
				cmd.CommandText="SELECT " + 
					"Application_Assignments.id, " + 
					"Application_Assignments.app_id, " + 
					"Application_Assignments.group_ref, " + 
					"Application_Assignments.domain_id " + 
					"FROM Application_Assignments WHERE (Application_Assignments.app_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
				cmd.Parameters["app_id"].Value = app_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			ArrayList arr_list = new ArrayList();
			while (reader.Read()) {
				// Maps rows inline rather than through GetListDataItem, with the same column order
				// and casts.
				ApplicationAssignmentsData data = new ApplicationAssignmentsData();
				data.id = (int)reader.GetValue(0);
				data.app_id = (int)reader.GetValue(1);
				data.group_ref = (string)reader.GetValue(2);
				data.domain_id = (int)reader.GetValue(3);
				arr_list.Add(data);
			}

			ApplicationAssignmentsData[] data_list = new ApplicationAssignmentsData[arr_list.Count];
			for (int ii=0;ii<arr_list.Count;ii++) {
				data_list[ii] = (ApplicationAssignmentsData)arr_list[ii];
			}

			reader.Close();
			return data_list;
		}

		/// <summary>
		/// Fetches one assignment by key. If no row matches, including when id is Int32.MinValue
		/// and binds NULL, Read returns false and GetDataItem throws; the finally block closes the
		/// reader either way.
		/// </summary>
		public ApplicationAssignmentsData Get(
			int   id
		)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"id, " + 
				"app_id, " + 
				"group_ref, " + 
				"domain_id " + 
				"FROM Application_Assignments WHERE (id=?)";

			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			if (id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();
			ApplicationAssignmentsData data;
			try
			{
				reader.Read();

				data = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			return data;
		}

		/// <summary>
		/// Deletes by key. Int32.MinValue binds NULL, which matches no row, so nothing is deleted
		/// and no error is raised.
		/// </summary>
		public void Delete(
			int   id
		)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="DELETE FROM Application_Assignments WHERE (id=?)";

			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			if (id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = id;
			}

			cmd.ExecuteNonQuery();
		} // Delete

	} // ApplicationAssignments
        #endregion Application Assignments

	#region Application Extensions
	/// <summary>
	/// Holds one Application_Extensions row. name, icon_file and content_type may be null, and a
	/// null maps to DBNull in both directions; app_ext is always sent and read as a plain string.
	/// </summary>
	public class ApplicationExtensionsData
	{
		public int id;
		public int app_id;
		public string app_ext;
		public string name;
		public string icon_file;
		public string content_type;
		public bool pub_new_menu;
		public bool override_allowed;
	}

	/// <summary>
	/// Handles CRUD on Application_Extensions with the same connection, transaction and command
	/// pattern as ApplicationAssignments.
	/// </summary>
	public class ApplicationExtensions
	{
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;

		public ApplicationExtensions(OleDbConnection conn)
		{
			m_mgmtDataConnection = conn;
		}

		public ApplicationExtensions(OleDbTransaction trans) : this(trans.Connection)
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Inserts an extension without an id. The sizes given (16, 64, 512 and 128 characters) are
		/// the parameter lengths declared to the provider for the text columns.
		/// </summary>
		public void Add(ApplicationExtensionsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="INSERT INTO Application_Extensions(app_id,app_ext,name,icon_file,content_type,pub_new_menu,override_allowed) VALUES (?,?,?,?,?,?,?)";

			cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
			cmd.Parameters.Add("app_ext",OleDbType.VarWChar,16,"app_ext");
			cmd.Parameters.Add("name",OleDbType.VarWChar,64,"name");
			cmd.Parameters.Add("icon_file",OleDbType.VarWChar,512,"icon_file");
			cmd.Parameters.Add("content_type",OleDbType.VarWChar,128,"content_type");
			cmd.Parameters.Add("pub_new_menu",OleDbType.Boolean,1,"pub_new_menu");
			cmd.Parameters.Add("override_allowed",OleDbType.Boolean,1,"override_allowed");

			cmd.Parameters["app_id"].Value = data.app_id;
			// app_ext has no null check, unlike the three fields after it, so a null here goes
			// straight into the parameter value.
			cmd.Parameters["app_ext"].Value = data.app_ext;

			// The null to DBNull conversion is needed because a parameter whose Value is null is
			// not sent as SQL NULL.
			if (data.name == null)
			{
				cmd.Parameters["name"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["name"].Value = data.name;
			}

			if (data.icon_file == null)
			{
				cmd.Parameters["icon_file"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["icon_file"].Value = data.icon_file;
			}

			if (data.content_type == null)
			{
				cmd.Parameters["content_type"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["content_type"].Value = data.content_type;
			}

			cmd.Parameters["pub_new_menu"].Value = data.pub_new_menu;
			cmd.Parameters["override_allowed"].Value = data.override_allowed;

			cmd.ExecuteNonQuery();
		}


		/// <summary>
		/// Rewrites every column of the row with the given id. The Add order below must match the
		/// eight `?` in the SET list followed by WHERE.
		/// </summary>
		public void Update(ApplicationExtensionsData data)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="UPDATE Application_Extensions SET app_id=?,app_ext=?,name=?,icon_file=?,content_type=?,pub_new_menu=?,override_allowed=? WHERE (id=?)";

			cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
			cmd.Parameters.Add("app_ext",OleDbType.VarWChar,16,"app_ext");
			cmd.Parameters.Add("name",OleDbType.VarWChar,64,"name");
			cmd.Parameters.Add("icon_file",OleDbType.VarWChar,512,"icon_file");
			cmd.Parameters.Add("content_type",OleDbType.VarWChar,128,"content_type");
			cmd.Parameters.Add("pub_new_menu",OleDbType.Boolean,1,"pub_new_menu");
			cmd.Parameters.Add("override_allowed",OleDbType.Boolean,1,"override_allowed");
			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			cmd.Parameters["app_id"].Value = data.app_id;
			cmd.Parameters["app_ext"].Value = data.app_ext;

			if (data.name == null)
			{
				cmd.Parameters["name"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["name"].Value = data.name;
			}

			if (data.icon_file == null)
			{
				cmd.Parameters["icon_file"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["icon_file"].Value = data.icon_file;
			}

			if (data.content_type == null)
			{
				cmd.Parameters["content_type"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["content_type"].Value = data.content_type;
			}

			cmd.Parameters["pub_new_menu"].Value = data.pub_new_menu;
			cmd.Parameters["override_allowed"].Value = data.override_allowed;

			// Int32.MinValue binds NULL, so no row matches and the update changes nothing.
			if (data.id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = data.id;
			}

			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns every extension row; each row is mapped by GetListDataItem in the column order
		/// of this SELECT.
		/// </summary>
		public ApplicationExtensionsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"Application_Extensions.id, " + 
				"Application_Extensions.app_id, " + 
				"Application_Extensions.app_ext, " + 
				"Application_Extensions.name, " + 
				"Application_Extensions.icon_file, " + 
				"Application_Extensions.content_type, " + 
				"Application_Extensions.pub_new_menu, " + 
				"Application_Extensions.override_allowed " + 
				"FROM Application_Extensions";

			OleDbDataReader reader = cmd.ExecuteReader();

			ArrayList arr_list = new ArrayList();
			while (reader.Read()) {
				ApplicationExtensionsData data = GetListDataItem(reader);
				arr_list.Add(data);
			}

			ApplicationExtensionsData[] data_list = new ApplicationExtensionsData[arr_list.Count];
			for (int ii=0;ii<arr_list.Count;ii++) {
				data_list[ii] = (ApplicationExtensionsData)arr_list[ii];
			}

			reader.Close();
			return data_list;
		}

		/// <summary>
		/// Columns 3 to 5 are checked with IsDBNull before casting, so NULL becomes a C# null.
		/// Columns 0 to 2 and 6 to 7 are cast directly and throw on DBNull.
		/// </summary>
		protected ApplicationExtensionsData GetListDataItem(OleDbDataReader reader)
		{
			ApplicationExtensionsData data = new ApplicationExtensionsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.app_ext = (string)reader.GetValue(2);

			if (reader.IsDBNull(3))
			{
				data.name = null;
			}
			else
			{
				data.name = (string)reader.GetValue(3);
			}

			if (reader.IsDBNull(4))
			{
				data.icon_file = null;
			}
			else
			{
				data.icon_file = (string)reader.GetValue(4);
			}

			if (reader.IsDBNull(5))
			{
				data.content_type = null;
			}
			else
			{
				data.content_type = (string)reader.GetValue(5);
			}

			data.pub_new_menu = (bool)reader.GetValue(6);
			data.override_allowed = (bool)reader.GetValue(7);

			return data;
		}

		/// <summary>
		/// Has the same body as GetListDataItem and is used by Get, so column handling must be
		/// changed in both.
		/// </summary>
		protected ApplicationExtensionsData GetDataItem(OleDbDataReader reader)
		{
			ApplicationExtensionsData data = new ApplicationExtensionsData();
			data.id = (int)reader.GetValue(0);
			data.app_id = (int)reader.GetValue(1);
			data.app_ext = (string)reader.GetValue(2);

			if (reader.IsDBNull(3))
			{
				data.name = null;
			}
			else
			{
				data.name = (string)reader.GetValue(3);
			}

			if (reader.IsDBNull(4))
			{
				data.icon_file = null;
			}
			else
			{
				data.icon_file = (string)reader.GetValue(4);
			}

			if (reader.IsDBNull(5))
			{
				data.content_type = null;
			}
			else
			{
				data.content_type = (string)reader.GetValue(5);
			}

			data.pub_new_menu = (bool)reader.GetValue(6);
			data.override_allowed = (bool)reader.GetValue(7);

			return data;
		}

		/// <summary>
		/// Lists the extensions of one application. Int32.MinValue selects rows whose app_id IS
		/// NULL, since binding NULL to `= ?` would match nothing.
		/// </summary>
		public ApplicationExtensionsData[] GetListBy__app_id(int app_id)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"Application_Extensions.id, " + 
				"Application_Extensions.app_id, " + 
				"Application_Extensions.app_ext, " + 
				"Application_Extensions.name, " + 
				"Application_Extensions.icon_file, " + 
				"Application_Extensions.content_type, " + 
				"Application_Extensions.pub_new_menu, " + 
				"Application_Extensions.override_allowed " + 
				"FROM Application_Extensions WHERE (Application_Extensions.app_id = ?)";

			if (app_id == Int32.MinValue)
			{
				cmd.CommandText="SELECT " + 
					"Application_Extensions.id, " + 
					"Application_Extensions.app_id, " + 
					"Application_Extensions.app_ext, " + 
					"Application_Extensions.name, " + 
					"Application_Extensions.icon_file, " + 
					"Application_Extensions.content_type, " + 
					"Application_Extensions.pub_new_menu, " + 
					"Application_Extensions.override_allowed " + 
					"FROM Application_Extensions WHERE (Application_Extensions.app_id is NULL)";
			}
			else
			{
				cmd.Parameters.Add("app_id",OleDbType.Integer,4,"app_id");
				cmd.Parameters["app_id"].Value = app_id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			ArrayList arr_list = new ArrayList();
			while (reader.Read()) {
				// Inline copy of the same mapping, with the same null checks on columns 3 to 5.
				ApplicationExtensionsData data = new ApplicationExtensionsData();
				data.id = (int)reader.GetValue(0);
				data.app_id = (int)reader.GetValue(1);
				data.app_ext = (string)reader.GetValue(2);
				if (reader.IsDBNull(3))
				{
					data.name = null;
				}
				else
				{
					data.name = (string)reader.GetValue(3);
				}
				if (reader.IsDBNull(4))
				{
					data.icon_file = null;
				}
				else
				{
					data.icon_file = (string)reader.GetValue(4);
				}
				if (reader.IsDBNull(5))
				{
					data.content_type = null;
				}
				else
				{
					data.content_type = (string)reader.GetValue(5);
				}
				data.pub_new_menu = (bool)reader.GetValue(6);
				data.override_allowed = (bool)reader.GetValue(7);
				arr_list.Add(data);
			}

			ApplicationExtensionsData[] data_list = new ApplicationExtensionsData[arr_list.Count];
			for (int ii=0;ii<arr_list.Count;ii++) {
				data_list[ii] = (ApplicationExtensionsData)arr_list[ii];
			}

			reader.Close();
			return data_list;
		}

		/// <summary>
		/// Fetches one extension by key. A missing row, or Int32.MinValue binding NULL, leaves Read
		/// false, so GetDataItem throws after the reader has been positioned; the finally block
		/// still closes it.
		/// </summary>
		public ApplicationExtensionsData Get(
			int   id
		)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="SELECT " + 
				"id, " + 
				"app_id, " + 
				"app_ext, " + 
				"name, " + 
				"icon_file, " + 
				"content_type, " + 
				"pub_new_menu, " + 
				"override_allowed " + 
				"FROM Application_Extensions WHERE (id=?)";

			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			if (id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();
			ApplicationExtensionsData data;
			try
			{
				reader.Read();

				data = GetDataItem(reader);
			}
			finally
			{
				reader.Close();
			}
			return data;
		}

		/// <summary>
		/// Deletes by key. Int32.MinValue matches no row, so nothing is removed.
		/// </summary>
		public void Delete(
			int   id
		)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText="DELETE FROM Application_Extensions WHERE (id=?)";

			cmd.Parameters.Add("id",OleDbType.Integer,4,"id");

			if (id == Int32.MinValue)
			{
				cmd.Parameters["id"].Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters["id"].Value = id;
			}

			cmd.ExecuteNonQuery();
		}
	}

	#endregion Application Extensions

	#region Application Groups
	/// <summary>
	/// Holds one Application_Groups row. parent_id is the column MoveGroups rewrites.
	/// </summary>
	public class ApplicationGroupsData
	{
		public int app_group_id;
		public string name;
		public int parent_id;
	}
	#endregion Application Groups
}
