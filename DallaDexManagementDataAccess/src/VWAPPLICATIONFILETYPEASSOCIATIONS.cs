/*
 * Reads and writes rows of the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS view through OLE DB, mapping
 * each row to a VWAPPLICATIONFILETYPEASSOCIATIONSData object whose public fields mirror the six
 * columns. Every method builds its own OleDbCommand on the connection and optional transaction
 * captured by a constructor, so all commands from one instance share that connection and, when
 * given, that transaction. SQL NULL is carried as Int32.MinValue in integer fields and as null in
 * string fields. Add and Update turn these markers into DBNull parameters, and the reader mappings
 * turn NULL columns back into them. The caller owns the connection and must open it before any
 * call, since nothing here opens or closes it.
 */
using System;

namespace DallaDex.Management.DataAccess
{
    /// <summary>
    /// This object represents the properties and methods associated
    /// with the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS table.
    ///</summary>
    public class VWAPPLICATIONFILETYPEASSOCIATIONS
    {
        /// <summary>
        /// Connection that every command runs on; the caller keeps ownership of opening, closing
        /// and disposing it.
        /// </summary>
        protected System.Data.OleDb.OleDbConnection m_mgmtDataConnection;
        /// <summary>
        /// Stays null when the connection constructor is used, so commands then run outside any
        /// transaction; when set, it is assigned to every command.
        /// </summary>
        protected System.Data.OleDb.OleDbTransaction m_mgmtTransaction;

        public VWAPPLICATIONFILETYPEASSOCIATIONS(System.Data.OleDb.OleDbConnection conn)
        {
            m_mgmtDataConnection = conn;
        }

        /// <summary>
        /// Takes the connection from the transaction itself, so commands and transaction always
        /// share one connection. OleDb throws if a command runs without its Transaction set while
        /// its connection has a pending local transaction, so each method assigns this field to its
        /// command.
        /// </summary>
        public VWAPPLICATIONFILETYPEASSOCIATIONS(System.Data.OleDb.OleDbTransaction trans)
            : this(trans.Connection)
        {
            m_mgmtTransaction = trans;
        }

        /// <summary>
        /// This method inserts a record into the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS
        /// table.  The VWAPPLICATIONFILETYPEASSOCIATIONSData object passed in
        /// provides the insert data.
        ///</summary>
        public void Add(VWAPPLICATIONFILETYPEASSOCIATIONSData data)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // OLE DB binds '?' placeholders by position, not by name, so the Parameters.Add calls
            // below must follow this column order; the names serve only the lookups that set
            // values.
            cmd.CommandText = "INSERT INTO VW_APPLICATION_FILE_TYPE_ASSOCIATIONS(app_id,file_type_id," +
                "file_type_name,icon_file,file_ext_id,file_ext_name) VALUES (?,?,?,?,?,?)";
            // Size is 4 bytes for each integer and a maximum of 64, 512 and 16 characters for the
            // three text parameters; the last argument is a source column name used by data
            // adapters, not by this direct execution.
            cmd.Parameters.Add("app_id", System.Data.OleDb.OleDbType.Integer, 4, "app_id");
            cmd.Parameters.Add("file_type_id", System.Data.OleDb.OleDbType.Integer, 4, "file_type_id");
            cmd.Parameters.Add("file_type_name", System.Data.OleDb.OleDbType.WChar, 64, "file_type_name");
            cmd.Parameters.Add("icon_file", System.Data.OleDb.OleDbType.WChar, 512, "icon_file");
            cmd.Parameters.Add("file_ext_id", System.Data.OleDb.OleDbType.Integer, 4, "file_ext_id");
            cmd.Parameters.Add("file_ext_name", System.Data.OleDb.OleDbType.WChar, 16, "file_ext_name");

