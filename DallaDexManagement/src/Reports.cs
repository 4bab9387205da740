/*
 * Serves report data. Each method takes a connection from TransactionManager.Instance, builds a
 * ReportDataAccess over it, forwards its arguments and out parameters unchanged, and closes the
 * connection in a finally block. Nothing is filtered, range-checked or reshaped here, so the
 * report contents, and how the time window and server filters apply, are decided entirely by
 * ReportDataAccess. Every failure is rethrown as GetReportDataFailedException with the original
 * exception as its cause, without passing through DatabaseExceptionHandler.
 */
namespace DallaDex.Management {
    using System;
    using System.Data.OleDb;
    using DallaDex.Management.BusinessObjects;
	using DallaDex.Management.DataAccess;

    /// <summary>
    /// As a MarshalByRefObject it is called through a remoting proxy. The several results of one
    /// report come back as out parameters of a single call.
    /// </summary>
    public class Reports: MarshalByRefObject, IReports {
        public Reports() {
        }

        /// <summary>
        /// Fills both the per-day session rows and the usage detail rows for one application in one
        /// call. If the data layer throws, the wrapped exception propagates and the caller gets no
        /// out values.
        /// </summary>
        public void GetApplicationUtilizationData(int appID, DateTime startTime, DateTime endTime,
            out RptAppDailySessions[] dailySessions, out RptAppUsageDetails[] usageDetails) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetApplicationUtilizationData(appID, startTime, endTime, out dailySessions, out usageDetails);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        public void GetLicenseComplianceData(DateTime startTime, DateTime endTime,
            out RptLicenseUsage[] licenseUsage, out RptNamedUserCompliancy[] namedUserCompliance) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetLicenseComplianceData(startTime, endTime, out licenseUsage, out namedUserCompliance);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }
        
        /// <summary>
        /// Unlike the other reports, this one returns its single result array directly instead of
        /// through out parameters. It reuses the RptAppUsageDetails type that the application
        /// utilization report also produces.
        /// </summary>
        public RptAppUsageDetails[] GetSoftwareAuditData(DateTime startTime, DateTime endTime) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                return rptData.GetSoftwareAuditData(startTime, endTime);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        /// <summary>
        /// serverGroupID and serverID are passed through as given; ReportDataAccess decides what a
        /// particular value selects.
        /// </summary>
        public RptSystemError[] GetSystemErrorsData(DateTime startTime, DateTime endTime,
            int serverGroupID, int serverID) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                return rptData.GetSystemErrorsData(startTime, endTime, serverGroupID, serverID);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        /// <summary>
        /// Produces four views of one period in a single call: daily, day-of-week and hour-of-day
        /// session arrays, plus one summary object.
        /// </summary>
        public void GetSystemUtilizationBySessionData(DateTime startTime, DateTime endTime,
            int serverGroupID, int serverID,
            out RptSystemDailySessions[] dailySessions, 
            out RptSystemDayOfWeekSessions[] dayOfWeekSessions,
            out RptSystemHourOfDaySessions[] hourOfDaySessions, 
            out RptSystemSessionUsageSummary usageSummary) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetSystemUtilizationBySessionData(startTime, endTime, serverGroupID, serverID, out dailySessions, 
                    out dayOfWeekSessions, out hourOfDaySessions, out usageSummary);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        /// <summary>
        /// Mirrors the session report but works on users, with the same filters and the same
        /// four-part result.
        /// </summary>
        public void GetSystemUtilizationByUserData(DateTime startTime, DateTime endTime,
            int serverGroupID, int serverID,
            out RptSystemDailyUsers[] dailyUsers, out RptSystemDayOfWeekUsers[] dayOfWeekUsers, 
            out RptSystemHourOfDayUsers[] hourOfDayUsers, out RptSystemUserUsageSummary userUsageSummary) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetSystemUtilizationByUserData(startTime, endTime, serverGroupID, serverID, out dailyUsers, 
                    out dayOfWeekUsers, out hourOfDayUsers, out userUsageSummary);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        /// <summary>
        /// Takes an AccountObject that may stand for a user or a group and passes it on without
        /// inspecting it.
        /// </summary>
        public void GetUserGroupActivityData(AccountObject userOrGroup, DateTime startTime, DateTime endTime,
            out RptUserGroupDailySessions[] dailySessions, out RptUserGroupUsageDetails[] usageDetails) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetUserGroupActivityData(userOrGroup, startTime, endTime, out dailySessions, out usageDetails);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }

        /// <summary>
        /// Has no time window, because it returns configured applications, file associations and
        /// shortcuts rather than activity. The account is forwarded as received.
        /// </summary>
        public void GetUserGroupConfigurationData(AccountObject userOrGroup, 
            out ManagedAppSummary[] applications, out RptFileAssociation[] fileAssociations, 
            out RptApplicationShortcut[] shortcuts) {

            OleDbConnection conn = TransactionManager.Instance.GetConnection();

            try {
                ReportDataAccess rptData = new ReportDataAccess(conn);
                rptData.GetUserGroupConfigurationData(userOrGroup, out applications, out fileAssociations, out shortcuts);
            } catch (Exception cause) {
                throw new GetReportDataFailedException(cause);
            }finally{
                conn.Close();
            }
        }
    }
}
