/*
 * Handles the Packages table and maps its rows to PackagesData. A package can be looked up by
 * package_guid or by name to get its package_id, which Update, Get and Delete use as the key. New
 * packages are created only through sp_SFTaddpackage, which also receives a version number, GUID,
 * file, date, two lineage strings and an import flag. Each method builds one command on the shared
 * connection and optional transaction and binds positional ? values. int.MinValue for package_id
 * is written as NULL.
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
	public class PackagesData
	{
		/// <summary>
		/// Sent unchanged by Add, and read by GetList and Get without a null check.
		/// </summary>
		public Guid package_guid;
		public string name;
		/// <summary>
		/// As a key in Update, Get and Delete, int.MinValue is bound as DBNull.
		/// </summary>
		public int package_id;
	}
	
	public class Packages
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null unless the transaction constructor was used. When set, every command joins that
		/// transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		public Packages( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}

		public Packages( OleDbTransaction trans ): this( trans.Connection ) 
		{
			m_mgmtTransaction = trans;
		}

		/// <summary>
		/// Finds package_id by GUID. Guid.Empty is bound as is, with no DBNull mapping. If no row
		/// matches, GetValue throws.
		/// </summary>
		public void GetPrimaryKey (
			Guid package_guid,
			out int package_id
		)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = 
"SELECT package_id FROM Packages WHERE (package_guid=?)";
			command.Parameters.Add("package_guid", OleDbType.Guid, 16, "package_guid");
			command.Parameters["package_guid"].Value = package_guid;

			OleDbDataReader reader = command.ExecuteReader();
			try
			{
				// Move to the first row
				reader.Read();

				package_id = (int)reader.GetValue( 0 );
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <summary>
		/// Finds package_id by name, with a fixed width of 64 rather than the name's length. When
		/// names repeat, only the first returned row is used.
		/// </summary>
		public void GetPrimaryKey (
			string name,
			out int package_id
		)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = 
"SELECT package_id FROM Packages WHERE (name=?)";
			command.Parameters.Add("name", OleDbType.WChar, 64, "name");
			command.Parameters["name"].Value = name;

			OleDbDataReader reader = command.ExecuteReader();
			try
			{
				// Move to the first row
				reader.Read();

				package_id = (int)reader.GetValue( 0 );
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <summary>
		/// Creates a package through sp_SFTaddpackage. Its nine arguments are added below in the
		/// procedure's positional order, and data.package_id is not sent.
		/// </summary>
		public void Add (
			PackagesData data,
			int version_number,
			Guid version_guid,
			string belvofen_file,
			DateTime create_date,
			string version_number_lineage,
			string version_lineage_guid,
			bool import
			)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "{CALL sp_SFTaddpackage(?,?,?,?,?,?,?,?,?)}";
			command.Parameters.Add("package_guid", OleDbType.Guid, 16, "package_guid");
			command.Parameters.Add("name", OleDbType.WChar, 64, "name");
			command.Parameters.Add("version_number", OleDbType.Integer, 4, "version_number");
			command.Parameters.Add("version_guid", OleDbType.Guid, 16, "version_guid");
			command.Parameters.Add("belvofen_file", OleDbType.WChar, 512, "belvofen_file");
			command.Parameters.Add("create_date", OleDbType.Date, 8, "create_date");
			// Both lineage strings use a fixed width of 512, unlike the length-based widths in
			// PackageVersions.Add.
			command.Parameters.Add("version_number_lineage", OleDbType.WChar, 512, "version_number_lineage");
			command.Parameters.Add("version_lineage_guid", OleDbType.WChar, 512, "version_lineage_guid");
			command.Parameters.Add("import", OleDbType.Boolean, 1, "import");			

			command.Parameters["package_guid"].Value = data.package_guid;
			command.Parameters["name"].Value = data.name;
			command.Parameters["version_number"].Value = version_number;
			// Only version_guid maps Guid.Empty to DBNull; data.package_guid above is sent as
			// given.
			if (version_guid==Guid.Empty)
			{
				command.Parameters["version_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_guid"].Value = version_guid;
			}
			command.Parameters["belvofen_file"].Value = belvofen_file;
			command.Parameters["create_date"].Value = create_date;
			if (version_number_lineage == null)
			{
				command.Parameters["version_number_lineage"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_number_lineage"].Value = version_number_lineage;
			}
			if (version_lineage_guid == null)
			{
				command.Parameters["version_lineage_guid"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["version_lineage_guid"].Value = version_lineage_guid;
			}
			// The bool is passed as OleDbType.Boolean.
			command.Parameters["import"].Value = import;
			
			command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Changes only the name of the package with this package_id; package_guid stays as it was.
		/// </summary>
		public void Update( PackagesData data )
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "UPDATE Packages " +
				"SET name=? WHERE " +
				"(package_id=?)";
			command.Parameters.Add("name", OleDbType.WChar, 64, "name");
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			command.Parameters["name"].Value = data.name;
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
		/// Returns all packages with no join. An empty table yields a zero-length array.
		/// </summary>
		public PackagesData[] GetList()
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
				"Packages.package_guid, " +
				"Packages.name, " +
				"Packages.package_id " +
				"FROM Packages";

			OleDbDataReader reader = command.ExecuteReader();

			// Objects for storage
			ArrayList tmpList = new ArrayList();

			PackagesData tmpObject;
			while ( reader.Read() ) 
			{
				tmpObject = GetListDataItem( reader );
				tmpList.Add( tmpObject );
			}
			PackagesData[] list = new PackagesData[ tmpList.Count ];
			for ( int i = 0; i < tmpList.Count; i++ ) 
			{
				list[ i ] = ( PackagesData ) tmpList[ i ];
			}

			reader.Close();
			
			return list;
		}

		/// <summary>
		/// Reads columns in GetList's order: package_guid, name, package_id. All three are cast
		/// without a null check, so a NULL in any of them throws.
		/// </summary>
		protected PackagesData GetListDataItem( OleDbDataReader reader )
		{
			PackagesData target = new PackagesData();
			target.package_guid = (Guid)reader.GetValue( 0 );
			target.name = (string)reader.GetValue( 1 );
			target.package_id = (int)reader.GetValue( 2 );

			return target;
		}

		/// <summary>
		/// Used by Get, whose SELECT has the same column order.
		/// </summary>
		protected PackagesData GetDataItem( OleDbDataReader reader )
		{
			PackagesData target = new PackagesData();
			target.package_guid = (Guid)reader.GetValue( 0 );
			target.name = (string)reader.GetValue( 1 );
			target.package_id = (int)reader.GetValue( 2 );

			return target;
		}
		
		/// <summary>
		/// Fetches one package by id. If no row matches, GetDataItem throws after the unchecked
		/// Read, and the finally still closes the reader.
		/// </summary>
		public PackagesData Get (
			int package_id
			)	
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "SELECT " +
			"package_guid, " +
			"name, " +
			"package_id" +
			" FROM Packages WHERE " +
			"(package_id=?)";
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
			if (package_id == int.MinValue)
			{
				command.Parameters["package_id"].Value = System.DBNull.Value;
			}
			else
			{
				command.Parameters["package_id"].Value = package_id;
			}
			
			OleDbDataReader reader = command.ExecuteReader();
			PackagesData target;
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
		/// Deletes by package_id. If no row matches, nothing is deleted and no error is raised.
		/// </summary>
		public void Delete (
			int package_id
			)
		{
			OleDbCommand command = new OleDbCommand();
			command.Connection = m_mgmtDataConnection;
			command.Transaction = m_mgmtTransaction;
			command.CommandText = "DELETE FROM Packages WHERE " +
				"(package_id=?)";
			command.Parameters.Add("package_id", OleDbType.Integer, 4, "package_id");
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
