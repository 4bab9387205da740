/*
 * Reads and writes rows of the File_Types table over OleDb. FileTypesData carries one row as
 * public fields, and FileTypes turns each public call into a single command. Every public method
 * builds a fresh OleDbCommand on the connection and optional transaction given to the constructor,
 * so the caller owns both, must open the connection first and decides when to commit. Because the
 * commands use positional ? placeholders, parameters must be added in the same order the SQL or
 * procedure expects. Int32.MinValue stands for "no id" and is sent as DBNull, and a null icon_file
 * is stored as SQL NULL and read back as null.
 */
using System; 
using System.Data;
using System.Data.OleDb;
using System.Collections;


namespace DallaDex.Management.DataAccess
{
    public class FileTypesData
    {
        public int id;
        public string name;
        public string progid;
        public string icon_file;
        public int edit_flags;
    }

    public class FileTypes
    {
        /// <summary>
        /// Shared by every command this instance creates; the transaction stays null when the
        /// connection-only constructor is used, so commands then run outside any transaction.
        /// </summary>
        protected OleDbConnection m_mgmtDataConnection;
        protected OleDbTransaction m_mgmtTransaction;

        public FileTypes(OleDbConnection conn)
        {
            m_mgmtDataConnection = conn;
        }
        /// <summary>
        /// Chains to the connection constructor with trans.Connection so commands run on the
        /// connection that owns the transaction; OleDb requires a command's Transaction to belong
        /// to its Connection.
        /// </summary>
        public FileTypes(OleDbTransaction trans) : this(trans.Connection)
        {
            m_mgmtTransaction = trans;
        }

        /// <summary>
        /// Inserts through the sp_SFTaddfiletype procedure rather than plain SQL so the database
        /// can hand back the generated key; data.id is never read here, and the new key comes out
        /// through the id output parameter.
        /// </summary>
        public void Add(FileTypesData data, out int id)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "{CALL sp_SFTaddfiletype(?,?,?,?,?)}";
            // OleDb binds ? placeholders by position, not by name, so id must stay first to line
            // up with the procedure's first argument; the names only serve the Parameters["..."]
            // lookups below, and the sizes set the maximum lengths sent.
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            cmd.Parameters.Add("name", OleDbType.VarWChar, 64, "name");
            cmd.Parameters.Add("progid", OleDbType.VarWChar, 256, "progid");
            cmd.Parameters.Add("icon_file", OleDbType.VarWChar, 512, "icon_file");
            cmd.Parameters.Add("edit_flags", OleDbType.Integer, 4, "edit_flags");


            cmd.Parameters["name"].Value			= data.name;
            cmd.Parameters["progid"].Value			= data.progid;
            // DBNull.Value is how ADO.NET sends SQL NULL, so a missing icon path becomes NULL in
            // the column, and GetDataItem turns it back into null.
            if (data.icon_file == null)
            {
                cmd.Parameters["icon_file"].Value		= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["icon_file"].Value		= data.icon_file;
            }
            cmd.Parameters["edit_flags"].Value			= data.edit_flags;
            // Marking id as Output means it needs no input value; after execution the provider
            // writes the procedure's result into Value.
            cmd.Parameters["id"].Direction = ParameterDirection.Output;


            cmd.ExecuteNonQuery();
            // The output value is unboxed straight to int, so it must come back as an integer; a
            // DBNull there would throw InvalidCastException.
            id = (int) cmd.Parameters["id"].Value;
        }

