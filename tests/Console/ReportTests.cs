/*
 * Checks the numbers each report query returns over a small, known set of usage rows. Insert picks
 * a random tag, day and shared id and writes four sessions; each test reads one report through the
 * session and compares it with values worked out by hand from those sessions. Rows are written and
 * removed with plain OLE DB commands on a connection from TransactionManager. Every test calls
 * Remove in finally, so its rows go even when an assertion fails.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management.DataAccess;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // Each report kind as its node's LoadReportData asks for it: ManagementSession's Get...Data
    // against the hosted server, over usage rows inserted for the test (a two-day period on a day
    // of the 1990s no other test uses, users, server, group and application of its own), removed
    // again at the end. Sessions: u1 from the evening before until 01:00 and 09:00-10:00, u2
    // 09:30-11:00 on the first day and 14:00-14:30 on the second.
    public class ReportTests
    {
        /// <summary>
        /// These fields are shared by Insert, Remove and the assertions, and each Insert sets them
        /// afresh, so a test must call Insert before reading them.
        /// </summary>
        static string tag;
        static DateTime day;
        static int serverId, groupId, appId;

        static string U1 { get { return "u1-" + tag; } }
        static string U2 { get { return "u2-" + tag; } }

        static void Insert()
        {
            // Seeding from a new GUID's hash gives a different day and id per run. The day is up
            // to 3649 days after the fixed base date, and the one random number in the
            // 1000000-1999999 range serves as server, group and application id.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            tag = Guid.NewGuid().ToString("N").Substring(0, 12);
            day = new DateTime(1990, 1, 1).AddDays(random.Next(3650));
            serverId = random.Next(1000000, 2000000);
            groupId = serverId;
            appId = serverId;
            AddSession(U1, day.AddHours(-1), day.AddHours(1));
            AddSession(U1, day.AddHours(9), day.AddHours(10));
            AddSession(U2, day.AddHours(9.5), day.AddHours(11));
            AddSession(U2, day.AddHours(38), day.AddHours(38.5));
        }

        static void Execute(string sql, params object[] values)
        {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try
            {
                OleDbCommand cmd = new OleDbCommand { Connection = conn, CommandText = sql };
                // OLE DB binds "?" placeholders by position, so the values must follow the column
                // order of the SQL and the "p" names are only labels. Each value's runtime type
                // picks the OLE DB type: int as Integer, DateTime as Date, byte as
                // UnsignedTinyInt, anything else as a wide string.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add("p" + i, values[i] is int ? OleDbType.Integer : values[i] is DateTime ? OleDbType.Date
                        : values[i] is byte ? OleDbType.UnsignedTinyInt : OleDbType.VarWChar).Value = values[i];
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

        static void AddSession(string user, DateTime start, DateTime end)
        {
            Execute("INSERT INTO Usage_Sessions(server_id,server_group_id,app_id,username,start_time,end_time) VALUES (?,?,?,?,?,?)",
                serverId, groupId, appId, user, start, end);
        }

        static void Remove()
        {
            // The pattern '%' followed by the tag matches both the "u1-" and "u2-" users, since
            // each ends with the tag. The error-log row one test writes is matched by its text,
            // which is the tag.
            Execute("DELETE FROM Usage_Sessions WHERE username LIKE ?", "%" + tag);
            Execute("DELETE FROM MESSAGE_LOG WHERE msg_text = ?", tag);
        }

        [Fact]
        public void ApplicationUtilization_DailySessionsAndUsagePerUser()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    RptAppDailySessions[] daily;
                    RptAppUsageDetails[] details;
                    Mmc.Session.GetApplicationUtilizationData(appId, day, day.AddDays(2), out daily, out details);

                    Assert.Equal(new[] { day, day.AddDays(1) }, daily.Select(d => d.date));
                    // Daily rows count sessions started on each day: 09:00 and 09:30 on the first
                    // day, 14:00 on the second; the session from the evening before is not among
                    // the first day's 2. The 09:00 and 09:30 sessions overlap from 09:30 to 10:00,
                    // giving concurrency 2.
                    Assert.Equal(new[] { 2, 1 }, daily.Select(d => d.totalDailySessions));
                    Assert.Equal(new[] { 2, 1 }, daily.Select(d => d.concurrentSessions));
                    RptAppUsageDetails u1 = details.Single(d => d.username == U1);
                    Assert.Equal(1, u1.sessionsStartedBeforePeriod);
                    Assert.Equal(1, u1.sessionsStartedWithinPeriod);
                    // Only the part inside the period counts. The session from 23:00 the evening
                    // before to 01:00 adds 3600, not 7200; with 3600 for 09:00-10:00 that makes
                    // 7200 in all and 3600 on average over the two sessions.
                    Assert.Equal(7200, u1.totalSessionDuration);
                    Assert.Equal(3600, u1.averageSessionDuration);
                }
                finally { Remove(); }
            });
        }

        [Fact]
        public void SoftwareAudit_UsageOfEveryApplication()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    RptAppUsageDetails u2 = Mmc.Session.GetSoftwareAuditData(day, day.AddDays(2)).Single(d => d.username == U2);
                    Assert.Equal(appId, u2.appId);
                    Assert.Equal(0, u2.sessionsStartedBeforePeriod);
                    Assert.Equal(2, u2.sessions);
                    // u2 has 09:30-11:00 (5400 seconds) and 14:00-14:30 on the next day (1800),
                    // both started inside the period.
                    Assert.Equal(5400 + 1800, u2.totalSessionDuration);
                }
                finally { Remove(); }
            });
        }

        [Fact]
        public void SystemUtilizationBySession_OfOneServer()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    RptSystemDailySessions[] daily;
                    RptSystemDayOfWeekSessions[] dayOfWeek;
                    RptSystemHourOfDaySessions[] hourOfDay;
                    RptSystemSessionUsageSummary summary;
                    // a report on one server: its group id reads as int.MinValue (ReportInfo)
                    Mmc.Session.GetSystemUtilizationBySessionData(day, day.AddDays(2), int.MinValue, serverId,
                        out daily, out dayOfWeek, out hourOfDay, out summary);

                    Assert.Equal(new[] { 2, 1 }, daily.Select(d => d.totalDailySessions));
                    Assert.Equal(2, daily[0].concurrentSessions);
                    // Only hours in which sessions start inside the period are listed: 9 (09:00
                    // and 09:30) and 14.
                    Assert.Equal(new[] { 9, 14 }, hourOfDay.Select(h => h.hourOfDay));
                    Assert.Equal(serverId, summary.serverId);
                    Assert.Equal(2, summary.distinctUsers);
                    Assert.Equal(1, summary.sessionsStartedBeforePeriod);
                    Assert.Equal(4, summary.sessions);
                    // All four sessions are summed, the one started before the period counted from
                    // the period's start: 3600 + 3600 + 5400 + 1800 = 14400 seconds.
                    Assert.Equal(3600 + 3600 + 5400 + 1800, summary.totalSessionDuration);
                }
                finally { Remove(); }
            });
        }

        [Fact]
        public void SystemUtilizationByUser_OfOneServerGroup()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    RptSystemDailyUsers[] daily;
                    RptSystemDayOfWeekUsers[] dayOfWeek;
                    RptSystemHourOfDayUsers[] hourOfDay;
                    RptSystemUserUsageSummary summary;
                    // Here a server group is given and the server id is passed as int.MinValue.
                    // groupId matches the inserted rows because it shares the random number with
                    // serverId.
                    Mmc.Session.GetSystemUtilizationByUserData(day, day.AddDays(2), groupId, int.MinValue,
                        out daily, out dayOfWeek, out hourOfDay, out summary);

                    Assert.Equal(new[] { 2, 1 }, daily.Select(d => d.totalDailyUsers));
                    Assert.Equal(groupId, summary.serverGroupId);
                    Assert.Equal(2, summary.distinctUsers);
                    Assert.Equal(2, summary.peakConcurrentUsers);
                    // u1 is the one user with a session running when the period starts. Both users
                    // start sessions within it, and the peak of 2 comes from the 09:30-10:00
                    // overlap.
                    Assert.Equal(1, summary.usersActiveBeforePeriod);
                    Assert.Equal(2, summary.usersActivatedWithinPeriod);
                }
                finally { Remove(); }
            });
        }

        [Fact]
        public void SystemErrors_LoggedInThePeriod()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    // The row is logged at 08:00 of the first day with the tag as its text, so the
                    // query can pick it by text and Remove deletes it. Severity is passed as a
                    // byte so it binds as an unsigned tiny int.
                    Execute("INSERT INTO MESSAGE_LOG(msg_time,msg_id,msg_text,severity,severity_desc,fn_module,server_hostname) VALUES (?,?,?,?,?,?,?)",
                        day.AddHours(8), 4001, tag, (byte)2, "Warning", "Streaming", "east-1.corp.dalladex.test");

                    RptSystemError error = Mmc.Session.GetSystemErrorsData(day, day.AddDays(2)).Single(e => e.messageText == tag);
                    Assert.Equal(2, error.severityId);
                    Assert.Equal("Streaming", error.dalladexModule);
                    Assert.Equal(day, error.messageDate);
                }
                finally { Remove(); }
            });
        }

        [Fact]
        public void UserGroupActivity_OfTheGroupsMembersOnly()
        {
            ConsoleProcess.Run(() =>
            {
                Insert();
                try
                {
                    // Staff Users (directory stand-in): carol and dave
                    AddSession("carol", day.AddHours(10), day.AddHours(10.5));
                    // carol's two sessions, 10:00-10:30 and 10:15-11:00, overlap from 10:15 to
                    // 10:30, giving concurrency 2 and durations 1800 + 2700. u1 and u2 are not
                    // members of the group, so their sessions stay out of the report.
                    AddSession("carol", day.AddHours(10.25), day.AddHours(11));
                    AccountGroup staff = new AccountGroup();
                    staff.domainId = 1;
                    staff.samName = "Staff Users";

                    RptUserGroupDailySessions[] daily;
                    RptUserGroupUsageDetails[] details;
                    Mmc.Session.GetUserGroupActivityData(staff, day, day.AddDays(2), out daily, out details);

                    RptUserGroupDailySessions carol = Assert.Single(daily);
                    Assert.Equal("carol", carol.userName);
                    Assert.Equal(2, carol.totalDailySessions);
                    Assert.Equal(2, carol.concurrentSessions);
                    Assert.Equal(1800 + 2700, Assert.Single(details).totalSessionDuration);
                }
                finally
                {
                    // carol's rows do not end with the tag, so Remove would miss them; they are
                    // deleted by name and this test's server id.
                    Execute("DELETE FROM Usage_Sessions WHERE username = ? AND server_id = ?", "carol", serverId);
                    Remove();
                }
            });
        }
    }
}
