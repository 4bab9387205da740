/*
 * Declares the calls the management console can make on the server: create, read, update and
 * delete for applications, groups, packages, licenses, servers, providers and file types, plus
 * directory lookups, reports and settings. Add methods that return an int hand back the new row's
 * id. List calls return summary arrays, while Get returns the full object. Calls that yield
 * several results return them through out parameters in a single call.
 */
using System;

using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management
{
	/// <summary>
	/// The remoting interfaces the management server serves at DallaDexManagement/*.rem and the
	/// console calls through its proxies; both sides load them from this assembly.
	/// </summary>
	public interface IAuthorization
	{
		void Authorize();
	}

	/// <summary>
	/// The type of the Applications.rem endpoint; the console reaches the applications through
	/// IApplicationGroups.
	/// </summary>
	public interface IApplications
	{
	}

	/// <summary>
	/// Implemented by Applications together with IApplications. App and group writes call Validate
	/// before any transaction opens, so invalid input fails without taking a connection.
	/// </summary>
	public interface IApplicationGroups
	{
		ManagedApp GetApp(int appId);
		/// <summary>
		/// The returned id is read back by name and version after the insert, and the app's child
		/// rows are written in the same transaction.
		/// </summary>
		int AddApp(ManagedApp app);
		/// <summary>
		/// Goes through the same Add as AddApp. The implementation never reassigns the ref
		/// argument.
		/// </summary>
		int AddAppByRef(ref ManagedApp app);
		/// <summary>
		/// Child lists are applied item by item according to each item's added, modified or deleted
		/// state, so unmarked items are left alone.
		/// </summary>
		void UpdateApp(ManagedApp app);
		void DeleteApp(int appId);
		ManagedAppSummary[] GetAllApps();
		ApplicationGroup[] GetAllGroups();
		ApplicationGroup GetGroup(int groupId);
		/// <summary>
		/// Returns 0 when no group under the same parent matches the new name exactly.
		/// </summary>
		int AddGroup(ApplicationGroup group);
		void UpdateGroup(ApplicationGroup group);
		void DeleteGroup(int groupId);
		/// <summary>
		/// A parentGroupId of zero or less means the top level.
		/// </summary>
		void GetChildren(int parentGroupId, out ApplicationGroup[] subGroups, out ManagedAppSummary[] apps);
		/// <summary>
		/// With deepFetch, assignments and publish locations are filled in, but file associations
		/// are not.
		/// </summary>
		ManagedApp[] GetAppSelection(int[] groups, int[] apps, bool deepFetch);
		/// <summary>
		/// Groups and apps move in one transaction. A failure surfaces as
		/// UpdateApplicationFailedException.
		/// </summary>
		void MoveSelection(int[] groups, int[] apps, int destGroupId);
		/// <summary>
		/// A null or empty csidl returns every location. Otherwise only paths starting with it are
		/// returned, using a case-sensitive match.
		/// </summary>
		PublishTo[] GetPublishToList(string csidl);
	}

	public interface IPackages
	{
		ManagedPackageSummary[] GetList();
		ManagedPackage[] GetPackageList();
		ManagedPackage Get(int packageId);
		ManagedPackage GetFromGUID(Guid packageGuid);
		ManagedPackage Add(ManagedPackage package);
		void Update(ManagedPackage package);
		void Delete(int packageId);
		PackageVersions AddVersion(ManagedPackage package);
		PackageVersions UpdateVersion(PackageVersions version);
		void DeleteVersion(PackageVersions version);
		ManagedAppSummary[] PackageIDToApps(int packageId);
	}

	public interface ILicenseGroups
	{
		LicenseGroupSummary[] GetList();
		LicenseGroup Get(int licenseGroupId);
		int Add(LicenseGroup group);
		void Update(LicenseGroup group);
		void Delete(int licenseGroupId);
		License GetLicense(int licenseId);
		int AddLicense(License license);
		void UpdateLicense(License license);
		void DeleteLicense(int licenseId);
	}

	public interface IServerGroups
	{
		ServerGroupSummary[] GetList();
		ServerGroup Get(int serverGroupId);
		int Add(ServerGroup group);
		void Update(ServerGroup group);
		void Delete(int serverGroupId);
		Server GetServer(int serverId);
		int AddServer(Server server);
		void UpdateServer(Server server);
		void DeleteServer(int serverId);
	}

	public interface IProviders
	{
		ProviderSummary[] GetList();
		Provider Get(int providerId);
		int Add(Provider provider);
		void Update(Provider provider);
		void Delete(int providerId);
	}

	public interface IAccountAuthorities
	{
		/// <summary>
		/// A negative domainId marks a trusted-domain entry built at list time with type TRUST, not
		/// a stored record.
		/// </summary>
		AccountAuthoritySummary[] GetList();
		/// <summary>
		/// The password comes back decrypted; Update encrypts it again before saving.
		/// </summary>
		AccountAuthority Get(int domainId);
		/// <summary>
		/// The data source row and the domain row are written together and roll back together.
		/// </summary>
		void Update(AccountAuthority authority);
		/// <summary>
		/// Checks the name, type and credentials directly and reads nothing from the database.
		/// </summary>
		void Validate(AccountAuthority authority);
	}

	public interface IRoleAssignments
	{
		int Add(RoleAssignment assignment);
		void Delete(int id);
		RoleAssignment[] GetList();
	}

	public interface IFileTypes
	{
		FileAssociation[] GetList();
		FileType GetFileType(int fileTypeId);
		int AddFileType(FileType fileType);
		void UpdateFileType(FileType fileType);
		void DeleteFileType(int fileTypeId);
		void DeleteFileExtension(int extensionId);
	}

	public interface IAccounts
	{
		void GetGroups(AccountContainer parent, out AccountContainer[] subContainers, out AccountGroup[] groups);
		void GetUsers(AccountContainer parent, out AccountContainer[] subContainers, out UserAccount[] users);
		UserAccount SearchForUser(AccountContainer container, string name);
		AccountGroup SearchForGroup(AccountContainer container, string name);
		string[] GetGroupUsers(AccountGroup group);
		int[] GetAppListForUserOrGroup(AccountObject account);
	}

	public interface ISystemOptions
	{
		SystemOption Get();
		void Update(SystemOption option);
	}

	public interface IReports
	{
		void GetApplicationUtilizationData(int appID, DateTime startDate, DateTime endDate, out RptAppDailySessions[] dailySessions, out RptAppUsageDetails[] usageDetails);
		void GetLicenseComplianceData(DateTime startDate, DateTime endDate, out RptLicenseUsage[] licenseUsage, out RptNamedUserCompliancy[] namedUserCompliancy);
		RptAppUsageDetails[] GetSoftwareAuditData(DateTime startDate, DateTime endDate);
		RptSystemError[] GetSystemErrorsData(DateTime startDate, DateTime endDate, int serverGroupID, int serverID);
		void GetSystemUtilizationBySessionData(DateTime startDate, DateTime endDate, int serverGroupID, int serverID, out RptSystemDailySessions[] dailySessions, out RptSystemDayOfWeekSessions[] dayOfWeekSessions, out RptSystemHourOfDaySessions[] hourOfDaySessions, out RptSystemSessionUsageSummary summary);
		void GetSystemUtilizationByUserData(DateTime startDate, DateTime endDate, int serverGroupID, int serverID, out RptSystemDailyUsers[] dailyUsers, out RptSystemDayOfWeekUsers[] dayOfWeekUsers, out RptSystemHourOfDayUsers[] hourOfDayUsers, out RptSystemUserUsageSummary summary);
		void GetUserGroupActivityData(AccountObject account, DateTime startDate, DateTime endDate, out RptUserGroupDailySessions[] dailySessions, out RptUserGroupUsageDetails[] usageDetails);
		void GetUserGroupConfigurationData(AccountObject account, out ManagedAppSummary[] apps, out RptFileAssociation[] fileAssociations, out RptApplicationShortcut[] shortcuts);
	}

	public interface IServerConfiguration
	{
		Code[] GetCodeList();
		DataSource GetDataSource(int dataSourceId);
		int AddDataSource(DataSource dataSource);
		void UpdateDataSource(DataSource dataSource);
		void DeleteDataSource(int dataSourceId);
	}
}

namespace DallaDex.Management.Interfaces
{
}