        public void Update(FileTypesData data)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // Placeholder order is name, progid, icon_file, edit_flags, then id for the WHERE
            // clause, which is why id is added last below.
            cmd.CommandText = "UPDATE File_Types SET name=?,progid=?,icon_file=?,edit_flags=? WHERE (id=?)";
            cmd.Parameters.Add("name", OleDbType.VarWChar, 64, "name");
            cmd.Parameters.Add("progid", OleDbType.VarWChar, 256, "progid");
            cmd.Parameters.Add("icon_file", OleDbType.VarWChar, 512, "icon_file");
            cmd.Parameters.Add("edit_flags", OleDbType.Integer, 4, "edit_flags");
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            cmd.Parameters["name"].Value			= data.name;
            cmd.Parameters["progid"].Value			= data.progid;
            if (data.icon_file == null)
            {
                cmd.Parameters["icon_file"].Value		= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["icon_file"].Value		= data.icon_file;
            }
            cmd.Parameters["edit_flags"].Value			= data.edit_flags;
            // Int32.MinValue maps to NULL, and in SQL "id = NULL" matches no row, so the update
            // then changes nothing; the affected-row count is discarded, so an unknown id also
            // passes silently.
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

        public FileTypesData[] GetList()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // No ORDER BY, so rows come back in whatever order the provider returns; an empty
            // table yields a zero-length array.
            cmd.CommandText = "SELECT File_Types.id, File_Types.name, File_Types.progid, File_Types.icon_file, File_Types.edit_flags FROM File_Types";

            OleDbDataReader reader = cmd.ExecuteReader();

            ArrayList list = new ArrayList();
            FileTypesData item;
            while (reader.Read())
            {
                item = GetListDataItem(reader);
                list.Add(item);
            }

            // Copies the untyped ArrayList into a typed array, for example three rows read give
            // items[0..2] in read order.
            FileTypesData[] items = new FileTypesData[list.Count];
            for (int idx=0;idx<list.Count;idx++)
            {
                items[idx] = (FileTypesData)list[idx];
            }
            reader.Close();
            return items;
        }

        /// <summary>
        /// Column indexes 0 to 4 must match the SELECT list in GetList; only icon_file is checked
        /// for NULL, so a NULL in any other column makes its cast throw.
        /// </summary>
        protected FileTypesData GetListDataItem(OleDbDataReader reader)
        {
            FileTypesData data = new FileTypesData();
            data.id = (int)reader.GetValue(0);
            data.name = (string)reader.GetValue(1);
            data.progid = (string)reader.GetValue(2);
            if (reader.IsDBNull(3))
            {
                data.icon_file = null;
            }
            else
            {
                data.icon_file = (string)reader.GetValue(3);

            }
            data.edit_flags = (int)reader.GetValue(4);

            return data;
        }

        /// <summary>
        /// Same mapping as GetListDataItem but serving Get, whose SELECT has the same column order;
        /// the two must change together with their queries.
        /// </summary>
        protected FileTypesData GetDataItem(OleDbDataReader reader)
        {
            FileTypesData data = new FileTypesData();
            data.id = (int)reader.GetValue(0);
            data.name = (string)reader.GetValue(1);
            data.progid = (string)reader.GetValue(2);
            if (reader.IsDBNull(3))
            {
                data.icon_file = null;
            }
            else
            {
                data.icon_file = (string)reader.GetValue(3);

            }
            data.edit_flags = (int)reader.GetValue(4);

            return data;
        }

        public FileTypesData Get(int id)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "SELECT id, name, progid, icon_file, edit_flags FROM File_Types WHERE (id=?)";
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            // Same sentinel as Update: Int32.MinValue becomes NULL, which matches no row.
            if (id == Int32.MinValue)
            {
                cmd.Parameters["id"].Value			= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["id"].Value			= id;
            }

            OleDbDataReader reader = cmd.ExecuteReader();

            FileTypesData data;
            try
            {
                // The result of Read is not checked, so when no row matches, the column reads in
                // GetDataItem throw rather than returning null; if several rows matched, only the
                // first would be mapped.
                reader.Read();
                data = GetDataItem(reader);
            }
            finally
            {
                // Closing in finally frees the connection for the next command even when mapping
                // throws, since an open reader blocks other commands on the same connection.
                reader.Close();
            }

            return data;
        }


        public void Delete(int id)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "DELETE FROM File_Types WHERE (id=?)";
            cmd.Parameters.Add("id", OleDbType.Integer, 4, "id");
            // Int32.MinValue becomes NULL, so nothing is deleted; an id with no row also deletes
            // nothing without any error.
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
