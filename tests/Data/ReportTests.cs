using System;
using System.Data.OleDb;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	/// <summary>
	/// Period 2 to 3 March 2026 (a Monday and a Tuesday). On server 7, app 1: alice from the
	/// evening before until 01:00 and 09:00-10:00, bob 09:30-11:00; on server 8, app 2: carol.
	/// </summary>
	public class ReportTests : DbTest
	{
		static readonly DateTime Start = new DateTime(2026, 3, 2), End = new DateTime(2026, 3, 3, 23, 59, 59);

		public ReportTests()
		{
			AddSession(7, 1, "alice", new DateTime(2026, 3, 1, 23, 0, 0), new DateTime(2026, 3, 2, 1, 0, 0));
			AddSession(7, 1, "alice", new DateTime(2026, 3, 2, 9, 0, 0), new DateTime(2026, 3, 2, 10, 0, 0));
			AddSession(7, 1, "bob", new DateTime(2026, 3, 2, 9, 30, 0), new DateTime(2026, 3, 2, 11, 0, 0));
			AddSession(8, 2, "carol", new DateTime(2026, 3, 3, 10, 0, 0), new DateTime(2026, 3, 3, 10, 30, 0));
		}

		void AddSession(int serverId, int appId, string user, DateTime start, DateTime end)
		{
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = trans.Connection;
			cmd.Transaction = trans;
			cmd.CommandText = "INSERT INTO Usage_Sessions(server_id,app_id,username,start_time,end_time) VALUES (?,?,?,?,?)";
			cmd.Parameters.Add("server_id", OleDbType.Integer, 4, "server_id").Value = serverId;
			cmd.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id").Value = appId;
			cmd.Parameters.Add("username", OleDbType.VarWChar, 256, "username").Value = user;
			cmd.Parameters.Add("start_time", OleDbType.Date, 8, "start_time").Value = start;
			cmd.Parameters.Add("end_time", OleDbType.Date, 8, "end_time").Value = end;
			cmd.ExecuteNonQuery();
		}

		[Fact]
		public void ApplicationUsage()
		{
			RptAppDailySessions[] daily;
			RptAppUsageDetails[] details;
			new ReportDataAccess(trans).GetApplicationUtilizationData(1, Start, End, out daily, out details);

			RptAppDailySessions day = Assert.Single(daily);
			Assert.Equal(new DateTime(2026, 3, 2), day.date);
			Assert.Equal(2, day.totalDailySessions);
			Assert.Equal(2, day.concurrentSessions);
			Assert.Equal(2, details.Length);
			Assert.Equal("alice", details[0].username);
			Assert.Equal(1, details[0].sessionsStartedBeforePeriod);
			Assert.Equal(7200, details[0].totalSessionDuration);
		}

		[Fact]
		public void SystemUsageBySessionOfOneServer()
		{
			RptSystemDailySessions[] daily;
			RptSystemDayOfWeekSessions[] dayOfWeek;
			RptSystemHourOfDaySessions[] hourOfDay;
			RptSystemSessionUsageSummary summary;
			new ReportDataAccess(trans).GetSystemUtilizationBySessionData(Start, End, 0, 7, out daily, out dayOfWeek, out hourOfDay, out summary);

			Assert.Equal(2, Assert.Single(daily).totalDailySessions);
			Assert.Equal(2, dayOfWeek.Length);
			Assert.Equal(9, Assert.Single(hourOfDay).hourOfDay);
			Assert.Equal(2, summary.distinctUsers);
			Assert.Equal(3, summary.sessions);
			Assert.Equal(3600 + 3600 + 5400, summary.totalSessionDuration);
		}
	}
}
