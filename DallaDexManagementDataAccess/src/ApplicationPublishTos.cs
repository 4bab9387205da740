/*
 * Stores entries tied to an application id in the Application_Publish_Tos table and offers add,
 * update, list, filtered list, single get and delete over OleDb. Each method builds a new command
 * on the connection and optional transaction fixed at construction, and binds values by position.
 * Database NULL converts to null for the optional icon_file and parameters strings, and to
 * Int32.MinValue for integer keys used in filters. Rows are read back into
 * ApplicationPublishTosData by column position, and every SELECT lists the six columns in the same
 * order.
 */
namespace DallaDex.Management.DataAccess
{
using System;
using System.Data;
using System.Data.OleDb;

/// <summary>
/// One table row as plain fields. icon_file and parameters may be null, which is stored as NULL; id
/// is the key that Update, Get and Delete match on.
/// </summary>
public class ApplicationPublishTosData
{
	public int                  id;
	public int                  app_id;
	public string               publish_to;
	public string               name;
	public string               icon_file;
	public string               parameters;
}
/// <summary>
/// Holds only a connection and an optional transaction, like ApplicationGroups, and creates a new
/// command in every method.
/// </summary>
public class ApplicationPublishTos
{

	//*********************************************************************
	//
	// ApplicationPublishTos Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationPublishTos(OleDbConnection conn)
	{
		// Without a transaction the field stays null and each statement runs outside one. The
		// connection must already be open, since no method opens it.
		m_mgmtDataConnection = conn ;
	}
	//*********************************************************************
	//
	// ApplicationPublishTos Constructor
	//
	// 
	//
	//*********************************************************************
	public ApplicationPublishTos(OleDbTransaction trans) : this(trans.Connection)
	{
		// The connection comes from the transaction, so commands always run on the connection that
		// transaction belongs to.
		m_mgmtTransaction = trans ;
	}
	protected OleDbConnection m_mgmtDataConnection;
	protected OleDbTransaction m_mgmtTransaction;

	//*********************************************************************
	//
	// Add Method
	//
	// 
	//
	//*********************************************************************

