using System;
using System.Data.OleDb;
using System.Linq;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using TransactionManager = DallaDex.Management.DataAccess.TransactionManager;
using Xunit;

namespace DallaDex.Tests.Remoting
{
    // One call per remoting endpoint of the hosted server, over HTTP remoting as the console
    // makes it (see Remote), against the project's MariaDB and the directory stand-in.
    public class EndpointTests
    {
        static AccountGroup AdminsGroup()
        {
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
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
            version.belvofenFile = @"\\content\" + Guid.NewGuid().ToString("N") + ".sft";
            version.date_added = DateTime.Now;
            package.AddPackageVersions(version);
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

            ServerGroupSummary listed = groups.GetList().Single(g => g.name == group.name);
            Assert.Equal(providerName, listed.providerName);
            Assert.Equal(group.name, groups.Get(listed.serverGroupId).name);
            Assert.Throws<DuplicateServerGroupNameException>(() => groups.Add(group));
        }

        [Fact]
        public void Providers_AddedProviderKeepsItsGroup()
        {
            string name = Remote.Unique("provider");
            int providerId = AddProvider(name);

            IProviders providers = Remote.Get<IProviders>("Providers");
            Assert.Contains(providers.GetList(), p => p.providerId == providerId && p.name == name);
            Provider provider = providers.Get(providerId);
            Assert.Equal(AdminsGroup().location, provider.allowedGroups.Single().groupRef);
            Assert.Throws<DuplicateProviderNameException>(() => AddProvider(name));
        }

        [Fact]
        public void LicenseGroups_GroupWithALicense()
        {
            ILicenseGroups licensing = Remote.Get<ILicenseGroups>("LicenseGroups");
            LicenseGroup group = new LicenseGroup();
            group.name = Remote.Unique("licenses");
            int groupId = licensing.Add(group);

            License license = new License();
            license.licGroupId = groupId;
            license.description = "concurrent seats";
            license.licType = "CONCURRENT";
            license.totalQty = 5;
            licensing.AddLicense(license);

            LicenseSummary listed = licensing.Get(groupId).licenses.Single();
            Assert.Equal("concurrent seats", listed.description);
            Assert.Equal(5, licensing.GetLicense(listed.licId).totalQty);
            Assert.Contains(licensing.GetList(), g => g.licGroupId == groupId && g.name == group.name);
            Assert.Throws<DuplicateLicenseDescriptionException>(() => licensing.AddLicense(license));
        }

        [Fact]
        public void LicenseGroups_NamedLicense_GetsNoKeyForAUserRemovedBeforeItWasAdded()
        {
            ILicenseGroups licensing = Remote.Get<ILicenseGroups>("LicenseGroups");
            LicenseGroup group = new LicenseGroup();
            group.name = Remote.Unique("named");
            License license = new License();
            license.licGroupId = licensing.Add(group);
            license.description = "named seats";
            license.licType = "NAMED";
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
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

            int licId = licensing.Get(license.licGroupId).licenses.Single().licId;
            Assert.Equal("Administrator", licensing.GetLicense(licId).users.Single().samName);
        }

        [Fact]
        public void ApplicationGroups_AppInAGroup_AndAccountsFindItThroughMembership()
        {
            IApplicationGroups apps = Remote.Get<IApplicationGroups>("ApplicationGroups");
            ApplicationGroup group = new ApplicationGroup();
            group.name = Remote.Unique("apps");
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
            apps.GetChildren(groupId, out subGroups, out children);
            Assert.Equal(appId, children.Single().appId);
            Assert.Equal(app.name, apps.GetApp(appId).name);

            // Administrator is a member of the group the app is assigned to, svc-dalladex is not.
            IAccounts accounts = Remote.Get<IAccounts>("Accounts");
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            Assert.Contains(appId, accounts.GetAppListForUserOrGroup(accounts.SearchForUser(domain, "Administrator")));
            Assert.DoesNotContain(appId, accounts.GetAppListForUserOrGroup(accounts.SearchForUser(domain, "svc-dalladex")));
            Assert.Contains(appId, accounts.GetAppListForUserOrGroup(admins));

            // Deleting the group deletes its application too.
            apps.DeleteGroup(groupId);
            Assert.DoesNotContain(apps.GetAllApps(), a => a.appId == appId);
        }

