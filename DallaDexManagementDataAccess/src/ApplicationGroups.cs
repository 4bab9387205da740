/*
 * Reads and writes rows of the Application_Groups table through OleDb commands, each built fresh
 * on the connection and optional transaction that the class receives at construction. Group rows
 * move in and out as ApplicationGroupsData objects. A parent_id of Int32.MinValue becomes a
 * database NULL when written and comes back from a NULL when read. Lookups by parent switch to an
 * is NULL clause for that marker. Deletion goes through a stored procedure call instead of a plain
 * DELETE statement.
 */
namespace DallaDex.Management.DataAccess
{
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// Instances hold no state but the two protected fields below. When built from a transaction, every
/// statement issued through the instance is enlisted in that transaction.
/// </summary>
public class ApplicationGroups
{

	//*********************************************************************
	//
	// ApplicationGroups Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationGroups(OleDbConnection conn)
	{
		// With this constructor the transaction field stays null, so each command runs on the
		// connection outside any transaction. The connection must already be open, because no
		// method here opens it.
		m_mgmtDataConnection = conn ;
	}
	//*********************************************************************
	//
	// ApplicationGroups Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationGroups(OleDbTransaction trans) : this(trans.Connection)
	{
		// Chaining to the connection constructor takes the connection from the transaction itself,
		// so the two fields always belong together. A null transaction throws when
		// trans.Connection is read, before this line runs.
		m_mgmtTransaction = trans ;
	}
	protected OleDbConnection m_mgmtDataConnection;
	protected OleDbTransaction m_mgmtTransaction;

