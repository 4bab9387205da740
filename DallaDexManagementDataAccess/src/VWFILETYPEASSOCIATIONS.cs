/*
 * Reads and writes rows of the VW_FILE_TYPE_ASSOCIATIONS view over OLE DB, using the same pattern
 * as the application variant but with five columns and no app_id. Each method creates an
 * OleDbCommand on the shared connection and optional transaction set by a constructor. It then
 * either fills positional parameters or maps reader rows by ordinal, and executes the command.
 * NULL is carried as Int32.MinValue in integer fields and as null in string fields in both
 * directions. The caller must open the connection beforehand and remains its owner.
 */
using System;

namespace DallaDex.Management.DataAccess
{
    /// <summary>
    /// This object represents the properties and methods associated
    /// with the VW_FILE_TYPE_ASSOCIATIONS table.
    ///</summary>
    public class VWFILETYPEASSOCIATIONS
    {
        /// <summary>
        /// Caller-owned connection shared by every command this instance creates.
        /// </summary>
        protected System.Data.OleDb.OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Null unless the transaction constructor is used; it is assigned to every command, so
        /// each one runs inside the caller's transaction.
        /// </summary>
        protected System.Data.OleDb.OleDbTransaction m_mgmtTransaction;

        public VWFILETYPEASSOCIATIONS(System.Data.OleDb.OleDbConnection conn)
        {
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// Uses trans.Connection, so the commands' connection and the transaction always belong
        /// together.
        /// </summary>
        public VWFILETYPEASSOCIATIONS(System.Data.OleDb.OleDbTransaction trans)
            : this(trans.Connection)
        {
            m_mgmtTransaction = trans;
        }

        /// <summary>
        /// This method inserts a record into the VW_FILE_TYPE_ASSOCIATIONS
        /// table.  The VWFILETYPEASSOCIATIONSData object passed in
        /// provides the insert data.
        ///</summary>
        public void Add(VWFILETYPEASSOCIATIONSData data)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // The five '?' placeholders are bound by position, so the parameters must be added in
            // exactly this column order.
            cmd.CommandText = "INSERT INTO VW_FILE_TYPE_ASSOCIATIONS(file_type_id,file_type_name," +
                "icon_file,file_ext_id,file_ext_name) VALUES (?,?,?,?,?)";
            // Integer parameters take size 4; the text parameters allow up to 64, 512 and 16
            // characters.
            cmd.Parameters.Add("file_type_id", System.Data.OleDb.OleDbType.Integer, 4, "file_type_id");
            cmd.Parameters.Add("file_type_name", System.Data.OleDb.OleDbType.WChar, 64, "file_type_name");
            cmd.Parameters.Add("icon_file", System.Data.OleDb.OleDbType.WChar, 512, "icon_file");
            cmd.Parameters.Add("file_ext_id", System.Data.OleDb.OleDbType.Integer, 4, "file_ext_id");
            cmd.Parameters.Add("file_ext_name", System.Data.OleDb.OleDbType.WChar, 16, "file_ext_name");

            // Int32.MinValue is sent as DBNull: file_type_id = -2147483648 stores NULL, while 0 or
            // any other value is stored unchanged.
            if (data.file_type_id == System.Int32.MinValue)
                cmd.Parameters["file_type_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_type_id"].Value = data.file_type_id;

            // A null string reference is sent as DBNull.
            if (data.file_type_name == null)
                cmd.Parameters["file_type_name"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_type_name"].Value = data.file_type_name;

            if (data.icon_file == null)
                cmd.Parameters["icon_file"].Value = System.DBNull.Value;
            else
                cmd.Parameters["icon_file"].Value = data.icon_file;

            if (data.file_ext_id == System.Int32.MinValue)
                cmd.Parameters["file_ext_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_ext_id"].Value = data.file_ext_id;

            if (data.file_ext_name == null)
                cmd.Parameters["file_ext_name"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_ext_name"].Value = data.file_ext_name;

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// This method updates the records in the VW_FILE_TYPE_ASSOCIATIONS table.
        /// The VWFILETYPEASSOCIATIONSData object passed in provides
        /// the update data.
        ///</summary>
        public void Update(VWFILETYPEASSOCIATIONSData data)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // There is no WHERE clause, so these five values are written to every row of the view
            // at once.
            cmd.CommandText = "UPDATE VW_FILE_TYPE_ASSOCIATIONS SET file_type_id=?,file_type_name=?,icon_file=?,file_ext_id=?,file_ext_name=?";
            cmd.Parameters.Add("file_type_id", System.Data.OleDb.OleDbType.Integer, 4, "file_type_id");
            cmd.Parameters.Add("file_type_name", System.Data.OleDb.OleDbType.WChar, 64, "file_type_name");
            cmd.Parameters.Add("icon_file", System.Data.OleDb.OleDbType.WChar, 512, "icon_file");
            cmd.Parameters.Add("file_ext_id", System.Data.OleDb.OleDbType.Integer, 4, "file_ext_id");
            cmd.Parameters.Add("file_ext_name", System.Data.OleDb.OleDbType.WChar, 16, "file_ext_name");

            // Uses the same NULL mapping as Add.
            if (data.file_type_id == System.Int32.MinValue)
                cmd.Parameters["file_type_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_type_id"].Value = data.file_type_id;

            if (data.file_type_name == null)
                cmd.Parameters["file_type_name"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_type_name"].Value = data.file_type_name;

            if (data.icon_file == null)
                cmd.Parameters["icon_file"].Value = System.DBNull.Value;
            else
                cmd.Parameters["icon_file"].Value = data.icon_file;

            if (data.file_ext_id == System.Int32.MinValue)
                cmd.Parameters["file_ext_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_ext_id"].Value = data.file_ext_id;

            if (data.file_ext_name == null)
                cmd.Parameters["file_ext_name"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_ext_name"].Value = data.file_ext_name;

            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// This method gets a list of records as VWFILETYPEASSOCIATIONSData
        /// objects from the VW_FILE_TYPE_ASSOCIATIONS table.
        ///</summary>
        public VWFILETYPEASSOCIATIONSData[] GetList()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // The column order here fixes the ordinals 0 through 4 that GetListDataItem reads.
            cmd.CommandText = "SELECT VW_FILE_TYPE_ASSOCIATIONS.file_type_id, VW_FILE_TYPE_ASSOCIATIONS.file_type_name, VW_FILE_TYPE_ASSOCIATIONS.icon_file, VW_FILE_TYPE_ASSOCIATIONS.file_ext_id, VW_FILE_TYPE_ASSOCIATIONS.file_ext_name FROM VW_FILE_TYPE_ASSOCIATIONS";
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            System.Collections.ArrayList balist = new System.Collections.ArrayList();
            while (reader.Read())
            {
                VWFILETYPEASSOCIATIONSData dataItem = this.GetListDataItem(reader);
                balist.Add(dataItem);
            }

            // The row count is known only after the reader ends, hence the ArrayList; no rows
            // gives an empty array, not null.
            VWFILETYPEASSOCIATIONSData[] ret = new VWFILETYPEASSOCIATIONSData[balist.Count];
            for (int i = 0; i < balist.Count; i++)
                ret[i] = (VWFILETYPEASSOCIATIONSData)balist[i];
            reader.Close();
            return ret;
        }

        /// <summary>
        /// Maps one reader row by ordinal; NULL columns become Int32.MinValue or null, the markers
        /// that Add and Update turn back into DBNull.
        /// </summary>
        protected VWFILETYPEASSOCIATIONSData GetListDataItem(System.Data.OleDb.OleDbDataReader reader)
        {
            VWFILETYPEASSOCIATIONSData data = new VWFILETYPEASSOCIATIONSData();
            // The cast unboxes, so the provider must return a boxed Int32; any other numeric type
            // throws InvalidCastException.
            if (reader.IsDBNull(0))
                data.file_type_id = Int32.MinValue;
            else
                data.file_type_id = (System.Int32) reader.GetValue(0);
            if (reader.IsDBNull(1))
                data.file_type_name = null;
            else
                data.file_type_name = (System.String) reader.GetValue(1);
            if (reader.IsDBNull(2))
                data.icon_file = null;
            else
                data.icon_file = (System.String) reader.GetValue(2);
            if (reader.IsDBNull(3))
                data.file_ext_id = Int32.MinValue;
            else
                data.file_ext_id = (System.Int32) reader.GetValue(3);
            if (reader.IsDBNull(4))
                data.file_ext_name = null;
            else
                data.file_ext_name = (System.String) reader.GetValue(4);
            return data;
        }


        /// <summary>
        /// Repeats GetListDataItem for use by Get; if the column list changes, both must change
        /// together.
        /// </summary>
        protected VWFILETYPEASSOCIATIONSData GetDataItem(System.Data.OleDb.OleDbDataReader reader)
        {
            VWFILETYPEASSOCIATIONSData data = new VWFILETYPEASSOCIATIONSData();
            if (reader.IsDBNull(0))
                data.file_type_id = Int32.MinValue;
            else
                data.file_type_id = (System.Int32) reader.GetValue(0);
            if (reader.IsDBNull(1))
                data.file_type_name = null;
            else
                data.file_type_name = (System.String) reader.GetValue(1);
            if (reader.IsDBNull(2))
                data.icon_file = null;
            else
                data.icon_file = (System.String) reader.GetValue(2);
            if (reader.IsDBNull(3))
                data.file_ext_id = Int32.MinValue;
            else
                data.file_ext_id = (System.Int32) reader.GetValue(3);
            if (reader.IsDBNull(4))
                data.file_ext_name = null;
            else
                data.file_ext_name = (System.String) reader.GetValue(4);
            return data;
        }

        /// <summary>
        /// This method gets the first record from the
        /// VW_FILE_TYPE_ASSOCIATIONS table.
        ///</summary>
        public VWFILETYPEASSOCIATIONSData Get()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // There is no ORDER BY, so when several rows exist the one returned is whichever the
            // database yields first.
            cmd.CommandText = "SELECT file_type_id, file_type_name, icon_file, file_ext_id, file_ext_name FROM VW_FILE_TYPE_ASSOCIATIONS";
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            // Starting from null lets an empty view fall through and return null, while the
            // finally block still closes the reader.
            VWFILETYPEASSOCIATIONSData dataItem = null;
            try
            {
                if (reader.Read())
                    dataItem = this.GetDataItem(reader);
            }
            finally
            {
                reader.Close();
            }
            return dataItem;
        }

        /// <summary>
        /// This method deletes all records from the VW_FILE_TYPE_ASSOCIATIONS
        /// table.
        ///</summary>
        public void Delete()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "DELETE FROM VW_FILE_TYPE_ASSOCIATIONS";
            cmd.ExecuteNonQuery();
        }

    }
}
