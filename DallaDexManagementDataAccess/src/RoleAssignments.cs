/*
 * Maps rows of the Role_Assignments table, each linking a role name and a group reference to a
 * domain id, to and from RoleAssignmentsData objects over OleDb. Every public method builds its
 * own OleDbCommand on the connection and optional transaction passed in at construction, so the
 * caller opens the connection and decides when to commit. Placeholders are positional, so
 * parameters are added in the order the SQL names its columns. Int32.MinValue is the "no id" value
 * and is sent as NULL. No column is checked for NULL, neither when writing nor when reading.
 */
using System; 
using System.Data;
using System.Data.OleDb;
using System.Collections;


namespace DallaDex.Management.DataAccess
{

    /// <summary>
    /// Field-only row; id is the table key, which Add does not send, so it is only filled in by
    /// reads.
    /// </summary>
    public class RoleAssignmentsData
    {
        public int id;
        public string role;
        public string group_ref;
        public int domain_id;
    }

    /// <summary>
    /// A class for performing role_assignments operations.
    /// </summary>
    public class RoleAssignments
    {
        /// <summary>
        /// Shared by every command this instance creates; the transaction is null unless the
        /// transaction constructor was used.
        /// </summary>
        protected OleDbConnection m_mgmtDataConnection;
        protected OleDbTransaction m_mgmtTransaction;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public RoleAssignments(OleDbConnection conn)
        {
            m_mgmtDataConnection = conn;
        }
        /// <summary>
        /// Reuses the transaction's own connection so that commands and transaction always match,
        /// as OleDb requires.
        /// </summary>
        public RoleAssignments(OleDbTransaction trans) : this(trans.Connection)
        {
            m_mgmtTransaction = trans;
        }

        /// <summary>
        /// Add a new role_assignments record.
        /// </summary>
        public void Add(RoleAssignmentsData data)
        {
            // data.id is ignored here, and the new row's key is not returned, so a caller needing
            // it must read it back.
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "INSERT INTO Role_Assignments(role,group_ref,domain_id) VALUES (?,?,?)";
            // Sizes cap the text sent: role at 10 characters and group_ref at 256; the order role,
            // group_ref, domain_id matches the three placeholders.
            cmd.Parameters.Add("role", OleDbType.VarWChar, 10, "role");
            cmd.Parameters.Add("group_ref", OleDbType.VarWChar, 256, "group_ref");
            cmd.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");


            // A null role or group_ref is assigned as-is, not as DBNull, unlike the nullable
            // columns handled in the other data classes.
            cmd.Parameters["role"].Value			= data.role;
            cmd.Parameters["group_ref"].Value			= data.group_ref;
            cmd.Parameters["domain_id"].Value			= data.domain_id;

            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Update an existing role_assignments record.
        /// </summary>
        public void Update(RoleAssignmentsData data)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // id is last because its placeholder is in the WHERE clause after the three SET
            // values.
            cmd.CommandText = "UPDATE Role_Assignments SET role=?,group_ref=?,domain_id=? WHERE (id=?)";
            cmd.Parameters.Add("role", OleDbType.VarWChar, 10, "role");
            cmd.Parameters.Add("group_ref", OleDbType.VarWChar, 256, "group_ref");
            cmd.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            cmd.Parameters["role"].Value			= data.role;
            cmd.Parameters["group_ref"].Value			= data.group_ref;
            cmd.Parameters["domain_id"].Value			= data.domain_id;
            // Int32.MinValue becomes NULL, and "id = NULL" matches no row, so nothing is updated;
            // the affected-row count is discarded, so a missing id is not reported.
            if (data.id == Int32.MinValue)
            {
                cmd.Parameters["id"].Value			= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["id"].Value			= data.id;
            }

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Get all of the role_assignments records.
        /// </summary>
        public RoleAssignmentsData[] GetList()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // Reads every assignment with no filter or ORDER BY; an empty table yields a
            // zero-length array.
            cmd.CommandText = "SELECT Role_Assignments.id, Role_Assignments.role, Role_Assignments.group_ref, Role_Assignments.domain_id FROM Role_Assignments";

            OleDbDataReader reader = cmd.ExecuteReader();

            ArrayList list = new ArrayList();
            RoleAssignmentsData item;
            while (reader.Read())
            {
                item = GetListDataItem(reader);
                list.Add(item);
            }

            // Converts the untyped ArrayList into a typed array in read order, such as two rows
            // giving items[0] and items[1].
            RoleAssignmentsData[] items = new RoleAssignmentsData[list.Count];
            for (int idx=0;idx<list.Count;idx++)
            {
                items[idx] = (RoleAssignmentsData)list[idx];
            }
            reader.Close();
            return items;
        }

        /// <summary>
        /// Indexes 0 to 3 follow the GetList SELECT order; any NULL column makes its cast throw
        /// InvalidCastException.
        /// </summary>
        protected RoleAssignmentsData GetListDataItem(OleDbDataReader reader)
        {
            RoleAssignmentsData data = new RoleAssignmentsData();
            data.id = (int)reader.GetValue(0);
            data.role = (string)reader.GetValue(1);
            data.group_ref = (string)reader.GetValue(2);
            data.domain_id = (int)reader.GetValue(3);

            return data;
        }

        /// <summary>
        /// Mirrors GetListDataItem for the Get query, whose column order is the same.
        /// </summary>
        protected RoleAssignmentsData GetDataItem(OleDbDataReader reader)
        {
            RoleAssignmentsData data = new RoleAssignmentsData();
            data.id = (int)reader.GetValue(0);
            data.role = (string)reader.GetValue(1);
            data.group_ref = (string)reader.GetValue(2);
            data.domain_id = (int)reader.GetValue(3);

            return data;
        }
        /// <summary>
        /// Get a role_assignments record.
        /// </summary>
        public RoleAssignmentsData Get(int id)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "SELECT id, role, group_ref, domain_id FROM Role_Assignments WHERE (id=?)";
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            // Same sentinel as Update: Int32.MinValue sends NULL, so no row is found.
            if (id == Int32.MinValue)
            {
                cmd.Parameters["id"].Value			= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["id"].Value			= id;
            }

            OleDbDataReader reader = cmd.ExecuteReader();

            RoleAssignmentsData data = null;
            try
            {
                // Returns null when no row matches, so callers must check the result; only the
                // first row is mapped if several match.
                if (reader.Read())
                {
                    data = GetDataItem(reader);
                }
            }
            finally
            {
                // Closed in finally so the connection can run further commands even if mapping
                // throws.
                reader.Close();
            }

            return data;
        }


        /// <summary>
        /// Delete a role_assignments record.
        /// </summary>
        public void Delete(int id)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "DELETE FROM Role_Assignments WHERE (id=?)";
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            // Int32.MinValue sends NULL and deletes nothing; an unknown id also deletes nothing
            // without error.
            if (id == Int32.MinValue)
            {
                cmd.Parameters["id"].Value			= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["id"].Value			= id;
            }

            cmd.ExecuteNonQuery();
        }

    }
}
