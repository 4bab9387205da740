/*
 * Reads and writes rows of the Provider_Access table through OleDb, one ProviderAccessData per
 * row. Each public method builds a fresh command on the shared connection. When the object was
 * made from a transaction, each command also joins that transaction, so a caller can group several
 * calls into one commit. int.MinValue stands in for SQL NULL on key arguments: it is bound as
 * DBNull, and for the provider_id filter it switches to an IS NULL query. Rows are read by column
 * position, so each SELECT's column order and the reader helpers must stay in step.
 */
namespace DallaDex.Management.DataAccess {
  using System;


  /// <summary>
  /// One Provider_Access row. id is filled when read back and is the key used by Update, Get and
  /// Delete; Add does not write it.
  /// </summary>
  public class ProviderAccessData {
    public int id;
    public int provider_id;
    public string group_ref;
    public int domain_id;
  }

  public class ProviderAccess {
    /// <summary>
    /// Caller-owned connection shared by every command this object creates; nothing here opens or
    /// closes it, so it must already be open.
    /// </summary>
    protected System.Data.OleDb.OleDbConnection 
    m_mgmtDataConnection;
    
    /// <summary>
    /// Stays null when built from a bare connection, so commands then run outside any transaction.
    /// </summary>
    protected System.Data.OleDb.OleDbTransaction 
    m_mgmtTransaction;
    
    public ProviderAccess(System.Data.OleDb.OleDbConnection conn) {      
      m_mgmtDataConnection = conn;
    }

    /// <summary>
    /// Takes the connection from the transaction so commands reuse it, since OleDb requires a
    /// command's transaction to belong to its connection.
    /// </summary>
    public ProviderAccess(System.Data.OleDb.OleDbTransaction trans):this(trans.Connection) {      
      m_mgmtTransaction = trans;
    }


    public void
    Add(ProviderAccessData data)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      // OleDb binds ? markers by position, not by name, so the Parameters.Add order below must
      // match this column order; the names only serve the indexer lookups.
      cmd.CommandText = "INSERT INTO Provider_Access(provider_id,group_ref,domain_id) VALUES (?,?,?)";

      cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");
      cmd.Parameters.Add("group_ref", System.Data.OleDb.OleDbType.VarWChar, 256, "group_ref");
      cmd.Parameters.Add("domain_id", System.Data.OleDb.OleDbType.Integer, 4, "domain_id");

      // Unlike Update there is no int.MinValue mapping here: every field is written exactly as
      // given.
      cmd.Parameters["provider_id"].Value = data.provider_id;
      cmd.Parameters["group_ref"].Value = data.group_ref;
      cmd.Parameters["domain_id"].Value = data.domain_id;

      cmd.ExecuteNonQuery();
    }

    public void
    Update(ProviderAccessData data)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      // The id parameter is added last because it fills the final ? in the WHERE clause.
      cmd.CommandText = "UPDATE Provider_Access SET provider_id=?,group_ref=?,domain_id=? WHERE (id=?)";

      cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");
      cmd.Parameters.Add("group_ref", System.Data.OleDb.OleDbType.VarWChar, 256, "group_ref");
      cmd.Parameters.Add("domain_id", System.Data.OleDb.OleDbType.Integer, 4, "domain_id");
      cmd.Parameters.Add("id", System.Data.OleDb.OleDbType.Integer, 4, "id");

      cmd.Parameters["provider_id"].Value = data.provider_id;
      cmd.Parameters["group_ref"].Value = data.group_ref;
      cmd.Parameters["domain_id"].Value = data.domain_id;
      // int.MinValue is bound as NULL; id=NULL is never true in SQL, so the update then changes no
      // rows.
      if (data.id == int.MinValue) {
        cmd.Parameters["id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["id"].Value = data.id;
      }

      cmd.ExecuteNonQuery();
    }

    public ProviderAccessData[]
    GetList()
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "SELECT Provider_Access.id, Provider_Access.provider_id, Provider_Access.group_ref, Provider_Access.domain_id FROM Provider_Access";

      // Reads every row, and an empty table yields a zero-length array; the untyped ArrayList is
      // copied into a typed array before returning.
      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      System.Collections.ArrayList list = new System.Collections.ArrayList();
      while (reader.Read())
      {
        ProviderAccessData temp = GetListDataItem(reader);
        list.Add(temp);
      }

