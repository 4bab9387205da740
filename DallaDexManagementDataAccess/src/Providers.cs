/*
 * Reads and writes Providers rows through OleDb, one ProvidersData per row, and resolves a
 * provider name to its provider_id. As in ProviderAccess, every method builds a new command on the
 * shared connection and joins the optional transaction given at construction. Two nullable
 * columns, delay_remove and dc_refresh_interval, round-trip through sentinels. short.MinValue and
 * int.MinValue are written as NULL, and NULL is read back as those same values, so a record that
 * is read and saved again keeps its NULLs. Reads go by column position, so the SELECT order and
 * the mapping helpers must agree.
 */
namespace DallaDex.Management.DataAccess {
  using System;


  public class Providers {
    /// <summary>
    /// Caller-owned connection shared by all commands; nothing here opens or closes it.
    /// </summary>
    protected System.Data.OleDb.OleDbConnection 
    m_mgmtDataConnection;
    
    /// <summary>
    /// Null unless the object was built from a transaction; commands then run without one.
    /// </summary>
    protected System.Data.OleDb.OleDbTransaction 
    m_mgmtTransaction;
    
    public Providers(System.Data.OleDb.OleDbConnection conn) {      
      m_mgmtDataConnection = conn;
    }

    /// <summary>
    /// Uses the transaction's own connection so the two always match, as OleDb requires.
    /// </summary>
    public Providers(System.Data.OleDb.OleDbTransaction trans):this(trans.Connection) {      
      m_mgmtTransaction = trans;
    }


    /// <summary>
    /// Returns, through the out parameter, the provider_id of the row whose name equals the
    /// argument. Read's result is not checked, so when no row matches, GetValue runs with no
    /// current row and throws. When several rows match, the first one read wins. The reader is
    /// closed in every case.
    /// </summary>
    public void
    GetPrimaryKey(string name,  out int provider_id )
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "SELECT provider_id FROM Providers WHERE (name=?)";

      cmd.Parameters.Add("name", System.Data.OleDb.OleDbType.VarWChar, 64, "name");
      cmd.Parameters["name"].Value = name;

      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      try {
        reader.Read();
        provider_id = (int) reader.GetValue (0);
      } finally {
        reader.Close();
      }
    }

    public void
    Add(ProvidersData data)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      // Eleven ? markers are bound by position, so the Parameters.Add calls below must keep this
      // column order; provider_id is not inserted.
      cmd.CommandText = "INSERT INTO Providers(name,client_log_level,expiration,renewal_interval,first_warning,final_warning,remove_expired_apps,delay_remove,manage_shortcuts,dc_refresh,dc_refresh_interval) VALUES (?,?,?,?,?,?,?,?,?,?,?)";

      cmd.Parameters.Add("name", System.Data.OleDb.OleDbType.VarWChar, 64, "name");
      cmd.Parameters.Add("client_log_level", System.Data.OleDb.OleDbType.TinyInt, 1, "client_log_level");
      cmd.Parameters.Add("expiration", System.Data.OleDb.OleDbType.SmallInt, 2, "expiration");
      cmd.Parameters.Add("renewal_interval", System.Data.OleDb.OleDbType.SmallInt, 2, "renewal_interval");
      cmd.Parameters.Add("first_warning", System.Data.OleDb.OleDbType.SmallInt, 2, "first_warning");
      cmd.Parameters.Add("final_warning", System.Data.OleDb.OleDbType.SmallInt, 2, "final_warning");
      cmd.Parameters.Add("remove_expired_apps", System.Data.OleDb.OleDbType.Boolean, 1, "remove_expired_apps");
      cmd.Parameters.Add("delay_remove", System.Data.OleDb.OleDbType.SmallInt, 2, "delay_remove");
      cmd.Parameters.Add("manage_shortcuts", System.Data.OleDb.OleDbType.Boolean, 1, "manage_shortcuts");
      cmd.Parameters.Add("dc_refresh", System.Data.OleDb.OleDbType.Boolean, 1, "dc_refresh");
      cmd.Parameters.Add("dc_refresh_interval", System.Data.OleDb.OleDbType.Integer, 4, "dc_refresh_interval");

