/*
 * Reads and writes Meter_Modules rows, keyed by module_id, and exchanges them as MeterModulesData
 * records. Each call builds its own OleDbCommand on the instance's shared connection and optional
 * transaction. The caller opens the connection and commits or rolls back any transaction. Two
 * nullable columns are translated both ways: a null meter_method is sent as DBNull and read back
 * as null, and data_source_id uses Int32.MinValue for NULL in both directions. A record read by
 * Get or a list call can therefore be passed to Update without turning a missing data source into
 * a number.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace DallaDex.Management.DataAccess
{
    /// <summary>
    /// Holds no per-row state, so one instance can serve many calls on the same connection.
    /// </summary>
    public class MeterModules
    {
        protected OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Stays null for the connection constructor; every command is still given it, which then
        /// means no transaction.
        /// </summary>
        protected OleDbTransaction m_mgmtTransaction;

        public MeterModules(OleDbConnection conn){
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// Chains to the connection constructor with the transaction's own connection, so the two
        /// can never mismatch.
        /// </summary>
        public MeterModules(OleDbTransaction trans) : this(trans.Connection){
            m_mgmtTransaction = trans;
        }


        public void Add(MeterModulesData data)
        {
            OleDbCommand cmdInsert = new OleDbCommand();
            cmdInsert.Connection = m_mgmtDataConnection;
            cmdInsert.Transaction = m_mgmtTransaction;
            // OLE DB matches placeholders by position, so the three parameters are added in the
            // column order listed here.
            cmdInsert.CommandText = "INSERT INTO Meter_Modules(module_id,meter_method,data_source_id) VALUES (?,?,?)";

   
            cmdInsert.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");
            cmdInsert.Parameters.Add("meter_method", OleDbType.VarWChar, 10, "meter_method");
            cmdInsert.Parameters.Add("data_source_id", OleDbType.Integer, 4, "data_source_id");

            // module_id is sent as given; only the two nullable columns get sentinel checks.
            cmdInsert.Parameters["module_id"].Value = data.module_id;

            if (data.meter_method == null)
            {
                cmdInsert.Parameters["meter_method"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["meter_method"].Value = data.meter_method;
            }

            // Int32.MinValue marks a missing data source in memory. For example, a record read
            // from a row with a NULL data_source_id holds Int32.MinValue and is written back as
            // NULL, not as -2147483648.
            if (data.data_source_id == System.Int32.MinValue)
            {
                cmdInsert.Parameters["data_source_id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdInsert.Parameters["data_source_id"].Value = data.data_source_id;
            }


            cmdInsert.ExecuteNonQuery();
        }

        public void Update(MeterModulesData data)
        {
            OleDbCommand cmdUpdate = new OleDbCommand();
            cmdUpdate.Connection = m_mgmtDataConnection;
            cmdUpdate.Transaction = m_mgmtTransaction;
            // The two SET parameters come before the WHERE key, so module_id must be added last.
            // Update does not change the key itself.
            cmdUpdate.CommandText = "UPDATE Meter_Modules SET meter_method=?,data_source_id=? WHERE (module_id=?)";

            cmdUpdate.Parameters.Add("meter_method", OleDbType.VarWChar, 10, "meter_method");
            cmdUpdate.Parameters.Add("data_source_id", OleDbType.Integer, 4, "data_source_id");
            cmdUpdate.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            if (data.meter_method == null)
            {
                cmdUpdate.Parameters["meter_method"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["meter_method"].Value = data.meter_method;
            }

            // Same sentinel rule as Add, so an unchanged record from Get keeps its NULL.
            if (data.data_source_id == System.Int32.MinValue)
            {
                cmdUpdate.Parameters["data_source_id"].Value = System.DBNull.Value;
            }
            else
            {
                cmdUpdate.Parameters["data_source_id"].Value = data.data_source_id;
            }

            cmdUpdate.Parameters["module_id"].Value = data.module_id;


            cmdUpdate.ExecuteNonQuery();
        }

        public MeterModulesData[] GetList()
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Meter_Modules.module_id, Meter_Modules.meter_method, Meter_Modules.data_source_id FROM Meter_Modules";

            // Rows are copied one by one through GetListDataItem into an ArrayList, then into a
            // typed array of exactly the row count; no rows gives an empty array.
            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            ArrayList results = new ArrayList();
            while (selectReader.Read())
            {
                MeterModulesData resultdata = this.GetListDataItem(selectReader);
                results.Add(resultdata);
            }
            MeterModulesData[] dataresults = new MeterModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (MeterModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }

        /// <summary>
        /// Reads columns by position: 0 is module_id, which must not be null, 1 is meter_method and
        /// 2 is data_source_id. IsDBNull is checked before each nullable cast, since casting DBNull
        /// to string or int would throw.
        /// </summary>
        protected MeterModulesData GetListDataItem(OleDbDataReader reader)
        {
            MeterModulesData data = new MeterModulesData();
            data.module_id = (System.Int32)reader.GetValue(0);

            if (reader.IsDBNull(1))
            {
                data.meter_method = null;
            }
            else
            {
                data.meter_method = (System.String)reader.GetValue(1);
            }

            if (reader.IsDBNull(2))
            {
                data.data_source_id = System.Int32.MinValue;
            }
            else
            {
                data.data_source_id = (System.Int32)reader.GetValue(2);
            }



            return data;
        }

        /// <summary>
        /// Same mapping as GetListDataItem, applied by Get to its single row.
        /// </summary>
        protected MeterModulesData GetDataItem(OleDbDataReader reader)
        {
            MeterModulesData data = new MeterModulesData();
            data.module_id = (System.Int32)reader.GetValue(0);

            if (reader.IsDBNull(1))
            {
                data.meter_method = null;
            }
            else
            {
                data.meter_method = (System.String)reader.GetValue(1);
            }

            if (reader.IsDBNull(2))
            {
                data.data_source_id = System.Int32.MinValue;
            }
            else
            {
                data.data_source_id = (System.Int32)reader.GetValue(2);
            }


            return data;
        }

        public MeterModulesData[] GetListBy__module_id(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT Meter_Modules.module_id, Meter_Modules.meter_method, Meter_Modules.data_source_id FROM Meter_Modules WHERE (Meter_Modules.module_id = ?)";

            // Int32.MinValue selects the IS NULL form with no parameter, since an equality test
            // against NULL matches nothing. Any other value, e.g. 3, binds as module_id = 3.
            if (module_id == System.Int32.MinValue)
            {
                cmdSelect.CommandText = "SELECT Meter_Modules.module_id, Meter_Modules.meter_method, Meter_Modules.data_source_id FROM Meter_Modules WHERE (Meter_Modules.module_id is NULL)";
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
                // Mapped inline with the same null rules as GetListDataItem.
                MeterModulesData resultdata = new MeterModulesData();
                resultdata.module_id = (System.Int32)selectReader.GetValue(0);

                if (selectReader.IsDBNull(1))
                {
                    resultdata.meter_method = null;
                }
                else
                {
                    resultdata.meter_method = (System.String)selectReader.GetValue(1);
                }

                if (selectReader.IsDBNull(2))
                {
                    resultdata.data_source_id = System.Int32.MinValue;
                }
                else
                {
                    resultdata.data_source_id = (System.Int32)selectReader.GetValue(2);
                }


                results.Add(resultdata);
            }
            MeterModulesData[] dataresults = new MeterModulesData[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                dataresults[i] = (MeterModulesData)results[i];
            }
            selectReader.Close();
            return dataresults;
        }


        public MeterModulesData Get(System.Int32 module_id)
        {
            OleDbCommand cmdSelect = new OleDbCommand();
            cmdSelect.Connection = m_mgmtDataConnection;
            cmdSelect.Transaction = m_mgmtTransaction;
            cmdSelect.CommandText = "SELECT module_id, meter_method, data_source_id FROM Meter_Modules WHERE (module_id=?)";

            cmdSelect.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");


            // There is no sentinel check here, so Int32.MinValue is looked up as a literal key.
            cmdSelect.Parameters["module_id"].Value = module_id;

            OleDbDataReader selectReader = cmdSelect.ExecuteReader();
            try
            {
                // The return value of Read is not tested, so a module_id with no row makes
                // GetDataItem throw instead of returning null. The finally block closes the reader
                // either way.
                selectReader.Read();
                MeterModulesData data = this.GetDataItem(selectReader);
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
            cmdDelete.CommandText = "DELETE FROM Meter_Modules WHERE (module_id=?)";
            cmdDelete.Parameters.Add("module_id", OleDbType.Integer, 4, "module_id");

            // Removes all rows with this module_id; if none exist, the command affects zero rows.
            cmdDelete.Parameters["module_id"].Value = module_id;


            cmdDelete.ExecuteNonQuery();
        }
    }
}
