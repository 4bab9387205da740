/*
 * Maps rows of the Package_Version_Lineage table to PackageVersionLineageData objects over OLE DB.
 * Every method builds a fresh command on the stored connection and, when one was given, the stored
 * transaction, binds values to positional ? markers and runs it at once. Sentinels stand for SQL
 * NULL in both directions: int.MinValue for package_id and Guid.Empty for version_guid. The list
 * queries join Packages to fill package_name, while Get fills package_id instead. The connection
 * is never opened or closed here, so the caller must open it first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/*
	 * READ THIS PLEASE
	 * Standard Note:
	 * Any string that accepts a OleDbType.Width should be set to the length
	 * of the string. Setting the width to 0 means unlimited, but will modify
	 * the meta-data of the database.
	 * e.g. title.OleDbType.Width = 6 will set varid_20 to the width of 6 during
	 * an insert or an update. The width of 6 refers to the actual data, not the
	 * varchar() constraint.
	 */
	public class PackageVersionLineageData
	{
		/// <summary>
		/// Holds int.MinValue when the row's package_id is NULL. Only Get fills it; the list
		/// methods leave it at its default of 0.
		/// </summary>
		public int package_id;
		/// <summary>
		/// The key that Get, Update and Delete use to find a row.
		/// </summary>
		public int version_number;
		/// <summary>
		/// Guid.Empty stands for a NULL version_guid both when read and when written.
		/// </summary>
		public Guid version_guid;
		/// <summary>
		/// Filled only by GetList and GetListBy__package_id from the joined Packages.name. It is
		/// null when the row has no matching package, and Get leaves it null.
		/// </summary>
		public string package_name;
	}
	
	public class PackageVersionLineage
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null when built from a bare connection; commands then run outside any transaction. It is
		/// assigned to every command so that each one joins the caller's transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		public PackageVersionLineage( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Passes the transaction's own connection to the other constructor, so the connection and
		/// the transaction on each command always belong together.
		/// </summary>
		public PackageVersionLineage( OleDbTransaction trans ): this( trans.Connection ) 
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Looks up version_number by version GUID. The result of Read is not checked, so when no
		/// row matches, GetValue throws and version_number is never set. With several matches, only
		/// the first row counts.
		/// </summary>
		public void GetPrimaryKey (
			Guid version_guid,
			out int version_number
		)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = 