      ProviderAccessData[] output;
      output = new ProviderAccessData[list.Count];
      for (int i = 0; i < list.Count; i++)
        output[i] = (ProviderAccessData) list[i];

      reader.Close();
      return output;
    }

    /// <summary>
    /// Ordinals 0-3 follow the SELECT column order in GetList. Values are cast straight from
    /// GetValue, so a NULL in any column raises InvalidCastException; a NULL group_ref, for
    /// example, arrives as DBNull rather than a string.
    /// </summary>
    protected ProviderAccessData
    GetListDataItem(System.Data.OleDb.OleDbDataReader reader)
    {
      ProviderAccessData data = new ProviderAccessData();

      data.id = (int) reader.GetValue (0);
      data.provider_id = (int) reader.GetValue (1);
      data.group_ref = (string) reader.GetValue (2);
      data.domain_id = (int) reader.GetValue (3);

      return data;
    }

    /// <summary>
    /// Used by Get for its single row; Get's SELECT lists the same four columns in the same order,
    /// so this mapping matches GetListDataItem.
    /// </summary>
    protected ProviderAccessData
    GetDataItem(System.Data.OleDb.OleDbDataReader reader)
    {
      ProviderAccessData data = new ProviderAccessData();

      data.id = (int) reader.GetValue (0);
      data.provider_id = (int) reader.GetValue (1);
      data.group_ref = (string) reader.GetValue (2);
      data.domain_id = (int) reader.GetValue (3);

      return data;
    }

    public ProviderAccessData[]
    GetListBy__provider_id(int provider_id)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "SELECT Provider_Access.id, Provider_Access.provider_id, Provider_Access.group_ref, Provider_Access.domain_id FROM Provider_Access WHERE (Provider_Access.provider_id = ?)";

      // With int.MinValue the query switches to IS NULL and binds no parameter, since provider_id
      // = NULL would match nothing.
      if (provider_id == int.MinValue) { 
        cmd.CommandText = "SELECT Provider_Access.id, Provider_Access.provider_id, Provider_Access.group_ref, Provider_Access.domain_id FROM Provider_Access WHERE (Provider_Access.provider_id is NULL)"; 
      } else {
        cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");
        cmd.Parameters["provider_id"].Value = provider_id;
      }

      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      System.Collections.ArrayList list = new System.Collections.ArrayList();
      while (reader.Read())
      {
        // Maps the row inline instead of via GetListDataItem; the difference is that a NULL
        // provider_id is tolerated, while group_ref and domain_id are still cast directly.
        ProviderAccessData temp = new ProviderAccessData();
        temp.id = (int) reader.GetValue (0);
        // A NULL provider_id from the IS NULL query is read back as int.MinValue.
        temp.provider_id = reader.IsDBNull(1) ? int.MinValue : (int) reader.GetValue (1);
        temp.group_ref = (string) reader.GetValue (2);
        temp.domain_id = (int) reader.GetValue (3);

        list.Add(temp);
      }
      ProviderAccessData[] output;
      output = new ProviderAccessData[list.Count];
      for (int i = 0; i < list.Count; i++)
        output[i] = (ProviderAccessData) list[i];

      reader.Close();
      return output;
    }

    public ProviderAccessData
    Get(int id)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "SELECT id, provider_id, group_ref, domain_id FROM Provider_Access WHERE (id=?)";

      cmd.Parameters.Add("id", System.Data.OleDb.OleDbType.Integer, 4, "id");

      // int.MinValue is bound as NULL, which matches no row.
      if (id == int.MinValue) {
        cmd.Parameters["id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["id"].Value = id;
      }

      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      ProviderAccessData output;
      try {
        // Read's result is not checked: when no row matches, GetDataItem calls GetValue with no
        // current row and the reader throws. The finally still closes the reader before the
        // exception propagates. When several rows match, only the first one read is returned.
        reader.Read();
        output = GetDataItem(reader);
      } finally {
        reader.Close();
      }

      return output;
    }

    public void
    Delete(int id)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "DELETE FROM Provider_Access WHERE (id=?)";

      cmd.Parameters.Add("id", System.Data.OleDb.OleDbType.Integer, 4, "id");
      // int.MinValue is bound as NULL, so nothing is deleted.
      if (id == int.MinValue) {
        cmd.Parameters["id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["id"].Value = id;
      }

      cmd.ExecuteNonQuery();
    }


  }
}