      cmd.Parameters["name"].Value = data.name;
      cmd.Parameters["client_log_level"].Value = data.client_log_level;
      cmd.Parameters["expiration"].Value = data.expiration;
      cmd.Parameters["renewal_interval"].Value = data.renewal_interval;
      cmd.Parameters["first_warning"].Value = data.first_warning;
      cmd.Parameters["final_warning"].Value = data.final_warning;
      cmd.Parameters["remove_expired_apps"].Value = data.remove_expired_apps;
      // short.MinValue is the NULL sentinel for delay_remove, and both reader helpers turn a NULL
      // back into it. Example: a record saved with delay_remove = -32768 stores NULL and reads
      // back as -32768, while any other value, such as 5, is stored as is.
      if (data.delay_remove == short.MinValue) {
        cmd.Parameters["delay_remove"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["delay_remove"].Value = data.delay_remove;
      }
      cmd.Parameters["manage_shortcuts"].Value = data.manage_shortcuts;
      cmd.Parameters["dc_refresh"].Value = data.dc_refresh;
      // The same sentinel scheme applies to dc_refresh_interval, with int.MinValue.
      if (data.dc_refresh_interval == int.MinValue) {
        cmd.Parameters["dc_refresh_interval"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["dc_refresh_interval"].Value = data.dc_refresh_interval;
      }

      cmd.ExecuteNonQuery();
    }

    public void
    Update(ProvidersData data)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      // provider_id fills the twelfth and last ?, so its parameter must be added after the eleven
      // SET values.
      cmd.CommandText = "UPDATE Providers SET name=?,client_log_level=?,expiration=?,renewal_interval=?,first_warning=?,final_warning=?,remove_expired_apps=?,delay_remove=?,manage_shortcuts=?,dc_refresh=?,dc_refresh_interval=? WHERE (provider_id=?)";

      cmd.Parameters.Add("name", System.Data.OleDb.OleDbType.VarWChar, 64, "name");
      cmd.Parameters.Add("client_log_level", System.Data.OleDb.OleDbType.TinyInt, 1, "client_log_level");
      cmd.Parameters.Add("expiration", System.Data.OleDb.OleDbType.SmallInt, 2, "expiration");
      cmd.Parameters.Add("renewal_interval", System.Data.OleDb.OleDbType.SmallInt, 2, "renewal_interval");
      cmd.Parameters.Add("first_warning", System.Data.OleDb.OleDbType.SmallInt, 2, "first_warning");
      cmd.Parameters.Add("final_warning", System.Data.OleDb.OleDbType.SmallInt, 2, "final_warning");
      cmd.Parameters.Add("remove_expired_apps", System.Data.OleDb.OleDbType.Boolean, 1, "remove_expired_apps");
      cmd.Parameters.Add("delay_remove", System.Data.OleDb.OleDbType.SmallInt, 2, "delay_remove");
      cmd.Parameters.Add("manage_shortcuts", System.Data.OleDb.OleDbType.Boolean, 1, "manage_shortcuts");
      cmd.Parameters.Add("dc_refresh", System.Data.OleDb.OleDbType.Boolean, 1, "dc_refresh");
      cmd.Parameters.Add("dc_refresh_interval", System.Data.OleDb.OleDbType.Integer, 4, "dc_refresh_interval");
      cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");

      cmd.Parameters["name"].Value = data.name;
      cmd.Parameters["client_log_level"].Value = data.client_log_level;
      cmd.Parameters["expiration"].Value = data.expiration;
      cmd.Parameters["renewal_interval"].Value = data.renewal_interval;
      cmd.Parameters["first_warning"].Value = data.first_warning;
      cmd.Parameters["final_warning"].Value = data.final_warning;
      cmd.Parameters["remove_expired_apps"].Value = data.remove_expired_apps;
      if (data.delay_remove == short.MinValue) {
        cmd.Parameters["delay_remove"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["delay_remove"].Value = data.delay_remove;
      }
      cmd.Parameters["manage_shortcuts"].Value = data.manage_shortcuts;
      cmd.Parameters["dc_refresh"].Value = data.dc_refresh;
      if (data.dc_refresh_interval == int.MinValue) {
        cmd.Parameters["dc_refresh_interval"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["dc_refresh_interval"].Value = data.dc_refresh_interval;
      }
      // int.MinValue is bound as NULL, which no row's provider_id equals in the WHERE clause, so
      // the update then changes nothing.
      if (data.provider_id == int.MinValue) {
        cmd.Parameters["provider_id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["provider_id"].Value = data.provider_id;
      }

      cmd.ExecuteNonQuery();
    }

    public ProvidersData[]
    GetList()
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      // Column positions 0-11 here are the ordinals read by GetListDataItem.
      cmd.CommandText = "SELECT Providers.provider_id, Providers.name, Providers.client_log_level, Providers.expiration, Providers.renewal_interval, Providers.first_warning, Providers.final_warning, Providers.remove_expired_apps, Providers.delay_remove, Providers.manage_shortcuts, Providers.dc_refresh, Providers.dc_refresh_interval FROM Providers";

      // Every row is mapped through GetListDataItem; an empty table gives a zero-length array.
      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      System.Collections.ArrayList list = new System.Collections.ArrayList();
      while (reader.Read())
      {
        ProvidersData temp = GetListDataItem(reader);
        list.Add(temp);
      }

      ProvidersData[] output;
      output = new ProvidersData[list.Count];
      for (int i = 0; i < list.Count; i++)
        output[i] = (ProvidersData) list[i];

      reader.Close();
      return output;
    }

    protected ProvidersData
    GetListDataItem(System.Data.OleDb.OleDbDataReader reader)
    {
      ProvidersData data = new ProvidersData();

      // Non-nullable columns are cast directly, so a NULL in any of them raises
      // InvalidCastException. Each cast type must also match the runtime type the provider returns
      // for that column, or the cast throws.
      data.provider_id = (int) reader.GetValue (0);
      data.name = (string) reader.GetValue (1);
      data.client_log_level = (byte) reader.GetValue (2);
      data.expiration = (short) reader.GetValue (3);
      data.renewal_interval = (short) reader.GetValue (4);
      data.first_warning = (short) reader.GetValue (5);
      data.final_warning = (short) reader.GetValue (6);
      data.remove_expired_apps = (bool) reader.GetValue (7);
      // Only ordinals 8 and 11 are checked for NULL, which is mapped to the MinValue sentinels
      // that Add and Update turn back into NULL.
      if (reader.IsDBNull (8)) {
        data.delay_remove = short.MinValue;
      } else {
        data.delay_remove = (short) reader.GetValue (8);
      }
      data.manage_shortcuts = (bool) reader.GetValue (9);
      data.dc_refresh = (bool) reader.GetValue (10);
      if (reader.IsDBNull (11)) {
        data.dc_refresh_interval = int.MinValue;
      } else {
        data.dc_refresh_interval = (int) reader.GetValue (11);
      }

      return data;
    }

    /// <summary>
    /// Mapping used by Get for its single row; Get's SELECT lists the same twelve columns in the
    /// same order as GetList.
    /// </summary>
    protected ProvidersData
    GetDataItem(System.Data.OleDb.OleDbDataReader reader)
    {
      ProvidersData data = new ProvidersData();

      data.provider_id = (int) reader.GetValue (0);
      data.name = (string) reader.GetValue (1);
      data.client_log_level = (byte) reader.GetValue (2);
      data.expiration = (short) reader.GetValue (3);
      data.renewal_interval = (short) reader.GetValue (4);
      data.first_warning = (short) reader.GetValue (5);
      data.final_warning = (short) reader.GetValue (6);
      data.remove_expired_apps = (bool) reader.GetValue (7);
      if (reader.IsDBNull (8)) {
        data.delay_remove = short.MinValue;
      } else {
        data.delay_remove = (short) reader.GetValue (8);
      }
      data.manage_shortcuts = (bool) reader.GetValue (9);
      data.dc_refresh = (bool) reader.GetValue (10);
      if (reader.IsDBNull (11)) {
        data.dc_refresh_interval = int.MinValue;
      } else {
        data.dc_refresh_interval = (int) reader.GetValue (11);
      }

      return data;
    }

    public ProvidersData
    Get(int provider_id)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "SELECT provider_id, name, client_log_level, expiration, renewal_interval, first_warning, final_warning, remove_expired_apps, delay_remove, manage_shortcuts, dc_refresh, dc_refresh_interval FROM Providers WHERE (provider_id=?)";

      cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");

      // int.MinValue is bound as NULL, which matches no row.
      if (provider_id == int.MinValue) {
        cmd.Parameters["provider_id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["provider_id"].Value = provider_id;
      }

      System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
      ProvidersData output;
      try {
        // Read's result is not checked: with no matching row the GetValue calls throw rather than
        // a null being returned, and the reader is closed either way.
        reader.Read();
        output = GetDataItem(reader);
      } finally {
        reader.Close();
      }

      return output;
    }

    public void
    Delete(int provider_id)
    {
      System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
      cmd.Connection = m_mgmtDataConnection;
      cmd.Transaction = m_mgmtTransaction;

      cmd.CommandText = "DELETE FROM Providers WHERE (provider_id=?)";

      cmd.Parameters.Add("provider_id", System.Data.OleDb.OleDbType.Integer, 4, "provider_id");
      // int.MinValue is bound as NULL, so no row is deleted.
      if (provider_id == int.MinValue) {
        cmd.Parameters["provider_id"].Value = System.DBNull.Value;
      } else {
        cmd.Parameters["provider_id"].Value = provider_id;
      }

      cmd.ExecuteNonQuery();
    }


  }
}
