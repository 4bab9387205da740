/*
 * Reads and writes rows of the Codes lookup table, each identified by the three-part key lang_id,
 * code_type and code. Every public method builds a new OleDbCommand on the connection and optional
 * transaction stored by a constructor, binds values to positional '?' placeholders and runs it.
 * GetList and Get turn reader rows into CodesData through GetListDataItem and GetDataItem, which
 * map DBNull in short_desc and description to null; Add and Update map null back to DBNull. The
 * connection must already be open, since no method here opens or closes it.
 */
using System; 
using System.Data;
using System.Data.OleDb;
using System.Collections;


namespace DallaDex.Management.DataAccess
{
public class Codes
{
    protected OleDbConnection m_mgmtDataConnection;
    /// <summary>
    /// Stays null when the connection constructor is used, so commands get a null Transaction and
    /// run outside any transaction.
    /// </summary>
    protected OleDbTransaction m_mgmtTransaction;

    public Codes(OleDbConnection conn)
    {
        m_mgmtDataConnection = conn;
    }
    /// <summary>
    /// trans.Connection is read before the body runs, so a null trans throws NullReferenceException
    /// before anything is stored.
    /// </summary>
    public Codes(OleDbTransaction trans) : this(trans.Connection)
    {
        m_mgmtTransaction = trans;
    }

    public void Add(CodesData data)
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = m_mgmtDataConnection;
        cmd.Transaction = m_mgmtTransaction;

        // OleDb binds '?' placeholders by position, not by parameter name, so the Parameters.Add
        // calls below must follow the column order of the VALUES list.
        cmd.CommandText = "INSERT INTO Codes(lang_id,code_type,code,short_desc,description) VALUES (?,?,?,?,?)";
        // The size limits the length sent, and the last argument is a source column name used only
        // when a data adapter fills values; here values are set directly.
        cmd.Parameters.Add("lang_id", OleDbType.SmallInt, 2, "lang_id");
        cmd.Parameters.Add("code_type", OleDbType.VarWChar, 32, "code_type");
        cmd.Parameters.Add("code", OleDbType.VarWChar, 64, "code");
        cmd.Parameters.Add("short_desc", OleDbType.VarWChar, 32, "short_desc");
        cmd.Parameters.Add("description", OleDbType.VarWChar, 512, "description");


        cmd.Parameters["lang_id"].Value			= data.lang_id;
        cmd.Parameters["code_type"].Value		= data.code_type;
        cmd.Parameters["code"].Value		= data.code;
        // A null optional text is sent as DBNull so the column is stored as SQL NULL; the key
        // columns get no such mapping.
        if (data.short_desc == null)
        {
            cmd.Parameters["short_desc"].Value		= System.DBNull.Value;
        }
        else
        {
            cmd.Parameters["short_desc"].Value		= data.short_desc;
        }
        if (data.description == null)
        {
            cmd.Parameters["description"].Value		= System.DBNull.Value;
        }
        else
        {
            cmd.Parameters["description"].Value		= data.description;
        }

        cmd.ExecuteNonQuery();
    }

    public void Update(CodesData data)
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = m_mgmtDataConnection;
        cmd.Transaction = m_mgmtTransaction;

        // Only the two description columns change; the key identifies the row, and a key that
        // matches nothing changes no rows without an error, since the affected count from
        // ExecuteNonQuery is ignored.
        cmd.CommandText = "UPDATE Codes SET short_desc=?,description=? WHERE (lang_id=? AND code_type=? AND code=?)";
        // Parameters are added in placeholder order, SET values first and the three key columns
        // last; reordering these calls would bind keys to the wrong placeholders.
        cmd.Parameters.Add("short_desc", OleDbType.VarWChar, 32, "short_desc");
        cmd.Parameters.Add("description", OleDbType.VarWChar, 512, "description");
        cmd.Parameters.Add("lang_id", OleDbType.SmallInt, 2, "lang_id");
        cmd.Parameters.Add("code_type", OleDbType.VarWChar, 32, "code_type");
        cmd.Parameters.Add("code", OleDbType.VarWChar, 64, "code");

        if (data.short_desc == null)
        {
            cmd.Parameters["short_desc"].Value		= System.DBNull.Value;
        }
        else
        {
            cmd.Parameters["short_desc"].Value		= data.short_desc;
        }
        if (data.description == null)
        {
            cmd.Parameters["description"].Value		= System.DBNull.Value;
        }
        else
        {
            cmd.Parameters["description"].Value		= data.description;
        }
        cmd.Parameters["lang_id"].Value			= data.lang_id;
        cmd.Parameters["code_type"].Value		= data.code_type;
        cmd.Parameters["code"].Value		= data.code;