            // Int32.MinValue marks NULL: app_id = -2147483648 is sent as DBNull, so that number
            // itself can never be stored through this method, while 0 or any other value is
            // written unchanged.
            if (data.app_id == System.Int32.MinValue)
                cmd.Parameters["app_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["app_id"].Value = data.app_id;

            if (data.file_type_id == System.Int32.MinValue)
                cmd.Parameters["file_type_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["file_type_id"].Value = data.file_type_id;

            // A null string reference becomes DBNull, in the same way as the integer marker above.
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

            // When a transaction was supplied, the insert runs inside it and only becomes durable
            // once the caller commits.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// This method updates the records in the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS table.
        /// The VWAPPLICATIONFILETYPEASSOCIATIONSData object passed in provides
        /// the update data.
        ///</summary>
        public void Update(VWAPPLICATIONFILETYPEASSOCIATIONSData data)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // There is no WHERE clause, so the statement assigns these six values to every row the
            // view exposes, not just to one record that matches the data object.
            cmd.CommandText = "UPDATE VW_APPLICATION_FILE_TYPE_ASSOCIATIONS SET app_id=?,file_type_id=?," +
                "file_type_name=?,icon_file=?,file_ext_id=?,file_ext_name=?";
            cmd.Parameters.Add("app_id", System.Data.OleDb.OleDbType.Integer, 4, "app_id");
            cmd.Parameters.Add("file_type_id", System.Data.OleDb.OleDbType.Integer, 4, "file_type_id");
            cmd.Parameters.Add("file_type_name", System.Data.OleDb.OleDbType.WChar, 64, "file_type_name");
            cmd.Parameters.Add("icon_file", System.Data.OleDb.OleDbType.WChar, 512, "icon_file");
            cmd.Parameters.Add("file_ext_id", System.Data.OleDb.OleDbType.Integer, 4, "file_ext_id");
            cmd.Parameters.Add("file_ext_name", System.Data.OleDb.OleDbType.WChar, 16, "file_ext_name");

            // Uses the same NULL mapping as Add: Int32.MinValue in an integer field and null in a
            // string field both become DBNull.
            if (data.app_id == System.Int32.MinValue)
                cmd.Parameters["app_id"].Value = System.DBNull.Value;
            else
                cmd.Parameters["app_id"].Value = data.app_id;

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
        /// This method gets a list of records as VWAPPLICATIONFILETYPEASSOCIATIONSData
        /// objects from the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS table.
        ///</summary>
        public VWAPPLICATIONFILETYPEASSOCIATIONSData[] GetList()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "SELECT VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.app_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_name, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.icon_file, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_name FROM VW_APPLICATION_FILE_TYPE_ASSOCIATIONS";
            // The reader occupies the connection until it is closed, which happens only after
            // every row has been copied out.
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            // Rows are gathered in an ArrayList because their count is unknown until the reader
            // ends, then copied into a typed array; an empty view yields a zero-length array,
            // never null.
            System.Collections.ArrayList balist = new System.Collections.ArrayList();
            while (reader.Read())
            {
                VWAPPLICATIONFILETYPEASSOCIATIONSData dataItem = this.GetListDataItem(reader);
                balist.Add(dataItem);
            }

            VWAPPLICATIONFILETYPEASSOCIATIONSData[] ret = new VWAPPLICATIONFILETYPEASSOCIATIONSData[balist.Count];
            for (int i = 0; i < balist.Count; i++)
                ret[i] = (VWAPPLICATIONFILETYPEASSOCIATIONSData)balist[i];
            reader.Close();
            return ret;
        }

        /// <summary>
        /// Maps the current reader row by ordinal, so it depends on the SELECT listing app_id,
        /// file_type_id, file_type_name, icon_file, file_ext_id and file_ext_name in that order.
        /// NULL columns become Int32.MinValue or null, the markers that Add and Update turn back
        /// into DBNull.
        /// </summary>
        protected VWAPPLICATIONFILETYPEASSOCIATIONSData GetListDataItem(System.Data.OleDb.OleDbDataReader reader)
        {
            VWAPPLICATIONFILETYPEASSOCIATIONSData data = new VWAPPLICATIONFILETYPEASSOCIATIONSData();
            // The cast unboxes, so the provider must return a boxed Int32; a column delivered as
            // another numeric type throws InvalidCastException rather than converting.
            if (reader.IsDBNull(0))
                data.app_id = Int32.MinValue;
            else
                data.app_id = (System.Int32) reader.GetValue(0);
            if (reader.IsDBNull(1))
                data.file_type_id = Int32.MinValue;
            else
                data.file_type_id = (System.Int32) reader.GetValue(1);
            if (reader.IsDBNull(2))
                data.file_type_name = null;
            else
                data.file_type_name = (System.String) reader.GetValue(2);
            if (reader.IsDBNull(3))
                data.icon_file = null;
            else
                data.icon_file = (System.String) reader.GetValue(3);
            if (reader.IsDBNull(4))
                data.file_ext_id = Int32.MinValue;
            else
                data.file_ext_id = (System.Int32) reader.GetValue(4);
            if (reader.IsDBNull(5))
                data.file_ext_name = null;
            else
                data.file_ext_name = (System.String) reader.GetValue(5);
            return data;
        }


        /// <summary>
        /// Applies the same ordinal mapping and NULL markers as GetListDataItem and serves Get's
        /// single row; it must stay in step with GetListDataItem and with the SELECT in Get.
        /// </summary>
        protected VWAPPLICATIONFILETYPEASSOCIATIONSData GetDataItem(System.Data.OleDb.OleDbDataReader reader)
        {
            VWAPPLICATIONFILETYPEASSOCIATIONSData data = new VWAPPLICATIONFILETYPEASSOCIATIONSData();
            if (reader.IsDBNull(0))
                data.app_id = Int32.MinValue;
            else
                data.app_id = (System.Int32) reader.GetValue(0);
            if (reader.IsDBNull(1))
                data.file_type_id = Int32.MinValue;
            else
                data.file_type_id = (System.Int32) reader.GetValue(1);
            if (reader.IsDBNull(2))
                data.file_type_name = null;
            else
                data.file_type_name = (System.String) reader.GetValue(2);
            if (reader.IsDBNull(3))
                data.icon_file = null;
            else
                data.icon_file = (System.String) reader.GetValue(3);
            if (reader.IsDBNull(4))
                data.file_ext_id = Int32.MinValue;
            else
                data.file_ext_id = (System.Int32) reader.GetValue(4);
            if (reader.IsDBNull(5))
                data.file_ext_name = null;
            else
                data.file_ext_name = (System.String) reader.GetValue(5);
            return data;
        }

        /// <summary>
        /// This method gets a set of records from the
        /// VW_APPLICATION_FILE_TYPE_ASSOCIATIONS table based on the app_id passed in.
        ///</summary>
        public VWAPPLICATIONFILETYPEASSOCIATIONSData[] GetListBy__app_id(System.Int32 app_id)
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // The default query binds app_id to its single '?' placeholder.
            cmd.CommandText = "SELECT VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.app_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_name, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.icon_file, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_name FROM VW_APPLICATION_FILE_TYPE_ASSOCIATIONS WHERE (VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.app_id = ?)";
            // In SQL, comparing a column with NULL using '=' matches no rows, so Int32.MinValue
            // switches to an IS NULL query with no parameter. A call with -2147483648 returns the
            // rows whose app_id is NULL, and a call with 7 returns the rows whose app_id equals 7.
            if (app_id == System.Int32.MinValue) cmd.CommandText = "SELECT VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.app_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_type_name, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.icon_file, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_id, VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.file_ext_name FROM VW_APPLICATION_FILE_TYPE_ASSOCIATIONS WHERE (VW_APPLICATION_FILE_TYPE_ASSOCIATIONS.app_id is NULL)";
            else
            {
                cmd.Parameters.Add("app_id", System.Data.OleDb.OleDbType.Integer, 4, "app_id");
                cmd.Parameters["app_id"].Value = app_id;
            }


            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            System.Collections.ArrayList balist = new System.Collections.ArrayList();
            // The row mapping is written inline here instead of calling GetListDataItem, but it
            // uses the same ordinals and markers; any change to the columns must be made in both
            // places.
            while (reader.Read())
            {
                VWAPPLICATIONFILETYPEASSOCIATIONSData dataItem = new VWAPPLICATIONFILETYPEASSOCIATIONSData();
                if (reader.IsDBNull(0))
                    dataItem.app_id = Int32.MinValue;
                else
                    dataItem.app_id = (System.Int32) reader.GetValue(0);
                if (reader.IsDBNull(1))
                    dataItem.file_type_id = Int32.MinValue;
                else
                    dataItem.file_type_id = (System.Int32) reader.GetValue(1);
                if (reader.IsDBNull(2))
                    dataItem.file_type_name = null;
                else
                    dataItem.file_type_name = (System.String) reader.GetValue(2);
                if (reader.IsDBNull(3))
                    dataItem.icon_file = null;
                else
                    dataItem.icon_file = (System.String) reader.GetValue(3);
                if (reader.IsDBNull(4))
                    dataItem.file_ext_id = Int32.MinValue;
                else
                    dataItem.file_ext_id = (System.Int32) reader.GetValue(4);
                if (reader.IsDBNull(5))
                    dataItem.file_ext_name = null;
                else
                    dataItem.file_ext_name = (System.String) reader.GetValue(5);
                balist.Add(dataItem);
            }

            // As in GetList, an app_id with no matching rows yields an empty array rather than
            // null.
            VWAPPLICATIONFILETYPEASSOCIATIONSData[] ret = new VWAPPLICATIONFILETYPEASSOCIATIONSData[balist.Count];
            for (int i = 0; i < balist.Count; i++)
                ret[i] = (VWAPPLICATIONFILETYPEASSOCIATIONSData)balist[i];
            reader.Close();
            return ret;
        }

