/*
 * Holds the console's session state for administrator management: a cached table of trusted
 * domains and an OLE DB connection opened by GetConnection. Directory lookups use the ADSI WinNT
 * provider: GetGroups and GetUsers list a whole domain through SearchDirectory, while SearchUser
 * and SearchGroup bind one object by path and map it to a business object. Administrator rights
 * are Role_Assignments rows with role 'ADMIN'; GetAdministratorList reads them and remembers the
 * last domain_id, which ResetAdministrators then writes into each replacement row. GetConnection
 * must be called before either database method, because both reuse m_connection.
 */
using System;
using System.Collections;
using Microsoft.ManagementConsole;
using System.DirectoryServices;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using System.Data.OleDb;
using System.Security.Principal;
using DallaDex.Management;
using  DallaDex.Management.Shared;

namespace ManagementConsole.Administrators
{
    /// <summary>
    /// Implements IManagementSession against the local Windows directory (WinNT provider) and an
    /// OLE DB database.
    /// </summary>
    public class LocalManagementSession : IManagementSession
    {
        /// <summary>
        /// The connection last opened by GetConnection or BeginTransaction; null until one of them
        /// runs.
        /// </summary>
        public System.Data.OleDb.OleDbConnection connection { get { return this.m_connection; } }

        /// <summary>
        /// Cache filled by GetDomainList, keyed by the int domain id, with AccountAuthoritySummary
        /// values.
        /// </summary>
        private Hashtable m_domainList;  // container

        private String m_connectionString;
        private OleDbConnection m_connection;

        /// <summary>
        /// Opens a new connection, replaces m_connection with it and starts a transaction on it;
        /// the caller owns the commit or rollback.
        /// </summary>
        private OleDbTransaction BeginTransaction(String connectionString)
        {
            m_connectionString = connectionString;
            OleDbConnection oleDbConnection = new OleDbConnection(m_connectionString);
            oleDbConnection.Open();
            m_connection = oleDbConnection;
            return oleDbConnection.BeginTransaction();
        }

        /// <summary>
        /// Opens and keeps the connection that GetAdministratorList and ResetAdministrators later
        /// close, reopen and use, so it has to run before them.
        /// </summary>
        public System.Data.OleDb.OleDbConnection GetConnection(string connectionString)
        {
            m_connectionString = connectionString;
            System.Data.OleDb.OleDbConnection conn = new OleDbConnection(m_connectionString);
            conn.Open();
            m_connection = conn;
            return conn;
        }

        /// <summary>
        /// Starts at 1 and is overwritten by GetAdministratorList with the domain_id of the last
        /// ADMIN row read; ResetAdministrators stores it in every inserted row.
        /// </summary>
        private int m_domainId = 1;

        public LocalManagementSession()
        {
        }

        public Hashtable GetDomainList(bool bRefresh)
        {
            // With bRefresh false, a list built earlier is returned as is, without asking the
            // directory again.
            if (!bRefresh && m_domainList != null)
                return m_domainList;


            // The table is assigned before it is filled, so the toShortDomainName call below,
            // which asks for GetDomainList(false), gets this partly filled table back and does not
            // rebuild it.
            m_domainList = new Hashtable();

            ArrayList allDomains = DomainTrustUtil.DsGetTrustedDomains();

            if ((allDomains != null) && (allDomains.Count > 0))
            {

                // Trusted domains get negative keys counting down: three domains become -1, -2 and
                // -3, which leaves key 1 free for the NT4 entry.
                int indx = -1;
                foreach (string domainStr in allDomains)
                {
                    AccountAuthoritySummary domain = new AccountAuthoritySummary();

                    domain.domainId = indx;
                    domain.domainName = domainStr;
                    domain.dataSourceType = "TRUST";
                    m_domainList.Add(indx, domain);

                    indx--;
                }

                //  Add NT4 domain based on the first domain name
                {
                    // Only added when at least one trusted domain exists; an empty or null trust
                    // list leaves the table empty.
                    AccountAuthoritySummary domain = new AccountAuthoritySummary();

                    domain.domainId = 1;
                    // May be null when toShortDomainName finds no match for the first domain.
                    domain.domainName = toShortDomainName((string)allDomains[0]);
                    domain.dataSourceType = "NT4";
                    m_domainList.Add(1, domain);
                }
            }
            return m_domainList;
        }

        // implementing IManagementSession
        public void GetGroups(AccountContainer parent, out AccountContainer[] subContainers, out AccountGroup[] groups)
        {
            // Sub-containers are never returned; only the group array is filled.
            subContainers = null;
            groups = null;
            String domainName = parent.displayName;
            groups = (AccountGroup[])(SearchDirectory(domainName, "group")).ToArray(typeof(AccountGroup));
        }

