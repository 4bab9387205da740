/*
 * Runs report stored procedures and one direct query against the management database and maps each
 * returned row into a business report object. Each public Get…Data method builds an OleDbCommand
 * on the connection and transaction fields, executes a reader, walks the result sets in a fixed
 * order, and hands each row to a protected reader method that picks columns by position. Rows of a
 * result set are gathered in one ArrayList that is cleared before the next set. Results come back
 * as typed arrays or a single summary object.
 */
using System.Collections;
using System.Text;
using System.Data.OleDb;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Reads report data from the management database through OLE DB. Each method builds its own
	/// command on the shared connection and enlists it in the transaction when one was supplied.
	/// Readers other than the application utilization one are left open, so each result must be
	/// consumed before the next call on the same connection.
	/// </summary>
	public class ReportDataAccess
	{
		/// <summary>
		/// Every command in this class runs on this connection; it is never opened or closed here,
		/// so the caller owns its lifetime.
		/// </summary>
		protected OleDbConnection m_mgmtDataConnection;
		/// <summary>
		/// Null when built from a bare connection; each command copies it, so commands then run
		/// with no transaction.
		/// </summary>
		protected OleDbTransaction m_mgmtTransaction;
		
		public ReportDataAccess( OleDbConnection conn )
		{
			m_mgmtDataConnection = conn;
		}
		
		/// <summary>
		/// Takes the connection from the transaction so command and transaction always share one
		/// connection, as OLE DB requires for an enlisted command.
		/// </summary>
		public ReportDataAccess( OleDbTransaction trans )
			: this( trans.Connection )
		{
			m_mgmtTransaction = trans;
		}
		

		#region ApplicationUtilization


		/// <summary>
		/// Calls the application usage procedure for one application and splits its output. The
		/// first result set becomes daily session rows and the second, if present, usage detail
		/// rows. Both outs start null and stay null when their set is missing or empty; they never
		/// become empty arrays.
		/// </summary>
		public void GetApplicationUtilizationData( 
			int appID, 
			System.DateTime startTime, 
			System.DateTime endTime,
			out RptAppDailySessions[] dailySessions,
			out RptAppUsageDetails[] usageDetails)
		{
			dailySessions = null;
			usageDetails = null;

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "{CALL sp_SFTrpt_applicationusage(?,?,?)}";
			// OLE DB binds the ? markers by position, so these Add calls must stay in the
			// procedure's argument order; the names only serve the value lookups below.
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8, "p_start_date");
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8, "p_end_date");
			cmd.Parameters.Add("p_app_id", OleDbType.Integer, 4, "app_id");
			cmd.Parameters["p_start_date"].Value = startTime;
			cmd.Parameters["p_end_date"].Value = endTime;
			cmd.Parameters["p_app_id"].Value = appID;

			// The using block disposes the reader on every exit, including the early return when
			// no second result set exists.
			using( OleDbDataReader reader = cmd.ExecuteReader() )
			{

			// read dailySessions
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptAppDailySessions item = GetRptAppDailySessionsItem( reader );
				results.Add( item );
			}
			// An empty first set leaves dailySessions null; ToArray with the element type yields a
			// typed array, which the as cast only restates.
			if( results.Count > 0 )
			{
				dailySessions = results.ToArray( typeof(RptAppDailySessions) ) as RptAppDailySessions[];
			}
			// The same list is reused for the next result set, so it must be emptied here or daily
			// rows would end up in the usage array.
			results.Clear();

			// move to usageDetails
			if( !reader.NextResult() )
				return;

			while( reader.Read() )
			{
				RptAppUsageDetails item = GetRptAppUsageDetailsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				usageDetails = results.ToArray( typeof(RptAppUsageDetails) ) as RptAppUsageDetails[];
			}
			}
		}
		#endregion


		#region LicenseCompliance

		/// <param name="licenseUsage">will be null if no data available</param>
		/// <param name="namedUserCompliance">will be null if no data available</param>
		public void GetLicenseComplianceData( 
			System.DateTime startTime, 
			System.DateTime endTime,
			out RptLicenseUsage[] licenseUsage,
			out RptNamedUserCompliancy[] namedUserCompliance)
		{
			licenseUsage = null;
			namedUserCompliance = null;

			return;
		}

		#endregion


		#region SoftwareAudit

		/// <summary>
		/// Reuses the application usage procedure with a fourth argument and a null application ID,
		/// and reads only the first result set as usage detail rows.
		/// </summary>
		public RptAppUsageDetails[] GetSoftwareAuditData( System.DateTime startTime, System.DateTime endTime )
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "{CALL sp_SFTrpt_applicationusage(?,?,?,?)}";
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8, "p_start_date");
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8, "p_end_date");
			cmd.Parameters.Add("p_app_id", OleDbType.Integer, 4, "app_id");
			cmd.Parameters.Add("p_result_sets", OleDbType.SmallInt, 2);
			cmd.Parameters["p_start_date"].Value = startTime;
			cmd.Parameters["p_end_date"].Value = endTime;
			cmd.Parameters["p_app_id"].Value = System.DBNull.Value;
			cmd.Parameters["p_result_sets"].Value = 2;
			
			OleDbDataReader reader = cmd.ExecuteReader();

			// read usageDetails
			RptAppUsageDetails[] usageDetails = null;
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptAppUsageDetails item = GetRptAppUsageDetailsItem( reader );
				results.Add( item );
			}
			// Returns null rather than an empty array when no rows came back.
			if( results.Count > 0 )
			{
				usageDetails = results.ToArray( typeof(RptAppUsageDetails) ) as RptAppUsageDetails[];
			}
			return usageDetails;
		}
		#endregion


		#region SystemErrors

		/// <summary>
		/// Selects messages with severity 1 to 3 whose time falls between the two dates and maps
		/// each row to a system error; returns null when nothing matches.
		/// </summary>
		public RptSystemError[] GetSystemErrorsData( 
			System.DateTime startTime, 
			System.DateTime endTime,
			int serverGroupID,
			int serverID)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			// GetRptSystemErrorItem reads these columns by position, so this select list and that
			// method must change together.
			cmd.CommandText = "SELECT msg_time, msg_id, "
				+ " msg_text, severity, severity_desc, fn_module, server_hostname FROM MESSAGE_LOG" +
				" WHERE (severity BETWEEN 1 AND 3) AND (msg_time BETWEEN ? AND ?)";
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8);
			// .Date drops the time of day and BETWEEN is inclusive, so an end of 14:30 on some day
			// becomes 00:00 of that day and later messages on that day fall outside the range.
			cmd.Parameters["p_start_date"].Value = startTime.Date;
			cmd.Parameters["p_end_date"].Value = endTime.Date;
			
			OleDbDataReader reader = cmd.ExecuteReader();

			// read systemErrors
			RptSystemError[] systemErrors = null;
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptSystemError item = GetRptSystemErrorItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				systemErrors = results.ToArray( typeof(RptSystemError) ) as RptSystemError[];
			}
			return systemErrors;
		}
		#endregion


		#region SystemUtilization_Session
		
		/// <summary>
		/// Calls the session usage procedure and fills up to four outputs from successive result
		/// sets: daily, day of week, hour of day, then one summary row. Each out starts null. An
		/// empty set leaves only its own out null, while a missing set ends the method and leaves
		/// it and every later out null.
		/// </summary>
		public void GetSystemUtilizationBySessionData( 
			System.DateTime startTime, 
			System.DateTime endTime,
			int serverGroupID,
			int serverID,
			out RptSystemDailySessions[] dailySessions,
			out RptSystemDayOfWeekSessions[] dayOfWeekSessions,
			out RptSystemHourOfDaySessions[] hourOfDaySessions,
			out RptSystemSessionUsageSummary usageSummary)
		{
			dailySessions = null;
			dayOfWeekSessions = null;
			hourOfDaySessions = null;
			usageSummary = null;

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "{CALL sp_SFTrpt_systemusagebysession(?,?,?,?,?,?,?)}";
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_server_id", OleDbType.Integer, 4);
			cmd.Parameters.Add("p_server_group_id", OleDbType.Integer, 4);
			cmd.Parameters.Add("p_by_server_id", OleDbType.Boolean, 1);
			cmd.Parameters.Add("p_by_server_group_id", OleDbType.Boolean, 1);
			cmd.Parameters.Add("p_result_sets", OleDbType.SmallInt, 2);
			cmd.Parameters["p_start_date"].Value = startTime;
			cmd.Parameters["p_end_date"].Value = endTime;
			// A positive ID filters by that server and sets its flag true; zero or a negative ID
			// sends DBNull with the flag false. For example serverID 0 with serverGroupID 7 gives
			// server DBNull/false and group 7/true.
			if( serverID > 0 )
			{
				cmd.Parameters["p_server_id"].Value = serverID;
				cmd.Parameters["p_by_server_id"].Value = true;
			}
			else
			{
				cmd.Parameters["p_server_id"].Value = System.DBNull.Value;
				cmd.Parameters["p_by_server_id"].Value = false;
			}
			if( serverGroupID > 0 )
			{
				cmd.Parameters["p_server_group_id"].Value = serverGroupID;
				cmd.Parameters["p_by_server_group_id"].Value = true;
			}
			else
			{
				cmd.Parameters["p_server_group_id"].Value = System.DBNull.Value;
				cmd.Parameters["p_by_server_group_id"].Value = false;
			}
			
			cmd.Parameters["p_result_sets"].Value = -1;
			
			OleDbDataReader reader = cmd.ExecuteReader();

			// read dailySessions
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptSystemDailySessions item = GetRptSystemDailySessionsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				dailySessions = results.ToArray( typeof(RptSystemDailySessions) ) as RptSystemDailySessions[];
			}
			results.Clear();

			// move to dayOfWeekSessions
			if( !reader.NextResult() )
				return;
			
			while( reader.Read() )
			{
				RptSystemDayOfWeekSessions item = GetRptSystemDayOfWeekSessionsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				dayOfWeekSessions = results.ToArray( typeof(RptSystemDayOfWeekSessions) ) as RptSystemDayOfWeekSessions[];
			}
			results.Clear();

			// move to hourOfDaySessions
			if( !reader.NextResult() )
				return;
			
			while( reader.Read() )
			{
				RptSystemHourOfDaySessions item = GetRptSystemHourOfDaySessionsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				hourOfDaySessions = results.ToArray( typeof(RptSystemHourOfDaySessions) ) as RptSystemHourOfDaySessions[];
			}

			// move to usageSummary
			if( !reader.NextResult() )
				return;

			// This second advance passes over one result set without reading it, so the summary
			// comes from the set after it.
			if( !reader.NextResult() )
				return;
			
			// Only the first row of the summary set is used; any further rows are ignored.
			if( reader.Read() )
			{
				usageSummary = GetRptSystemSessionUsageSummaryItem( reader );
			}
		}
		#endregion


		#region SystemUtilization_User

		/// <summary>
		/// Same flow as the session variant, using the user procedure and user row types; here the
		/// summary is read from the set directly after hour of day, with none skipped.
		/// </summary>
		public void GetSystemUtilizationByUserData( 
			System.DateTime startTime, 
			System.DateTime endTime,
			int serverGroupID,
			int serverID,
			out RptSystemDailyUsers[] dailyUsers,
			out RptSystemDayOfWeekUsers[] dayOfWeekUsers,
			out RptSystemHourOfDayUsers[] hourOfDayUsers,
			out RptSystemUserUsageSummary usageSummary)
		{
			dailyUsers = null;
			dayOfWeekUsers = null;
			hourOfDayUsers = null;
			usageSummary = null;

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "{CALL sp_SFTrpt_systemusagebyuser(?,?,?,?,?,?,?)}";
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_server_id", OleDbType.Integer, 4);
			cmd.Parameters.Add("p_server_group_id", OleDbType.Integer, 4);
			cmd.Parameters.Add("p_by_server_id", OleDbType.Boolean, 1);
			cmd.Parameters.Add("p_by_server_group_id", OleDbType.Boolean, 1);
			cmd.Parameters.Add("p_result_sets", OleDbType.SmallInt, 2);
			cmd.Parameters["p_start_date"].Value = startTime;
			cmd.Parameters["p_end_date"].Value = endTime;
			if( serverID > 0 )
			{
				cmd.Parameters["p_server_id"].Value = serverID;
				cmd.Parameters["p_by_server_id"].Value = true;
			}
			else
			{
				cmd.Parameters["p_server_id"].Value = System.DBNull.Value;
				cmd.Parameters["p_by_server_id"].Value = false;
			}
			if( serverGroupID > 0 )
			{
				cmd.Parameters["p_server_group_id"].Value = serverGroupID;
				cmd.Parameters["p_by_server_group_id"].Value = true;
			}
			else
			{
				cmd.Parameters["p_server_group_id"].Value = System.DBNull.Value;
				cmd.Parameters["p_by_server_group_id"].Value = false;
			}
			cmd.Parameters["p_result_sets"].Value = 23;

			OleDbDataReader reader = cmd.ExecuteReader();

			// read dailyUsers
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptSystemDailyUsers item = GetRptSystemDailyUsersItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				dailyUsers = results.ToArray( typeof(RptSystemDailyUsers) ) as RptSystemDailyUsers[];
			}
			results.Clear();

			// move to dayOfWeekUsers
			if( !reader.NextResult() )
				return;
			
			while( reader.Read() )
			{
				RptSystemDayOfWeekUsers item = GetRptSystemDayOfWeekUsersItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				dayOfWeekUsers = results.ToArray( typeof(RptSystemDayOfWeekUsers) ) as RptSystemDayOfWeekUsers[];
			}
			results.Clear();

			// move to hourOfDayUsers
			if( !reader.NextResult() )
				return;
			
			while( reader.Read() )
			{
				RptSystemHourOfDayUsers item = GetRptSystemHourOfDayUsersItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				hourOfDayUsers = results.ToArray( typeof(RptSystemHourOfDayUsers) ) as RptSystemHourOfDayUsers[];
			}


			// move to usageSummary
			if( !reader.NextResult() )
				return;
			
			if( reader.Read() )
			{
				usageSummary = GetRptSystemUserUsageSummaryItem( reader );
			}
		}
		#endregion


		#region UserGroupActivity
		/// <summary>
		/// Turns the account into a username list, calls the user/group usage procedure, and reads
		/// daily session rows and then usage detail rows from its two result sets; outs stay null
		/// when a set is missing or empty.
		/// </summary>
		public void GetUserGroupActivityData( 
			AccountObject userOrGroup, 
			System.DateTime startTime, 
			System.DateTime endTime,
			out RptUserGroupDailySessions[] dailySessions,
			out RptUserGroupUsageDetails[] usageDetails)
		{
			dailySessions = null;
			usageDetails = null;


			string usernames = "";
			
			// A group is expanded to its member names joined by commas, so members a, b and c give
			// "a,b,c"; any other account passes its own samName. A null or empty member list
			// leaves the empty string, which is still sent.
			if( userOrGroup is AccountGroup )
			{
				AccountQueries acq = new AccountQueries();
				ArrayList members = acq.GetGroupUsers( userOrGroup.domainId, userOrGroup.samName );
				if( (members != null) && (members.Count > 0) )
				{
					StringBuilder sb = new StringBuilder("");
					// foreach casts each element to string, so a non-string member would throw
					// InvalidCastException.
					foreach( string user in members )
					{
						// The comma goes before every name but the first, so there is no leading
						// or trailing separator.
						if( sb.Length > 0 )
							sb.Append(",");
						sb.Append(user);
					}
					usernames = sb.ToString();
				}
			}
			else
			{
				usernames = userOrGroup.samName;
			}

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = m_mgmtDataConnection;
			cmd.Transaction = m_mgmtTransaction;
			cmd.CommandText = "{CALL sp_SFTrpt_usergroupusage(?,?,?,?)}";
			cmd.Parameters.Add("p_start_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_end_date", OleDbType.Date, 8);
			cmd.Parameters.Add("p_usernames", OleDbType.VarWChar);
			cmd.Parameters.Add("p_by_username", OleDbType.Boolean);
			cmd.Parameters["p_start_date"].Value = startTime;
			cmd.Parameters["p_end_date"].Value = endTime;
			cmd.Parameters["p_usernames"].Value = usernames;
			// The flag is set true unconditionally, so the procedure is always asked to filter by
			// the name list.
			cmd.Parameters["p_by_username"].Value = true;

			OleDbDataReader reader = cmd.ExecuteReader();

			// dailySessions
			ArrayList results = new ArrayList();
			while( reader.Read() )
			{
				RptUserGroupDailySessions item = GetRptUserGroupDailySessionsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				dailySessions = results.ToArray( typeof(RptUserGroupDailySessions) ) as RptUserGroupDailySessions[];
			}

			// move to usageDetails
			if( !reader.NextResult() )
				return;

			// Clearing after the NextResult check has the same effect as clearing before it, since
			// the list is only reused on this path.
			results.Clear();
			while( reader.Read() )
			{
				RptUserGroupUsageDetails item = GetRptUserGroupUsageDetailsItem( reader );
				results.Add( item );
			}
			if( results.Count > 0 )
			{
				usageDetails = results.ToArray( typeof(RptUserGroupUsageDetails) ) as RptUserGroupUsageDetails[];
			}
		}
		#endregion


		#region UserGroupConfiguration

		public void GetUserGroupConfigurationData( 
			AccountObject userOrGroup,
			out ManagedAppSummary[] applications,
			out RptFileAssociation[] fileAssociations,
			out RptApplicationShortcut[] shortcuts)
		{
			applications = null;
			fileAssociations = null;
			shortcuts = null;
		}
		#endregion


		#region Read Methods
		/// <summary>
		/// Maps one row by position: application ID, date, total sessions, concurrent sessions.
		/// Direct casts mean a DBNull or a column of another type throws InvalidCastException, so
		/// these columns must be non-null.
		/// </summary>
		protected RptAppDailySessions GetRptAppDailySessionsItem( OleDbDataReader reader )
		{
			RptAppDailySessions item = new RptAppDailySessions();

			item.appId = (int)reader.GetValue(0);
			item.date = (System.DateTime)reader.GetValue(1);
			item.totalDailySessions = (int)reader.GetValue(2);
			item.concurrentSessions = (int)reader.GetValue(3);

			return item;
		}

		protected RptSystemDailySessions GetRptSystemDailySessionsItem( OleDbDataReader reader )
		{
			RptSystemDailySessions item = new RptSystemDailySessions();

			// Server and group columns go through readID, so a null becomes int.MinValue instead
			// of throwing.
			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.date = (System.DateTime)reader.GetValue(2);
			item.totalDailySessions = (int)reader.GetValue(3);
			item.concurrentSessions = (int)reader.GetValue(4);

			return item;
		}
	
		protected RptUserGroupDailySessions GetRptUserGroupDailySessionsItem( OleDbDataReader reader )
		{
			RptUserGroupDailySessions item = new RptUserGroupDailySessions();

			// A null user name comes back as null through readString; the date and counts are cast
			// directly and must be present.
			item.userName = readString(reader,0);
			item.date = (System.DateTime)reader.GetValue(1);
			item.totalDailySessions = (int)reader.GetValue(2);
			item.concurrentSessions = (int)reader.GetValue(3);
			
			return item;
		}

		protected RptSystemDailyUsers GetRptSystemDailyUsersItem( OleDbDataReader reader )
		{
			RptSystemDailyUsers item = new RptSystemDailyUsers();

			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.date = (System.DateTime)reader.GetValue(2);
			item.totalDailyUsers = (int)reader.GetValue(3);
			item.concurrentUsers = (int)reader.GetValue(4);
			
			return item;
		}

		/// <summary>
		/// Positions 0 to 6 follow the procedure's usage detail columns; all seven are cast
		/// directly, so a null username throws just as a null count would.
		/// </summary>
		protected RptAppUsageDetails GetRptAppUsageDetailsItem( OleDbDataReader reader )
		{
			RptAppUsageDetails item = new RptAppUsageDetails();

			item.appId = (int)reader.GetValue(0);
			item.username = (string)reader.GetValue(1);
			item.sessionsStartedBeforePeriod = (int)reader.GetValue(2);
			item.sessionsStartedWithinPeriod = (int)reader.GetValue(3);
			item.sessions = (int)reader.GetValue(4);
			item.totalSessionDuration = (int)reader.GetValue(5);
			item.averageSessionDuration = (int)reader.GetValue(6);
			
			return item;
		}

		/// <summary>
		/// Unlike the application detail row, the user and package columns tolerate nulls through
		/// readString and readID; the counts do not.
		/// </summary>
		protected RptUserGroupUsageDetails GetRptUserGroupUsageDetailsItem( OleDbDataReader reader )
		{
			RptUserGroupUsageDetails item = new RptUserGroupUsageDetails();

			item.userName = readString(reader,0);
			item.packageId = readID(reader,1);
			item.packageName = readString(reader,2);
			item.sessionsStartedBeforePeriod = (int)reader.GetValue(3);
			item.sessionsStartedWithinPeriod = (int)reader.GetValue(4);
			item.sessions = (int)reader.GetValue(5);
			item.totalSessionDuration = (int)reader.GetValue(6);
			item.averageSessionDuration = (int)reader.GetValue(7);
			
			return item;
		}

		/// <summary>
		/// Maps DBNull to null, so callers see a missing value as null rather than as DBNull.Value.
		/// </summary>
		private string readString( OleDbDataReader reader, int i)
		{
			return reader.IsDBNull(i) ? null : (string)reader.GetValue(i);
		}

		/// <summary>
		/// int.MinValue marks a missing ID because an int field cannot hold null; a null column
		/// yields -2147483648, outside the positive IDs the query methods send as filters.
		/// </summary>
		private int readID( OleDbDataReader reader, int i)
		{
			return reader.IsDBNull(i) ? int.MinValue : (int)reader.GetValue(i);			
		}
		
		protected RptLicenseUsage GetRptLicenseUsageItem( OleDbDataReader reader )
		{
			RptLicenseUsage item = new RptLicenseUsage();

			return item;
		}

		protected RptNamedUserCompliancy GetRptNamedUserCompliancyItem( OleDbDataReader reader )
		{
			RptNamedUserCompliancy item = new RptNamedUserCompliancy();
			return item;
		}
	
		/// <summary>
		/// Reads the seven columns in the order of the GetSystemErrorsData select. The severity
		/// column must arrive as a byte, since unboxing with (byte) fails for any other boxed type.
		/// </summary>
		protected RptSystemError GetRptSystemErrorItem( OleDbDataReader reader )
		{
			RptSystemError item = new RptSystemError();

			item.messageTime = (System.DateTime)reader.GetValue(0);
			item.messageId = (int)reader.GetValue(1);
			item.messageText = (string)reader.GetValue(2);
			item.severityId = (byte)reader.GetValue(3);
			item.severityDesc = (string)reader.GetValue(4);
			item.dalladexModule = (string)reader.GetValue(5);
			item.serverHostname = (string)reader.GetValue(6);
			// Derived by dropping the time, so a message at 14:30:05 gets 00:00:00 of the same
			// day.
			item.messageDate = item.messageTime.Date;

			return item;
		}
	
		protected RptSystemDayOfWeekSessions GetRptSystemDayOfWeekSessionsItem( OleDbDataReader reader )
		{
			RptSystemDayOfWeekSessions item = new RptSystemDayOfWeekSessions();

			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			// The day-of-week column is unboxed as a byte; its numbering comes from the procedure.
			item.dayOfWeek = (byte)reader.GetValue(2);
			item.averageDailySessions = (int)reader.GetValue(3);
			
			return item;
		}
		
		protected RptSystemDayOfWeekUsers GetRptSystemDayOfWeekUsersItem( OleDbDataReader reader )
		{
			RptSystemDayOfWeekUsers item = new RptSystemDayOfWeekUsers();

			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			// A boxed byte cannot be unboxed straight to int, so it is unboxed as byte first and
			// then widened.
			item.dayOfWeek = (int)(byte) reader.GetValue(2);
			item.averageDailyUsers = (int)reader.GetValue(3);
			
			return item;
		}
		
		protected RptSystemHourOfDaySessions GetRptSystemHourOfDaySessionsItem( OleDbDataReader reader )
		{
			RptSystemHourOfDaySessions item = new RptSystemHourOfDaySessions();
			
			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.hourOfDay = (byte)reader.GetValue(2);
			item.averageDailySessions = (int)reader.GetValue(3);
			
			return item;
		}

		protected RptSystemHourOfDayUsers GetRptSystemHourOfDayUsersItem( OleDbDataReader reader )
		{
			RptSystemHourOfDayUsers item = new RptSystemHourOfDayUsers();
			
			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.hourOfDay = (byte)reader.GetValue(2);
			item.averageDailyUsers = (int)reader.GetValue(3);
			
			return item;
		}
	
		/// <summary>
		/// Reads the single summary row: the server and group keys may be null, the six counts and
		/// durations may not.
		/// </summary>
		protected RptSystemSessionUsageSummary GetRptSystemSessionUsageSummaryItem( OleDbDataReader reader )
		{
			RptSystemSessionUsageSummary item = new RptSystemSessionUsageSummary();
			
			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.distinctUsers = (int)reader.GetValue(2);
			item.sessionsStartedBeforePeriod = (int)reader.GetValue(3);
			item.sessionsStartedWithinPeriod = (int)reader.GetValue(4);
			item.sessions = (int)reader.GetValue(5);
			item.totalSessionDuration = (int)reader.GetValue(6);
			item.averageSessionDuration = (int)reader.GetValue(7);

			return item;
		}

		/// <summary>
		/// After the two keys the user summary columns are distinct users, peak concurrent users,
		/// users active before the period, users activated within it, and total users.
		/// </summary>
		protected RptSystemUserUsageSummary GetRptSystemUserUsageSummaryItem( OleDbDataReader reader )
		{
			RptSystemUserUsageSummary item = new RptSystemUserUsageSummary();
			
			item.serverId = readID(reader,0);
			item.serverGroupId = readID(reader,1);
			item.distinctUsers = (int)reader.GetValue(2);
			item.peakConcurrentUsers = (int)reader.GetValue(3);
			item.usersActiveBeforePeriod = (int)reader.GetValue(4);
			item.usersActivatedWithinPeriod = (int)reader.GetValue(5);
			item.users = (int)reader.GetValue(6);
			
			return item;
		}

		protected RptFileAssociation GetRptFileAssociationItem( OleDbDataReader reader )
		{
			RptFileAssociation item = new RptFileAssociation();
			return item;
		}

		protected RptApplicationShortcut GetRptApplicationShortcutItem( OleDbDataReader reader )
		{
			RptApplicationShortcut item = new RptApplicationShortcut();
			return item;
		}
		
		#endregion


	}
}
