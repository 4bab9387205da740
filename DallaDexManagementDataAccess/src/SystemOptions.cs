/*
 * Stores program-wide settings in the System_Options table, which has no key column, and moves
 * them to and from SystemOptionsData over OleDb. Each public method builds its own command on the
 * connection and optional transaction supplied at construction. Update has no WHERE clause and
 * Delete removes every row, so the table is handled as a single settings record. Add inserts
 * another row regardless of what is already there, and Get reads only the first row returned, so
 * after two Adds which row Get returns depends on the provider. A null default_content_path is
 * stored as NULL and read back as null.
 */
using System; 
using System.Data;
using System.Data.OleDb;
using System.Collections;


namespace DallaDex.Management.DataAccess
{
    /// <summary>
    /// No id field, because every operation works on the whole table instead of a keyed row.
    /// </summary>
    public class SystemOptionsData
    {
        public int max_db_size;
        public short usage_history;
        public string default_content_path;
    }

    /// <summary>
    /// The connection must be open before any call, since each method executes its command at once.
    /// </summary>
    public class SystemOptions
    {
        protected OleDbConnection m_mgmtDataConnection;
        protected OleDbTransaction m_mgmtTransaction;

        public SystemOptions(OleDbConnection conn)
        {
            m_mgmtDataConnection = conn;
        }
        public SystemOptions(OleDbTransaction trans) : this(trans.Connection)
        {
            m_mgmtTransaction = trans;
        }

        public void Add(SystemOptionsData data)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "INSERT INTO System_Options(max_db_size,usage_history,default_content_path) VALUES (?,?,?)";
            cmd.Parameters.Add("max_db_size", OleDbType.Integer, 4, "max_db_size");
            // usage_history is a short sent as SmallInt, so it holds values from -32768 to 32767;
            // the reads cast it back with (short).
            cmd.Parameters.Add("usage_history", OleDbType.SmallInt, 2, "usage_history");
            cmd.Parameters.Add("default_content_path", OleDbType.VarWChar, 512, "default_content_path");


            cmd.Parameters["max_db_size"].Value			= data.max_db_size;
            cmd.Parameters["usage_history"].Value			= data.usage_history;
            // DBNull.Value sends SQL NULL for an unset path; GetDataItem maps it back to null.
            if (data.default_content_path == null)
            {
                cmd.Parameters["default_content_path"].Value		= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["default_content_path"].Value		= data.default_content_path;
            }

            cmd.ExecuteNonQuery();
        }

        public void Update(SystemOptionsData data)
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // With no WHERE clause, every row in System_Options is overwritten with these values;
            // on an empty table nothing changes and no row is created.
            cmd.CommandText = "UPDATE System_Options SET max_db_size=?,usage_history=?,default_content_path=?";
            cmd.Parameters.Add("max_db_size", OleDbType.Integer, 4, "max_db_size");
            cmd.Parameters.Add("usage_history", OleDbType.SmallInt, 2, "usage_history");
            cmd.Parameters.Add("default_content_path", OleDbType.VarWChar, 512, "default_content_path");

            cmd.Parameters["max_db_size"].Value			= data.max_db_size;
            cmd.Parameters["usage_history"].Value			= data.usage_history;
            if (data.default_content_path == null)
            {
                cmd.Parameters["default_content_path"].Value		= System.DBNull.Value;
            }
            else
            {
                cmd.Parameters["default_content_path"].Value		= data.default_content_path;
            }
            cmd.ExecuteNonQuery();
        }

        public SystemOptionsData[] GetList()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // Returns every settings row in provider order; an empty table gives a zero-length
            // array.
            cmd.CommandText = "SELECT System_Options.max_db_size, System_Options.usage_history, System_Options.default_content_path FROM System_Options";

            OleDbDataReader reader = cmd.ExecuteReader();

            ArrayList list = new ArrayList();
            SystemOptionsData item;
            while (reader.Read())
            {
                item = GetListDataItem(reader);
                list.Add(item);
            }

            // Copies the collected rows into a typed array in read order.
            SystemOptionsData[] items = new SystemOptionsData[list.Count];
            for (int idx=0;idx<list.Count;idx++)
            {
                items[idx] = (SystemOptionsData)list[idx];
            }
            reader.Close();
            return items;
        }

        /// <summary>
        /// Columns 0 to 2 follow the SELECT order; the (short) cast needs the column to arrive as
        /// Int16, and only the path is checked for NULL.
        /// </summary>
        protected SystemOptionsData GetListDataItem(OleDbDataReader reader)
        {
            SystemOptionsData data = new SystemOptionsData();
            data.max_db_size = (int)reader.GetValue(0);
            data.usage_history = (short)reader.GetValue(1);
            if (reader.IsDBNull(2))
            {
                data.default_content_path = null;
            }
            else
            {
                data.default_content_path = (string)reader.GetValue(2);

            }

            return data;
        }

        /// <summary>
        /// Same mapping as GetListDataItem, serving Get; both depend on identical column order.
        /// </summary>
        protected SystemOptionsData GetDataItem(OleDbDataReader reader)
        {
            SystemOptionsData data = new SystemOptionsData();
            data.max_db_size = (int)reader.GetValue(0);
            data.usage_history = (short)reader.GetValue(1);
            if (reader.IsDBNull(2))
            {
                data.default_content_path = null;
            }
            else
            {
                data.default_content_path = (string)reader.GetValue(2);

            }

            return data;
        }

        public SystemOptionsData Get()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // No ORDER BY, so with more than one row which one comes first is up to the provider.
            cmd.CommandText = "SELECT max_db_size, usage_history, default_content_path FROM System_Options";

            OleDbDataReader reader = cmd.ExecuteReader();

            SystemOptionsData data = null;
            try
            {
                // Returns null when the table is empty, so callers must handle settings that were
                // never added.
                if (reader.Read())
                {
                    data = GetDataItem(reader);
                }
            }
            finally
            {
                // Closed in finally so later commands on the same connection are not blocked by an
                // open reader.
                reader.Close();
            }

            return data;
        }

        public void Delete()
        {
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // Deletes every settings row; Get then returns null until Add is called again.
            cmd.CommandText = "DELETE FROM System_Options";


            cmd.ExecuteNonQuery();
        }

    }
}
