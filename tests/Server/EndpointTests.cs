/*
 * Calls the server's remoting endpoints directly through Remote.Get proxies, without a
 * ManagementSession, for server groups, license groups, application groups with account lookups,
 * and role assignments. Helpers create what the tests need: the admins group looked up in domain
 * 1, a provider policy granted to it, and a package with one version. Each test checks what the
 * endpoint lists or returns, and the typed exception it throws on a duplicate. Names come from
 * Remote.Unique, so they never clash with earlier runs.
 */
using System;
using System.Linq;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using Xunit;

namespace DallaDex.Tests.Remoting
{
    // The hosted server's endpoints over HTTP remoting as the console makes it (see Remote),
    // against the project's MariaDB and the directory stand-in: the paths the console's own
    // tests don't take.
    public class EndpointTests
    {
        static AccountGroup AdminsGroup()
        {
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            // The group's domainId and location are what AddProvider and the application
            // assignment use to refer to it.
            return Remote.Get<IAccounts>("Accounts").SearchForGroup(domain, "DallaDex Admins");
        }

        static int AddProvider(string name)
        {
            AccountGroup admins = AdminsGroup();
            Provider provider = new Provider();
            provider.name = name;
            GroupPermission access = new GroupPermission();
            access.domainId = admins.domainId;
            access.groupRef = admins.location;
            provider.AddGroupPermission(access);
            // IProviders.Add returns the new id directly, unlike ManagementSession.AddProvider,
            // which only reports success.
            return Remote.Get<IProviders>("Providers").Add(provider);
        }

        static ManagedPackage AddPackage(string name)
        {
            ManagedPackage package = new ManagedPackage();
            package.name1 = name;
            package.packageGUID = Guid.NewGuid();
            PackageVersions version = new PackageVersions();
            version.versionNumber = 1;
            version.versionGUID = Guid.NewGuid();
            // A GUID makes the file path unique per call, next to the version's own GUID.
            version.belvofenFile = @"\\content\" + Guid.NewGuid().ToString("N") + ".sft";
            version.date_added = DateTime.Now;
            package.AddPackageVersions(version);
            // Add returns the stored package; callers take its package_id.
            return Remote.Get<IPackages>("Packages").Add(package);
        }

        [Fact]
        public void ServerGroups_AddedGroupIsListed_DuplicateNameIsTyped()
        {
            string providerName = Remote.Unique("sg provider");
            int providerId = AddProvider(providerName);
            IServerGroups groups = Remote.Get<IServerGroups>("ServerGroups");
            ServerGroup group = new ServerGroup();
            group.name = Remote.Unique("group");
            group.providerId = providerId;
            groups.Add(group);

            // The summary carries the provider's name, which is checked against the one used to
            // create the policy.
            ServerGroupSummary listed = groups.GetList().Single(g => g.name == group.name);
            Assert.Equal(providerName, listed.providerName);
            Assert.Equal(group.name, groups.Get(listed.serverGroupId).name);
            // Adding the same group again fails with the typed DuplicateServerGroupNameException
            // across remoting, not an MCException.
            Assert.Throws<DuplicateServerGroupNameException>(() => groups.Add(group));
        }

        [Fact]
        public void LicenseGroups_NamedLicense_GetsNoKeyForAUserRemovedBeforeItWasAdded()
        {
            ILicenseGroups licensing = Remote.Get<ILicenseGroups>("LicenseGroups");
            LicenseGroup group = new LicenseGroup();
            group.name = Remote.Unique("named");
            License license = new License();
            // The license group is added first so the license can carry its id.
            license.licGroupId = licensing.Add(group);
            license.description = "named seats";
            license.licType = "NAMED";
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            // One key is added per account, and the second is marked deleted before AddLicense.
            // Only the first account is expected among the stored users.
            foreach (string sam in new[] { "Administrator", "svc-dalladex" })
            {
                UserAccount user = Remote.Get<IAccounts>("Accounts").SearchForUser(domain, sam);
                UserLicenseKey key = new UserLicenseKey();
                key.userRef = user.location;
                key.domainId = user.domainId;
                license.AddUserLicenseKey(key);
            }
            license.users[1].Delete();
            licensing.AddLicense(license);

            // The license id is read back from the reloaded group, which must hold exactly one
            // license.
            int licId = licensing.Get(license.licGroupId).licenses.Single().licId;
            Assert.Equal("Administrator", licensing.GetLicense(licId).users.Single().samName);
        }

        [Fact]
        public void ApplicationGroups_AppInAGroup_AndAccountsFindItThroughMembership()
        {
            IApplicationGroups apps = Remote.Get<IApplicationGroups>("ApplicationGroups");
            ApplicationGroup group = new ApplicationGroup();
            group.name = Remote.Unique("apps");
            // AddGroup returns the new group's id, which the app and the later delete use.
            int groupId = apps.AddGroup(group);

            ManagedApp app = new ManagedApp();
            app.name = Remote.Unique("app");
            app.version = "1.0";
            app.appGroupId = groupId;
            app.packageId = AddPackage(Remote.Unique("app package")).package_id;
            AccountGroup admins = AdminsGroup();
            ApplicationAssignment assignment = new ApplicationAssignment();
            assignment.domainId = admins.domainId;
            assignment.groupRef = admins.location;
            app.AddApplicationAssignment(assignment);
            int appId = apps.AddApp(app);

            ApplicationGroup[] subGroups;
            ManagedAppSummary[] children;
            // subGroups is required by the out signature but not checked.
            apps.GetChildren(groupId, out subGroups, out children);
            Assert.Equal(appId, children.Single().appId);
            Assert.Equal(app.name, apps.GetApp(appId).name);

            // Administrator is a member of the group the app is assigned to, svc-dalladex is not.
            IAccounts accounts = Remote.Get<IAccounts>("Accounts");
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            Assert.Contains(appId, accounts.GetAppListForUserOrGroup(accounts.SearchForUser(domain, "Administrator")));
            Assert.DoesNotContain(appId, accounts.GetAppListForUserOrGroup(accounts.SearchForUser(domain, "svc-dalladex")));
            // The group the app is assigned to lists it as well.
            Assert.Contains(appId, accounts.GetAppListForUserOrGroup(admins));

            // Deleting the group deletes its application too.
            apps.DeleteGroup(groupId);
            Assert.DoesNotContain(apps.GetAllApps(), a => a.appId == appId);
        }

        [Fact]
        public void RoleAssignments_AddListDelete()
        {
            IRoleAssignments roles = Remote.Get<IRoleAssignments>("RoleAssignments");
            RoleAssignment role = new RoleAssignment();
            role.role = "ADMIN";
            // With a maximum length of 20, "Staff " keeps 14 hex digits of the GUID.
            role.groupRef = @"CORP\" + Remote.Unique("Staff", 20);
            role.domainId = 1;
            roles.Add(role);

            RoleAssignment listed = roles.GetList().Single(r => r.groupRef == role.groupRef);
            // The existing admins assignment is listed alongside the new one.
            Assert.Contains(roles.GetList(), r => r.groupRef == @"CORP\DallaDex Admins");
            // The duplicate is refused with a typed exception, and the listed entry's id is what
            // Delete takes.
            Assert.Throws<DuplicateRoleAssignmentException>(() => roles.Add(role));
            roles.Delete(listed.id);
            Assert.DoesNotContain(roles.GetList(), r => r.groupRef == role.groupRef);
        }
    }
}
