/*
 * Turns OleDb database errors into typed application exceptions. A static constructor builds the
 * lookup tables and reads a message-number offset from the first DbSystemOptions row, so the first
 * use of the class needs a reachable database. HandleDatabaseException first checks for error
 * numbers that fall in the application's own range after the offset is applied. It then looks for
 * key-violation codes whose message names a known constraint. When neither check matches, the
 * handler returns normally and the caller keeps the original exception.
 */
using System;
using System.Collections;
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management
{
	public class DatabaseExceptionHandler
	{
		#region Constants
        /// <summary>
        /// Inclusive bounds that a native error number must fall within, after the offset is added,
        /// to be raised as a DatabaseException.
        /// </summary>
        const int LOWER_ERR_NUM = 3329;
        const int UPPER_ERR_NUM = 3396;

        const int SQL_PRIMARY_KEY_VIOLATION = 2627;
        const int SQL_FOREIGN_KEY_VIOLATION = 547;
        const int ORACLE_PRIMARY_KEY_VIOLATION = 1;
        const int ORACLE_PARENT_FOREIGN_KEY_VIOLATION = 2291;
        const int ORACLE_CHILD_FOREIGN_KEY_VIOLATION = 2292;

		#endregion

		#region Member Data
        /// <summary>
        /// Holds the key-violation native codes as keys only; the stored values are null and are
        /// never read.
        /// </summary>
        private static Hashtable s_keyErrorList;
        /// <summary>
        /// Constraint name mapped to the exception type to create; filled from s_pkErrors in the
        /// static constructor.
        /// </summary>
        private static Hashtable s_pkErrorMap;
        /// <summary>
        /// Two-column table of constraint name and exception type. Names must be unique because
        /// Hashtable.Add throws on a duplicate key, but several names may share a type.
        /// </summary>
        private static object[, ] s_pkErrors;
        /// <summary>
        /// Added to every native error number before the range check; read from the db_msg_offset
        /// column.
        /// </summary>
        private static int s_errNumOffset;
		#endregion

        static DatabaseExceptionHandler()
        {
            // Every type listed here is created through Activator.CreateInstance with no
            // arguments, so each one needs a public parameterless constructor.
            s_pkErrors = new object[,]{
                {"UK_PROVIDERS_1", typeof(DuplicateProviderNameException)},
                {"UK_PROVIDER_ACCESS_1", typeof(DuplicateProviderAccessGroupRefException)},
                {"UK_APPLICATIONS_1", typeof(DuplicateAppNameVersionException)},
                {"UK_APPLICATION_EXTENSIONS_1", typeof(DuplicateAppExtensionException)},
                {"UK_LICENSE_GROUPS_1", typeof(DuplicateLicenseGroupNameException)},
                {"UK_LICENSES_2", typeof(DuplicateLicenseDescriptionException)},
                {"UK_SERVER_GROUPS_1", typeof(DuplicateServerGroupNameException)},
                {"UK_SERVERS_1", typeof(DuplicateServerNameException)},
                {"PK_PROTOCOL_PORTS", typeof(DuplicateProtocolException)},
                {"UK_PROTOCOL_PORTS_1", typeof(DuplicateProtocolPortException)},
                {"UK_ACCOUNT_AUTHORITIES_1", typeof(DuplicateDomainNameException)},
                {"FK_APPLICATIONS_2_LICENSE_GROUPS", typeof(AssociatedLicenseGroupMustExistException)},
                {"FK_APPLICATIONS_2_SERVER_GROUPS", typeof(AssociatedServerGroupMustExistException)},
                {"FK_APPLICATION_ASSIGNMENTS_2_ACCOUNT_AUTHORITIES", typeof(AssociatedAccountAuthorityNotFoundException)},
                {"FK_AUTHENTICATION_MODULES_2_ACCOUNT_AUTHORITIES", typeof(AssociatedAccountAuthorityNotFoundException)},
                {"FK_LICENSES_2_LICENSE_GROUPS", typeof(CantDeleteLicenseGroupWhileLicensesExistException)},
                {"FK_LICENSE_ASSIGNMENTS_2_ACCOUNT_AUTHORITIES", typeof(AssociatedAccountAuthorityNotFoundException)},
                {"FK_LOG_MODULES_2_DATA_SOURCES", typeof(CantDeleteDataSourceWhileAssociationsExistException)},
                {"FK_METER_MODULES_2_DATA_SOURCES", typeof(CantDeleteDataSourceWhileAssociationsExistException)},
                {"FK_PROVIDER_ACCESS_2_ACCOUNT_AUTHORITIES", typeof(AssociatedAccountAuthorityNotFoundException)},
                {"FK_SERVER_GROUPS_2_PROVIDERS", typeof(CantDeleteProviderAssociatedWithServerGroupException)},
                {"FK_USER_LICENSE_KEYS_2_ACCOUNT_AUTHORITIES", typeof(AssociatedAccountAuthorityNotFoundException)},
                {"FK_DALLADEX_SERVERS_2_SERVER_GROUPS", typeof(CantDeleteServerGroupWhileServersExistException)},
                {"UK_ROLE_ASSIGNMENTS_1", typeof(DuplicateRoleAssignmentException)},
                {"UK_PACKAGES_1", typeof(DuplicatePackageNameException)},
                {"UK_PACKAGES_2", typeof(DuplicatePackageGUIDException)}
            };

            s_keyErrorList = new Hashtable();
            s_keyErrorList.Add(SQL_PRIMARY_KEY_VIOLATION, null);
            s_keyErrorList.Add(SQL_FOREIGN_KEY_VIOLATION, null);
            s_keyErrorList.Add(ORACLE_PRIMARY_KEY_VIOLATION, null);
            s_keyErrorList.Add (ORACLE_PARENT_FOREIGN_KEY_VIOLATION, null);
            s_keyErrorList.Add(ORACLE_CHILD_FOREIGN_KEY_VIOLATION, null);

            s_pkErrorMap = new Hashtable();
            for( int i = s_pkErrors.GetLowerBound(0); i <= s_pkErrors.GetUpperBound(0); i++ )
            {
                s_pkErrorMap.Add((string)s_pkErrors[i,0], s_pkErrors[i,1]);
            }

            // The connection is closed in the finally block, so it is released whether or not the
            // read below throws.
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try
            {
                DbSystemOptions    dbSysOpt = new DbSystemOptions(conn);
                DbSystemOptionsData[] dbSysOptData = dbSysOpt.GetList();

                //Only use an expected row
                if(dbSysOptData==null || dbSysOptData.Length==0)
                    throw new  Exception();

                // Only the first row is read; any further rows are ignored. If the type
                // initializer throws, as the check above does when there are no rows, every later
                // use of the class fails with a TypeInitializationException.
                s_errNumOffset = dbSysOptData[0].db_msg_offset;
            }
            finally
            {
                conn.Close();    
            }
        }

		/// <summary>
		/// The private constructor prevents instances; every member is static.
		/// </summary>
		private DatabaseExceptionHandler()
		{
		}

        /// <summary>
        /// Anything other than an OleDbException is ignored. Application-range errors are checked
        /// before key violations, so an error matching both checks is thrown as a
        /// DatabaseException.
        /// </summary>
        public static void HandleDatabaseException( Exception ex )
        {
            OleDbException oleDbEx = ex as OleDbException;
            if( oleDbEx == null )
            {
                //Something other than a database exception has occurred.  Simply return
                return;
            }

            HandleDallaDexSpecificErrors( oleDbEx );
            HandlePrimaryUniqueKeyErrors( oleDbEx );
        }

        private static void HandleDallaDexSpecificErrors( OleDbException ex )
        {
            int nativeError;
            foreach( OleDbError err in ex.Errors )
            {
                // The absolute value is taken before the offset is added. For example, with an
                // offset of 100, native error -3300 becomes 3400, which is above 3396 and is not
                // raised here.
                nativeError = Math.Abs(err.NativeError) + s_errNumOffset;
                if(  nativeError >= LOWER_ERR_NUM &&
                    nativeError <= UPPER_ERR_NUM )
                {
                    //This is a DallaDex error.  Throw as a DatabaseException
                    throw new DatabaseException( ex, (uint)nativeError );
                }
            }
        }

        private static void HandlePrimaryUniqueKeyErrors( OleDbException ex )
        {
            int nativeError;
            foreach( OleDbError err in ex.Errors )
            {
                // The raw native number is used here, without the offset.
                nativeError = err.NativeError;
                
                if( s_keyErrorList.ContainsKey(nativeError) )
                {
                    foreach( DictionaryEntry entry in s_pkErrorMap )
                    {
                        // The message is searched, case-sensitively, for each constraint name as a
                        // substring. Hashtable enumeration order is not defined, so if a message
                        // contains more than one listed name, which exception is thrown is not
                        // fixed.
                        if( err.Message.IndexOf((string)entry.Key) >= 0 )
                        {
                            //We have a primary unique key error.  Throw as the appropriate type of exception
                            throw (Exception) Activator.CreateInstance( (Type) entry.Value );
                        }
                    }
                }
            }
        }
	}
}
