namespace DallaDex.Management.DataAccess
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Data access for the Licenses table. Commands share the caller's connection and, if one was
	/// given, its transaction. Opening and closing both is the caller's job.
	/// </summary>
	public class Licenses
	{
		protected OleDbConnection m_mgmtDataConnection;
		protected OleDbTransaction m_mgmtTransaction;
		public Licenses( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		public Licenses( OleDbTransaction trans ) : this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		/// <summary>
		/// A description is unique within its license group. Read is not checked, so a missing
		/// row throws on GetValue.
		/// </summary>
		public void GetPrimaryKey( int lic_group_id, string description, out int lic_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT lic_id FROM Licenses WHERE (lic_group_id=?) AND (description=?)";

			cmd.Parameters.Add( "lic_group_id", OleDbType.Integer, 4, "lic_group_id" );
			cmd.Parameters.Add( "description", OleDbType.VarWChar, 64, "description" );
			cmd.Parameters["lic_group_id"].Value = lic_group_id;
			cmd.Parameters["description"].Value = description;

			OleDbDataReader reader = cmd.ExecuteReader();
			try
			{
				reader.Read();
				lic_id = (int)reader.GetValue(0);
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// The eleven placeholders bind by position, in the order of the column list. The
		/// parameters are added by SetParameters in that order.
		/// </summary>
		public void Add( LicensesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "INSERT INTO Licenses(lic_group_id,description,lic_type,lic_key,enabled,expiry_date,days_valid,total_qty,avail_qty,min_time,max_time) VALUES (?,?,?,?,?,?,?,?,?,?,?)";

			SetParameters( cmd, data );

			cmd.ExecuteNonQuery();
		}
		public void Update( LicensesData data )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			// The eleven SET values come first and lic_id comes last, for the WHERE clause.
			cmd.CommandText = "UPDATE Licenses SET lic_group_id=?,description=?,lic_type=?,lic_key=?,enabled=?,expiry_date=?,days_valid=?,total_qty=?,avail_qty=?,min_time=?,max_time=? WHERE (lic_id=?)";

			SetParameters( cmd, data );
			cmd.Parameters.Add( "lic_id", OleDbType.Integer, 4, "lic_id" );
			if ( data.lic_id == int.MinValue )
				cmd.Parameters["lic_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_id"].Value = data.lic_id;

			cmd.ExecuteNonQuery();
		}
		/// <summary>
		/// Adds the eleven column values in table order. null and the MinValue markers are written
		/// as database nulls.
		/// </summary>
		protected void SetParameters( OleDbCommand cmd, LicensesData data )
		{
			cmd.Parameters.Add( "lic_group_id", OleDbType.Integer, 4, "lic_group_id" );
			cmd.Parameters.Add( "description", OleDbType.VarWChar, 64, "description" );
			cmd.Parameters.Add( "lic_type", OleDbType.VarWChar, 10, "lic_type" );
			cmd.Parameters.Add( "lic_key", OleDbType.VarWChar, 512, "lic_key" );
			cmd.Parameters.Add( "enabled", OleDbType.Boolean, 1, "enabled" );
			cmd.Parameters.Add( "expiry_date", OleDbType.Date, 8, "expiry_date" );
			cmd.Parameters.Add( "days_valid", OleDbType.SmallInt, 2, "days_valid" );
			cmd.Parameters.Add( "total_qty", OleDbType.Integer, 4, "total_qty" );
			cmd.Parameters.Add( "avail_qty", OleDbType.Integer, 4, "avail_qty" );
			cmd.Parameters.Add( "min_time", OleDbType.SmallInt, 2, "min_time" );
			cmd.Parameters.Add( "max_time", OleDbType.Integer, 4, "max_time" );

			cmd.Parameters["lic_group_id"].Value = data.lic_group_id;
			cmd.Parameters["description"].Value = data.description;
			cmd.Parameters["lic_type"].Value = data.lic_type;
			if ( data.lic_key == null )
				cmd.Parameters["lic_key"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_key"].Value = data.lic_key;
			cmd.Parameters["enabled"].Value = data.enabled;
			if ( data.expiry_date == DateTime.MinValue )
				cmd.Parameters["expiry_date"].Value = DBNull.Value;
			else
				cmd.Parameters["expiry_date"].Value = data.expiry_date;
			if ( data.days_valid == short.MinValue )
				cmd.Parameters["days_valid"].Value = DBNull.Value;
			else
				cmd.Parameters["days_valid"].Value = data.days_valid;
			if ( data.total_qty == int.MinValue )
				cmd.Parameters["total_qty"].Value = DBNull.Value;
			else
				cmd.Parameters["total_qty"].Value = data.total_qty;
			if ( data.avail_qty == int.MinValue )
				cmd.Parameters["avail_qty"].Value = DBNull.Value;
			else
				cmd.Parameters["avail_qty"].Value = data.avail_qty;
			if ( data.min_time == short.MinValue )
				cmd.Parameters["min_time"].Value = DBNull.Value;
			else
				cmd.Parameters["min_time"].Value = data.min_time;
			if ( data.max_time == int.MinValue )
				cmd.Parameters["max_time"].Value = DBNull.Value;
			else
				cmd.Parameters["max_time"].Value = data.max_time;
		}
		public LicensesData[] GetList()
		{
			return Select( "SELECT Licenses.lic_id, Licenses.lic_group_id, Licenses.description, Licenses.lic_type, Licenses.lic_key, Licenses.enabled, Licenses.expiry_date, Licenses.days_valid, Licenses.total_qty, Licenses.avail_qty, Licenses.min_time, Licenses.max_time FROM Licenses", int.MinValue );
		}
		public LicensesData[] GetListBy__lic_group_id( int lic_group_id )
		{
			// For a missing id (int.MinValue) the query uses "is NULL" and adds no parameter.
			if ( lic_group_id == int.MinValue )
				return Select( "SELECT Licenses.lic_id, Licenses.lic_group_id, Licenses.description, Licenses.lic_type, Licenses.lic_key, Licenses.enabled, Licenses.expiry_date, Licenses.days_valid, Licenses.total_qty, Licenses.avail_qty, Licenses.min_time, Licenses.max_time FROM Licenses WHERE (Licenses.lic_group_id is NULL)", int.MinValue );
			return Select( "SELECT Licenses.lic_id, Licenses.lic_group_id, Licenses.description, Licenses.lic_type, Licenses.lic_key, Licenses.enabled, Licenses.expiry_date, Licenses.days_valid, Licenses.total_qty, Licenses.avail_qty, Licenses.min_time, Licenses.max_time FROM Licenses WHERE (Licenses.lic_group_id = ?)", lic_group_id );
		}
		/// <summary>
		/// Runs a select with at most one id placeholder (none when id is int.MinValue) and maps
		/// every row.
		/// </summary>
		protected LicensesData[] Select( string commandText, int id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = commandText;
			if ( id != int.MinValue )
			{
				cmd.Parameters.Add( "id", OleDbType.Integer, 4, "id" );
				cmd.Parameters["id"].Value = id;
			}

			OleDbDataReader reader = cmd.ExecuteReader();

			System.Collections.ArrayList resList = new System.Collections.ArrayList();
			while ( reader.Read() )
				resList.Add( GetDataItem(reader) );

			LicensesData[] retVal = new LicensesData[resList.Count];
			for( int i=0; i<resList.Count; i++ )
				retVal[i] = (LicensesData)resList[i];

			reader.Close();
			return retVal;
		}
		/// <summary>
		/// Indexes 0–11 follow the select order. A database null maps back to null or the
		/// MinValue marker that Add and Update turn into a null.
		/// </summary>
		protected LicensesData GetDataItem(OleDbDataReader reader)
		{
			LicensesData data = new LicensesData();
			data.lic_id = (int)reader.GetValue(0);
			data.lic_group_id = (int)reader.GetValue(1);
			data.description = (string)reader.GetValue(2);
			data.lic_type = (string)reader.GetValue(3);
			if ( reader.IsDBNull( 4 ) )
				data.lic_key = null;
			else
				data.lic_key = (string)reader.GetValue(4);
			data.enabled = (bool)reader.GetValue(5);
			if ( reader.IsDBNull( 6 ) )
				data.expiry_date = DateTime.MinValue;
			else
				data.expiry_date = (DateTime)reader.GetValue(6);
			if ( reader.IsDBNull( 7 ) )
				data.days_valid = short.MinValue;
			else
				data.days_valid = (short)reader.GetValue(7);
			if ( reader.IsDBNull( 8 ) )
				data.total_qty = int.MinValue;
			else
				data.total_qty = (int)reader.GetValue(8);
			if ( reader.IsDBNull( 9 ) )
				data.avail_qty = int.MinValue;
			else
				data.avail_qty = (int)reader.GetValue(9);
			if ( reader.IsDBNull( 10 ) )
				data.min_time = short.MinValue;
			else
				data.min_time = (short)reader.GetValue(10);
			if ( reader.IsDBNull( 11 ) )
				data.max_time = int.MinValue;
			else
				data.max_time = (int)reader.GetValue(11);
			return data;
		}
		public LicensesData Get( int lic_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "SELECT lic_id, lic_group_id, description, lic_type, lic_key, enabled, expiry_date, days_valid, total_qty, avail_qty, min_time, max_time FROM Licenses WHERE (lic_id=?)";

			cmd.Parameters.Add( "lic_id", OleDbType.Integer, 4, "lic_id" );
			if (lic_id == int.MinValue)
				cmd.Parameters["lic_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_id"].Value = lic_id;

			OleDbDataReader reader = cmd.ExecuteReader();

			LicensesData data;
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
		/// <summary>
		/// The license's user keys go with it (the key rows cascade).
		/// </summary>
		public void Delete( int lic_id )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;

			cmd.CommandText = "DELETE FROM Licenses WHERE (lic_id=?)";

			cmd.Parameters.Add( "lic_id", OleDbType.Integer, 4, "lic_id" );
			if (lic_id == int.MinValue)
				cmd.Parameters["lic_id"].Value = DBNull.Value;
			else
				cmd.Parameters["lic_id"].Value = lic_id;

			cmd.ExecuteNonQuery();
		}

	}
}