        [Fact]
        public void Packages_AddedPackageIsListedWithItsVersion()
        {
            string name = Remote.Unique("package");
            ManagedPackage added = AddPackage(name);

            IPackages packages = Remote.Get<IPackages>("Packages");
            Assert.Contains(packages.GetList(), p => p.package_id == added.package_id && p.name == name);
            Assert.Equal(1, packages.Get(added.package_id).versions.Single().versionNumber);
            Assert.Throws<DuplicatePackageNameException>(() => AddPackage(name));
        }

        [Fact]
        public void FileTypes_AddedTypeIsReadBack()
        {
            IFileTypes fileTypes = Remote.Get<IFileTypes>("FileTypes");
            FileType type = new FileType();
            type.name = Remote.Unique("type");
            type.progId = "DallaDex.Test.1";
            FileExtension ext = new FileExtension();
            ext.name = "t" + DateTime.Now.Ticks % 100000;
            type.AddFileExtension(ext);
            int id = fileTypes.AddFileType(type);

            FileType read = fileTypes.GetFileType(id);
            Assert.Equal(type.name, read.name);
            Assert.Equal(ext.name, read.fileExtensions.Single().name);
        }

        [Fact]
        public void SystemOptions_RoundTrip()
        {
            ISystemOptions options = Remote.Get<ISystemOptions>("SystemOptions");
            SystemOption option = options.Get();
            string before = option.defaultContentPath;
            string path = @"\\content\" + Guid.NewGuid().ToString("N");
            option.defaultContentPath = path;
            options.Update(option);
            Assert.Equal(path, options.Get().defaultContentPath);
            option.defaultContentPath = before;
            options.Update(option);
        }

        [Fact]
        public void RoleAssignments_AddListDelete()
        {
            IRoleAssignments roles = Remote.Get<IRoleAssignments>("RoleAssignments");
            RoleAssignment role = new RoleAssignment();
            role.role = "ADMIN";
            role.groupRef = @"CORP\" + Remote.Unique("Staff", 20);
            role.domainId = 1;
            roles.Add(role);

            RoleAssignment listed = roles.GetList().Single(r => r.groupRef == role.groupRef);
            Assert.Contains(roles.GetList(), r => r.groupRef == @"CORP\DallaDex Admins");
            Assert.Throws<DuplicateRoleAssignmentException>(() => roles.Add(role));
            roles.Delete(listed.id);
            Assert.DoesNotContain(roles.GetList(), r => r.groupRef == role.groupRef);
        }

        [Fact]
        public void AccountAuthorities_SeededDomainIsListed()
        {
            AccountAuthoritySummary domain = Remote.Get<IAccountAuthorities>("AccountAuthorities").GetList()
                .Single(d => d.domainId == 1);
            Assert.Equal("corp.dalladex.test", domain.domainName);
            Assert.Equal("ADS", domain.dataSourceType);
            Assert.Contains(Remote.Get<IAccountAuthorities>("AccountAuthorities").GetList(),
                d => d.domainName == "LEGACY" && d.dataSourceType == "TRUST");
        }

        [Fact]
        public void ServerConfiguration_CodeList()
        {
            Code[] codes = Remote.Get<IServerConfiguration>("ServerConfiguration").GetCodeList();
            Assert.Equal("Errors", codes.Single(c => c.codeType == "log_level" && c.code == "1").shortDesc);
        }

        [Fact]
        public void Reports_SoftwareAuditCountsTheInsertedSessions()
        {
            string user = Remote.Unique("user");
            DateTime day = new DateTime(2001, 1, 10);
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try
            {
                foreach (int[] hours in new[] { new[] { 9, 10 }, new[] { 11, 12 } })
                {
                    OleDbCommand cmd = new OleDbCommand { Connection = conn,
                        CommandText = "INSERT INTO Usage_Sessions(app_id,username,start_time,end_time) VALUES (?,?,?,?)" };
                    cmd.Parameters.Add("app_id", OleDbType.Integer, 4, "app_id").Value = 5;
                    cmd.Parameters.Add("username", OleDbType.VarWChar, 256, "username").Value = user;
                    cmd.Parameters.Add("start_time", OleDbType.Date, 8, "start_time").Value = day.AddHours(hours[0]);
                    cmd.Parameters.Add("end_time", OleDbType.Date, 8, "end_time").Value = day.AddHours(hours[1]);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
            }

            RptAppUsageDetails usage = Remote.Get<IReports>("Reports").GetSoftwareAuditData(day, day.AddDays(1))
                .Single(u => u.username == user);
            Assert.Equal(5, usage.appId);
            Assert.Equal(2, usage.sessions);
            Assert.Equal(7200, usage.totalSessionDuration);
        }
    }
}