"SELECT version_number FROM Package_Version_Lineage WHERE (version_guid=?)";
			// OLE DB binds parameters by the position of the ? markers, not by name. The name only
			// serves to index the collection here.
			command.Parameters.Add("version_guid", OleDbType.Guid, 16, "version_guid");
			if (version_guid == Guid.Empty)
			{
				command.Parameters["version_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_guid"].Value = version_guid;
			}

			OleDbDataReader reader = command.ExecuteReader();
			try
			{
				// Move to the first row
				reader.Read();

				// The column must hold a non-null int, because casting DBNull to int throws.
				version_number = (int)reader.GetValue( 0 );
			}
			finally
			{
				// Closing in finally frees the connection for its next command even when the read
				// throws, since an open reader keeps its connection busy.
				reader.Close();
			}
		}
		
		/// <summary>
		/// Inserts one row. package_name is ignored because only three columns are written.
		/// </summary>
		public void Add ( PackageVersionLineageData data )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "INSERT INTO Package_Version_Lineage(package_id,version_number,version_guid) VALUES (?,?,?)";
			// These three Add calls follow the order of the ? markers: package_id, version_number,
			// version_guid. Reordering them would bind values to the wrong columns.
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("version_guid", OleDbType.Guid, 16, "version_guid");
			if (data.package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = data.package_id;
			}
			// version_number has no sentinel, so it is always written exactly as given.
			command.Parameters["version_number"].Value = data.version_number;
			if (data.version_guid == Guid.Empty)
			{
				command.Parameters["version_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_guid"].Value = data.version_guid;
			}
			
			command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Rewrites package_id and version_guid of the row with this version_number, so
		/// version_number itself cannot be changed this way. If no row matches, nothing changes and
		/// no error is raised.
		/// </summary>
		public void Update( PackageVersionLineageData data )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "UPDATE Package_Version_Lineage " +
				"SET package_id=?,version_guid=? WHERE " +
				"(version_number=?)";
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters.Add("version_guid", OleDbType.Guid, 16, "version_guid");
			// Added last because its ? is the last one, in the WHERE clause.
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			if (data.package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = data.package_id;
			}
			if (data.version_guid == Guid.Empty)
			{
				command.Parameters["version_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_guid"].Value = data.version_guid;
			}
			command.Parameters["version_number"].Value = data.version_number;
			
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns every lineage row with its package name. The LEFT OUTER JOIN keeps rows without
		/// a matching package, and for those package_name is null. An empty table gives a
		/// zero-length array, not null.
		/// </summary>
		public PackageVersionLineageData[] GetList()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
				"Packages.name as package_name, " +
				"Package_Version_Lineage.version_number, " +
				"Package_Version_Lineage.version_guid " +
				"FROM Package_Version_Lineage LEFT OUTER JOIN " +
				"Packages ON Package_Version_Lineage.package_id=Packages.package_id ";

			OleDbDataReader reader = command.ExecuteReader();

			// Objects for storage
			ArrayList tmpList = new ArrayList();

			PackageVersionLineageData tmpObject;
			while ( reader.Read() ) 
			{
				// GetListDataItem reads by column index, so its indexes must follow this SELECT:
				// package_name, version_number, version_guid.
				tmpObject = GetListDataItem( reader );
				tmpList.Add( tmpObject );
			}
			PackageVersionLineageData[] list = 
				new PackageVersionLineageData[ tmpList.Count ];
			for ( int i = 0; i < tmpList.Count; i++ ) 
			{
				list[ i ] = ( PackageVersionLineageData ) tmpList[ i ];
			}

			reader.Close();
			
			return list;
		}

		/// <summary>
		/// Here column 0 is package_name, whereas in GetDataItem it is package_id. package_id is
		/// left unset.
		/// </summary>
		protected PackageVersionLineageData GetListDataItem( OleDbDataReader reader )
		{
			PackageVersionLineageData target = new PackageVersionLineageData();
			if ( reader.IsDBNull( 0 ) ) 
			{
				target.package_name = null;
			}
			else 
			{
				target.package_name = (string)reader.GetValue( 0 );
			}
			// Read without a null check, so a NULL version_number throws.
			target.version_number = (int)reader.GetValue( 1 );
			if ( reader.IsDBNull( 2 ) ) 
			{
				target.version_guid = Guid.Empty;
			}
			else 
			{
				target.version_guid = (Guid)reader.GetValue( 2 );
			}

			return target;
		}

		/// <summary>
		/// Used by Get, whose SELECT puts package_id first. A NULL becomes int.MinValue, which Add
		/// and Update turn back into DBNull, so a row read here can be written back unchanged.
		/// </summary>
		protected PackageVersionLineageData GetDataItem( OleDbDataReader reader )
		{
			PackageVersionLineageData target = new PackageVersionLineageData();
			if ( reader.IsDBNull( 0 ) ) 
			{
				target.package_id = int.MinValue;
			}
			else 
			{
				target.package_id = (int)reader.GetValue( 0 );
			}
			target.version_number = (int)reader.GetValue( 1 );
			if ( reader.IsDBNull( 2 ) ) 
			{
				target.version_guid = Guid.Empty;
			}
			else 
			{
				target.version_guid = (Guid)reader.GetValue( 2 );
			}

			return target;
		}

		/// <summary>
		/// Lists the rows of one package. For example, 7 binds 7 to the ? marker, while
		/// int.MinValue switches to the IS NULL query with no parameter at all.
		/// </summary>
		public PackageVersionLineageData[] GetListBy__package_id( int package_id )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
				"Packages.name as package_name, " +
				"Package_Version_Lineage.version_number, " +
				"Package_Version_Lineage.version_guid " +
				"FROM Package_Version_Lineage LEFT OUTER JOIN " +
				"Packages ON Package_Version_Lineage.package_id=Packages.package_id " +
				" WHERE (Package_Version_Lineage.package_id = ?)";
			// Set the value to NULL if the key value is uninitialized
			if (package_id == int.MinValue)
			{
				// IS NULL is needed because an = comparison against NULL never yields true in SQL,
				// so binding DBNull to the ? marker would match no rows.
				command.CommandText = "SELECT " +
				"Packages.name as package_name, " +
				"Package_Version_Lineage.version_number, " +
				"Package_Version_Lineage.version_guid " +
				"FROM Package_Version_Lineage LEFT OUTER JOIN " +
				"Packages ON Package_Version_Lineage.package_id=Packages.package_id " +
				" WHERE (Package_Version_Lineage.package_id is NULL)";
			}
			else
			{
				command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
				command.Parameters["package_id"].Value = package_id;
			}

			OleDbDataReader reader = command.ExecuteReader();

			// Objects for storage
			ArrayList tmpList = new ArrayList();

			PackageVersionLineageData tmpObject;
			while ( reader.Read() ) 
			{
				// Same mapping as GetListDataItem, written inline, so both must change together if
				// the SELECT changes.
				tmpObject = new PackageVersionLineageData();
				if ( reader.IsDBNull( 0 ) ) 
				{
					tmpObject.package_name = null;
				}
				else 
				{
					tmpObject.package_name = (string)reader.GetValue( 0 );
				}
				tmpObject.version_number = (int)reader.GetValue( 1 );
				if ( reader.IsDBNull( 2 ) ) 
				{
					tmpObject.version_guid = Guid.Empty;
				}
				else 
				{
					tmpObject.version_guid = (Guid)reader.GetValue( 2 );
				}
				tmpList.Add( tmpObject );
			}
			PackageVersionLineageData[] list = 
				new PackageVersionLineageData[ tmpList.Count ];
			for ( int i = 0; i < tmpList.Count; i++ ) 
			{
				list[ i ] = ( PackageVersionLineageData ) tmpList[ i ];
			}

			reader.Close();
			
			return list;
		}
		
		/// <summary>
		/// Fetches one row by version_number, with package_id filled instead of package_name. If no
		/// row matches, the unchecked Read leaves GetDataItem reading nothing, and it throws.
		/// </summary>
		public PackageVersionLineageData Get (
			int version_number
			)	
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
			"package_id, " +
			"version_number, " +
			"version_guid" +
			" FROM Package_Version_Lineage WHERE " +
			"(version_number=?)";
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters["version_number"].Value = version_number;
			
			OleDbDataReader reader = command.ExecuteReader();
			PackageVersionLineageData target;
			try
			{
				// Move to the first row
				reader.Read();
				target = GetDataItem( reader );
			}
			finally
			{
				reader.Close();
			}
			return target;
		}

		/// <summary>
		/// Deletes by version_number. A missing row deletes nothing and raises no error.
		/// </summary>
		public void Delete (
			int version_number
			)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "DELETE FROM Package_Version_Lineage WHERE " +
				"(version_number=?)";
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters["version_number"].Value = version_number;

			command.ExecuteNonQuery();
		}
	}
}