        /// <summary>
        /// This method gets the first record from the
        /// VW_APPLICATION_FILE_TYPE_ASSOCIATIONS table.
        ///</summary>
        public VWAPPLICATIONFILETYPEASSOCIATIONSData Get()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            // Without ORDER BY the database decides which row comes first, so when the view holds
            // several rows Get returns whichever one comes back first.
            cmd.CommandText = "SELECT app_id, file_type_id, file_type_name, icon_file, file_ext_id, file_ext_name" +
                " FROM VW_APPLICATION_FILE_TYPE_ASSOCIATIONS";
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            // An empty view closes the reader and returns null instead of throwing.
            if (!reader.Read())
            {
                reader.Close();
                return null;
            }
            VWAPPLICATIONFILETYPEASSOCIATIONSData dataItem;
            // The finally block closes the reader even when a cast in GetDataItem throws on an
            // unexpected column type.
            try
            {
                dataItem = this.GetDataItem(reader);
            }
            finally
            {
                reader.Close();
            }
            return dataItem;
        }

        /// <summary>
        /// This method deletes all records from the VW_APPLICATION_FILE_TYPE_ASSOCIATIONS
        /// table.
        ///</summary>
        public void Delete()
        {
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = this.m_mgmtDataConnection;
            cmd.Transaction = m_mgmtTransaction;

            cmd.CommandText = "DELETE FROM VW_APPLICATION_FILE_TYPE_ASSOCIATIONS";
            cmd.ExecuteNonQuery();
        }

    }


    /// <summary>
    /// This object represents the properties and methods of a VWAPPLICATIONFILETYPEASSOCIATIONS.
    ///</summary>
    public class VWAPPLICATIONFILETYPEASSOCIATIONSData
    {
        /// <summary>
        /// Int32.MinValue here stands for a NULL app_id; the same holds for file_type_id and
        /// file_ext_id.
        /// </summary>
        public System.Int32 app_id;
        public System.Int32 file_type_id;
        /// <summary>
        /// A null value in this or the other string fields stands for a NULL column.
        /// </summary>
        public System.String file_type_name;
        public System.String icon_file;
        public System.Int32 file_ext_id;
        public System.String file_ext_name;

        public VWAPPLICATIONFILETYPEASSOCIATIONSData()
        {
        }
    }
}
