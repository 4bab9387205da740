/*
 * Maps rows of Authentication_Modules to AuthenticationModulesData objects and back through OleDb
 * commands. Each public method builds a fresh command on the stored connection and optional
 * transaction, binds values by position and runs it at once; reads go through GetListDataItem,
 * GetDataItem or an inline copy of the same mapping. On write, null strings and a domain_id of
 * Int32.MinValue become DBNull, and reads map them back the same way. Nothing but the connection
 * and transaction is kept between calls, and the caller must open the connection and commit or
 * roll back the transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace DallaDex.Management.DataAccess
{

    /// <summary>
    /// Row of Authentication_Modules. domain_id uses Int32.MinValue for NULL; auth_timeout has no
    /// NULL marker.
    /// </summary>
    public class AuthenticationModulesData
    {
        /// <summary>
        /// The key for Update, Get and Delete. Add writes it, but Update only uses it in the WHERE
        /// clause and never changes it.
        /// </summary>
        public int module_id;
        /// <summary>
        /// Bound as OleDbType.SmallInt and read back by unboxing Int16, so the stored range is
        /// -32768 to 32767.
        /// </summary>
        public short auth_timeout;
        /// <summary>
        /// The parameter size declared for it is 256; a null value is written as NULL and read back
        /// as null.
        /// </summary>
        public string anonym_username;
        /// <summary>
        /// The parameter size declared for it is 128; null is handled the same way as
        /// anonym_username.
        /// </summary>
        public string anonym_password;
        /// <summary>
        /// Round-trips through the Int32.MinValue marker: a NULL read back gives Int32.MinValue,
        /// and Add and Update write that value back as NULL.
        /// </summary>
        public int domain_id;

    }



    /// <summary>
    /// Data access for Authentication_Modules on a shared connection or inside a given transaction.
    /// </summary>
    public class AuthenticationModules
    {
        /// <summary>
        /// Every command takes this connection, so it must already be open when any method runs.
        /// </summary>
        protected OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Stays null when the instance is built from a bare connection; each command is then given
        /// a null Transaction.
        /// </summary>
        protected OleDbTransaction m_mgmtTransaction;

        /// <summary>
        /// Only stores the reference; it does not open or check the connection.
        /// </summary>
        public AuthenticationModules(OleDbConnection conn){
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// Every command joins this transaction, which must be open when a method runs.
        /// </summary>
        public AuthenticationModules(OleDbTransaction trans) : this(trans.Connection){
            // Set after the chained constructor has stored trans.Connection, so the connection and
            // transaction always belong together.
            m_mgmtTransaction = trans;
        }


        /// <summary>
        /// Inserts one row. Null strings and a domain_id of Int32.MinValue are written as NULL,
        /// while auth_timeout is always written as given.
        /// </summary>
        public void Add(AuthenticationModulesData data)
        {
            OleDbCommand cmdInsert = new OleDbCommand();
            cmdInsert.Connection = m_mgmtDataConnection;
            cmdInsert.Transaction = m_mgmtTransaction;
            cmdInsert.CommandText = "INSERT INTO Authentication_Modules(module_id,auth_timeout,anonym_username,anonym_password,domain_id) VALUES (?,?,?,?,?)";

   
            // The positional order here must match the column list, because OleDb ignores
            // parameter names.
            cmdInsert.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
            // Parameters are added in the order of the column list: module_id, auth_timeout,
            // anonym_username, anonym_password, domain_id.
            cmdInsert.Parameters.Add("auth_timeout", OleDbType.SmallInt, 2, "auth_timeout");
            cmdInsert.Parameters.Add("anonym_username", OleDbType.VarWChar, 256, "anonym_username");
            cmdInsert.Parameters.Add("anonym_password", OleDbType.VarWChar, 128, "anonym_password");
            cmdInsert.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");

            // module_id has no NULL marker, so Int32.MinValue is inserted as an ordinary number,
            // unlike domain_id.
            cmdInsert.Parameters["module_id"].Value = data.module_id;
            cmdInsert.Parameters["auth_timeout"].Value = data.auth_timeout;

            // A null string is swapped for DBNull.Value so that the column receives SQL NULL.
            if (data.anonym_username == null)
            {
                cmdInsert.Parameters["anonym_username"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["anonym_username"].Value = data.anonym_username;
            }

            if (data.anonym_password == null)
            {
                cmdInsert.Parameters["anonym_password"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["anonym_password"].Value = data.anonym_password;
            }

            // Int32.MinValue stands for a NULL domain_id and so cannot be stored as a real id.
            if (data.domain_id == System.Int32.MinValue)
            {
                cmdInsert.Parameters["domain_id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["domain_id"].Value = data.domain_id;
            }


            // The affected-row count is discarded; errors from the provider, such as a rejected
            // row, reach the caller as OleDbException.
            cmdInsert.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites all non-key columns for the module_id. Because the whole row is written, fields
        /// left at their defaults overwrite what is stored.
        /// </summary>
        public void Update(AuthenticationModulesData data)
        {
            OleDbCommand cmdUpdate = new OleDbCommand();
            cmdUpdate.Connection = m_mgmtDataConnection;
            cmdUpdate.Transaction = m_mgmtTransaction;
            // module_id only appears in WHERE, so the key cannot be changed here; moving a row to
            // a new key needs Delete followed by Add.
            cmdUpdate.CommandText = "UPDATE Authentication_Modules SET auth_timeout=?,anonym_username=?,anonym_password=?,domain_id=? WHERE (module_id=?)";

            // Added in placeholder order: the four SET values, then module_id for the WHERE
            // clause.
            cmdUpdate.Parameters.Add("auth_timeout", OleDbType.SmallInt, 2, "auth_timeout");
            cmdUpdate.Parameters.Add("anonym_username", OleDbType.VarWChar, 256, "anonym_username");
            cmdUpdate.Parameters.Add("anonym_password", OleDbType.VarWChar, 128, "anonym_password");
            cmdUpdate.Parameters.Add("domain_id", OleDbType.Integer, 4, "domain_id");
            cmdUpdate.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            // Bound with no check, so a fresh data object with auth_timeout left at 0 stores 0
            // over the existing timeout.
            cmdUpdate.Parameters["auth_timeout"].Value = data.auth_timeout;

            if (data.anonym_username == null)
            {
                cmdUpdate.Parameters["anonym_username"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["anonym_username"].Value = data.anonym_username;
            }

            if (data.anonym_password == null)
            {
                cmdUpdate.Parameters["anonym_password"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["anonym_password"].Value = data.anonym_password;
            }

            if (data.domain_id == System.Int32.MinValue)
            {
                cmdUpdate.Parameters["domain_id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["domain_id"].Value = data.domain_id;
            }

            // Set last here, but what decides its position in the SQL is the Add order above, not
            // the order in which values are assigned.
            cmdUpdate.Parameters["module_id"].Value = data.module_id;


            // If no row has this module_id, nothing changes and no error is raised.
            cmdUpdate.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns all rows, or a zero-length array when the table is empty.
        /// </summary>
        public AuthenticationModulesData[] GetList()
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Authentication_Modules.module_id, Authentication_Modules.auth_timeout, Authentication_Modules.anonym_username, Authentication_Modules.anonym_password, Authentication_Modules.domain_id FROM Authentication_Modules";

            // Runs with the same connection and transaction as the write methods, so inside a
            // transaction it sees that transaction's uncommitted changes.
            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                AuthenticationModulesData resultdata = this.GetListDataItem(selectReader);
                results.Add(resultdata);
            }
            // The untyped ArrayList is copied into a typed array of the same length, so three rows
            // read give an array of length 3.
            AuthenticationModulesData[] dataresults = new AuthenticationModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (AuthenticationModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }

        /// <summary>
        /// Column order is module_id, auth_timeout, anonym_username, anonym_password, domain_id,
        /// and must match the SELECT.
        /// </summary>
        protected AuthenticationModulesData GetListDataItem(OleDbDataReader reader)
        {
            AuthenticationModulesData data = new AuthenticationModulesData();
            // Read with no NULL check, so a NULL module_id throws InvalidCastException.
            data.module_id = (System.Int32)reader.GetValue(0);
            // Unboxing needs the provider to return Int16, so a NULL or a wider type in
            // auth_timeout throws InvalidCastException.
            data.auth_timeout = (System.Int16)reader.GetValue(1);

            // IsDBNull is tested before GetValue because a DBNull value cannot be cast to String.
            if (reader.IsDBNull(2))
            {
                data.anonym_username = null;
            }
            else
            {
                data.anonym_username = (System.String)reader.GetValue(2);
            }

            if (reader.IsDBNull(3))
            {
                data.anonym_password = null;
            }
            else
            {
                data.anonym_password = (System.String)reader.GetValue(3);
            }

            // A NULL domain_id becomes Int32.MinValue, the same marker that Add and Update turn
            // back into NULL.
            if (reader.IsDBNull(4))
            {
                data.domain_id = System.Int32.MinValue;
            }
            else
            {
                data.domain_id = (System.Int32)reader.GetValue(4);
            }


            return data;
        }

        /// <summary>
        /// Used by Get. It repeats GetListDataItem line for line, so a change to the column mapping
        /// must go into both and into the inline loop of GetListBy__module_id.
        /// </summary>
        protected AuthenticationModulesData GetDataItem(OleDbDataReader reader)
        {
            AuthenticationModulesData data = new AuthenticationModulesData();
            data.module_id = (System.Int32)reader.GetValue(0);
            data.auth_timeout = (System.Int16)reader.GetValue(1);

            if (reader.IsDBNull(2))
            {
                data.anonym_username = null;
            }
            else
            {
                data.anonym_username = (System.String)reader.GetValue(2);
            }

            if (reader.IsDBNull(3))
            {
                data.anonym_password = null;
            }
            else
            {
                data.anonym_password = (System.String)reader.GetValue(3);
            }

            if (reader.IsDBNull(4))
            {
                data.domain_id = System.Int32.MinValue;
            }
            else
            {
                data.domain_id = (System.Int32)reader.GetValue(4);
            }


            return data;
        }

        /// <summary>
        /// Int32.MinValue selects rows with a NULL module_id; any other value is bound as a
        /// parameter.
        /// </summary>
        public AuthenticationModulesData[] GetListBy__module_id(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Authentication_Modules.module_id, Authentication_Modules.auth_timeout, Authentication_Modules.anonym_username, Authentication_Modules.anonym_password, Authentication_Modules.domain_id FROM Authentication_Modules WHERE (Authentication_Modules.module_id = ?)";

            if (module_id == System.Int32.MinValue)
            {
                cmdSelect.CommandText = "SELECT Authentication_Modules.module_id, Authentication_Modules.auth_timeout, Authentication_Modules.anonym_username, Authentication_Modules.anonym_password, Authentication_Modules.domain_id FROM Authentication_Modules WHERE (Authentication_Modules.module_id is NULL)";
            }
            else
            {
                // Only this branch adds a parameter, because the "is NULL" text has no placeholder
                // to bind.
                cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
                cmdSelect.Parameters["module_id"].Value = module_id;

            }

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                // Inline copy of the GetListDataItem mapping; it relies on the same column order
                // as the SELECT above.
                AuthenticationModulesData resultdata = new AuthenticationModulesData();
                resultdata.module_id = (System.Int32)selectReader.GetValue(0);
                // As in GetListDataItem, a NULL or non-Int16 auth_timeout throws here.
                resultdata.auth_timeout = (System.Int16)selectReader.GetValue(1);

                if (selectReader.IsDBNull(2))
                {
                    resultdata.anonym_username = null;
                }
                else
                {
                    resultdata.anonym_username = (System.String)selectReader.GetValue(2);
                }

                if (selectReader.IsDBNull(3))
                {
                    resultdata.anonym_password = null;
                }
                else
                {
                    resultdata.anonym_password = (System.String)selectReader.GetValue(3);
                }

                if (selectReader.IsDBNull(4))
                {
                    resultdata.domain_id = System.Int32.MinValue;
                }
                else
                {
                    resultdata.domain_id = (System.Int32)selectReader.GetValue(4);
                }


                results.Add(resultdata);
            }
            AuthenticationModulesData[] dataresults = new AuthenticationModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (AuthenticationModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }


        /// <summary>
        /// A missing module_id is not reported as null: Read() is unchecked, so GetDataItem throws
        /// on the empty reader.
        /// </summary>
        public AuthenticationModulesData Get(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT module_id, auth_timeout, anonym_username, anonym_password, domain_id FROM Authentication_Modules WHERE (module_id=?)";

            cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");


            // Unlike domain_id on write, Int32.MinValue gets no NULL mapping here and is searched
            // for as an ordinary number.
            cmdSelect.Parameters["module_id"].Value = module_id;

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            AuthenticationModulesData data;
            try
            {
                // On a match this moves to the first row; any further matching rows are never
                // read.
                selectReader.Read();
                data = this.GetDataItem(selectReader);
            }
            finally
            {
                // Closing in finally releases the reader even when GetDataItem throws on an empty
                // result.
                selectReader.Close();
            }
            return data;
        }

        /// <summary>
        /// Deletes by module_id; an id with no row is a no-op.
        /// </summary>
        public void Delete(System.Int32 module_id)
        {
            OleDbCommand cmdDelete = new OleDbCommand();
            cmdDelete.Connection = m_mgmtDataConnection;
            cmdDelete.Transaction = m_mgmtTransaction;
            cmdDelete.CommandText = "DELETE FROM Authentication_Modules WHERE (module_id=?)";
            cmdDelete.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            // Int32.MinValue is bound as a number here too, so it removes rows with that exact
            // value, not rows whose module_id is NULL.
            cmdDelete.Parameters["module_id"].Value = module_id;


            cmdDelete.ExecuteNonQuery();
        }
    }
}