        cmd.ExecuteNonQuery();
    }

    public CodesData[] GetList()
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = m_mgmtDataConnection;
        cmd.Transaction = m_mgmtTransaction;

        // There is no ORDER BY, so the array order is whatever the provider returns.
        cmd.CommandText = "SELECT Codes.lang_id, Codes.code_type, Codes.code, Codes.short_desc, Codes.description FROM Codes";

        OleDbDataReader reader = cmd.ExecuteReader();

        ArrayList list = new ArrayList();
        CodesData item;
        while (reader.Read())
        {
            item = GetListDataItem(reader);
            list.Add(item);
        }

        // Copies the untyped list into a typed array; an empty table yields a zero-length array,
        // not null.
        CodesData[] items = new CodesData[list.Count];
        for (int idx=0;idx<list.Count;idx++)
        {
            items[idx] = (CodesData)list[idx];
        }
        reader.Close();
        return items;
    }

    /// <summary>
    /// Column indexes 0 to 4 follow the SELECT order in GetList; the casts need lang_id to come
    /// back as a short and the key columns to be non-null strings, otherwise an
    /// InvalidCastException is thrown.
    /// </summary>
    protected CodesData GetListDataItem(OleDbDataReader reader)
    {
        CodesData data = new CodesData();
        data.lang_id = (short)reader.GetValue(0);
        data.code_type = (string)reader.GetValue(1);
        data.code = (string)reader.GetValue(2);
        if (reader.IsDBNull(3))
        {
            data.short_desc = null;
        }
        else
        {
            data.short_desc = (string)reader.GetValue(3);

        }
        if (reader.IsDBNull(4))
        {
            data.description = null;
        }
        else
        {
            data.description = (string)reader.GetValue(4);

        }

        return data;
    }

    /// <summary>
    /// Same mapping as GetListDataItem, used by Get, whose SELECT lists the columns in the same
    /// order.
    /// </summary>
    protected CodesData GetDataItem(OleDbDataReader reader)
    {
        CodesData data = new CodesData();
        data.lang_id = (short)reader.GetValue(0);
        data.code_type = (string)reader.GetValue(1);
        data.code = (string)reader.GetValue(2);
        if (reader.IsDBNull(3))
        {
            data.short_desc = null;
        }
        else
        {
            data.short_desc = (string)reader.GetValue(3);

        }
        if (reader.IsDBNull(4))
        {
            data.description = null;
        }
        else
        {
            data.description = (string)reader.GetValue(4);

        }

        return data;
    }

    public CodesData Get(short lang_id,string code_type,string code)
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = m_mgmtDataConnection;
        cmd.Transaction = m_mgmtTransaction;

        cmd.CommandText = "SELECT lang_id, code_type, code, short_desc, description FROM Codes WHERE (lang_id=? AND code_type=? AND code=?)";
        cmd.Parameters.Add("lang_id", OleDbType.SmallInt, 2, "lang_id");
        cmd.Parameters.Add("code_type", OleDbType.VarWChar, 32, "code_type");
        cmd.Parameters.Add("code", OleDbType.VarWChar, 64, "code");
        cmd.Parameters["lang_id"].Value			= lang_id;
        cmd.Parameters["code_type"].Value			= code_type;
        cmd.Parameters["code"].Value			= code;

        OleDbDataReader reader = cmd.ExecuteReader();

        CodesData data;
        try
        {
            // The result of Read is ignored, so a key with no row makes GetDataItem's first
            // GetValue throw instead of returning null; the finally block closes the reader either
            // way.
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
    /// Removes at most the one row matching the full key; an unknown key deletes nothing and raises
    /// no error.
    /// </summary>
    public void Delete(short lang_id,string code_type,string code)
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = m_mgmtDataConnection;
        cmd.Transaction = m_mgmtTransaction;

        cmd.CommandText = "DELETE FROM Codes WHERE (lang_id=? AND code_type=? AND code=?)";
        cmd.Parameters.Add("lang_id", OleDbType.SmallInt, 2, "lang_id");
        cmd.Parameters.Add("code_type", OleDbType.VarWChar, 32, "code_type");
        cmd.Parameters.Add("code", OleDbType.VarWChar, 64, "code");
        cmd.Parameters["lang_id"].Value			= lang_id;
        cmd.Parameters["code_type"].Value			= code_type;
        cmd.Parameters["code"].Value			= code;

        cmd.ExecuteNonQuery();
    }

}
}
