/*
 * Maps the License_Modules table, keyed by module_id, to LicenseModulesData records, with insert,
 * update, list, single-row and delete operations. Every call builds a new command and gives it the
 * instance's connection and optional transaction, so a caller can group several operations into
 * one transaction by building the instance from it. The connection must already be open. A null
 * lic_method is written as DBNull and read back as null, so the text column keeps its missing
 * value through a round trip. Outside GetListBy__module_id, module_id is sent as given, with no
 * Int32.MinValue check.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace DallaDex.Management.DataAccess
{

    /// <summary>
    /// module_id is the row key used by Update, Get and Delete; lic_method may be null.
    /// </summary>
    public class LicenseModulesData
    {
        public int module_id;
        public string lic_method;

    }



    public class LicenseModules
    {
        protected OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Left null by the connection constructor, in which case commands carry no transaction.
        /// </summary>
        protected OleDbTransaction m_mgmtTransaction;

        public LicenseModules(OleDbConnection conn){
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// The connection is taken from the transaction, so the command's connection and
        /// transaction always agree.
        /// </summary>
        public LicenseModules(OleDbTransaction trans) : this(trans.Connection){
            m_mgmtTransaction = trans;
        }


        public void Add(LicenseModulesData data)
        {
            OleDbCommand cmdInsert = new OleDbCommand();
            cmdInsert.Connection = m_mgmtDataConnection;
            cmdInsert.Transaction = m_mgmtTransaction;
            // OLE DB binds ? placeholders by position, so parameters are added in column order.
            // The caller supplies module_id as the key.
            cmdInsert.CommandText = "INSERT INTO License_Modules(module_id,lic_method) VALUES (?,?)";

   
            cmdInsert.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
            cmdInsert.Parameters.Add("lic_method", OleDbType.VarWChar, 10, "lic_method");

            cmdInsert.Parameters["module_id"].Value = data.module_id;

            // A null string does not mean SQL NULL as a parameter value, so it is swapped for
            // DBNull.Value.
            if (data.lic_method == null)
            {
                cmdInsert.Parameters["lic_method"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["lic_method"].Value = data.lic_method;
            }


            cmdInsert.ExecuteNonQuery();
        }

        public void Update(LicenseModulesData data)
        {
            OleDbCommand cmdUpdate = new OleDbCommand();
            cmdUpdate.Connection = m_mgmtDataConnection;
            cmdUpdate.Transaction = m_mgmtTransaction;
            // The SET parameter comes first and the WHERE key second, matching the placeholder
            // order. Update never changes module_id itself.
            cmdUpdate.CommandText = "UPDATE License_Modules SET lic_method=? WHERE (module_id=?)";

            cmdUpdate.Parameters.Add("lic_method", OleDbType.VarWChar, 10, "lic_method");
            cmdUpdate.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            if (data.lic_method == null)
            {
                cmdUpdate.Parameters["lic_method"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["lic_method"].Value = data.lic_method;
            }

            cmdUpdate.Parameters["module_id"].Value = data.module_id;


            cmdUpdate.ExecuteNonQuery();
        }

        public LicenseModulesData[] GetList()
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            // Columns are selected in the order in which GetListDataItem reads them by index.
            cmdSelect.CommandText = "SELECT License_Modules.module_id, License_Modules.lic_method FROM License_Modules";

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            // Rows are collected in an ArrayList, then copied into a typed array sized to the row
            // count; an empty table yields an empty array.
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                LicenseModulesData resultdata = this.GetListDataItem(selectReader);
                results.Add(resultdata);
            }
            LicenseModulesData[] dataresults = new LicenseModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (LicenseModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }

        /// <summary>
        /// Column 0 is cast directly and must not be NULL. Column 1 is checked with IsDBNull first,
        /// so a NULL lic_method becomes null rather than a failed cast.
        /// </summary>
        protected LicenseModulesData GetListDataItem(OleDbDataReader reader)
        {
            LicenseModulesData data = new LicenseModulesData();
            data.module_id = (System.Int32)reader.GetValue(0);

            if (reader.IsDBNull(1))
            {
                data.lic_method = null;
            }
            else
            {
                data.lic_method = (System.String)reader.GetValue(1);
            }


            return data;
        }

        /// <summary>
        /// Same mapping as GetListDataItem, used by Get.
        /// </summary>
        protected LicenseModulesData GetDataItem(OleDbDataReader reader)
        {
            LicenseModulesData data = new LicenseModulesData();
            data.module_id = (System.Int32)reader.GetValue(0);

            if (reader.IsDBNull(1))
            {
                data.lic_method = null;
            }
            else
            {
                data.lic_method = (System.String)reader.GetValue(1);
            }


            return data;
        }

        public LicenseModulesData[] GetListBy__module_id(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT License_Modules.module_id, License_Modules.lic_method FROM License_Modules WHERE (License_Modules.module_id = ?)";

            // Int32.MinValue switches to an IS NULL query with no parameter, because module_id =
            // NULL would never match. Any other value, e.g. 12, binds as module_id = 12.
            if (module_id == System.Int32.MinValue)
            {
                cmdSelect.CommandText = "SELECT License_Modules.module_id, License_Modules.lic_method FROM License_Modules WHERE (License_Modules.module_id is NULL)";
            }
            else
            {
                cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
                cmdSelect.Parameters["module_id"].Value = module_id;

            }

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                LicenseModulesData resultdata = new LicenseModulesData();
                // The row is mapped inline with the same rules as GetListDataItem.
                resultdata.module_id = (System.Int32)selectReader.GetValue(0);

                if (selectReader.IsDBNull(1))
                {
                    resultdata.lic_method = null;
                }
                else
                {
                    resultdata.lic_method = (System.String)selectReader.GetValue(1);
                }


                results.Add(resultdata);
            }
            LicenseModulesData[] dataresults = new LicenseModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (LicenseModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }


        public LicenseModulesData Get(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT module_id, lic_method FROM License_Modules WHERE (module_id=?)";

            cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");


            // The value is bound as given; Int32.MinValue is not turned into NULL here, unlike in
            // GetListBy__module_id.
            cmdSelect.Parameters["module_id"].Value = module_id;

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            try
            {
                // The result of Read is ignored, so if no row has this module_id the column reads
                // throw rather than yielding null. The finally block still closes the reader.
                selectReader.Read();
                LicenseModulesData data = this.GetDataItem(selectReader);
                return data;
            }
            finally
            {
                selectReader.Close();
            }
        }

        public void Delete(System.Int32 module_id)
        {
            OleDbCommand cmdDelete = new OleDbCommand();
            cmdDelete.Connection = m_mgmtDataConnection;
            cmdDelete.Transaction = m_mgmtTransaction;
            cmdDelete.CommandText = "DELETE FROM License_Modules WHERE (module_id=?)";
            cmdDelete.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            // Deletes every row with this module_id; a value with no matching row affects nothing
            // and raises no error.
            cmdDelete.Parameters["module_id"].Value = module_id;


            cmdDelete.ExecuteNonQuery();
        }
    }
}
