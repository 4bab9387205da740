/*
 * Reads and writes the Package_Versions table, whose rows are identified by version_number
 * together with package_id, as PackageVersionsData objects. Inserts go through the stored
 * procedure sp_SFTaddpackageversion, which receives the package GUID and two lineage strings
 * instead of a package_id. Updates, reads and deletes use plain SQL on the table. Each method
 * creates its own command on the shared connection and optional transaction and binds values to
 * positional ? markers. int.MinValue for package_id, Guid.Empty for version_guid and
 * DateTime.MinValue for last_access_date stand for NULL in both directions. The caller owns the
 * connection and must open it beforehand.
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
	
	public class PackageVersions
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null when built from a bare connection. Otherwise it is set on every command so that all
		/// work here joins the caller's transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		public PackageVersions( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}

		/// <summary>
		/// Passes the transaction's own connection to the other constructor, so the command's
		/// connection and transaction always match.
		/// </summary>
		public PackageVersions( OleDbTransaction trans ): this( trans.Connection ) 
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Finds both parts of the composite key from a version GUID. Guid.Empty is bound as
		/// DBNull.
		/// </summary>
		public void GetPrimaryKey (
			Guid version_guid,
			out int version_number,
			out int package_id
		)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = 
"SELECT version_number, package_id FROM Package_Versions WHERE (version_guid=?)";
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
			// Move to the first row
			reader.Read();

			// On failure the catch closes the reader and rethrows; on success the reader is closed
			// after the try. With no matching row, the first GetValue throws and neither out
			// parameter is set.
			try
			{
				// Both columns must be non-null ints, read in SELECT order: version_number, then
				// package_id.
				version_number = (int)reader.GetValue( 0 );
				package_id = (int)reader.GetValue( 1 );
			}
			catch
			{
				reader.Close();
				throw;
			}
			
			reader.Close();
		}
		
		/// <summary>
		/// Inserts a version through sp_SFTaddpackageversion. The package is identified by
		/// package_guid; data.package_id and data.last_access_date are not sent. The seven
		/// parameters must stay in the procedure's argument order, because the ? markers in the
		/// CALL text bind by position.
		/// </summary>
		public void Add (
			PackageVersionsData data,
			Guid package_guid,
			string version_lineage_numbers,
			string version_lineage
			)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "{CALL sp_SFTaddpackageversion(?,?,?,?,?,?,?)}";
			command.Parameters.Add("package_guid", OleDbType.Guid, 16, "package_guid");
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("version_guid", OleDbType.Guid, 16, "version_guid");
			// belvofen_file uses a fixed width of 512, not the length of the value.
			command.Parameters.Add("belvofen_file", OleDbType.WChar, 512, "belvofen_file");
			command.Parameters.Add("create_date", OleDbType.Date, 8, "create_date");
			// Each lineage width is the string's own length, so a 12-character value gets width
			// 12. A null string gets width 0 and is then sent as DBNull below.
			command.Parameters.Add("version_lineage_numbers", OleDbType.WChar, version_lineage_numbers == null ? 0 : version_lineage_numbers.Length, "version_lineage_numbers");
			command.Parameters.Add("version_lineage", OleDbType.WChar, version_lineage == null ? 0 : version_lineage.Length, "version_lineage");
			// package_guid is sent unchanged, so Guid.Empty is not turned into DBNull, unlike
			// version_guid.
			command.Parameters["package_guid"].Value = package_guid;
			command.Parameters["version_number"].Value = data.version_number;
			if (data.version_guid == Guid.Empty)
			{
				command.Parameters["version_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_guid"].Value = data.version_guid;
			}
			// belvofen_file and create_date have no null mapping. A null file name or
			// DateTime.MinValue is passed as given.
			command.Parameters["belvofen_file"].Value = data.belvofen_file;
			command.Parameters["create_date"].Value = data.create_date;
			if (version_lineage_numbers == null)
			{
				command.Parameters["version_lineage_numbers"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_lineage_numbers"].Value = version_lineage_numbers;
			}
			if (version_lineage == null)
			{
				command.Parameters["version_lineage"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_lineage"].Value = version_lineage;
			}
			
			command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Only belvofen_file and last_access_date are updated. The row is identified by
		/// version_number together with package_id.
		/// </summary>
		public void Update( PackageVersionsData data )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "UPDATE Package_Versions " +
				"SET belvofen_file=?,last_access_date=? WHERE " +
				"(version_number=? AND package_id=?)";
			// Added in ? order: the two SET values first, then version_number and package_id for
			// the WHERE clause.
			command.Parameters.Add("belvofen_file", OleDbType.WChar, 512, "belvofen_file");
			command.Parameters.Add("last_access_date", OleDbType.Date, 8, "last_access_date");
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters["belvofen_file"].Value = data.belvofen_file;
			// DateTime.MinValue clears last_access_date to NULL, which mirrors how GetDataItem
			// reads a NULL date.
			if (data.last_access_date == DateTime.MinValue)
			{
				command.Parameters["last_access_date"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["last_access_date"].Value = data.last_access_date;
			}
			command.Parameters["version_number"].Value = data.version_number;
			if (data.package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = data.package_id;
			}
			
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns every version row. All six columns come from Package_Versions, so the join adds
		/// no fields. No rows gives a zero-length array.
		/// </summary>
		public PackageVersionsData[] GetList()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
				"Package_Versions.version_number, " +
				"Package_Versions.version_guid, " +
				"Package_Versions.belvofen_file, " +
				"Package_Versions.create_date, " +
				"Package_Versions.last_access_date, " +
				"Package_Versions.package_id " +
				"FROM Package_Versions LEFT OUTER JOIN " +
				"Packages ON Package_Versions.package_id=Packages.package_id ";

			OleDbDataReader reader = command.ExecuteReader();

			// Objects for storage
			ArrayList tmpList = new ArrayList();

			PackageVersionsData tmpObject;
			// Only the read loop is guarded: on an exception the reader is closed before
			// rethrowing, so the connection is not left busy.
			try
			{
				while ( reader.Read() ) 
				{
					tmpObject = GetListDataItem( reader );
					tmpList.Add( tmpObject );
				}
			}
			catch
			{
				reader.Close();
				throw;
			}
			PackageVersionsData[] list = new PackageVersionsData[ tmpList.Count ];
			for ( int i = 0; i < tmpList.Count; i++ ) 
			{
				list[ i ] = ( PackageVersionsData ) tmpList[ i ];
			}

			reader.Close();
			
			return list;
		}

		/// <summary>
		/// Indexes 0 to 5 follow the GetList SELECT. belvofen_file, create_date and package_id are
		/// cast without a null check, so a NULL in any of them throws InvalidCastException.
		/// </summary>
		protected PackageVersionsData GetListDataItem( OleDbDataReader reader )
		{
			PackageVersionsData target = new PackageVersionsData();
			target.version_number = (int)reader.GetValue( 0 );
			if ( reader.IsDBNull( 1 ) ) 
			{
				target.version_guid = Guid.Empty;
			}
			else 
			{
				target.version_guid = (Guid)reader.GetValue( 1 );
			}
			target.belvofen_file = (string)reader.GetValue( 2 );
			target.create_date = (DateTime)reader.GetValue( 3 );
			if ( reader.IsDBNull( 4 ) ) 
			{
				// A NULL date becomes DateTime.MinValue, which Update turns back into DBNull.
				target.last_access_date = DateTime.MinValue;
			}
			else 
			{
				target.last_access_date = (DateTime)reader.GetValue( 4 );
			}
			target.package_id = (int)reader.GetValue( 5 );

			return target;
		}

		/// <summary>
		/// Used by Get, whose unqualified SELECT lists the same six columns in the same order. Its
		/// null handling matches GetListDataItem.
		/// </summary>
		protected PackageVersionsData GetDataItem( OleDbDataReader reader )
		{
			PackageVersionsData target = new PackageVersionsData();
			target.version_number = (int)reader.GetValue( 0 );
			if ( reader.IsDBNull( 1 ) ) 
			{
				target.version_guid = Guid.Empty;
			}
			else 
			{
				target.version_guid = (Guid)reader.GetValue( 1 );
			}
			target.belvofen_file = (string)reader.GetValue( 2 );
			target.create_date = (DateTime)reader.GetValue( 3 );
			if ( reader.IsDBNull( 4 ) ) 
			{
				target.last_access_date = DateTime.MinValue;
			}
			else 
			{
				target.last_access_date = (DateTime)reader.GetValue( 4 );
			}
			target.package_id = (int)reader.GetValue( 5 );

			return target;
		}

		/// <summary>
		/// Lists the versions of one package. A real id such as 7 is bound to the ? marker, while
		/// int.MinValue selects rows whose package_id is NULL.
		/// </summary>
		public PackageVersionsData[] GetListBy__package_id( int package_id )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
				"Package_Versions.version_number, " +
				"Package_Versions.version_guid, " +
				"Package_Versions.belvofen_file, " +
				"Package_Versions.create_date, " +
				"Package_Versions.last_access_date, " +
				"Package_Versions.package_id " +
				"FROM Package_Versions LEFT OUTER JOIN " +
				"Packages ON Package_Versions.package_id=Packages.package_id " +
				" WHERE (Package_Versions.package_id = ?)";
			// Set the value to NULL if the key value is uninitialized
			if (package_id == int.MinValue)
			{
				// IS NULL replaces = ?, because comparing with = against NULL is never true in
				// SQL.
				command.CommandText = "SELECT " +
				"Package_Versions.version_number, " +
				"Package_Versions.version_guid, " +
				"Package_Versions.belvofen_file, " +
				"Package_Versions.create_date, " +
				"Package_Versions.last_access_date, " +
				"Package_Versions.package_id " +
				"FROM Package_Versions LEFT OUTER JOIN " +
				"Packages ON Package_Versions.package_id=Packages.package_id " +
				" WHERE (Package_Versions.package_id is NULL)";
			}
			else
			{
				command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
				command.Parameters["package_id"].Value = package_id;
			}

			OleDbDataReader reader = command.ExecuteReader();

			// Objects for storage
			ArrayList tmpList = new ArrayList();

			PackageVersionsData tmpObject;
			while ( reader.Read() ) 
			{
				// The same mapping as GetListDataItem, written inline, so both must follow any
				// change to the SELECT.
				tmpObject = new PackageVersionsData();
				tmpObject.version_number = (int)reader.GetValue( 0 );
				if ( reader.IsDBNull( 1 ) ) 
				{
					tmpObject.version_guid = Guid.Empty;
				}
				else 
				{
					tmpObject.version_guid = (Guid)reader.GetValue( 1 );
				}
				tmpObject.belvofen_file = (string)reader.GetValue( 2 );
				tmpObject.create_date = (DateTime)reader.GetValue( 3 );
				if ( reader.IsDBNull( 4 ) ) 
				{
					tmpObject.last_access_date = DateTime.MinValue;
				}
				else 
				{
					tmpObject.last_access_date = (DateTime)reader.GetValue( 4 );
				}
				tmpObject.package_id = (int)reader.GetValue( 5 );
				tmpList.Add( tmpObject );
			}
			PackageVersionsData[] list = new PackageVersionsData[ tmpList.Count ];
			for ( int i = 0; i < tmpList.Count; i++ ) 
			{
				list[ i ] = ( PackageVersionsData ) tmpList[ i ];
			}

			reader.Close();
			
			return list;
		}
		
		/// <summary>
		/// Fetches one version by its composite key. An int.MinValue package_id is bound as DBNull.
		/// </summary>
		public PackageVersionsData Get (
			int version_number,
			int package_id
			)	
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
			"version_number, " +
			"version_guid, " +
			"belvofen_file, " +
			"create_date, " +
			"last_access_date, " +
			"package_id" +
			" FROM Package_Versions WHERE " +
			"(version_number=? AND package_id=?)";
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters["version_number"].Value = version_number;
			if (package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = package_id;
			}
			
			OleDbDataReader reader = command.ExecuteReader();
			// Move to the first row
			reader.Read();
			// Read is called before the try and its result is not checked. If no row matches,
			// GetDataItem throws and the finally still closes the reader.
			PackageVersionsData target;
			try
			{
				target = GetDataItem( reader );
			}
			finally
			{
				reader.Close();
			}
			return target;
		}

		/// <summary>
		/// Deletes by composite key. If no row matches, nothing is deleted and no error is raised.
		/// </summary>
		public void Delete (
			int version_number,
			int package_id
			)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "DELETE FROM Package_Versions WHERE " +
				"(version_number=? AND package_id=?)";
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters["version_number"].Value = version_number;
			if (package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = package_id;
			}

			command.ExecuteNonQuery();
		}
	}
}