        public void GetUsers(AccountContainer parent, out AccountContainer[] subContainers, out UserAccount[] users)
        {
            subContainers = null;
            users = null;
            String domainName = parent.displayName;
            users = (UserAccount[])(SearchDirectory(domainName, "user")).ToArray(typeof(UserAccount));
        }


        public UserAccount SearchUser(AccountContainer parent, String userName)
        {
            try
            {
                string wlpath;
                if (userName.IndexOf("://") > 0)
                    wlpath = userName;
                else
                    wlpath = "WinNT://" + parent.displayName + "/" + userName + ",User";

                using (DirectoryEntry child = new DirectoryEntry(wlpath))
                {
                Interop.ActiveDs.IADs iads = child.NativeObject as Interop.ActiveDs.IADs;
                if (iads == null)
                    return null;

                UserAccount objUser = new UserAccount();
                // The result takes the parent's domain id, not the fixed 1 that SearchDirectory
                // assigns.
                objUser.domainId = parent.domainId;
                objUser.displayName = iads.Name;
                objUser.samName = iads.Name;
                objUser.location = iads.ADsPath;

                return objUser;
                }

            }
            catch (Exception e)
            {
                // Every failure, including a bad path, a bind error or a null userName, is
                // reported as ADObjectNotFound.
                throw new MCException(MCErrorCodes.ADObjectNotFound);
            }
        }

        public AccountGroup SearchGroup(AccountContainer parent, String groupName)
        {
            try
            {
                string wlpath;
                // Same path rule as SearchUser, with ",Group" as the class suffix.
                if (groupName.IndexOf("://") > 0)
                    wlpath = groupName;
                else
                    wlpath = "WinNT://" + parent.displayName + "/" + groupName + ",Group";

                using (DirectoryEntry child = new DirectoryEntry(wlpath))
                {
                Interop.ActiveDs.IADs iads = child.NativeObject as Interop.ActiveDs.IADs;
                if (iads == null)
                    return null;

                AccountGroup objGroup = new AccountGroup();
                objGroup.domainId = parent.domainId;
                objGroup.displayName = iads.Name;
                objGroup.samName = iads.Name;
                objGroup.location = iads.ADsPath;

                return objGroup;
                }
            }
            catch (Exception e)
            {
                // As in SearchUser, any failure is reported as ADObjectNotFound.
                throw new MCException(MCErrorCodes.ADObjectNotFound);
            }
        }

        public String toShortDomainName(String dom_name)
        {
            if (dom_name == null)
                return null;

            // A name shaped "SHORT(LONG)" with '(' after its first character is cut straight to
            // its part before '(', e.g. "SALES(SALESDOM)" gives "SALES", without reading the
            // domain table.
            int i = dom_name.IndexOf("(");
            if (i > 0 && dom_name.EndsWith(")"))
            {
                return dom_name.Substring(0, i);
            }

            // Otherwise the name is compared case-insensitively with the cached domain names;
            // Hashtable order decides which entry is seen first when several match.
            Hashtable domainList = GetDomainList(false);
            string upperName = dom_name.ToUpper();
            foreach (DictionaryEntry de in domainList)
            {
                AccountAuthoritySummary domain = (AccountAuthoritySummary)de.Value;

                string target = domain.domainName.ToUpper();

                // An exact match on an "ADS" entry is passed over and the scan continues.
                if (target.Equals(upperName) && domain.dataSourceType.Equals("ADS"))
                {
                    continue;
                }
                if (target.Equals(upperName))
                {
                    return upperName;
                }
                else if (target.StartsWith(upperName + "("))
                {
                    return upperName;
                }
                else if (target.EndsWith("(" + upperName + ")"))
                {
                    // Cuts "(NAME)" from the end: target "SALES(SALESDOM)" (15 chars) with
                    // upperName "SALESDOM" (8) keeps the first 15-8-2 = 5 chars, "SALES".
                    return (target.Substring(0, target.Length - upperName.Length - 2));
                }
            }
            // No entry matched; callers get null.
            return null;
        }