	//*********************************************************************
	//
	// GetPrimaryKey Method
	//
	// 
	//
	//*********************************************************************
	public void GetPrimaryKey(String name, int parent_id, out int app_group_id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// OleDb binds ? placeholders by position, not by name, so the Parameters.Add calls below
		// must follow the placeholder order. The names are only used to look parameters up in this
		// method.
		cmd.CommandText = "SELECT app_group_id FROM Application_Groups WHERE (name=? AND parent_id=?)" ;

		cmd.Parameters.Add ("name", OleDbType.VarWChar, 64, "name");

		cmd.Parameters.Add ("parent_id", OleDbType.Integer, 4, "parent_id");

		cmd.Parameters["name"].Value = name;

		// Int32.MinValue stands for "no parent". "parent_id=NULL" is never true in SQL, so a root
		// group is matched with "is NULL" and the parent parameter is dropped.
		if ( parent_id == Int32.MinValue ) 
		{
			cmd.CommandText = "SELECT app_group_id FROM Application_Groups WHERE (name=? AND parent_id is NULL)" ;
			// Removing the parent parameter leaves name as the only one, matching the single
			// placeholder in the rewritten text. For example, name "Tools" with Int32.MinValue
			// runs the is NULL query with one value.
			cmd.Parameters.RemoveAt ("parent_id");
		}
		else
		{
			cmd.Parameters["parent_id"].Value = parent_id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();

		try
		{
			// The result of Read is not checked. If no group has this name and parent, GetValue
			// has no current row and throws, and the finally block still closes the reader. With
			// several matches, the first row the reader returns is used.
			reader.Read ();
			app_group_id= (int) reader.GetValue (0);
		}
		finally
		{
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

	public void Add (ApplicationGroupsData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// No generated key is read back after the insert. GetPrimaryKey, which matches on the same
		// name and parent, can fetch the new app_group_id afterwards.
		cmd.CommandText = "INSERT INTO Application_Groups(name,parent_id) VALUES (?,?)" ;

		cmd.Parameters.Add ("name", OleDbType.VarWChar, 64, "name");

		cmd.Parameters.Add ("parent_id", OleDbType.Integer, 4, "parent_id");

		cmd.Parameters["name"].Value = data.name;

		if ( data.parent_id == Int32.MinValue ) 
		{
			// A parent_id of Int32.MinValue is stored as NULL, making the group a root; a
			// parent_id of 7 is stored as 7.
			cmd.Parameters["parent_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["parent_id"].Value = data.parent_id;
		}

		cmd.ExecuteNonQuery();
	}
	//*********************************************************************
	//
	// Update Method
	//
	// 
	//
	//*********************************************************************

	public void Update (ApplicationGroupsData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// Both name and parent_id are overwritten from data. A caller changing one field must load
		// the other first, for example through Get.
		cmd.CommandText = "UPDATE Application_Groups SET name=?,parent_id=? WHERE (app_group_id=?)" ;

		cmd.Parameters.Add ("name", OleDbType.VarWChar, 64, "name");

		cmd.Parameters.Add ("parent_id", OleDbType.Integer, 4, "parent_id");

		cmd.Parameters.Add ("app_group_id", OleDbType.Integer, 4, "app_group_id");

		cmd.Parameters["name"].Value = data.name;

		if ( data.parent_id == Int32.MinValue ) 
		{
			cmd.Parameters["parent_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["parent_id"].Value = data.parent_id;
		}

		if ( data.app_group_id == Int32.MinValue ) 
		{
			// An Int32.MinValue key becomes NULL. Since app_group_id=NULL is never true, the
			// statement then changes no row and raises no error.
			cmd.Parameters["app_group_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["app_group_id"].Value = data.app_group_id;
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

	public ApplicationGroupsData[] GetList ()
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Application_Groups.app_group_id, Application_Groups.name, Application_Groups.parent_id FROM Application_Groups" ;
		// There is no ORDER BY, so rows arrive in whatever order the database returns them. An
		// empty table gives a zero-length array, not null.
		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		while ( reader.Read () ) {
			ApplicationGroupsData data = GetListDataItem (reader);

			rows.Add (data); 
		}

		ApplicationGroupsData[] ret_rows= new ApplicationGroupsData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			// The untyped ArrayList is copied into a typed array of exactly rows.Count entries.
			ret_rows [i] = (ApplicationGroupsData) rows [i];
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
	protected ApplicationGroupsData GetListDataItem(OleDbDataReader reader)
	{
		ApplicationGroupsData ret_val = new ApplicationGroupsData ();
		// Column positions 0 to 2 must follow the SELECT list order in GetList. A NULL name would
		// fail the string cast, since DBNull cannot be cast to string.
		ret_val.app_group_id = (int) reader.GetValue (0);

		ret_val.name = (string) reader.GetValue (1);

		// A NULL parent maps back to Int32.MinValue, the same marker the write methods turn into
		// NULL. A root row read and written back therefore stays a root.
		if ( reader.IsDBNull(2) ) 
		{
			ret_val.parent_id = Int32.MinValue;
		}
		else
		{
			ret_val.parent_id = (int) reader.GetValue (2);
		}

		return ret_val;
	}
	//*********************************************************************
	//
	// GetDataItem Method
	//
	// 
	//
	//*********************************************************************
	protected ApplicationGroupsData GetDataItem(OleDbDataReader reader)
	{
		ApplicationGroupsData ret_val = new ApplicationGroupsData ();
		// Same mapping as GetListDataItem, used by Get, whose SELECT lists the same three columns
		// in the same order. Both must change together if columns change.
		ret_val.app_group_id = (int) reader.GetValue (0);

		ret_val.name = (string) reader.GetValue (1);

		if ( reader.IsDBNull(2) ) 
		{
			ret_val.parent_id = Int32.MinValue;
		}
		else
		{
			ret_val.parent_id = (int) reader.GetValue (2);
		}

		return ret_val;
	}
	//*********************************************************************
	//
	// GetListBy__parent_id Method
	//
	// 
	//
	//*********************************************************************

	public ApplicationGroupsData[] GetListBy__parent_id (int parent_id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Application_Groups.app_group_id, Application_Groups.name, Application_Groups.parent_id FROM Application_Groups WHERE (Application_Groups.parent_id = ?)" ;

		// The parameter is only added for a real parent id, so the is NULL text, which has no
		// placeholder, runs with an empty collection. Int32.MinValue thus returns all root groups.
		if ( parent_id == Int32.MinValue ) 
		{
			cmd.CommandText = "SELECT Application_Groups.app_group_id, Application_Groups.name, Application_Groups.parent_id FROM Application_Groups WHERE (Application_Groups.parent_id is NULL)" ;
		}
		else
		{
			cmd.Parameters.Add ("parent_id", OleDbType.Integer, 4, "parent_id");
			cmd.Parameters["parent_id"].Value = parent_id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		while ( reader.Read () ) { 
			// Each row is mapped inline with the same rules as GetListDataItem, including
			// Int32.MinValue for a NULL parent.
			ApplicationGroupsData data = new ApplicationGroupsData ();
			data.app_group_id = (int) reader.GetValue (0);

			data.name = (string) reader.GetValue (1);

			if ( reader.IsDBNull(2) ) 
			{
				data.parent_id = Int32.MinValue;
			}
			else
			{
				data.parent_id = (int) reader.GetValue (2);
			}


			rows.Add (data); 
		}

		ApplicationGroupsData[] ret_rows= new ApplicationGroupsData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			ret_rows [i] = (ApplicationGroupsData) rows [i];
		}

		reader.Close ();
		return ret_rows;
	}

	//*********************************************************************
	//
	// Get Method
	//
	// 
	//
	//*********************************************************************

	public ApplicationGroupsData Get (int app_group_id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT app_group_id, name, parent_id FROM Application_Groups WHERE (app_group_id=?)" ;

		cmd.Parameters.Add ("app_group_id", OleDbType.Integer, 4, "app_group_id");

		if ( app_group_id == Int32.MinValue ) 
		{
			cmd.Parameters["app_group_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["app_group_id"].Value = app_group_id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		ApplicationGroupsData data;
		try
		{
			// As in GetPrimaryKey, a false result from Read is ignored, so an id with no row makes
			// GetDataItem throw. The reader is closed in finally either way.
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

	public void Delete (int app_group_id)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// The ODBC call escape syntax runs the stored procedure with the id as its only argument.
		// Which rows are removed is decided by the procedure.
		cmd.CommandText = "{CALL sp_SFTdeleteappgroup(?)}" ;

		cmd.Parameters.Add ("app_group_id", OleDbType.Integer, 4, "app_group_id");

		if ( app_group_id == Int32.MinValue ) 
		{
			cmd.Parameters["app_group_id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["app_group_id"].Value = app_group_id;
		}

		cmd.ExecuteNonQuery();
	}
}
}
