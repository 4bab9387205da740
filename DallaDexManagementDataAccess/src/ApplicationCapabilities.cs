/*
 * Reads and writes rows of Application_Capabilities through OLE DB. ApplicationCapabilitiesData
 * carries one row, and ApplicationCapabilities builds a new command for each call on the
 * connection and optional transaction set by its constructor. Each command binds positional "?"
 * markers in the order its parameters are added. Rows are read into data objects by position:
 * GetList uses GetListDataItem and Get uses GetDataItem. For that reason each SELECT must keep the
 * column order id, app_assign_id, app_capability.
 */
namespace DallaDex.Management.DataAccess
{
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// One row of Application_Capabilities. app_capability is sent with a declared size of 10
/// characters.
/// </summary>
public class ApplicationCapabilitiesData
{
	/// <summary>
	/// Add never sends this value. Update, Get and Delete use it as the row key, and Int32.MinValue
	/// there is sent as NULL.
	/// </summary>
	public int                  id;
	public int                  app_assign_id;
	public string               app_capability;
}
/// <summary>
/// Data access for Application_Capabilities using the shared connection and optional transaction.
/// </summary>
public class ApplicationCapabilities
{

	//*********************************************************************
	//
	// ApplicationCapabilities Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationCapabilities(OleDbConnection conn)
	{
		// Through this constructor the transaction field stays null, so every command runs outside
		// a transaction.
		m_mgmtDataConnection = conn ;
	}
	//*********************************************************************
	//
	// ApplicationCapabilities Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationCapabilities(OleDbTransaction trans) : this(trans.Connection)
	{
		// The chained constructor has already taken trans.Connection, so commands run on the
		// connection that owns this transaction.
		m_mgmtTransaction = trans ;
	}
	/// <summary>
	/// Shared by every method of the instance; each call only reads these fields and never replaces
	/// them.
	/// </summary>
	protected OleDbConnection m_mgmtDataConnection;
	protected OleDbTransaction m_mgmtTransaction;

	//*********************************************************************
	//
	// GetPrimaryKey Method
	//
	// 
	//
	//*********************************************************************
	public void GetPrimaryKey(int app_assign_id, String app_capability, out int id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		// Assigning a null transaction is allowed and leaves the command unenlisted.
		cmd.Transaction = m_mgmtTransaction ;
		// Finds a capability by its pair of assignment id and capability text; markers bind in the
		// order the parameters are added.
		cmd.CommandText = "SELECT id FROM Application_Capabilities WHERE (app_assign_id=? AND app_capability=?)" ;

		cmd.Parameters.Add ("app_assign_id", OleDbType.Integer, 4, "app_assign_id");

		cmd.Parameters.Add ("app_capability", OleDbType.VarWChar, 10, "app_capability");

		// No Int32.MinValue mapping here: the value is sent as a number as-is.
		cmd.Parameters["app_assign_id"].Value = app_assign_id;

		cmd.Parameters["app_capability"].Value = app_capability;

		OleDbDataReader reader = cmd.ExecuteReader ();

		// When no row matches, GetValue throws; when several match, only the first is returned.
		try
		{
			reader.Read ();
			// The cast unboxes, so it needs the provider to return an Int32 for id; any other
			// boxed type throws InvalidCastException.
			id= (int) reader.GetValue (0);
		}
		finally
		{
			// Runs even when GetValue throws, so the shared connection is not left holding an open
			// reader.
			reader.Close ();
		}
	}
	//*********************************************************************
	//
	// Add Method
	//
	// 
	//
	//*********************************************************************

	public void Add (ApplicationCapabilitiesData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// id is left out of the column list, so the database must supply it; GetPrimaryKey can
		// find it afterwards.
		cmd.CommandText = "INSERT INTO Application_Capabilities(app_assign_id,app_capability) VALUES (?,?)" ;

		cmd.Parameters.Add ("app_assign_id", OleDbType.Integer, 4, "app_assign_id");

		cmd.Parameters.Add ("app_capability", OleDbType.VarWChar, 10, "app_capability");

		// Unlike id in Update, Int32.MinValue here is stored as that number, not as NULL.
		cmd.Parameters["app_assign_id"].Value = data.app_assign_id;

		// A null app_capability is not turned into DBNull here.
		cmd.Parameters["app_capability"].Value = data.app_capability;

		cmd.ExecuteNonQuery();
	}
	//*********************************************************************
	//
	// Update Method
	//
	// 
	//
	//*********************************************************************