	public void Add (ApplicationPublishTosData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		// id is not in the column list: data.id is never written, and no generated id is read
		// back.
		cmd.CommandText = "INSERT INTO Application_Publish_Tos(app_id,publish_to,name,icon_file,parameters) VALUES (?,?,?,?,?)" ;

		cmd.Parameters.Add ("app_id", OleDbType.Integer, 4, "app_id");

		cmd.Parameters.Add ("publish_to", OleDbType.VarWChar, 512, "publish_to");

		cmd.Parameters.Add ("name", OleDbType.VarWChar, 512, "name");

		cmd.Parameters.Add ("icon_file", OleDbType.VarWChar, 512, "icon_file");

		cmd.Parameters.Add ("parameters", OleDbType.VarWChar, 512, "parameters");

		// app_id, publish_to and name are passed without a null check, unlike the two optional
		// columns below.
		cmd.Parameters["app_id"].Value = data.app_id;

		cmd.Parameters["publish_to"].Value = data.publish_to;

		cmd.Parameters["name"].Value = data.name;

		// A null icon_file is sent as DBNull so the column stores NULL. An empty string is stored
		// as an empty string, not as NULL.
		if ( data.icon_file == null ) 
		{
			cmd.Parameters["icon_file"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["icon_file"].Value = data.icon_file;
		}

		if ( data.parameters == null ) 
		{
			cmd.Parameters["parameters"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["parameters"].Value = data.parameters;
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

	public void Update (ApplicationPublishTosData data)
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "UPDATE Application_Publish_Tos SET app_id=?,publish_to=?,name=?,icon_file=?,parameters=? WHERE (id=?)" ;

		cmd.Parameters.Add ("app_id", OleDbType.Integer, 4, "app_id");

		cmd.Parameters.Add ("publish_to", OleDbType.VarWChar, 512, "publish_to");

		cmd.Parameters.Add ("name", OleDbType.VarWChar, 512, "name");

		cmd.Parameters.Add ("icon_file", OleDbType.VarWChar, 512, "icon_file");

		cmd.Parameters.Add ("parameters", OleDbType.VarWChar, 512, "parameters");

		// The id parameter is added last because its placeholder is the last one, in the WHERE
		// clause. Added earlier, positional binding would put the id into a SET column.
		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		cmd.Parameters["app_id"].Value = data.app_id;

		cmd.Parameters["publish_to"].Value = data.publish_to;

		cmd.Parameters["name"].Value = data.name;

		if ( data.icon_file == null ) 
		{
			cmd.Parameters["icon_file"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["icon_file"].Value = data.icon_file;
		}

		if ( data.parameters == null ) 
		{
			cmd.Parameters["parameters"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["parameters"].Value = data.parameters;
		}

		// Int32.MinValue turns the key into NULL. Then id=NULL matches no row and nothing changes,
		// without an error.
		if ( data.id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = data.id;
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

	public ApplicationPublishTosData[] GetList ()
	{
		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Application_Publish_Tos.id, Application_Publish_Tos.app_id, Application_Publish_Tos.publish_to, Application_Publish_Tos.name, Application_Publish_Tos.icon_file, Application_Publish_Tos.parameters FROM Application_Publish_Tos" ;
		// There is no ORDER BY, so rows come in database order. No rows give a zero-length array.
		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		while ( reader.Read () ) {
			ApplicationPublishTosData data = GetListDataItem (reader);

			rows.Add (data); 
		}

		ApplicationPublishTosData[] ret_rows= new ApplicationPublishTosData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			ret_rows [i] = (ApplicationPublishTosData) rows [i];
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
	protected ApplicationPublishTosData GetListDataItem(OleDbDataReader reader)
	{
		ApplicationPublishTosData ret_val = new ApplicationPublishTosData ();
		// publish_to and name are cast straight to string, so a NULL in either throws here. The
		// two optional columns are checked with IsDBNull first and come back as null.
		ret_val.id = (int) reader.GetValue (0);

		ret_val.app_id = (int) reader.GetValue (1);

		ret_val.publish_to = (string) reader.GetValue (2);

		ret_val.name = (string) reader.GetValue (3);

		if ( reader.IsDBNull(4) ) 
		{
			ret_val.icon_file = null;
		}
		else
		{
			ret_val.icon_file = (string) reader.GetValue (4);
		}

		if ( reader.IsDBNull(5) ) 
		{
			ret_val.parameters = null;
		}
		else
		{
			ret_val.parameters = (string) reader.GetValue (5);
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
	protected ApplicationPublishTosData GetDataItem(OleDbDataReader reader)
	{
		ApplicationPublishTosData ret_val = new ApplicationPublishTosData ();
		// Identical to GetListDataItem and used by Get. Keep both in step with the six-column
		// SELECT order.
		ret_val.id = (int) reader.GetValue (0);

		ret_val.app_id = (int) reader.GetValue (1);

		ret_val.publish_to = (string) reader.GetValue (2);

		ret_val.name = (string) reader.GetValue (3);

		if ( reader.IsDBNull(4) ) 
		{
			ret_val.icon_file = null;
		}
		else
		{
			ret_val.icon_file = (string) reader.GetValue (4);
		}

		if ( reader.IsDBNull(5) ) 
		{
			ret_val.parameters = null;
		}
		else
		{
			ret_val.parameters = (string) reader.GetValue (5);
		}

		return ret_val;
	}
	//*********************************************************************
	//
	// GetListBy__app_id Method
	//
	// 
	//
	//*********************************************************************

	public ApplicationPublishTosData[] GetListBy__app_id (int app_id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT Application_Publish_Tos.id, Application_Publish_Tos.app_id, Application_Publish_Tos.publish_to, Application_Publish_Tos.name, Application_Publish_Tos.icon_file, Application_Publish_Tos.parameters FROM Application_Publish_Tos WHERE (Application_Publish_Tos.app_id = ?)" ;

		// For Int32.MinValue the text switches to is NULL and no parameter is added, because that
		// text has no placeholder. Any other value binds one app_id parameter.
		if ( app_id == Int32.MinValue ) 
		{
			cmd.CommandText = "SELECT Application_Publish_Tos.id, Application_Publish_Tos.app_id, Application_Publish_Tos.publish_to, Application_Publish_Tos.name, Application_Publish_Tos.icon_file, Application_Publish_Tos.parameters FROM Application_Publish_Tos WHERE (Application_Publish_Tos.app_id is NULL)" ;
		}
		else
		{
			cmd.Parameters.Add ("app_id", OleDbType.Integer, 4, "app_id");
			cmd.Parameters["app_id"].Value = app_id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		System.Collections.ArrayList rows = new System.Collections.ArrayList ();
		while ( reader.Read () ) { 
			// Each row is mapped inline with the same rules as GetListDataItem.
			ApplicationPublishTosData data = new ApplicationPublishTosData ();
			data.id = (int) reader.GetValue (0);

			data.app_id = (int) reader.GetValue (1);

			data.publish_to = (string) reader.GetValue (2);

			data.name = (string) reader.GetValue (3);

			if ( reader.IsDBNull(4) ) 
			{
				data.icon_file = null;
			}
			else
			{
				data.icon_file = (string) reader.GetValue (4);
			}

			if ( reader.IsDBNull(5) ) 
			{
				data.parameters = null;
			}
			else
			{
				data.parameters = (string) reader.GetValue (5);
			}


			rows.Add (data); 
		}

		ApplicationPublishTosData[] ret_rows= new ApplicationPublishTosData [rows.Count];
		for (int i = 0; i < rows.Count; i++)
		{
			ret_rows [i] = (ApplicationPublishTosData) rows [i];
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

	public ApplicationPublishTosData Get (int id)
	{

		OleDbCommand cmd = new OleDbCommand ();
		cmd.Connection = m_mgmtDataConnection ;
		cmd.Transaction = m_mgmtTransaction ;
		cmd.CommandText = "SELECT id, app_id, publish_to, name, icon_file, parameters FROM Application_Publish_Tos WHERE (id=?)" ;

		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		if ( id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = id;
		}

		OleDbDataReader reader = cmd.ExecuteReader ();
		ApplicationPublishTosData data;
		try
		{
			// The result of Read is not checked, so an id with no row makes GetDataItem throw. The
			// finally block still closes the reader.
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
		// Removes the rows whose id matches. An id with no row deletes nothing and raises no
		// error.
		cmd.CommandText = "DELETE FROM Application_Publish_Tos WHERE (id=?)" ;

		cmd.Parameters.Add ("id", OleDbType.Integer, 4, "id");

		if ( id == Int32.MinValue ) 
		{
			cmd.Parameters["id"].Value = System.DBNull.Value;
		}
		else
		{
			cmd.Parameters["id"].Value = id;
		}

		cmd.ExecuteNonQuery();
	}
}
}
