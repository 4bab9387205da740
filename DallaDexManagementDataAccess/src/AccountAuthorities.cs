/*
 * Reads and writes rows of Account_Authorities through OLE DB commands built on a connection, and
 * optionally a transaction, supplied by the caller. Each method creates its own OleDbCommand,
 * takes the connection and transaction from the shared fields, binds positional "?" markers in the
 * order the parameters are added, and runs it. The connection is never opened or closed here, so
 * the caller must open it before any call and close it afterwards. Int32.MinValue stands for a
 * missing key and is bound as DB NULL. GetList and Get turn reader rows into
 * AccountAuthoritiesData by column position.
 */
namespace DallaDex.Management.DataAccess
{
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// One row of Account_Authorities. domain_id is the key; data_source_id refers to a row described
/// by DataSourcesData.
/// </summary>
public class AccountAuthoritiesData
{
	public int                  domain_id;
	public string               domain_name;
	public int                  data_source_id;
}
/// <summary>
/// Data access for Account_Authorities using the shared connection and optional transaction.
/// </summary>
public class AccountAuthorities
{

	//*********************************************************************
	//
	// AccountAuthorities Constructor
	//
	// 
	//
	//*********************************************************************
	public AccountAuthorities(OleDbConnection conn)
	{
		// Only the reference is stored, and m_mgmtTransaction stays null, so commands run outside
		// any transaction.
		m_mgmtDataConnection = conn ;
	}
	//*********************************************************************
	//
	// AccountAuthorities Constructor
	//
	// 
	//
	//*********************************************************************
	public AccountAuthorities(OleDbTransaction trans) : this(trans.Connection)
	{
		// The other constructor receives the transaction's own connection first, so each command's
		// connection and transaction belong together.
		m_mgmtTransaction = trans ;
	}
	/// <summary>
	/// Both fields are set only by the constructors and are read by every method; a null
	/// transaction is accepted on a command.
	/// </summary>
	protected OleDbConnection m_mgmtDataConnection;
	protected OleDbTransaction m_mgmtTransaction;

	//*********************************************************************
	//
	// Add Method
	//
	// 
	//
	//*********************************************************************

	public void Add (AccountAuthoritiesData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// domain_id is not inserted; the database is left to supply it.
		cmd.CommandText = "INSERT INTO Account_Authorities(domain_name,data_source_id) VALUES (?,?)" ;

		// OLE DB binds parameters by position, not by name, so these Add calls must follow the
		// marker order in the SQL text. The names only serve the Value lookups below, and 256 is
		// the declared length for domain_name.
		cmd.Parameters.Add ("domain_name", OleDbType.VarWChar, 256, "domain_name");

		cmd.Parameters.Add ("data_source_id", OleDbType.Integer, 4, "data_source_id");

		cmd.Parameters["domain_name"].Value = data.domain_name;

		cmd.Parameters["data_source_id"].Value = data.data_source_id;

		cmd.ExecuteNonQuery();
	}
	//*********************************************************************
	//
	// Update Method
	//
	// 
	//
	//*********************************************************************

	public void Update (AccountAuthoritiesData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// Markers bind in order: domain_name, data_source_id, then the domain_id key.
		cmd.CommandText = "UPDATE Account_Authorities SET domain_name=?,data_source_id=? WHERE (domain_id=?)" ;

		cmd.Parameters.Add ("domain_name", OleDbType.VarWChar, 256, "domain_name");

		cmd.Parameters.Add ("data_source_id", OleDbType.Integer, 4, "data_source_id");

		cmd.Parameters.Add ("domain_id", OleDbType.Integer, 4, "domain_id");

		cmd.Parameters["domain_name"].Value = data.domain_name;

		cmd.Parameters["data_source_id"].Value = data.data_source_id;

		// A domain_id of Int32.MinValue is sent as NULL, so no row matches and nothing changes.
		if ( data.domain_id == Int32.MinValue ) 
		{
			cmd.Parameters["domain_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["domain_id"].Value = data.domain_id;
		}

		cmd.ExecuteNonQuery();
	}
	//*********************************************************************
	//
	// GetList Method
	//
	// 
	//
	//*********************************************************************

	public AccountAuthoritiesData[] GetList ()
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Account_Authorities.domain_id, Account_Authorities.domain_name, Account_Authorities.data_source_id FROM Account_Authorities" ;
		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		while ( reader.Read () ) {
			AccountAuthoritiesData data = GetListDataItem (reader);

			rows.Add (data); 
		}

		// The ArrayList is copied into a typed array so callers get AccountAuthoritiesData[]. With
		// no rows the result is an empty array, never null.
		AccountAuthoritiesData[] ret_rows= new AccountAuthoritiesData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			ret_rows [i] = (AccountAuthoritiesData) rows [i];
		}

