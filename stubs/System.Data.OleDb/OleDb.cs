// Stand-in for System.Data.OleDb (the OLE DB provider of the .NET Framework; Mono's copy only
// throws "OleDb is not implemented"). It keeps the types and members the project calls and hands
// each command to MySqlConnector, talking to the project's MariaDB:
//   - "?" markers are bound by position (MySqlConnector does this natively);
//   - "{CALL sp(?,...)}" runs "CALL sp(...)": missing trailing arguments are passed as NULL and
//     Output parameters go through user variables and are read back afterwards;
//   - "Delete Table [WHERE ...]" (T-SQL without FROM) becomes "DELETE FROM Table [WHERE ...]";
//   - server errors become OleDbException with one OleDbError each: NativeError 2627 for a
//     duplicate key, 547 for a foreign key, else the MariaDB number; the message is the server's;
//   - reading a value with no current row throws OleDbException with ErrorCode 0x80040E04.
extern alias sysdata;

using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using MySqlConnector;

// The projects reference the framework's System.Data under an alias only, so that these OleDb
// types are the only ones they see. These forwarders keep the namespaces System.Data.Sql and
// System.Data.SqlClient (named in usings) visible; ParameterDirection, the one other System.Data
// type they name, is declared below.
[assembly: TypeForwardedTo(typeof(sysdata::System.Data.Sql.SqlNotificationRequest))]
[assembly: TypeForwardedTo(typeof(sysdata::System.Data.SqlClient.SqlConnection))]

