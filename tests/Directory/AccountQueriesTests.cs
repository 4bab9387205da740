/*
 * Runs AccountQueries directly against the seeded account authority and the directory data file.
 * It checks browsing, searching, name resolution, group expansion and credential checks by the
 * display names, sam names and locations they return. Results are sorted by display name before
 * comparing, so the order the directory returns entries in does not matter. One test points the
 * directory at a modified copy of the data file through an environment variable and restores it
 * afterwards. Another adds an NT account authority for its own life through NtAuthority.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using DallaDex.Management;
using DallaDex.Management.DataAccess;
using DallaDex.Management.Shared;
using Xunit;

namespace DallaDex.Tests.Directory
{
    // The account jobs of the server (Accounts.rem, AccountAuthorities.rem) as the server calls them:
    // DallaDexManagementDataAccess's AccountQueries over the seeded account authority (domain 1, corp.dalladex.test, ADS)
    // and the directory stand-in's data file (stubs/System.DirectoryServices/directory.ldif).
    public class AccountQueriesTests
    {
        /// <summary>
        /// Builds the parent object the queries take: the domain id picks the account authority,
        /// and the location, when given, picks the container to look in. The tests pass no location
        /// to start at the top of the domain.
        /// </summary>
        static AccountObjectData Domain(int domainId, string location = null)
        {
            AccountObjectData parent = new AccountObjectData();
            parent.domainId = domainId;
            parent.location = location;
            return parent;
        }

        static string[] Names(AccountObjectData[] objects)
        {
            // Sorted so the assertions can list expected names alphabetically.
            return objects.Select(o => o.displayName).OrderBy(n => n).ToArray();
        }

        static AccountObjectData Find(AccountObjectData[] objects, string displayName)
        {
            // Single fails the test if the name is missing or appears more than once.
            return objects.Single(o => o.displayName == displayName);
        }

        [Fact]
        public void BrowseAd_ContainersGroupsAndUsersOfAContainerAndASubOu()
        {
            AccountQueries queries = new AccountQueries();
            AccountObjectData[] containers, groups, users;

            queries.GetGroups(Domain(1), out containers, out groups);
            Assert.Equal(new[] { "Builtin", "DallaDex", "Users" }, Names(containers));   // not the advanced-view System
            // At the top of the domain only containers come back; the groups are inside them.
            Assert.Empty(groups);

            AccountObjectData ou = Find(containers, "DallaDex");
            // A container's location is an LDAP path by GUID, and passing it back as the parent
            // browses inside that container.
            Assert.StartsWith("LDAP://corp.dalladex.test/<GUID=", ou.location);
            queries.GetGroups(ou, out containers, out groups);
            Assert.Equal(new[] { "Staff" }, Names(containers));
            // security groups only, domain local ones too in this native-mode domain
            Assert.Equal(new[] { "Application Users (Application Users)", "DallaDex Admins (DallaDex Admins)",
                "Print Operators Local (Print Operators Local)" }, Names(groups));

            // The Staff container has no sub-containers. Users come back with display names of the
            // form "Full Name (sam name)", with the sam name on its own in samName.
            queries.GetUsers(Find(containers, "Staff"), out containers, out users);
            Assert.Empty(containers);
            Assert.Equal(new[] { "Carol Clark (carol)", "Dave Dunn (dave)" }, Names(users));
            Assert.Equal("carol", Find(users, "Carol Clark (carol)").samName);
        }

        [Fact]
        public void BrowseAd_MixedModeDomainLeavesOutDomainLocalGroups()
        {
            string mixed = Path.Combine(Path.GetTempPath(), "dalladex-mixed.ldif");
            // The copy is the data file next to the test assembly with nTMixedDomain switched from
            // 0 to 1. It is written to the temp folder so the original stays unchanged for the
            // other tests.
            File.WriteAllText(mixed, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(AccountQueriesTests).Assembly.Location), "directory.ldif"))
                .Replace("nTMixedDomain: 0", "nTMixedDomain: 1"));
            // The variable is set before the AccountQueries is created. It is cleared in finally
            // and the copy deleted, so later tests read the original file again.
            Environment.SetEnvironmentVariable("DALLADEX_DIRECTORY", mixed);
            try
            {
                AccountQueries queries = new AccountQueries();
                AccountObjectData[] containers, groups;
                queries.GetGroups(Domain(1), out containers, out groups);
                queries.GetGroups(Find(containers, "DallaDex"), out containers, out groups);
                Assert.Equal(new[] { "Application Users (Application Users)", "DallaDex Admins (DallaDex Admins)" }, Names(groups));
                Assert.Equal("DallaDex Admins (DallaDex Admins)",
                    queries.SearchByAccountName(Domain(1), "group", "DallaDex Admins").displayName);
                // In mixed mode the domain local group is left out of search too, not only of
                // browsing.
                Assert.Null(queries.SearchByAccountName(Domain(1), "group", "Print Operators Local"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DALLADEX_DIRECTORY", null);
                File.Delete(mixed);
            }
        }

        [Fact]
        public void BrowseNt_FlatGroupsAndUsersOfTheDomain()
        {
            // using removes the added authority and its data source even when an assertion fails.
            using (NtAuthority legacy = new NtAuthority("LEGACY"))
            {
                AccountQueries queries = new AccountQueries();
                AccountObjectData[] containers, groups, users;
                queries.GetGroups(Domain(legacy.DomainId), out containers, out groups);
                // An NT domain has no containers, so containers is null rather than empty, and
                // groups and users come as one flat list for the domain.
                Assert.Null(containers);
                Assert.Equal(new[] { "Accounting", "Legacy Admins" }, Names(groups));
                Assert.Equal("WinNT://LEGACY/Accounting", Find(groups, "Accounting").location);

                queries.GetUsers(Domain(legacy.DomainId), out containers, out users);
                Assert.Equal(new[] { "jdoe", "mroe", "svc-dalladex" }, Names(users));

                Assert.Equal("WinNT://LEGACY/mroe", queries.SearchByAccountName(Domain(legacy.DomainId), "user", "mroe").location);
            }
        }

        [Fact]
        public void Search_UserAndSecurityGroupByAccountName()
        {
            AccountQueries queries = new AccountQueries();
            AccountObjectData user = queries.SearchByAccountName(Domain(1), "user", "carol");
            Assert.Equal("Carol Clark (carol)", user.displayName);
            Assert.Equal("carol", user.samName);
            Assert.Matches("^LDAP://corp.dalladex.test/<GUID=[0-9a-f]{32}>$", user.location);

            Assert.Equal("Staff Users (Staff Users)", queries.SearchByAccountName(Domain(1), "group", "Staff Users").displayName);
            // Search finds security groups only, and an unknown name gives null rather than an
            // exception.
            Assert.Null(queries.SearchByAccountName(Domain(1), "group", "Newsletter"));     // a distribution group
            Assert.Null(queries.SearchByAccountName(Domain(1), "user", "nobody"));
        }

        [Fact]
        public void Search_NameTypedForTheTrustedNtDomain()
        {
            // A full WinNT path with its class suffix is accepted as the name and resolved in the
            // trusted NT domain. The result keeps the domain id of the authority it was asked
            // through.
            AccountObjectData user = new AccountQueries().SearchByAccountName(Domain(1), "user", "WinNT://LEGACY/jdoe,User");
            Assert.Equal("jdoe", user.displayName);
            Assert.Equal(1, user.domainId);
        }

        [Fact]
        public void Resolve_StoredLdapGuidAndWinNtLocationsToDisplayNames()
        {
            AccountQueries queries = new AccountQueries();
            // CN=Administrator's objectGUID in the directory's byte order, as the database keeps it
            AccountObjectData admin = queries.GetAccountObject(1, "LDAP://corp.dalladex.test/<GUID=1c3ef9634326c04f88d4a50990cda654>");
            Assert.Equal("Administrator (Administrator)", admin.displayName);

            AccountObjectData found = queries.SearchByAccountName(Domain(1), "group", "DallaDex Admins");
            // The location returned by a search resolves back to the same display name.
            Assert.Equal("DallaDex Admins (DallaDex Admins)", queries.GetAccountObject(1, found.location).displayName);

            Assert.Equal("jdoe", queries.GetAccountObject(1, "WinNT://LEGACY/jdoe").displayName);
            Assert.Null(queries.GetAccountObject(1, "LDAP://corp.dalladex.test/<GUID=00000000000000000000000000000000>"));
        }

        [Fact]
        public void GroupUsers_FollowNestedGroups()
        {
            AccountQueries queries = new AccountQueries();
            // Members of nested groups are included, each user once, and the names returned are
            // sam names.
            Assert.Equal(new[] { "Administrator", "carol" },
                queries.GetGroupUsers(1, "DallaDex Admins").Cast<string>().OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "alice", "carol", "dave" },
                queries.GetGroupUsers(1, "Application Users").Cast<string>().OrderBy(n => n).ToArray());
            // An unknown group gives an empty collection, not null or an exception.
            Assert.Empty(queries.GetGroupUsers(1, "No Such Group"));
        }

        [Fact]
        public void ValidateAccess_GoodCredentialsPassWrongOnesFail()
        {
            AccountQueries queries = new AccountQueries();
            // ValidateAccess returns nothing: good credentials pass by not throwing, and wrong
            // ones raise AccountAuthorityValidationFailed for both authority types.
            queries.ValidateAccess("corp.dalladex.test", "ADS", "svc-dalladex", "Passw0rd!");
            queries.ValidateAccess("LEGACY", "NT", "svc-dalladex", "Passw0rd!");
            Assert.Throws<AccountAuthorityValidationFailed>(() => queries.ValidateAccess("corp.dalladex.test", "ADS", "svc-dalladex", "wrong"));
            Assert.Throws<AccountAuthorityValidationFailed>(() => queries.ValidateAccess("LEGACY", "NT", "svc-dalladex", "wrong"));
        }

        [Fact]
        public void TrustedDomains_PrimaryDomainFirst()
        {
            ArrayList domains = DomainTrustUtil.DsGetTrustedDomains();
            // The AD domain is listed first with its DNS name in brackets, followed by the NT
            // domain by its name alone.
            Assert.Equal(new[] { "CORP(corp.dalladex.test)", "LEGACY" }, domains.Cast<string>().ToArray());
        }

        // An account authority of type NT for the test's life, added and removed through DallaDexManagementDataAccess's tables.
        sealed class NtAuthority : IDisposable
        {
            public readonly int DomainId;
            readonly int dataSourceId;

            public NtAuthority(string domainName)
            {
                var conn = TransactionManager.Instance.GetConnection();
                try
                {
                    DataSourcesData source = new DataSourcesData();
                    // A data source of type NT with an encrypted password is added first, because
                    // the authority row refers to it by id. The authority's domain id is then read
                    // back from the list by that data source id.
                    source.data_source_type = "NT";
                    source.username = "svc-dalladex";
                    source.password = AccountQueries.EncryptPassword("Passw0rd!");
                    source.port = int.MinValue;
                    new DataSources(conn).Add(source, out dataSourceId);
                    AccountAuthoritiesData authority = new AccountAuthoritiesData();
                    authority.domain_name = domainName;
                    authority.data_source_id = dataSourceId;
                    AccountAuthorities authorities = new AccountAuthorities(conn);
                    authorities.Add(authority);
                    DomainId = authorities.GetList().Single(a => a.data_source_id == dataSourceId).domain_id;
                }
                finally
                {
                    conn.Close();
                }
            }

            public void Dispose()
            {
                var conn = TransactionManager.Instance.GetConnection();
                try
                {
                    // The authority is removed before the data source it refers to, the reverse of
                    // creation.
                    new AccountAuthorities(conn).Delete(DomainId);
                    new DataSources(conn).Delete(dataSourceId);
                }
                finally
                {
                    conn.Close();
                }
            }
        }
    }
}