		// Closing the reader releases the connection for the caller's next command.
		reader.Close ();
		return ret_rows;
	}
	//*********************************************************************
	//
	// GetListDataItem Method
	//
	// 
	//
	//*********************************************************************
	protected AccountAuthoritiesData GetListDataItem(OleDbDataReader reader)
	{
		AccountAuthoritiesData ret_val = new AccountAuthoritiesData ();
		// Columns are read by position (0, 1, 2), so the SELECT in GetList must keep domain_id,
		// domain_name and data_source_id in that order.
		ret_val.domain_id = (int) reader.GetValue (0);

		ret_val.domain_name = (string) reader.GetValue (1);

		// All three columns are cast directly; a NULL in any of them throws.
		ret_val.data_source_id = (int) reader.GetValue (2);

		return ret_val;
	}
	//*********************************************************************
	//
	// GetDataItem Method
	//
	// 
	//
	//*********************************************************************
	protected AccountAuthoritiesData GetDataItem(OleDbDataReader reader)
	{
		AccountAuthoritiesData ret_val = new AccountAuthoritiesData ();
		// This is the same mapping as GetListDataItem. It is used by Get, whose SELECT names the
		// same three columns in the same order.
		ret_val.domain_id = (int) reader.GetValue (0);

		ret_val.domain_name = (string) reader.GetValue (1);

		ret_val.data_source_id = (int) reader.GetValue (2);

		return ret_val;
	}
	//*********************************************************************
	//
	// Get Method
	//
	// 
	//
	//*********************************************************************

	public AccountAuthoritiesData Get (int domain_id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT domain_id, domain_name, data_source_id FROM Account_Authorities WHERE (domain_id=?)" ;

		cmd.Parameters.Add ("domain_id", OleDbType.Integer, 4, "domain_id");

		// Int32.MinValue is bound as NULL, and "domain_id = NULL" matches no row. Read then finds
		// nothing, and GetDataItem throws just as it does for an unknown id.
		if ( domain_id == Int32.MinValue ) 
		{
			cmd.Parameters["domain_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["domain_id"].Value = domain_id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		// The result of Read is not checked; an unknown domain_id makes GetDataItem throw.
		AccountAuthoritiesData data;
		try
		{
			reader.Read ();
			data = GetDataItem (reader);
		}
		finally
		{
			// The finally closes the reader even when GetDataItem throws on an empty result.
			reader.Close ();
		}
		return data;
	}
	//*********************************************************************
	//
	// Delete Method
	//
	// 
	//
	//*********************************************************************

	public void Delete (int domain_id)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "DELETE FROM Account_Authorities WHERE (domain_id=?)" ;

		cmd.Parameters.Add ("domain_id", OleDbType.Integer, 4, "domain_id");

		// Int32.MinValue becomes NULL, which matches no row, so nothing is deleted.
		if ( domain_id == Int32.MinValue ) 
		{
			cmd.Parameters["domain_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["domain_id"].Value = domain_id;
		}

		// A domain_id with no matching row deletes nothing and raises no error.
		cmd.ExecuteNonQuery();
	}
}
}