	public void Update (ApplicationCapabilitiesData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// Parameters are added in marker order: app_assign_id, app_capability, then id last for
		// the WHERE clause.
		cmd.CommandText = "UPDATE Application_Capabilities SET app_assign_id=?,app_capability=? WHERE (id=?)" ;

		cmd.Parameters.Add ("app_assign_id", OleDbType.Integer, 4, "app_assign_id");

		cmd.Parameters.Add ("app_capability", OleDbType.VarWChar, 10, "app_capability");

		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		cmd.Parameters["app_assign_id"].Value = data.app_assign_id;

		cmd.Parameters["app_capability"].Value = data.app_capability;

		// An id of Int32.MinValue is sent as NULL and so updates no row.
		if ( data.id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = data.id;
		}

		// The affected-row count is discarded, so a key that matches no row passes silently.
		cmd.ExecuteNonQuery();
	}
	//*********************************************************************
	//
	// GetList Method
	//
	// 
	//
	//*********************************************************************

	public ApplicationCapabilitiesData[] GetList ()
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Application_Capabilities.id, Application_Capabilities.app_assign_id, Application_Capabilities.app_capability FROM Application_Capabilities" ;
		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		// Read returns false when no row is left. An empty table skips the loop and yields a
		// zero-length array.
		while ( reader.Read () ) {
			ApplicationCapabilitiesData data = GetListDataItem (reader);

			rows.Add (data); 
		}

		// Copies the untyped ArrayList into a typed array sized to the row count, for example 3
		// rows give indexes 0 to 2.
		ApplicationCapabilitiesData[] ret_rows= new ApplicationCapabilitiesData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			ret_rows [i] = (ApplicationCapabilitiesData) rows [i];
		}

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
	protected ApplicationCapabilitiesData GetListDataItem(OleDbDataReader reader)
	{
		ApplicationCapabilitiesData ret_val = new ApplicationCapabilitiesData ();
		// Column indexes follow the SELECT order in GetList; reordering that query would misassign
		// these fields or throw on the casts.
		ret_val.id = (int) reader.GetValue (0);

		ret_val.app_assign_id = (int) reader.GetValue (1);

		// The cast throws if app_capability is NULL, as no NULL check is made.
		ret_val.app_capability = (string) reader.GetValue (2);

		return ret_val;
	}
	//*********************************************************************
	//
	// GetDataItem Method
	//
	// 
	//
	//*********************************************************************
	protected ApplicationCapabilitiesData GetDataItem(OleDbDataReader reader)
	{
		// Same mapping as GetListDataItem, but only Get uses it, so a column change must be made
		// in both.
		ApplicationCapabilitiesData ret_val = new ApplicationCapabilitiesData ();
		ret_val.id = (int) reader.GetValue (0);

		ret_val.app_assign_id = (int) reader.GetValue (1);

		ret_val.app_capability = (string) reader.GetValue (2);

		return ret_val;
	}
	//*********************************************************************
	//
	// Get Method
	//
	// 
	//
	//*********************************************************************

	public ApplicationCapabilitiesData Get (int id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT id, app_assign_id, app_capability FROM Application_Capabilities WHERE (id=?)" ;

		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		// Because "id=NULL" is never true in SQL, passing Int32.MinValue finds no row.
		if ( id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		ApplicationCapabilitiesData data;
		try
		{
			// With no matching id, GetDataItem throws because the reader has no current row.
			reader.Read ();
			data = GetDataItem (reader);
		}
		finally
		{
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

	public void Delete (int id)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "DELETE FROM Application_Capabilities WHERE (id=?)" ;

		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		if ( id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = id;
		}

		// With no matching id, including the Int32.MinValue case, nothing is deleted and no error
		// is raised.
		cmd.ExecuteNonQuery();
	}
}
}
