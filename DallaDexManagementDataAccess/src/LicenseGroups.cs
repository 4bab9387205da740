/*
 * Manages rows of the License_Groups table, keyed by an integer lic_group_id that the database
 * assigns on insert. Each method makes its own OleDbCommand on the stored connection and
 * transaction, binds values to positional '?' placeholders and executes it, with GetList and Get
 * sharing GetDataItem to map rows. GetPrimaryKey finds an id from a group name, which can then be
 * passed to Get, Update or Delete. In Update, Get and Delete an id of int.MinValue is sent as
 * DBNull, and since a comparison with NULL never matches in SQL, such calls match no row.
 */
namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Data access for the License_Groups table. Commands share the caller's connection and, if one
	/// was given, its transaction. Opening and closing both is the caller's job.
	/// </summary>
	public class LicenseGroups
	{
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null unless the transaction constructor was used.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		public LicenseGroups( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		/// <summary>
		/// Reading trans.Connection throws NullReferenceException when trans is null, before the
		/// field is set.
		/// </summary>
		public LicenseGroups( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// Read is not checked, so a missing name throws on GetValue.
		/// </summary>
		public void GetPrimaryKey( string name, out int lic_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// If several rows share the name, the first row the provider returns gives the id.
			cmd.CommandText = "SELECT lic_group_id FROM License_Groups WHERE (name=?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters["name"].Value = name;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				// The cast requires lic_group_id to come back as an int.
				lic_group_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// lic_group_id is not sent; the database assigns it.
		/// </summary>
		public void Add( LicenseGroupsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "INSERT INTO License_Groups(name,client_warn_time) VALUES (?,?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "client_warn_time", OleDbType.SmallInt, 2, "client_warn_time" );

			cmd.Parameters["name"].Value = data.name;
			// client_warn_time is bound as SmallInt, so the short value is sent as is; there is no
			// null mapping for either column here.
			cmd.Parameters["client_warn_time"].Value = data.client_warn_time;

			cmd.ExecuteNonQuery();
		}
		public void Update( LicenseGroupsData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// Placeholders are bound by position, so the SET parameters are added before the
			// lic_group_id key parameter.
			cmd.CommandText = "UPDATE License_Groups SET name=?,client_warn_time=? WHERE (lic_group_id=?)";

			cmd.Parameters.Add( "name", OleDbType.VarWChar, 64, "name" );
			cmd.Parameters.Add( "client_warn_time", OleDbType.SmallInt, 2, "client_warn_time" );
			cmd.Parameters.Add( "lic_group_id", OleDbType.Integer, 4, "lic_group_id" );

			cmd.Parameters["name"].Value = data.name;
			cmd.Parameters["client_warn_time"].Value = data.client_warn_time;
			// Example: data.lic_group_id = int.MinValue sends WHERE lic_group_id = NULL, which
			// matches nothing, so no row is updated and no error is raised.
			if ( data.lic_group_id == int.MinValue )
				cmd.Parameters["lic_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_group_id"].Value = data.lic_group_id;

			cmd.ExecuteNonQuery();
		}
		public LicenseGroupsData[] GetList()
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// No ORDER BY, so rows come back in provider order.
			cmd.CommandText = "SELECT License_Groups.lic_group_id, License_Groups.name, License_Groups.client_warn_time FROM License_Groups";

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			while ( reader.Read() )
				resList.Add( GetDataItem(reader) );

			// An empty table gives a zero-length array.
			LicenseGroupsData[] retVal = new LicenseGroupsData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (LicenseGroupsData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Indexes 0–2 follow the select order in GetList and Get.
		/// </summary>
		protected LicenseGroupsData GetDataItem(OleDbDataReader reader)
		{
			LicenseGroupsData data = new LicenseGroupsData();
			data.lic_group_id = (int)reader.GetValue(0);
			data.name = (string)reader.GetValue(1);
			// client_warn_time must be a non-null SmallInt column for the short cast to succeed.
			data.client_warn_time = (short)reader.GetValue(2);
			return data;
		}
		public LicenseGroupsData Get( int lic_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT lic_group_id, name, client_warn_time FROM License_Groups WHERE (lic_group_id=?)";

			cmd.Parameters.Add( "lic_group_id", OleDbType.Integer, 4, "lic_group_id" );
			// Passing int.MinValue sends NULL, which matches no row, so the unchecked Read below
			// leads to a throw.
			if (lic_group_id == int.MinValue)
				cmd.Parameters["lic_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_group_id"].Value = lic_group_id;

			OleDbDataReader reader = cmd.ExecuteReader();

			LicenseGroupsData data;
			try
			{
				// Read is not checked, so an unknown id makes GetDataItem's first GetValue throw.
				reader.Read();

				data = GetDataItem( reader );
			}
			finally
			{
				reader.Close();
			}

			return data;
		}
		public void Delete( int lic_group_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM License_Groups WHERE (lic_group_id=?)";

			cmd.Parameters.Add( "lic_group_id", OleDbType.Integer, 4, "lic_group_id" );
			// An int.MinValue id, or any unknown id, deletes nothing and raises no error.
			if (lic_group_id == int.MinValue)
				cmd.Parameters["lic_group_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_group_id"].Value = lic_group_id;

			cmd.ExecuteNonQuery();
		}

	}
}