namespace System.Data
{
	public enum ParameterDirection
	{
		Input = 1,
		Output = 2,
	}
}

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Boolean = 11,
		Date = 7,
		Guid = 72,
		Integer = 3,
		SmallInt = 2,
		TinyInt = 16,
		UnsignedTinyInt = 17,
		VarWChar = 202,
		WChar = 130,
	}

	public sealed class OleDbConnection
	{
		internal readonly MySqlConnection m_connection;

		/// <summary>
		/// Takes an OLE DB connection string (as in a .udl file): Provider and any other keyword
		/// MySqlConnector does not know are dropped; user variables are allowed, for the Output
		/// parameters of procedures.
		/// </summary>
		public OleDbConnection( string connectionString )
		{
			sysdata::System.Data.Common.DbConnectionStringBuilder given = new sysdata::System.Data.Common.DbConnectionStringBuilder();
			given.ConnectionString = connectionString;
			MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
			foreach ( string key in given.Keys )
			{
				try { builder[key] = given[key]; }
				catch ( ArgumentException ) { }
			}
			builder.AllowUserVariables = true;
			m_connection = new MySqlConnection( builder.ConnectionString );
		}

		public void Open()
		{
			try { m_connection.Open(); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		public void Close()
		{
			m_connection.Close();
		}

		public OleDbTransaction BeginTransaction()
		{
			try { return new OleDbTransaction( this, m_connection.BeginTransaction( sysdata::System.Data.IsolationLevel.ReadCommitted ) ); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}
	}

	public sealed class OleDbTransaction
	{
		readonly OleDbConnection m_connection;
		internal readonly MySqlTransaction m_transaction;

		internal OleDbTransaction( OleDbConnection connection, MySqlTransaction transaction )
		{
			m_connection = connection;
			m_transaction = transaction;
		}

		public OleDbConnection Connection { get { return m_connection; } }

		public void Commit()
		{
			try { m_transaction.Commit(); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		public void Rollback()
		{
			try { m_transaction.Rollback(); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}
	}

	public sealed class OleDbParameter
	{
		internal OleDbParameter( string name, OleDbType oleDbType )
		{
			ParameterName = name;
			OleDbType = oleDbType;
			Direction = ParameterDirection.Input;
		}

		public string ParameterName { get; set; }
		public OleDbType OleDbType { get; set; }
		public ParameterDirection Direction { get; set; }
		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection : IEnumerable
	{
		readonly ArrayList m_items = new ArrayList();

		public OleDbParameter Add( string name, OleDbType oleDbType )
		{
			OleDbParameter parameter = new OleDbParameter( name, oleDbType );
			m_items.Add( parameter );
			return parameter;
		}

		/// <summary>
		/// The size and source column matter to OLE DB only; MariaDB takes the value as it is.
		/// </summary>
		public OleDbParameter Add( string name, OleDbType oleDbType, int size )
		{
			return Add( name, oleDbType );
		}

		public OleDbParameter Add( string name, OleDbType oleDbType, int size, string sourceColumn )
		{
			return Add( name, oleDbType );
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public void RemoveAt( string name )
		{
			m_items.Remove( this[name] );
		}
		public int Count { get { return m_items.Count; } }

		public OleDbParameter this[int index] { get { return (OleDbParameter)m_items[index]; } }

		public OleDbParameter this[string name]
		{
			get
			{
				foreach ( OleDbParameter parameter in m_items )
					if ( string.Equals( parameter.ParameterName, name, StringComparison.OrdinalIgnoreCase ) )
						return parameter;
				throw new IndexOutOfRangeException( "An OleDbParameter with ParameterName '" + name + "' is not contained by this OleDbParameterCollection." );
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}

	public sealed class OleDbCommand
	{
		static readonly Regex s_call = new Regex( @"^\s*\{\s*CALL\s+(\w+)\s*(?:\((.*)\))?\s*\}\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline );
		static readonly Regex s_deleteWithoutFrom = new Regex( @"^\s*Delete\s+(\w+)(\s+WHERE\s.*?)?\s*$", RegexOptions.IgnoreCase );
		static readonly Hashtable s_procedureArity = Hashtable.Synchronized( new Hashtable() );

		readonly OleDbParameterCollection m_parameters = new OleDbParameterCollection();

		public OleDbConnection Connection { get; set; }
		public OleDbTransaction Transaction { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get { return m_parameters; } }

		public int ExecuteNonQuery()
		{
			try
			{
				MySqlCommand command = CreateCommand();
				int rows = command.ExecuteNonQuery();
				ReadOutputParameters();
				return rows;
			}
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		public OleDbDataReader ExecuteReader()
		{
			try { return new OleDbDataReader( CreateCommand().ExecuteReader() ); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		MySqlCommand NewCommand( string text )
		{
			MySqlCommand command = new MySqlCommand( text, Connection.m_connection );
			if ( Transaction != null )
				command.Transaction = Transaction.m_transaction;
			return command;
		}

		/// <summary>
		/// Translates the command text and binds the parameters by position. In a procedure call
		/// each Output parameter's marker becomes the user variable @__oN (N = its position).
		/// </summary>
		MySqlCommand CreateCommand()
		{
			string text = CommandText;
			Match call = s_call.Match( text );
			if ( call.Success )
			{
				string procedure = call.Groups[1].Value;
				string[] args = call.Groups[2].Value.Trim().Length == 0 ? new string[0] : call.Groups[2].Value.Split( ',' );
				int arity = GetProcedureArity( procedure );
				int marker = 0;
				string[] callArgs = new string[Math.Max( arity, args.Length )];
				for ( int i = 0; i < callArgs.Length; i++ )
				{
					if ( i >= args.Length )
						callArgs[i] = "NULL";
					else if ( args[i].Trim() == "?" && marker < m_parameters.Count && IsOutput( m_parameters[marker++] ) )
						callArgs[i] = "@__o" + marker;
					else
						callArgs[i] = args[i].Trim();
				}
				text = "CALL " + procedure + "(" + string.Join( ",", callArgs ) + ")";
			}
			else
				text = s_deleteWithoutFrom.Replace( text, "DELETE FROM $1$2" );

			MySqlCommand command = NewCommand( text );
			foreach ( OleDbParameter parameter in m_parameters )
			{
				if ( call.Success && IsOutput( parameter ) )
					continue;
				MySqlParameter bound = new MySqlParameter();
				bound.Value = parameter.Value == null ? DBNull.Value : parameter.Value;
				command.Parameters.Add( bound );
			}
			return command;
		}

		static bool IsOutput( OleDbParameter parameter )
		{
			return parameter.Direction != ParameterDirection.Input;
		}

		/// <summary>
		/// MariaDB has no parameter defaults, so a call with fewer arguments is padded to the
		/// procedure's parameter count, read once from information_schema.
		/// </summary>
		int GetProcedureArity( string procedure )
		{
			string key = Connection.m_connection.ConnectionString + "|" + procedure.ToLowerInvariant();
			object arity = s_procedureArity[key];
			if ( arity == null )
			{
				MySqlCommand command = NewCommand( "SELECT COUNT(*) FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = ? AND ROUTINE_TYPE = 'PROCEDURE'" );
				command.Parameters.Add( new MySqlParameter { Value = procedure } );
				arity = Convert.ToInt32( command.ExecuteScalar() );
				s_procedureArity[key] = arity;
			}
			return (int)arity;
		}

		/// <summary>
		/// Copies the user variables of a procedure's Output parameters into their Value, in the
		/// CLR type of their OleDbType.
		/// </summary>
		void ReadOutputParameters()
		{
			if ( !s_call.IsMatch( CommandText ) )
				return;
			for ( int i = 0; i < m_parameters.Count; i++ )
			{
				OleDbParameter parameter = m_parameters[i];
				if ( !IsOutput( parameter ) )
					continue;
				object value = NewCommand( "SELECT @__o" + ( i + 1 ) ).ExecuteScalar();
				parameter.Value = value == null || value is DBNull ? DBNull.Value : Convert.ChangeType( value, ClrType( parameter.OleDbType ) );
			}
		}

		static Type ClrType( OleDbType type )
		{
			switch ( type )
			{
				case OleDbType.Boolean: return typeof(bool);
				case OleDbType.Date: return typeof(DateTime);
				case OleDbType.Guid: return typeof(Guid);
				case OleDbType.Integer: return typeof(int);
				case OleDbType.SmallInt: return typeof(short);
				case OleDbType.TinyInt:
				case OleDbType.UnsignedTinyInt: return typeof(byte);
				default: return typeof(string);
			}
		}
	}

	public sealed class OleDbDataReader : IDisposable
	{
		readonly MySqlDataReader m_reader;
		bool m_onRow;

		internal OleDbDataReader( MySqlDataReader reader )
		{
			m_reader = reader;
		}

		public bool Read()
		{
			try { return m_onRow = m_reader.Read(); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		public bool NextResult()
		{
			m_onRow = false;
			try { return m_reader.NextResult(); }
			catch ( MySqlException e ) { throw new OleDbException( e ); }
		}

		public object GetValue( int ordinal )
		{
			CheckRow();
			return m_reader.GetValue( ordinal );
		}

		public bool IsDBNull( int ordinal )
		{
			CheckRow();
			return m_reader.IsDBNull( ordinal );
		}

		public void Close()
		{
			m_reader.Close();
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// As OLE DB does, reading with no current row fails with DB_E_BADROWHANDLE. The callers
		/// leave such a reader open and go on with the connection (OLE DB would open a further
		/// one for them), so it is closed here.
		/// </summary>
		void CheckRow()
		{
			if ( !m_onRow )
			{
				m_reader.Close();
				throw new OleDbException( "No data exists for the row/column.", unchecked((int)0x80040E04), new OleDbError[0] );
			}
		}
	}

	[Serializable]
	public sealed class OleDbError
	{
		readonly string m_message;
		readonly int m_nativeError;

		internal OleDbError( string message, int nativeError )
		{
			m_message = message;
			m_nativeError = nativeError;
		}

		public string Message { get { return m_message; } }
		public int NativeError { get { return m_nativeError; } }
	}

	[Serializable]
	public sealed class OleDbErrorCollection : IEnumerable
	{
		readonly OleDbError[] m_errors;

		internal OleDbErrorCollection( OleDbError[] errors )
		{
			m_errors = errors;
		}

		public IEnumerator GetEnumerator() { return m_errors.GetEnumerator(); }
	}

	[Serializable]
	public sealed class OleDbException : ExternalException
	{
		readonly OleDbErrorCollection m_errors;

		internal OleDbException( string message, int errorCode, OleDbError[] errors ) : base( message, errorCode )
		{
			m_errors = new OleDbErrorCollection( errors );
		}

		/// <summary>
		/// A server error, with the native numbers SQL Server gives for key violations: 2627 for a
		/// duplicate key (MariaDB 1062) and 547 for a foreign key (1451, 1452, 1216, 1217).
		/// </summary>
		internal OleDbException( MySqlException e ) : this( e.Message, unchecked((int)0x80004005), new OleDbError[] { new OleDbError( e.Message, NativeNumber( e.Number ) ) } )
		{
		}

		OleDbException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			m_errors = (OleDbErrorCollection)info.GetValue( "oledbErrors", typeof(OleDbErrorCollection) );
		}

		public override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			info.AddValue( "oledbErrors", m_errors, typeof(OleDbErrorCollection) );
		}

		public OleDbErrorCollection Errors { get { return m_errors; } }

		static int NativeNumber( int number )
		{
			switch ( number )
			{
				case 1062: return 2627;
				case 1451:
				case 1452:
				case 1216:
				case 1217: return 547;
				default: return number;
			}
		}
	}
}