        public Hashtable GetAdministratorList(bool bRefresh)
        {
            // Creating Commands
            OleDbCommand command = new OleDbCommand();
            try
            {
                // Closing and reopening puts m_connection into the open state whether or not it
                // was open before, so BeginTransaction can start; it throws if GetConnection never
                // ran.
                m_connection.Close();
                m_connection.Open();

                command.Connection = m_connection;
                command.Transaction = m_connection.BeginTransaction();

                command.CommandText = "SELECT id, role, group_ref, domain_id FROM Role_Assignments WHERE role='ADMIN'";
                Hashtable hash = new Hashtable();
                // Every call queries the table; the reader is disposed when the loop ends, before
                // the commit.
                using (OleDbDataReader dr = (command.ExecuteReader()))
                while ((dr.Read()))
                {
                    RoleAssignment roleAssignment = new RoleAssignment();

                    // The casts need non-null integer and string columns; a DBNull or other type
                    // throws, which ends in the catch below.
                    roleAssignment.id = (int)dr.GetValue(0);
                    roleAssignment.role = (string)dr.GetValue(1);
                    roleAssignment.groupRef = (string)dr.GetValue(2);
                    roleAssignment.domainId = (int)dr.GetValue(3);
                    m_domainId = roleAssignment.domainId;

                    // Keyed by group_ref; a second row with the same group_ref makes Add throw,
                    // which also ends in the catch.
                    hash.Add(roleAssignment.groupRef, roleAssignment);
                }
                command.Transaction.Commit();

                return hash;

            }
            catch (Exception e)
            {
                // The transaction is null when BeginTransaction failed, and its Connection is null
                // once it has completed, so rollback only runs on a live transaction.
                if (command.Transaction != null && command.Transaction.Connection != null)
                    command.Transaction.Rollback();
                // Any failure surfaces as GetRoleAssignmentListFailed wrapping the original
                // exception.
                throw new GetRoleAssignmentListFailed(e);
            }
        }

        public bool DeleteAdministrator(System.Int32 id)
        {
            return true;
        }

        public bool AddAdministrator(RoleAssignment r)
        {
            return true;
        }

        //   Utility functions
        private ArrayList SearchDirectory(String domainName, String filter)
        {
            // Binds the domain itself as a container and lists its direct children of one class.
            using (DirectoryEntry entry = new DirectoryEntry("WinNT://" + domainName))
            {

            Interop.ActiveDs.IADsContainer container = entry.NativeObject as Interop.ActiveDs.IADsContainer;
            if (container == null)
            {
                // A bind result that is not a container yields null rather than an empty list.
                return null;
            }

            // The ADSI filter holds class names, so only "group" or "user" children are
            // enumerated.
            container.Filter = new object[] { filter };

            ArrayList accountObjects = new ArrayList();

            foreach (Interop.ActiveDs.IADs child in container)
            {
                AccountObject accountObject;
                if (filter.Equals("group"))
                {
                    accountObject = new AccountGroup();
                }
                else if (filter.Equals("user"))
                {
                    accountObject = new UserAccount();
                }
                else
                {
                    // Any other filter returns at the first child, so the list comes back empty.
                    return accountObjects;
                }

                // The id 1 is the key GetDomainList gives the NT4 entry.
                accountObject.domainId = 1;
                accountObject.samName = child.Name;
                accountObject.displayName = child.Name;
                // Unlike SearchUser and SearchGroup, the stored path has no ",User" or ",Group"
                // class suffix.
                accountObject.location = "WinNT://" + domainName + "/" + accountObject.samName;
                accountObjects.Add(accountObject);

            }

            return accountObjects;
            }
        }

        public void ResetAdministrators(ArrayList newAdmins)
        {
            // A null or empty list returns before the delete, so the existing administrators stay
            // unchanged.
            if(newAdmins==null || newAdmins.Count==0)
                return;
            // Creating Commands
            OleDbCommand command = new OleDbCommand();
            try
            {
                m_connection.Close();
                m_connection.Open();

                command.Connection = m_connection;
                command.Transaction = m_connection.BeginTransaction();

                // Every ADMIN row is deleted, and the inserts below replace them; rows of other roles
                // stay. The delete and the inserts share one transaction and are committed together
                // at the end.
                command.CommandText = "Delete Role_Assignments WHERE role='ADMIN'";
                command.ExecuteNonQuery();

                foreach (string newAdmin in newAdmins)
                {

                    // Creating Commands
                    command.CommandText = "INSERT INTO Role_Assignments(role,group_ref,domain_id) VALUES (?,?,?)";

                    // Parameters are cleared and added again for each row; OLE DB binds the "?"
                    // markers by position, so the Add order role, group_ref, domain_id must match
                    // the VALUES list.
                    command.Parameters.Clear();
                    command.Parameters.Add("role", System.Data.OleDb.OleDbType.VarWChar, 10, "role");
                    command.Parameters.Add("group_ref", System.Data.OleDb.OleDbType.VarWChar, 256, "group_ref");
                    command.Parameters.Add("domain_id", System.Data.OleDb.OleDbType.Integer, 4, "domain_id");

                    command.Parameters["role"].Value = "ADMIN";
                    command.Parameters["group_ref"].Value = newAdmin;
                    // Uses the domain id from the last GetAdministratorList call, or 1 if that
                    // never read a row.
                    command.Parameters["domain_id"].Value = m_domainId;

                    command.ExecuteNonQuery();

                }
                command.Transaction.Commit();

            }
            catch (Exception e)
            {
                // Rolls back only a transaction still attached to its connection, so the delete is
                // undone along with any inserts made so far.
                if (command.Transaction != null && command.Transaction.Connection != null)
                    command.Transaction.Rollback();
                throw e;
            }
        }
    }
}
