/*
 * Reads and writes rows of the Authentication_Methods table, building a new OLE DB command for
 * each call. Each instance holds a connection and, when it is built from a transaction, that
 * transaction too. Every method attaches both to its command, so work done through one instance
 * joins the caller's transaction. The caller owns the connection: nothing here opens or closes it,
 * so it must be open before any method runs. Int32.MinValue stands for a missing integer key and
 * is sent as DBNull. Readers sit in try/finally blocks, so they close even when a row fails to
 * convert.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace DallaDex.Management.DataAccess
{

    /// <summary>
    /// A plain row holder. Add reads id from the table but does not send it back, and Update treats
    /// an id of Int32.MinValue as no value.
    /// </summary>
    public class AuthenticationMethodsData
    {
        public int id;
        public int module_id;
        public string auth_method;

    }



    public class AuthenticationMethods
    {
        protected OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Stays null when the instance is built from a bare connection, and commands then run
        /// outside any transaction.
        /// </summary>
        protected OleDbTransaction m_mgmtTransaction;

        public AuthenticationMethods(OleDbConnection conn){
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// Takes the connection from the transaction, so the command's connection and transaction
        /// always agree, which ADO.NET requires before a command that carries a transaction will
        /// run.
        /// </summary>
        public AuthenticationMethods(OleDbTransaction trans) : this(trans.Connection){
            m_mgmtTransaction = trans;
        }


        public void Add(AuthenticationMethodsData data)
        {
            OleDbCommand cmdInsert = new OleDbCommand();
            cmdInsert.Connection = m_mgmtDataConnection;
            cmdInsert.Transaction = m_mgmtTransaction;
            // OLE DB matches ? placeholders by position, so parameters must be added in the same
            // order as the listed columns; their names only serve as keys in the Parameters
            // collection. The id column is not supplied.
            cmdInsert.CommandText = "INSERT INTO Authentication_Methods(module_id,auth_method) VALUES (?,?)";

   
            // The fourth argument is a source column, which only data adapters use, so it has no
            // effect when the command is run directly.
            cmdInsert.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
            cmdInsert.Parameters.Add("auth_method", OleDbType.VarWChar, 10, "auth_method");

            cmdInsert.Parameters["module_id"].Value = data.module_id;
            cmdInsert.Parameters["auth_method"].Value = data.auth_method;


            cmdInsert.ExecuteNonQuery();
        }

        public void Update(AuthenticationMethodsData data)
        {
            OleDbCommand cmdUpdate = new OleDbCommand();
            cmdUpdate.Connection = m_mgmtDataConnection;
            cmdUpdate.Transaction = m_mgmtTransaction;
            // The parameter order module_id, auth_method, id mirrors the three placeholders;
            // adding id earlier would bind it to the SET clause instead.
            cmdUpdate.CommandText = "UPDATE Authentication_Methods SET module_id=?,auth_method=? WHERE (id=?)";

            cmdUpdate.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
            cmdUpdate.Parameters.Add("auth_method", OleDbType.VarWChar, 10, "auth_method");
            cmdUpdate.Parameters.Add("id", OleDbType.Integer, 4, "id");

            cmdUpdate.Parameters["module_id"].Value = data.module_id;
            cmdUpdate.Parameters["auth_method"].Value = data.auth_method;

            // An id of Int32.MinValue becomes NULL, and because id=NULL is never true in SQL, the
            // update then touches no row.
            if (data.id == System.Int32.MinValue)
            {
                cmdUpdate.Parameters["id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["id"].Value = data.id;
            }


            cmdUpdate.ExecuteNonQuery();
        }

        public AuthenticationMethodsData[] GetList()
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Authentication_Methods.id, Authentication_Methods.module_id, Authentication_Methods.auth_method FROM Authentication_Methods";

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            try
            {
            // Rows are gathered in an untyped ArrayList and then copied into a typed array sized
            // to the count; an empty table yields a zero-length array, not null.
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                AuthenticationMethodsData resultdata = this.GetListDataItem(selectReader);
                results.Add(resultdata);
            }
            AuthenticationMethodsData[] dataresults = new AuthenticationMethodsData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (AuthenticationMethodsData)results[i];
            }
            return dataresults;
            }
            finally
            {
                selectReader.Close();
            }
        }

        /// <summary>
        /// Maps the current reader row by column position 0 to 2, so the SELECT column order must
        /// match. Each value is cast directly, so a NULL in any column makes the cast throw.
        /// </summary>
        protected AuthenticationMethodsData GetListDataItem(OleDbDataReader reader)
        {
            AuthenticationMethodsData data = new AuthenticationMethodsData();
            data.id = (System.Int32)reader.GetValue(0);
            data.module_id = (System.Int32)reader.GetValue(1);
            data.auth_method = (System.String)reader.GetValue(2);


            return data;
        }

        /// <summary>
        /// Same mapping as GetListDataItem, used by Get for its single row.
        /// </summary>
        protected AuthenticationMethodsData GetDataItem(OleDbDataReader reader)
        {
            AuthenticationMethodsData data = new AuthenticationMethodsData();
            data.id = (System.Int32)reader.GetValue(0);
            data.module_id = (System.Int32)reader.GetValue(1);
            data.auth_method = (System.String)reader.GetValue(2);


            return data;
        }

        public AuthenticationMethodsData[] GetListBy__module_id(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Authentication_Methods.id, Authentication_Methods.module_id, Authentication_Methods.auth_method FROM Authentication_Methods WHERE (Authentication_Methods.module_id = ?)";

            // Int32.MinValue swaps in an IS NULL query with no parameter, since a comparison
            // against a NULL parameter would match nothing. Any other value, e.g. 7, binds as
            // module_id = 7.
            if (module_id == System.Int32.MinValue)
            {
                cmdSelect.CommandText = "SELECT Authentication_Methods.id, Authentication_Methods.module_id, Authentication_Methods.auth_method FROM Authentication_Methods WHERE (Authentication_Methods.module_id is NULL)";
            }
            else
            {
                cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
                cmdSelect.Parameters["module_id"].Value = module_id;

            }

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            try
            {
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                AuthenticationMethodsData resultdata = new AuthenticationMethodsData();
                resultdata.id = (System.Int32)selectReader.GetValue(0);
                // A NULL module_id comes back as Int32.MinValue, so rows from the IS NULL query
                // can be passed back to this method unchanged.
                resultdata.module_id = selectReader.IsDBNull(1) ? System.Int32.MinValue : (System.Int32)selectReader.GetValue(1);
                resultdata.auth_method = (System.String)selectReader.GetValue(2);


                results.Add(resultdata);
            }
            AuthenticationMethodsData[] dataresults = new AuthenticationMethodsData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (AuthenticationMethodsData)results[i];
            }
            return dataresults;
            }
            finally
            {
                selectReader.Close();
            }
        }


        public AuthenticationMethodsData Get(System.Int32 id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT id, module_id, auth_method FROM Authentication_Methods WHERE (id=?)";

            cmdSelect.Parameters.Add("id", OleDbType.Integer, 4, "id");

            if (id == System.Int32.MinValue)
            {
                cmdSelect.Parameters["id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdSelect.Parameters["id"].Value = id;

            }

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            try
            {
                // The result of Read is not checked, so when no row has this id the column reads
                // throw instead of returning null.
                selectReader.Read();
                return this.GetDataItem(selectReader);
            }
            finally
            {
                selectReader.Close();
            }
        }

        public void Delete(System.Int32 id)
        {
            OleDbCommand cmdDelete = new OleDbCommand();
            cmdDelete.Connection = m_mgmtDataConnection;
            cmdDelete.Transaction = m_mgmtTransaction;
            cmdDelete.CommandText = "DELETE FROM Authentication_Methods WHERE (id=?)";
            cmdDelete.Parameters.Add("id", OleDbType.Integer, 4, "id");

            // As in Update, Int32.MinValue sends NULL, which matches no row, so nothing is
            // deleted.
            if (id == System.Int32.MinValue)
            {
                cmdDelete.Parameters["id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdDelete.Parameters["id"].Value = id;

            }

            cmdDelete.ExecuteNonQuery();
        }
    }
}
