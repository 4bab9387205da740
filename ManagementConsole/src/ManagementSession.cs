/*
 * Client side of the management server over .NET remoting: the constructor registers an HTTP
 * channel, connect() signs in and builds one proxy per server area, then two pool threads warm the
 * caches. Most lists are kept in a Hashtable, array or ArrayList with a fetch time, served until
 * the registry-configured timeout passes or a caller asks for a refresh, and each refetch raises a
 * CacheChanged event. Write methods call a proxy, then refresh, patch or expire the matching
 * cache. Server errors pass through HandleException, which logs and throws MCException. Icons are
 * downloaded on pool threads into a shared table and later copied into the snap-in's image list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Net;
using System.Threading;
using System.Resources;
using System.IO;
using Microsoft.Win32;
using Microsoft.ManagementConsole;
using DallaDex;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
    /// <summary>
    /// Client session to the management server, with cached server data.
    /// </summary>
    public class ManagementSession:IManagementSession
    {
        /// <summary>
        /// Credentials for this session's own icon web requests; connect() replaces the process
        /// default with a cache holding the login's Basic entry and, for names with a domain part,
        /// an NTLM entry.
        /// </summary>
        private ICredentials m_credentials = CredentialCache.DefaultCredentials;
        /// <summary>
        /// Every proxy and authorization URL is this prefix plus a fixed service path joined
        /// directly, so the prefix must end with a slash; it also labels each logged exception.
        /// </summary>
        private string m_urlPrefix=null;
        /// <summary>
        /// Set only after Authorize, proxy creation and the first administrator fetch all succeed;
        /// once true, connect() returns at once and ignores new arguments.
        /// </summary>
        private bool m_authorized=false;

        // Remoting proxies.
        private IApplicationGroups m_proxyApplications;
        /// <summary>
        /// Each proxy field is set by createProxies; a method that uses one before connect()
        /// succeeds finds the field null.
        /// </summary>
        private IPackages m_proxyPackages;
        private ILicenseGroups m_proxyLicenseGroups;
        private IServerGroups m_proxyServerGroups;
        private IProviders m_proxyProviders;
        private IAccountAuthorities m_proxyDomains;
        private IRoleAssignments m_proxyRoleAssignments;
        private IFileTypes m_proxyFileTypes;
        private IAccounts m_proxyAccounts;
        private ISystemOptions m_proxySytemOptions;
        private IReports m_proxyReports;
        private IServerConfiguration m_proxyServerConfigurations;

        // Code list data.
        private bool m_codeListLoaded = false;
        /// <summary>
        /// Code table fetched at most once per session by GetCodeList and then filtered in memory;
        /// it is never refetched after a successful load.
        /// </summary>
        private Code[] m_codeList;

        // Locals cached data.
        private DateTime m_lastFetchApplications = DateTime.Now - m_cacheTimeout;
        /// <summary>
        /// Application summaries keyed by appId; the table object is both the lock that guards it
        /// and the sender of ApplicationCacheChanged.
        /// </summary>
        private Hashtable m_applications = new Hashtable(64);

        /// <summary>
        /// Dating each fetch time one timeout back leaves the empty cache stale as soon as time
        /// passes after construction, so the first read goes to the server; the static constructor
        /// has already set m_cacheTimeout when these instance fields are initialised.
        /// </summary>
        private DateTime m_lastFetchPckSummaries = DateTime.Now - m_cacheTimeout;
        private Hashtable m_pckSummaries = new Hashtable(64);

        private DateTime m_lastFetchApplicationGroups = DateTime.Now - m_cacheTimeout;
        private ApplicationGroup[] m_applicationGroups = new ApplicationGroup[0];
        /// <summary>
        /// The group list is an array that GetAppGroupList replaces outright, so a separate object
        /// is needed to lock on.
        /// </summary>
        private object m_applicationGroupsLock = new object();

        private DateTime m_lastFetchLicenseGroups = DateTime.Now - m_cacheTimeout;
        private Hashtable m_licenseGroups = new Hashtable(64);
            
        private DateTime m_lastFetchServerGroups = DateTime.Now - m_cacheTimeout;
        private Hashtable m_serverGroups = new Hashtable(64);

        private DateTime m_lastFetchProviders = DateTime.Now - m_cacheTimeout;
        private Hashtable m_providers = new Hashtable(64);

        private DateTime m_lastFetchDomains = DateTime.Now - m_cacheTimeout;
        private Hashtable m_domains = new Hashtable(64);

        // Data for administrators.
        private DateTime m_lastFetchAdministrators = DateTime.Now - m_cacheTimeout;
        /// <summary>
        /// Holds only role assignments whose role is "ADMIN", keyed by assignment id.
        /// </summary>
        private Hashtable m_administrators = new Hashtable(8);

        // Data for File Associations
        private DateTime m_lastFetchFileAssociations = DateTime.Now - m_cacheTimeout;
        /// <summary>
        /// File associations are a flat list, not keyed; write methods expire it by moving
        /// m_lastFetchFileAssociations back instead of editing it.
        /// </summary>
        private ArrayList m_fileAssociations = new ArrayList();

        // Data for Application and File Type Icons.
        private Hashtable m_applicationIcons = new Hashtable(64);
        /// <summary>
        /// Serialises icon batches so only one batch builds a queue and waits at a time.
        /// </summary>
        private object m_loadIconLock = new object();
        /// <summary>
        /// Set after each application refetch and cleared once a batch has finished waiting; it
        /// decides whether an icon request first runs a batch load.
        /// </summary>
        private bool m_updateAppIcons = false;
        /// <summary>
        /// Signalled by the worker that completes the last icon of a batch; a new event is made for
        /// each batch.
        /// </summary>
        private ManualResetEvent m_event;
        /// <summary>
        /// Count of queue positions still to hand out; workers decrement it with Interlocked to
        /// take distinct positions, so it ends below zero.
        /// </summary>
        private int m_queueLength;
        /// <summary>
        /// Icons finished in the current batch, counted under the m_applicationIcons lock.
        /// </summary>
        private int m_numLoaded;
        /// <summary>
        /// True while a TransferIcons run is pending or running; read and written under
        /// m_IconLoadMutex.
        /// </summary>
        private bool m_bIconThreadWorking = false;

        // Event declarations.
        public event EventHandler ApplicationCacheChanged;
        /// <summary>
        /// Each CacheChanged event is raised inside the cache's lock right after a refetch, on
        /// whichever thread did it (a pool thread during preload), with the cache object as sender.
        /// </summary>
        public event EventHandler PckSummariesCacheChanged;	// Package Summaries for the packages Cache.           
        public event EventHandler LicenseGroupCacheChanged;
        public event EventHandler ServerGroupCacheChanged;
        public event EventHandler ProviderCacheChanged;
        public event EventHandler DomainCacheChanged;
        public event EventHandler AdminCacheChanged;
        public event EventHandler FileAssociationCacheChanged;

        //*************************************************************//
        // this value is configurable in the registry.
        private static TimeSpan m_cacheTimeout = new TimeSpan(0, 5, 0);

        //this value is configurable in the registry.
        private static string m_logFile = "SyrevanMMC.log";

        // this value is configurable in the registry
        private static int m_logLevel = 1;

        // this value is configurable in the registry
        private static bool m_useSoapFormatter = false;

        // this value is configurable in the registry.
        internal static bool m_showTrustedDomains = false;

        /// <summary>
        /// Longest wait, in milliseconds, for an icon batch to finish.
        /// </summary>
        private static int m_appIconTimeOut = 5000; // milliseconds

        // A channel takes its credentials when it is created: every session's channel signs in
        // from this cache, where connect() keeps each session's entries under its urlPrefix.
        private static CredentialCache m_channelCredentials = new CredentialCache();

        /// <summary>
        /// Reads optional settings once per process from the console's key under
        /// HKEY_LOCAL_MACHINE; a missing key keeps every default. Any failure, such as a value of
        /// another registry type making a cast throw, is swallowed, and settings assigned before it
        /// keep their new values.
        /// </summary>
        static ManagementSession()
        {
            try
            {
                RegistryKey mmcKey = Registry.LocalMachine.OpenSubKey(@"Software\Belvofen\DallaDex Management Console");
                if (mmcKey == null)
                    return;

                // The fallback of 5 equals the field default, so a key without this value changes
                // nothing.
                Object o = mmcKey.GetValue("CacheExpiration", 5);
                // cache expiration stored in key as minutes.
                int cacheExp = (int)o;
                // Clamps to at least one minute: a stored 0 or -3 gives a one-minute cache.
                if (cacheExp < 1)
                    cacheExp = 1;
                m_cacheTimeout = new TimeSpan(0,cacheExp,0);

                o = mmcKey.GetValue("AppIconTimeOut", 5);
                // User set timeout in seconds.
                int iTimeout = (int)o;
                // The registry holds seconds: 8 gives 8000 ms. No lower bound is applied here;
                // LoadApplicationAndFileTypeIcons raises values under 1 to 1 before waiting.
                m_appIconTimeOut = 1000 * iTimeout;
               
                //IF PRESENT, OVERWRITE THE DEAFULT LOGFILE, LOGLEVEL, USESOAPFORMATTER, SHOWTRUSTEDDOMAINS
                m_logFile = (string)mmcKey.GetValue("LogFile", "SyrevanMMC.log");
                m_logLevel = (int)mmcKey.GetValue("LogLevel", 1);
                // DWORD values are read as int, and any non-zero number turns these switches on.
                m_useSoapFormatter = ((int)mmcKey.GetValue("UseSoapFormatter", 0)) != 0;
                m_showTrustedDomains = ((int)mmcKey.GetValue("ShowTrustedDomains", 0)) != 0;
                mmcKey.Close();
            }
            catch(Exception){}
        }

        /// <summary>
        /// Appends a timestamped entry to the log file and never throws: a log level of 0 or less
        /// turns logging off, and every failure while writing is swallowed by the outer catch.
        /// </summary>
        public static void LogException(MCException mce, string info)
        {
            if (m_logLevel <= 0)
                return;

            try
            {
                StreamWriter w = null;
                try
                {
                    // AppendText creates a missing file but not its folder; the catch creates the
                    // folder from the text before the last backslash, e.g. C:\Logs\console.log
                    // gives C:\Logs, then creates the file.
                    w = File.AppendText(m_logFile);
                }
                catch (DirectoryNotFoundException)
                {
                    // create the directory
                    if (m_logFile.Length > 0 && m_logFile.LastIndexOf("\\") > 0)
                    {
                        int backslash = m_logFile.LastIndexOf("\\");
                        string path = m_logFile.Substring(0, backslash);
                        Directory.CreateDirectory(path);
                        w = File.CreateText(m_logFile);
                    }
                }

                string now = DateTime.Now.ToString();
                // Entry layout: the time, plus a tab and the info when given (callers pass the URL
                // prefix), then the exception text and a blank line.
                if (info != null && info.Length > 0)
                    w.WriteLine(now + "\t" + info);
                else
                    w.WriteLine(now);
                w.WriteLine(mce.ToString());
                w.WriteLine();
                w.Close();
            }
            catch(Exception){}
        }

        /// <summary>
        ///	helper function throws an MCException.
        /// </summary>
        /// <param name="ex"></param>
        private void HandleException(Exception ex)
        {
            // Always throws, so the return statements that callers put after it inside catch
            // blocks only satisfy the compiler; the wrapped exception carries the URL prefix and
            // is logged before it leaves.
            MCException mce = new MCException(ex, m_urlPrefix);
            LogException(mce, m_urlPrefix);
            throw mce;
        }

        /// <summary>
        /// Registers an HTTP remoting channel whose client side signs in from the shared static
        /// credential cache, so later proxy calls to a URL use whatever connect() stored for it.
        /// </summary>
        public ManagementSession()
        {
            IDictionary props = new Hashtable();
            props["name"] = string.Empty;
            props["credentials"] = m_channelCredentials;
            // Channel settings: a 60 000 ms call timeout, a connection limit of 10 000, and an
            // empty channel name.
            props["timeout"] = 60000;	// 1 minute.
            props["clientConnectionLimit"] = 10000;

            IClientChannelSinkProvider clientProvider=null;
            IServerChannelSinkProvider serverProvider=null;

            // The formatter follows the UseSoapFormatter registry switch; both branches set the
            // server sink's TypeFilterLevel to Low, which narrows the types the channel will
            // deserialize.
            if (m_useSoapFormatter)
            {
                clientProvider = new SoapClientFormatterSinkProvider();
                SoapServerFormatterSinkProvider sp = new SoapServerFormatterSinkProvider();
                serverProvider = sp;
                sp.TypeFilterLevel = TypeFilterLevel.Low;
            }
            else
            {
                clientProvider = new BinaryClientFormatterSinkProvider();
                BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
                serverProvider = sp;
                sp.TypeFilterLevel = TypeFilterLevel.Low;
            }

            System.Runtime.Remoting.Channels.Http.HttpChannel channel =
                new System.Runtime.Remoting.Channels.Http.HttpChannel(props, clientProvider, serverProvider);
            // Channel registration is process wide in .NET remoting, so the channel outlives this
            // session object.
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel);
        }

        #region Session
        /// <summary>
        /// Signs in to the server at urlPrefix with cred, or with the process's default credentials
        /// when cred is null, and returns true; failure throws MCException through HandleException.
        /// The order matters: swap credentials, Authorize, build proxies, load administrators, mark
        /// authorized, then start the preload threads.
        /// </summary>
        public bool connect(string urlPrefix, NetworkCredential cred)
        {
            // A second call after success does nothing, even with a different server or
            // credential.
            if (m_authorized)
                return true;

            m_urlPrefix = urlPrefix;
            // the sessions signed in to this server keep their credentials if this login fails
            NetworkCredential signedInBasic = m_channelCredentials.GetCredential(new Uri(urlPrefix), "Basic");
            // Both saved entries are put back in the catch block, so a failed login leaves other
            // sessions on this server signed in as before.
            NetworkCredential signedInNTLM = m_channelCredentials.GetCredential(new Uri(urlPrefix), "NTLM");
            try
            {
                // Activator.GetObject only builds a proxy and does not contact the server; the
                // first network call is Authorize below.
                IAuthorization auth = (IAuthorization)Activator.GetObject(typeof(IAuthorization), (m_urlPrefix + "DallaDexManagement/Authorization.rem"));
                // Old entries are removed before adding, because CredentialCache.Add throws when
                // the same URI and scheme are already present.
                m_channelCredentials.Remove(new Uri(urlPrefix), "Basic");
                m_channelCredentials.Remove(new Uri(urlPrefix), "NTLM");

                if (cred != null)
                {
                    // A second cache for this session alone mirrors what goes into the shared one
                    // and becomes m_credentials for icon requests.
                    CredentialCache cache = new CredentialCache();
                    cache.Add(new Uri(urlPrefix), "Basic", cred);
                    m_channelCredentials.Add(new Uri(urlPrefix), "Basic", cred);

                    string domainUser = cred.UserName;
                    // A name with a domain part before a backslash also gets an NTLM entry; a name
                    // with no backslash, or starting with one (split point 0), gets Basic only.
                    int splitPoint = domainUser.IndexOf(@"\");
                    if (splitPoint > 0)
                    {
                        // Splitting at most once keeps later backslashes in the user part:
                        // CORP\admin gives domain CORP and user admin, A\b\c gives domain A and
                        // user b\c.
                        string[] domainAndUser = domainUser.Split(new char[] { '\\' }, 2);
                        string password = cred.Password;
                        NetworkCredential altCred = new NetworkCredential(domainAndUser[1], password, domainAndUser[0]);
                        cache.Add(new Uri(urlPrefix), "NTLM", altCred);
                        m_channelCredentials.Add(new Uri(urlPrefix), "NTLM", altCred);
                    }

                    m_credentials = cache;
                }
                else
                {
                    // use the default credentials.
                    m_credentials = CredentialCache.DefaultCredentials;
                }

                // Throws when the server rejects the login; nothing after it runs then, so no
                // proxies are built and m_authorized stays false.
                auth.Authorize();

                // no exception implies authorization is good, so create proxies.
                createProxies(cred == null);

                // cache administrator list.
                GetAdministratorList(false);
                // Set only after the administrator fetch above succeeded; a failure there is also
                // treated as a failed login and restores the old credentials.
                m_authorized = true;

                // concurrent thread to preload app and file type icons.
                ThreadPool.QueueUserWorkItem(new WaitCallback(PreLoadAppsAndIcons));

                // concurrent thread to preload packages, license groups, and server groups.
                ThreadPool.QueueUserWorkItem(new WaitCallback(PreLoadCache));
            }
            catch (Exception ex)
            {
                // Restores the entries saved at the start so this failure does not change the
                // sign-in used by other sessions for the same URL.
                m_channelCredentials.Remove(new Uri(urlPrefix), "Basic");
                m_channelCredentials.Remove(new Uri(urlPrefix), "NTLM");
                if (signedInBasic != null)
                    m_channelCredentials.Add(new Uri(urlPrefix), "Basic", signedInBasic);
                if (signedInNTLM != null)
                    m_channelCredentials.Add(new Uri(urlPrefix), "NTLM", signedInNTLM);
                // Rethrows as MCException; the return true below is reached only on success.
                HandleException(ex);
            }

            return true;
        }

        /// <summary>
        /// Creates one remoting proxy per server area by appending a fixed service path to
        /// m_urlPrefix; none of these calls reaches the server, so an unreachable service only
        /// shows up when its proxy is first used.
        /// </summary>
        public void createProxies(bool useDefaultCredential)
        {
            m_proxyApplications = (IApplicationGroups)Activator.GetObject(typeof(IApplicationGroups), (m_urlPrefix + "DallaDexManagement/ApplicationGroups.rem"));

            m_proxyPackages = (IPackages)Activator.GetObject(typeof(IPackages), (m_urlPrefix + "DallaDexManagement/Packages.rem"));

            m_proxyLicenseGroups = (ILicenseGroups)Activator.GetObject(typeof(ILicenseGroups), (m_urlPrefix + "DallaDexManagement/LicenseGroups.rem"));

            m_proxyServerGroups = (IServerGroups)Activator.GetObject(typeof(IServerGroups), (m_urlPrefix + "DallaDexManagement/ServerGroups.rem"));

            m_proxyAccounts = (IAccounts)Activator.GetObject(typeof(IAccounts), (m_urlPrefix + "DallaDexManagement/Accounts.rem"));

            m_proxyReports = (IReports)Activator.GetObject(typeof(IReports), (m_urlPrefix + "DallaDexManagement/Reports.rem"));

            m_proxySytemOptions = (ISystemOptions)Activator.GetObject(typeof(ISystemOptions), (m_urlPrefix + "DallaDexManagement/SystemOptions.rem"));

            m_proxyDomains = (IAccountAuthorities)Activator.GetObject(typeof(IAccountAuthorities), (m_urlPrefix + "DallaDexManagement/AccountAuthorities.rem"));

            m_proxyProviders = (IProviders)Activator.GetObject(typeof(IProviders), (m_urlPrefix + "DallaDexManagement/Providers.rem"));

            m_proxyServerConfigurations = (IServerConfiguration)Activator.GetObject(typeof(IServerConfiguration), (m_urlPrefix + "DallaDexManagement/ServerConfiguration.rem"));

            m_proxyRoleAssignments = (IRoleAssignments)Activator.GetObject(typeof(IRoleAssignments), (m_urlPrefix + "DallaDexManagement/RoleAssignments.rem"));

            m_proxyFileTypes = (IFileTypes)Activator.GetObject(typeof(IFileTypes), (m_urlPrefix + "DallaDexManagement/FileTypes.rem"));
        }

        /// <summary>
        /// Runs on a pool thread after login. Exceptions are swallowed because one leaving a pool
        /// thread would end the process; a failure leaves icons to be loaded on demand by
        /// GetApplicationIcon.
        /// </summary>
        private void PreLoadAppsAndIcons(Object state)
        {
            try
            {
                // Fetching the applications sets m_updateAppIcons, which
                // LoadApplicationAndFileTypeIcons needs before it does any work.
                GetManagedAppList(false);
                LoadApplicationAndFileTypeIcons();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Warms the other caches one after another; the first that throws stops the rest, which
        /// are then fetched on first use.
        /// </summary>
        private void PreLoadCache(Object state)
        {
            try
            {
                GetPackageSummaryList(false);
                GetLicenseGroupSummaryList(false);
                GetServerGroupSummaryList(false);
                GetProviderList(false);
                GetDomainList(false);
                // Loads the code table once for the session; the filtered result for the empty
                // code type is discarded.
                GetCodeList("", false);
            }
            catch (Exception) { }
        }

        #endregion

        #region Public Properties
        public string urlPrefix { get { return m_urlPrefix; } }
        /// <summary>
        /// Either the per-session cache built by connect() or the process default credentials.
        /// </summary>
        public ICredentials credentials { get { return m_credentials; } }
        public bool authorized { get { return m_authorized; } }
        #endregion

        #region Application Functions
        /// <summary>
        ///	Returns an application structure from application id, using the cache.
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public ManagedAppSummary GetManagedAppSummary(int appId)
        {
            // An id not in the cache forces a full refresh; Monitor locks are re-entrant, so the
            // nested lock in GetManagedAppList does not block. An id still missing afterwards
            // gives null, since a Hashtable returns null for absent keys.
            lock (m_applications)
            {
                if (!m_applications.Contains(appId))
                {
                    GetManagedAppList(true);
                }
                return (ManagedAppSummary)m_applications[appId];
            }
        }

        public ManagedAppSummary[] GetAppSummaryFromPackId(int packageId)
        {
            // No cache and no wrapping: server exceptions reach the caller unchanged.
            return m_proxyPackages.PackageIDToApps(packageId);
        }


        public ManagedApp GetManagedApp(int appId)
        {
            try
            {
                ArrayList selAppIds = new ArrayList();
                ArrayList includes = new ArrayList();
                selAppIds.Add(appId);
                includes.Add(1); // application-writer
                includes.Add(7); // permissions

                // Returns the full application straight from the server, not from the summary
                // cache.
                return m_proxyApplications.GetApp(appId);	
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        ///	delete an application
        /// </summary>
        /// <param name="appId"></param>
        public bool DeleteManagedApp(int appId)
        {
            bool success = false;

            try
            {
                // The cache entry is removed only after the server delete succeeded.
                m_proxyApplications.DeleteApp(appId);
                lock (m_applications)
                    m_applications.Remove(appId);
                MarkFACacheExpired(); // delete of application causes trigger to delete filetypes.
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }


        /// <summary>
        ///	get list of applications and populate cache.
        /// </summary>
        /// <param name="bRefresh">ignore validity of cache if true.</param>
        /// <returns></returns>
        public Hashtable GetManagedAppList(bool bRefresh)
        {
            lock (m_applications)
            {
                // Serves the cache while its age is at most the timeout. With a five-minute
                // timeout and a fetch at 10:00, a call at 10:04 gets the cached table and one at
                // 10:06 goes to the server; bRefresh true always refetches.
                if (!bRefresh && DateTime.Now - m_lastFetchApplications <= m_cacheTimeout)
                {
                    return m_applications;
                }

                try
                {
                    ManagedAppSummary[] appInfo = m_proxyApplications.GetAllApps();
                    // A null reply leaves the old contents and fetch time as they were.
                    if (appInfo != null)
                    {
                        m_applications.Clear();
                        m_lastFetchApplications = DateTime.Now;

                        foreach (ManagedAppSummary app in appInfo)
                        {
                            // Hashtable.Add throws on a repeated key, so the server's appIds must
                            // be unique.
                            m_applications.Add(app.appId, app);
                        }
                        // Marks the icon table out of date so the next icon lookup loads icons for
                        // any new icon paths.
                        m_updateAppIcons = true;

                        if (ApplicationCacheChanged != null)
                        {
                            ApplicationCacheChanged(m_applications, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                // Returns the live cached table, not a copy; other threads refill it under its
                // lock, so a caller that enumerates it should hold the same lock.
                return m_applications;
            }
        }
        #endregion
        
        #region Package Functions
        /// <summary>
        /// Same cache rule as the application list, keyed by package_id.
        /// </summary>
        public Hashtable GetPackageSummaryList(bool bRefresh)
        {
            lock (m_pckSummaries)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchPckSummaries <= m_cacheTimeout)
                {
                    return m_pckSummaries;
                }

                try
                {
                    ManagedPackageSummary[] summaryList = m_proxyPackages.GetList();
                    if (summaryList != null)
                    {
                        m_pckSummaries.Clear();
                        m_lastFetchPckSummaries = DateTime.Now;

                        foreach (ManagedPackageSummary summary in summaryList)
                        {
                            m_pckSummaries.Add(summary.package_id, summary);
                        }

                        if (PckSummariesCacheChanged != null)
                        {
                            PckSummariesCacheChanged(m_pckSummaries, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_pckSummaries;
            }
        }

        public ManagedPackageSummary GetManagedPackageSummary(int packageId)
        {
            lock (m_pckSummaries)
            {
                // An unknown id forces a refresh of the whole summary list; an id still unknown
                // gives null.
                if (!m_pckSummaries.Contains(packageId))
                {
                    GetPackageSummaryList(true);
                }
                return (ManagedPackageSummary)m_pckSummaries[packageId];
            }
        }

        /// <summary>
        /// Get the package info for a packageID and return it.
        /// </summary>
        /// <param name="packageId">the packageID to query the DB on.</param>
        /// <returns>the package info.</returns>
        public ManagedPackage GetManagedPackage(int packageId)
        {
            try
            {
                return m_proxyPackages.Get(packageId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        ///	Get all the packages info and return it.
        /// </summary>
        /// <param name="bRefresh"></param>
        /// <returns></returns>
        public ManagedPackage[] GetPackageList(bool bRefresh)
        {
            try
            {
                // Ignores bRefresh: every call goes to the server and nothing is cached.
                return m_proxyPackages.GetPackageList();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        public ManagedPackage GetManagedPackageFromGUID(Guid packageGUID)
        {
            try
            {
                // Looks the package up by GUID on the server on every call.
                return m_proxyPackages.GetFromGUID(packageGUID);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        public PackageVersions GetPackageVersion(int packageId, int versionNumber)
        {
            try
            {
                // Searches the versions of a freshly fetched package; null when the package has no
                // versions or none has this versionNumber.
                ManagedPackage package = GetManagedPackage(packageId);
                if (package.versions == null)
                    return null;
                
                PackageVersions[] versions = package.versions;
                foreach (PackageVersions v in versions)
                {
                    if (v.versionNumber == versionNumber)
                        return v;
                }
                
                return null;
            }
            catch(Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }
        #endregion

        public bool AddManagedApp(ManagedApp app)
        {
            bool success = false;

            try
            {
                // should have an exception if failure.
                int appId = m_proxyApplications.AddApp(app);
                // The id assigned by the server is written back into the caller's object before
                // the cache refresh.
                app.appId = appId;
                success = true;

                // Refreshes the application cache, and expires the file association cache only
                // when the new application brings file types.
                GetManagedAppList(true);
                if (app.fileTypes != null && app.fileTypes.Length > 0)
                    MarkFACacheExpired();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddManagedAppByRef(ref ManagedApp app)
        {
            bool success = false;

            try
            {
                // should have an exception if failure.
                int appId = m_proxyApplications.AddAppByRef(ref app);
                // app can be replaced through the ref parameter, so the id is set on whatever
                // object the call leaves there.
                app.appId = appId;
                success = true;

                GetManagedAppList(true);
                if (app.fileTypes != null && app.fileTypes.Length > 0)
                    MarkFACacheExpired();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        //Package Functions
        public bool AddManagedPackage(ManagedPackage package)
        {
            bool success = false;
            try
            {
                // should have an exception if failure.
                ManagedPackage pack_created = m_proxyPackages.Add(package);

                // Clone is called between the created package and the argument; the cached summary
                // is then built from the argument's name1, package_id and packageGUID.
                pack_created.Clone(package);

                lock (m_pckSummaries)
                {
                    ManagedPackageSummary summary = new ManagedPackageSummary();
                    summary.name = package.name1;
                    summary.package_id = package.package_id;
                    summary.packageGUID = package.packageGUID;
                    // An id already cached is left unchanged and no event fires.
                    if (!m_pckSummaries.Contains(summary.package_id))
                    {
                        m_pckSummaries.Add(summary.package_id, summary);

                        if (this.PckSummariesCacheChanged != null)
                        {
                            PckSummariesCacheChanged(m_pckSummaries, new EventArgs());
                        }
                    }
                    
                    success = true;
                    
                }//end lock
            }
            catch (Exception ex)
            {
                // Unlike HandleException, this logs an MCException but rethrows the original
                // exception, so callers of AddManagedPackage see the server's exception type.
                MCException mce = new MCException(ex,m_urlPrefix);
                LogException(mce, m_urlPrefix);
                throw ex;
            }

            return success;
        }

        /// <summary>
        /// Scans every package and version for the first version whose file field equals the given
        /// name exactly (case-sensitive), fills both ref arguments and returns true; when nothing
        /// matches they are untouched and false is returned. The package list is fetched from the
        /// server on each call.
        /// </summary>
        public bool SYREVANFileToPackageAndVersion(string syrevanFileName, ref ManagedPackage packageOut, ref PackageVersions versionOut)
        {
            try
            {
                ManagedPackage[] fullPackageList = GetPackageList(false);
                for(int i=0;i < fullPackageList.Length;i++)
                {
                    PackageVersions[] allVersions = fullPackageList[i].versions;
                    // Packages without versions are skipped.
                    if (allVersions == null)
                        continue;
                    for(int j=0;j < allVersions.Length;j++)
                    {
                        if(allVersions[j].belvofenFile == syrevanFileName)
                        {
                            packageOut = fullPackageList[i];
                            versionOut = allVersions[j];

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return false;
            }
            
            return false;
        }

        public bool UpdatePackageVersion(PackageVersions newVersion)
        {            
            try
            {
                m_proxyPackages.UpdateVersion(newVersion);
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }

            // Failure throws from HandleException, so only true is ever returned.
            return true;
        }
        
        /// <summary>
        /// Adds the version the package carries in versions[0], which every error branch below also
        /// reads. A duplicate version file is shown to the user and gives null; other database
        /// errors are logged and thrown as MCException with extra message arguments.
        /// </summary>
        public PackageVersions AddPackageVersion(ManagedPackage package)
        {            
            try
            {
                return m_proxyPackages.AddVersion(package);
            }
            catch (DatabaseException dbe)
            {
                MCException mce = new MCException(dbe, m_urlPrefix);

                // Duplicate SYREVAN file
                if (dbe.shortError == DallaDex.MessageConvert.ErrorCodes.AM_DBE_DUPLICATE_PACKAGEVERSION_SFT)
                {
                    // The duplicate message gets four arguments: package name, file name, then the
                    // owning package's name and version number, or ???? for each when no owner is
                    // found.
                    MCException dupMce = new MCException(MCErrorCodes.PackageDupSFT);
                    dupMce.formatObjects.Add(package.name1);
                    dupMce.formatObjects.Add(package.versions[0].belvofenFile);

                    ManagedPackage owningPackage = null;
                    PackageVersions owningVersion = null;
                    // Searches all packages for the one already holding this file so the message
                    // can name it.
                    if (!SYREVANFileToPackageAndVersion(package.versions[0].belvofenFile, ref owningPackage, ref owningVersion))
                    {
                        // Not found, Append question marks!
                        dupMce.formatObjects.Add("????");
                        dupMce.formatObjects.Add("????");
                    }
                    else
                    {
                        if (owningPackage != null)
                            dupMce.formatObjects.Add(owningPackage.name1);
                       
                        if (owningVersion != null)
                            dupMce.formatObjects.Add(owningVersion.versionNumber.ToString());
                    }
                    
                    // This error is displayed here and not thrown, so the caller gets null.
                    MessageManager.DisplayError(dupMce);

                    return null;
                }

                // Duplicate version number
                if (dbe.shortError == 0xBD38)
                {
                    // Adds the rejected version number as the message argument.
                    mce.formatObjects.Add(package.versions[0].versionNumber.ToString());
                }

                if (dbe.shortError == DallaDex.MessageConvert.ErrorCodes.SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED)
                {
                    mce.formatObjects.Add( package.name1);

                    // Fetch the name of the package with the version we're trying
                    // to add.
                    try
                    {
                        // A failure in this lookup goes to HandleException, which throws and skips
                        // the logging and throw below.
                        ManagedPackage sPackage = m_proxyPackages.GetFromGUID(package.packageGUID);
                        if (sPackage != null)
                            mce.formatObjects.Add(sPackage.name1);
                        else
                            mce.formatObjects.Add("?????");
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                    }

                }

                LogException(mce, m_urlPrefix);
                // An exception thrown inside a catch clause is not caught by the sibling catch
                // (Exception) below, so this MCException reaches the caller as built.
                throw mce;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public bool DeleteManagedPackage(int packageId)
        {
            try
            {
                m_proxyPackages.Delete(packageId);
                lock (m_pckSummaries)
                {
                    // The summary is dropped only after the server delete succeeded.
                    m_pckSummaries.Remove(packageId);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return false;
            }

            return true;
        }

        public bool DeletePackageVersion(int packageId, int versionNumber)
        {
            try
            {
                // Only packageID and versionNumber are set on the object sent to the server.
                PackageVersions version = new PackageVersions();
                version.packageID = packageId;
                version.versionNumber = versionNumber;
                m_proxyPackages.DeleteVersion(version);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return false;
            }

            return true;
        }

        public bool ModifyManagedPackage(ManagedPackage package)
        {
            try
            {
                m_proxyPackages.Update(package);

                // After the server update, patches the cached summary's name in place; an id not
                // cached triggers a summary refresh first.
                ManagedPackageSummary pack = GetManagedPackageSummary(package.package_id);
                pack.name = package.name1;
            }
            catch (DuplicatePackageNameException)
            {
                // A duplicate name becomes the CantUpdatePackageDuplicateName error.
                HandleException(new MCException(MCErrorCodes.CantUpdatePackageDuplicateName));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return true;
        }

        //Application Functions

        /// <summary>
        /// Get the list of shortcuts for all, the desktop or the start menu.
        /// </summary>
        /// <param name="csidl">"" for all, otherwise only start menu or desktop.</param>
        /// <returns></returns>
        public PublishTo[] GetApplicationShortcuts(string csidl)
        {
            try
            {
                return m_proxyApplications.GetPublishToList(csidl);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }


        public bool ModifyManagedApp(ManagedApp app)
        {
            bool success = false;
            try
            {
                m_proxyApplications.UpdateApp(app);
                success = true;

                // Same cache follow-up as AddManagedApp.
                GetManagedAppList(true);
                if (app.fileTypes != null && app.fileTypes.Length > 0)
                    MarkFACacheExpired();
            }
            catch (DuplicateAppNameVersionException)
            {
                // Catch clauses run from specific server errors to general ones, and each specific
                // one becomes its own MCErrorCodes value; the compiler rejects a base exception
                // type listed before a derived one.
                HandleException(new MCException(MCErrorCodes.CantUpdateApplicationNameVersion));
            }
            catch (AssociatedLicenseGroupMustExistException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateApplicationLGAssociation));
            }
            catch (AssociatedServerGroupMustExistException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateApplicationSGAssociation));
            }
            catch (ServerException ex)
            {
                // Only the short error 0xBD24 gets a dedicated code; any other ServerException is
                // wrapped as it is.
                if (ex.shortError == 0xBD24)
                    HandleException(new MCException(MCErrorCodes.CantUpdateApplicationLGMustBeSameForPackage));
                else
                    HandleException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public ManagedApp[] GetAppSelection(int[] groups, int[] apps, bool deepFetch)
        {
            try
            {
                return m_proxyApplications.GetAppSelection(groups, apps, deepFetch);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public void MoveSelection(int[] groups, int[] apps, int dest_group_id)
        {
            try
            {
                m_proxyApplications.MoveSelection(groups, apps, dest_group_id);
                // Only moved groups change the group tree, so the group cache is refreshed just
                // then.
                if (groups != null && groups.Length > 0)
                    GetAppGroupList(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


        //app group functions
        public ApplicationGroup GetApplicationGroup(int id)
        {
            try
            {
                return m_proxyApplications.GetGroup(id);
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public bool DeleteApplicationGroup(int id)
        {
            bool success = false;
            try
            {
                m_proxyApplications.DeleteGroup(id);
                GetAppGroupList(true);
                MarkFACacheExpired(); // delete of application causes trigger to delete filetypes.

                success = true;
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public int AddApplicationGroup(ApplicationGroup group)
        {
            // int.MinValue is only a starting value; on failure HandleException throws before it
            // could be returned.
            int iGrpId = int.MinValue;
            try
            {
                iGrpId = m_proxyApplications.AddGroup(group);
                GetAppGroupList(true);
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }

            return iGrpId;
        }

        public bool ModifyApplicationGroup(ApplicationGroup group)
        {
            bool success = false;
            try
            {
                m_proxyApplications.UpdateGroup(group);

                success = true;
                GetAppGroupList(true);
            }
            catch(DuplicateLicenseGroupNameException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateLicenseGroupName));
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        /// <summary>
        /// Gets the list of child applications, and groups to the parentGroup.
        /// </summary>
        /// <param name="parentGroupId"></param>
        /// <param name="subGroups"></param>
        /// <param name="apps"></param>
        public void GetChildApplicationAndGroups(int parentGroupId, out ApplicationGroup[] subGroups, out ManagedAppSummary[] apps)
        {
            subGroups = null;
            apps = null;

            try
            {
                // The out arguments are set to null first because C# needs them assigned on every
                // path, and the compiler cannot tell that HandleException always throws.
                m_proxyApplications.GetChildren(parentGroupId, out subGroups, out apps);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public ApplicationGroup[] GetAppGroupList(bool bRefresh)
        {
            ApplicationGroup[] appGroups = null;

            lock (m_applicationGroupsLock)
            {
                // This cache uses a strict comparison: an age equal to the timeout already
                // triggers a refetch, whereas the other lists still serve it.
                if (!bRefresh && DateTime.Now - m_lastFetchApplicationGroups < m_cacheTimeout)
                {
                    return m_applicationGroups;
                }

                try
                {
                    appGroups = m_proxyApplications.GetAllGroups();
                    if (appGroups != null)
                    {
                        m_lastFetchApplicationGroups = DateTime.Now;
                        m_applicationGroups = appGroups;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }

            // A cache hit returns from inside the lock; after a refetch this returns what the
            // server sent, null included, while a null reply leaves the previous array cached.
            return appGroups;
        }

        /// <summary>
        ///	Searches the cached application group list for groups with parent == parentGroup
        /// </summary>
        /// <param name="parentGroupId"></param>
        /// <returns></returns>
        public ApplicationGroup[] GetChildGroups(int parentGroupId)
        {
            // Filters the cached group array in its order. For groups whose parentId values are 0,
            // 4 and 4, GetChildGroups(4) returns the second and third; no match gives an empty
            // array, not null.
            ApplicationGroup[] appGroupList = GetAppGroupList(false);

            // look for groups with this as a parent.
            ArrayList al = new ArrayList();
            foreach (ApplicationGroup group in appGroupList)
            {
                if (group.parentId == parentGroupId)
                {
                    al.Add(group);
                }
            }

            return (ApplicationGroup[])al.ToArray(typeof(ApplicationGroup));
        }

        //-------------- LICENSE GROUP AND LICENSE FUNCTIONS -------------- 
        public LicenseGroupSummary GetLicenseGroupSummary(int groupId)
        {
            // Reads the cache without locking or fetching; a group not yet cached gives null.
            LicenseGroupSummary group = (LicenseGroupSummary)m_licenseGroups[groupId];
            return group;
        }

        public Hashtable GetLicenseGroupSummaryList(bool bRefresh)
        {
            lock (m_licenseGroups)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchLicenseGroups <= m_cacheTimeout)
                {
                    return m_licenseGroups;
                }

                try
                {
                    LicenseGroupSummary[] licGroups = m_proxyLicenseGroups.GetList();
                    if (licGroups != null)
                    {
                        m_licenseGroups.Clear();
                        m_lastFetchLicenseGroups = DateTime.Now;
                        foreach (LicenseGroupSummary licGrp in licGroups)
                        {
                            m_licenseGroups.Add(licGrp.licGroupId, licGrp);
                        }

                        if (this.LicenseGroupCacheChanged != null)
                        {
                            LicenseGroupCacheChanged(m_licenseGroups, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_licenseGroups;
            }
        }

        public LicenseGroup GetLicenseGroup(int id)
        {
            try
            {
                return m_proxyLicenseGroups.Get(id);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public bool DeleteLicenseGroup(int id)
        {
            bool success = false;
            try
            {
                m_proxyLicenseGroups.Delete(id);
                // Removed without taking the table's lock, which the refresh path does take.
                m_licenseGroups.Remove(id);
                success = true;
            }
            catch (AssociatedLicenseGroupMustExistException)
            {
                HandleException(new MCException(MCErrorCodes.CantDeleteAssociatedLicenseGroup));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public int AddLicenseGroup(LicenseGroup group)
        {
            int groupId = int.MinValue;

            try
            {
                groupId = m_proxyLicenseGroups.Add(group);
                GetLicenseGroupSummaryList(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return groupId;
        }

        public bool ModifyLicenseGroup(LicenseGroup group)
        {
            bool success = false;
            try
            {
                m_proxyLicenseGroups.Update(group);
                success = true;

                // The cached name is patched first and the list then refetched, so afterwards the
                // cache holds the server's copy.
                LicenseGroupSummary mgs = (LicenseGroupSummary)m_licenseGroups[group.licGroupId];
                mgs.name = group.name;

                // in case allows per user sorting, force refresh to update list.
                GetLicenseGroupSummaryList(true);
            }
            catch (DuplicateLicenseGroupNameException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateLicenseGroupName));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public License GetLicense(int id)
        {
            try
            {
                return m_proxyLicenseGroups.GetLicense(id);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public bool DeleteLicense(int id)
        {
            bool success = false;
            try
            {
                m_proxyLicenseGroups.DeleteLicense(id);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddLicense(License lic)
        {
            bool success = false;
            try
            {
                m_proxyLicenseGroups.AddLicense(lic);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool ModifyLicense(License lic)
        {
            bool success = false;
            try
            {
                m_proxyLicenseGroups.UpdateLicense(lic);
                success = true;
            }
            catch (DuplicateLicenseDescriptionException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateLicenseDecription));
            }
            catch (ServerException ex)
            {
                // Only the short error 0xBD1F gets a dedicated code; other server errors pass
                // through HandleException unchanged.
                if (ex.shortError == 0xBD1F)
                    HandleException(new MCException(MCErrorCodes.CantUpdateUserLicenseExpirationDate));
                else
                    HandleException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        //-------------- SERVER GROUP, PROVIDER FUNCTIONS --------------
        public ServerGroupSummary GetServerGroupSummary(int serverGroupId)
        {
            // Cache read only; a server group not fetched yet gives null.
            ServerGroupSummary group = (ServerGroupSummary)m_serverGroups[serverGroupId];
            return group;
        }

        public Hashtable GetServerGroupSummaryList(bool bRefresh)
        {
            lock (m_serverGroups)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchServerGroups <= m_cacheTimeout)
                {
                    return m_serverGroups;
                }

                try
                {
                    ServerGroupSummary[] sgSummaries = m_proxyServerGroups.GetList();
                    if (sgSummaries != null)
                    {
                        m_serverGroups.Clear();
                        m_lastFetchServerGroups = DateTime.Now;
                        foreach (ServerGroupSummary sgSummary in sgSummaries)
                        {
                            m_serverGroups.Add(sgSummary.serverGroupId, sgSummary);
                        }

                        if (this.ServerGroupCacheChanged != null)
                        {
                            ServerGroupCacheChanged(m_serverGroups, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_serverGroups;
            }
        }

        public ServerGroup GetServerGroup(int serverGroupId)
        {
            try
            {
                return m_proxyServerGroups.Get(serverGroupId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public bool DeleteServerGroup(int serverGroupId)
        {
            bool success = false;
            try
            {
                m_proxyServerGroups.Delete(serverGroupId);
                // Like the license group delete, drops the cache entry without the table's lock.
                m_serverGroups.Remove(serverGroupId);
                success = true;
            }
            catch (AssociatedServerGroupMustExistException)
            {
                HandleException(new MCException(MCErrorCodes.CantDeleteAssociatedServerGroup));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddServerGroup(ServerGroup serverGroup)
        {
            bool success = false;

            try
            {
                m_proxyServerGroups.Add(serverGroup);
                success = true;
                // No id is returned; the summary list is refetched so the new group appears in the
                // cache.
                GetServerGroupSummaryList(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool ModifyServerGroup(ServerGroup serverGroup)
        {
            bool success = false;
            try
            {
                m_proxyServerGroups.Update(serverGroup);
                success = true;

                // Patches the cached name, then refetches the whole list.
                ServerGroupSummary sgroup = (ServerGroupSummary)m_serverGroups[serverGroup.serverGroupId];
                sgroup.name = serverGroup.name;

                // in case allows per user sorting, force refresh to update list.
                GetServerGroupSummaryList(true);
            }
            catch (DuplicateServerGroupNameException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateServerGroupName));
            }
            catch (CantDeleteProviderAssociatedWithServerGroupException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateServerGroupProviderAssociation));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public Server GetServer(int serverId)
        {
            try
            {
                return m_proxyServerGroups.GetServer(serverId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public bool DeleteServer(int serverId)
        {
            bool success = false;

            try
            {
                m_proxyServerGroups.DeleteServer(serverId);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddServer(Server server)
        {
            bool success = false;

            try
            {
                m_proxyServerGroups.AddServer(server);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool ModifyServer(Server server)
        {
            bool success = false;
            try
            {
                m_proxyServerGroups.UpdateServer(server);
                success = true;
            }
            catch (DuplicateServerNameException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateServerName));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public Hashtable GetProviderList(bool bRefresh)
        {
            lock (m_providers)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchProviders <= m_cacheTimeout)
                {
                    return m_providers;
                }

                try
                {
                    ProviderSummary[] providerList = m_proxyProviders.GetList();
                    if (providerList != null)
                    {
                        m_providers.Clear();
                        m_lastFetchProviders = DateTime.Now;
                        foreach (ProviderSummary provider in providerList)
                        {
                            m_providers.Add(provider.providerId, provider);
                        }

                        if (ProviderCacheChanged != null)
                        {
                            ProviderCacheChanged(m_providers, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_providers;
            }
        }

        public ProviderSummary GetProviderSummary(int providerId)
        {
            // Cache read only; a provider not fetched yet gives null.
            ProviderSummary psum = (ProviderSummary)m_providers[providerId];
            return psum;
        }

        public Provider GetProvider(int providerId)
        {
            try
            {
                Provider provider = m_proxyProviders.Get(providerId);
                return provider;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public bool DeleteProvider(int providerId)
        {
            bool success = false;
            try
            {
                m_proxyProviders.Delete(providerId);
                m_providers.Remove(providerId);
                success = true;
            }
            catch (CantDeleteProviderAssociatedWithServerGroupException)
            {
                HandleException(new MCException(MCErrorCodes.CantDeleteAssociatedProvider));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddProvider(Provider provider)
        {
            bool success = false;

            try
            {
                m_proxyProviders.Add(provider);
                success = true;
                // The provider list is refetched after a successful add so the new provider
                // appears in the cache.
                GetProviderList(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool ModifyProvider(Provider provider)
        {
            bool success = false;

            try
            {
                m_proxyProviders.Update(provider);
                success = true;
                GetProviderList(true);
            }
            catch (DuplicateProviderNameException)
            {
                HandleException(new MCException(MCErrorCodes.CantUpdateProviderPolicyName));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        //-------------- USER AND GROUP FUNCTIONS --------------

        public void GetUsers(AccountContainer parent, out AccountContainer[] subContainers, out UserAccount[] users)
        {
            // Preset to null so the out arguments are assigned before HandleException, which the
            // compiler does not know always throws.
            subContainers = null;
            users = null;
            try
            {
                m_proxyAccounts.GetUsers(parent, out subContainers, out users);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void GetGroups(AccountContainer parent, out AccountContainer[] subContainers, out AccountGroup[] groups)
        {
            subContainers = null;
            groups = null;
            try
            {
                m_proxyAccounts.GetGroups(parent, out subContainers, out groups);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public UserAccount SearchUser(AccountContainer parent, string userName)
        {
            try
            {
                // The search runs on the server within the parent container; no result is cached
                // here.
                return m_proxyAccounts.SearchForUser(parent, userName);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public AccountGroup SearchGroup(AccountContainer parent, string groupName)
        {
            try
            {
                return m_proxyAccounts.SearchForGroup(parent, groupName);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public string[] GetGroupUsers(AccountGroup group)
        {
            try
            {
                return m_proxyAccounts.GetGroupUsers(group);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public int[] GetAppListForUserOrGroup(AccountObject account)
        {
            try
            {
                return m_proxyAccounts.GetAppListForUserOrGroup(account);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        //-------------- REPORT FUNCTIONS --------------

        public void GetApplicationUtilizationData(int appID, DateTime startTime, DateTime endTime, 
            out RptAppDailySessions[] dailySessions, out RptAppUsageDetails[] usageDetails)
        {
            dailySessions = null;
            usageDetails = null;
            try
            {
                m_proxyReports.GetApplicationUtilizationData(appID, startTime, endTime, out dailySessions, out usageDetails);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void GetLicenseComplianceData(DateTime startTime, DateTime endTime,
            out RptLicenseUsage[] licenseUsage, out RptNamedUserCompliancy[] namedUserCompliance)
        {
            licenseUsage = null;
            namedUserCompliance = null;

            try
            {
                m_proxyReports.GetLicenseComplianceData(startTime, endTime, out licenseUsage, out namedUserCompliance);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public RptAppUsageDetails[] GetSoftwareAuditData(DateTime startTime, DateTime endTime)
        {
            try
            {
                return m_proxyReports.GetSoftwareAuditData(startTime, endTime);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public RptSystemError[] GetSystemErrorsData(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Passes int.MinValue for both trailing arguments of the server call.
                return m_proxyReports.GetSystemErrorsData(startTime, endTime, int.MinValue, int.MinValue);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public void GetSystemUtilizationBySessionData(DateTime startTime, DateTime endTime, int serverGroupID, int serverID,
            out RptSystemDailySessions[] dailySessions, out RptSystemDayOfWeekSessions[] dayOfWeekSessions,
            out RptSystemHourOfDaySessions[] hourOfDaySessions, out RptSystemSessionUsageSummary usageSummary)
        {
            dailySessions = null;
            dayOfWeekSessions = null;
            hourOfDaySessions = null;
            usageSummary = null;

            try
            {
                m_proxyReports.GetSystemUtilizationBySessionData(startTime, endTime, serverGroupID, serverID,
                    out dailySessions, out dayOfWeekSessions, out hourOfDaySessions, out usageSummary);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void GetSystemUtilizationByUserData(DateTime startTime, DateTime endTime, int serverGroupID, int serverID,
            out RptSystemDailyUsers[] dailyUsers, out RptSystemDayOfWeekUsers[] dayOfWeekUsers,
            out RptSystemHourOfDayUsers[] hourOfDayUsers, out RptSystemUserUsageSummary userUsageSummary)
        {
            dailyUsers = null;
            dayOfWeekUsers = null;
            hourOfDayUsers = null;
            userUsageSummary = null;

            try
            {
                m_proxyReports.GetSystemUtilizationByUserData(startTime, endTime, serverGroupID, serverID,
                    out dailyUsers, out dayOfWeekUsers, out hourOfDayUsers, out userUsageSummary);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void GetUserGroupActivityData(AccountObject userOrGroup, DateTime startTime, DateTime endTime,
            out RptUserGroupDailySessions[] dailySessions, out RptUserGroupUsageDetails[] usageDetails)
        {
            dailySessions = null;
            usageDetails = null;
            try
            {
                m_proxyReports.GetUserGroupActivityData(userOrGroup, startTime, endTime, out dailySessions, out usageDetails);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void GetUserGroupConfigurationData(AccountObject userOrGroup,
            out ManagedAppSummary[] applications, out RptFileAssociation[] fileAssociations, out RptApplicationShortcut[] shortcuts)
        {
            applications = null;
            fileAssociations = null;
            shortcuts = null;

            try
            {
                m_proxyReports.GetUserGroupConfigurationData(userOrGroup, out applications, out fileAssociations, out shortcuts);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        //-------------- SYSTEM OPTIONS FUNCTIONS ------------------

        public SystemOption GetSystemOption()
        {
            try
            {
                return m_proxySytemOptions.Get();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public void UpdateSystemOption(SystemOption so)
        {
            try
            {
                m_proxySytemOptions.Update(so);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        //-------------- C) Domain group functions --------------
        public Hashtable GetDomainList(bool bRefresh)
        {
            lock (m_domains)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchDomains <= m_cacheTimeout)
                {
                    return m_domains;
                }

                try
                {
                    AccountAuthoritySummary[] authorities = m_proxyDomains.GetList();
                    if (authorities != null)
                    {
                        m_domains.Clear();
                        m_lastFetchDomains = DateTime.Now;
                        foreach (AccountAuthoritySummary auth in authorities)
                        {
                            m_domains.Add(auth.domainId, auth);
                        }

                        if (DomainCacheChanged != null)
                        {
                            DomainCacheChanged(m_domains, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_domains;
            }
        }

        public AccountAuthoritySummary GetAccountAuthoritySummary(int id)
        {
            try
            {
                // Fetches the domain list only when the cache is empty, so a stale but non-empty
                // cache is used as it is; an unknown id gives null.
                if (m_domains.Count == 0)
                    GetDomainList(false);

                AccountAuthoritySummary dsum = (AccountAuthoritySummary)m_domains[id];

                return dsum;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return null;
        }

        public AccountAuthority GetAccounAuthority(int id)
        {
            try
            {
                return m_proxyDomains.Get(id);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        public bool ModifyAccountAuthority(AccountAuthority domain)
        {
            try
            {
                m_proxyDomains.Update(domain);
                // force refresh of cache.
                GetDomainList(true);
                // Returns true after refreshing the domain cache; failures throw, so false is not
                // reached.
                return true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return false;
        }


        public void ValidateAccountAuthority(AccountAuthority domain)
        {
            try
            {
                m_proxyDomains.Validate(domain);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public Hashtable GetAdministratorList(bool bRefresh)
        {
            lock (m_administrators)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchAdministrators <= m_cacheTimeout)
                {
                    return m_administrators;
                }

                try
                {
                    RoleAssignment[] assignments = m_proxyRoleAssignments.GetList();
                    if (assignments != null)
                    {
                        m_administrators.Clear();
                        m_lastFetchAdministrators = DateTime.Now;
                        foreach (RoleAssignment assignment in assignments)
                        {
                            // Keeps only entries whose role equals "ADMIN" exactly, with ordinal
                            // case-sensitive comparison.
                            if (assignment.role == "ADMIN")
                                m_administrators.Add(assignment.id, assignment);
                        }

                        if (AdminCacheChanged != null)
                        {
                            AdminCacheChanged(m_administrators, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_administrators;
            }
        }

        public bool DeleteAdministrator(int id)
        {
            bool success = false;
            try
            {
                m_proxyRoleAssignments.Delete(id);
                m_administrators.Remove(id);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool AddAdministrator(RoleAssignment r)
        {
            bool success = false;
            // The one path that returns false without throwing: any role other than "ADMIN" is
            // refused before the server is called.
            if (r.role != "ADMIN")
            {
                return false;
            }

            try
            {
                m_proxyRoleAssignments.Add(r);
                success = true;
                GetAdministratorList(true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        //-------------- CODE FUNCTIONS --------------  
        public SortedList GetCodeList(string codeType, bool convertToByte)
        {
            // Locks the session object itself to guard the one-time load of m_codeList.
            lock (this)
            {
                SortedList codes = new SortedList(64);
                try
                {
                    // If the server call throws, m_codeListLoaded stays false, so the next call
                    // tries again.
                    if (!m_codeListLoaded)
                    {
                        m_codeList = m_proxyServerConfigurations.GetCodeList();
                        m_codeListLoaded = true;
                    }
                    foreach (Code code in m_codeList)
                    {
                        if (code.codeType == codeType)
                        {
                            if (convertToByte)
                            {
                                // Convert.ToByte throws for values outside 0 to 255, and
                                // SortedList.Add throws on a repeated key; either failure goes to
                                // HandleException. A code of 12 becomes byte key 12 with its short
                                // description.
                                codes.Add(Convert.ToByte(code.code), new ByteCode(Convert.ToByte(code.code), code.shortDesc));
                            }
                            else
                            {
                                codes.Add(code.code, code);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                // No matching code gives null, not an empty list.
                return (codes.Count <= 0) ? null : codes;
            }
        }

        public SortedList GetCodeList(string codeType)
        {
            return GetCodeList(codeType, false);
        }

        //-------------- DATASOURCE FUNCTIONS --------------  
        public DataSource GetDataSource(int dataSourceId)
        {
            try
            {
                return this.m_proxyServerConfigurations.GetDataSource(dataSourceId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public int AddDataSource(DataSource dataSource)
        {
            // 0 is only a starting value; failures throw before it is returned.
            int id = 0;

            try
            {
                id = this.m_proxyServerConfigurations.AddDataSource(dataSource);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return id;
        }

        public bool ModifyDataSource(DataSource dataSource)
        {
            bool success = false;

            try
            {
                this.m_proxyServerConfigurations.UpdateDataSource(dataSource);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool DeleteDataSource(int dataSourceId)
        {
            bool success = false;

            try
            {
                this.m_proxyServerConfigurations.DeleteDataSource(dataSourceId);
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        //-------------- File Association FUNCTIONS --------------  
        public ArrayList GetFileAssociationList(bool bRefresh)
        {
            lock (m_fileAssociations)
            {
                if (!bRefresh && DateTime.Now - m_lastFetchFileAssociations <= m_cacheTimeout)
                {
                    return m_fileAssociations;
                }

                try
                {
                    FileAssociation[] fileAssociations = m_proxyFileTypes.GetList();
                    if (fileAssociations != null)
                    {
                        m_fileAssociations.Clear();
                        m_lastFetchFileAssociations = DateTime.Now;
                        // The reply is copied into the existing list, so references handed out
                        // earlier still point at the cache.
                        m_fileAssociations.AddRange(fileAssociations);

                        if (this.FileAssociationCacheChanged != null)
                        {
                            FileAssociationCacheChanged(m_fileAssociations, new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                return m_fileAssociations;
            }
        }

        public FileType GetFileType(int fileTypeId)
        {
            try
            {
                return this.m_proxyFileTypes.GetFileType(fileTypeId);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            return null;
        }

        public bool DeleteFileType(int fileTypeId)
        {
            bool success = false;

            try
            {
                this.m_proxyFileTypes.DeleteFileType(fileTypeId);
                // Expires the file association cache: DateTime.Today is midnight, so the stored
                // time is more than one timeout before now. At 14:00 with a five-minute timeout it
                // becomes 23:55 the previous day, an age of 14 h 5 min, so the next
                // GetFileAssociationList call refetches.
                m_lastFetchFileAssociations = DateTime.Today - m_cacheTimeout;
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public int AddFileType(FileType ft)
        {
            int id = 0;

            try
            {
                id = this.m_proxyFileTypes.AddFileType(ft);
                // Same expiry as DeleteFileType, done only after the server accepted the new file
                // type.
                m_lastFetchFileAssociations = DateTime.Today - m_cacheTimeout;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return id;
        }

        public bool ModifyFileType(FileType ft)
        {
            bool success = false;

            try
            {
                this.m_proxyFileTypes.UpdateFileType(ft);
                success = true;
                m_lastFetchFileAssociations = DateTime.Today - m_cacheTimeout;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        public bool DeleteFileExtension(int fileExtId)
        {
            bool success = false;

            try
            {
                this.m_proxyFileTypes.DeleteFileExtension(fileExtId);
                // Same expiry, done only after the server deleted the extension.
                m_lastFetchFileAssociations = DateTime.Today - m_cacheTimeout;
                success = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return success;
        }

        // Application and File Type Icon GUI functions.
        public Object GetApplicationIcon(string path)
        {
            // must have non-null and non-empty path for an application.
            if (path == null || path.Length == 0)
                return null;

            // Icon paths come from the application summaries, so the list is fetched first when it
            // is empty.
            if (m_applications.Count == 0)
            {
                GetManagedAppList(false);
            }

            if (m_updateAppIcons)
            {
                // Runs a batch load on this thread when flagged, which can block for up to
                // m_appIconTimeOut milliseconds.
                LoadApplicationAndFileTypeIcons();
            }

            // Keys are lowercased paths; a path whose load failed is present with a null value, so
            // both unknown and failed paths give null.
            if (m_applicationIcons.ContainsKey(path.ToLower()))
            {
                return m_applicationIcons[path.ToLower()];
            }
            
            return null;
        }

        public Object GetLoadedApplicationIcon(string path)
        {
            // Only reads the table: nothing is loaded and an unknown path gives null.
            return m_applicationIcons[path.ToLower()];
        }

        public bool IconFailedToLoad(string path)
        {
            string lc = path.ToLower();
            // An unknown path starts a batch load, which does nothing unless m_updateAppIcons is
            // set, and reports false; true comes only when the path is cached with a null icon,
            // the mark loadIcon leaves after a failed load.
            if (!m_applicationIcons.Contains(lc))
            {
                LoadApplicationAndFileTypeIcons();
                return false;
            }
            else if (m_applicationIcons.ContainsKey(lc) && m_applicationIcons[lc] == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the application and file type icons not yet cached, on pool threads.
        /// </summary>
        private void LoadApplicationAndFileTypeIcons()
        {
            // Holds m_loadIconLock for the whole batch including the wait, so concurrent callers
            // block until it finishes and then find the flag cleared.
            lock (m_loadIconLock)
            {
                if (!m_updateAppIcons)
                    return;

                if (m_appIconTimeOut < 1)
                    m_appIconTimeOut = 1;

                // With no applications this returns before clearing the flag, so a later call
                // tries again.
                if (m_applications.Count == 0)
                    return;

                m_event = new ManualResetEvent(false);

                ArrayList queue = new ArrayList();
                // check application icons.
                lock (m_applications)
                foreach (DictionaryEntry app in m_applications)
                {
                    ManagedAppSummary appSummary = (ManagedAppSummary)app.Value;
                    string path = appSummary.iconPath;
                    if (path != null)
                        path = path.ToLower();
                    // Collects distinct lowercased paths not yet in the icon table, from
                    // applications first, then file associations. Lowercasing matters: loadIcon
                    // stores each icon under the path it is given, and lookups elsewhere use the
                    // lowercase form.
                    if (path != null && path.Length > 0 && !m_applicationIcons.ContainsKey(path) && !queue.Contains(path))
                        queue.Add(path);
                }

                // check file type icons.
                GetFileAssociationList(false);
                // GetFileAssociationList above may refetch; the list is then locked while it is
                // read.
                lock (m_fileAssociations)
                foreach (FileAssociation fa in m_fileAssociations)
                {
                    string path = fa.iconPath;
                    if (path != null)
                        path = path.ToLower();
                    if (path != null && path.Length > 0 && !m_applicationIcons.ContainsKey(path) && !queue.Contains(path))
                        queue.Add(path);
                }

                m_queueLength = queue.Count;
                if (m_queueLength > 0)
                {
                    m_numLoaded = 0;

                    // Four workers start for more than six paths and two otherwise: 10 paths get
                    // four, 6 get two. They share the queue and m_queueLength, so each path is
                    // loaded once however many run.
                    if (m_queueLength > 6)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(loadIconHandler), queue);
                    if (m_queueLength > 6)
                        ThreadPool.QueueUserWorkItem(new WaitCallback(loadIconHandler), queue);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(loadIconHandler), queue);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(loadIconHandler), queue);

                    //wait for all the loads to finish.
                    m_event.WaitOne(m_appIconTimeOut, false);
                }

                // Cleared after the wait even when the timeout ran out first; workers still
                // running keep filling the table, and this batch is not repeated.
                m_updateAppIcons = false;
            }
        }

        private void loadIconHandler(Object list)
        {
            // each ThreadPool.QueueUserWorkItem = 1 thread

            ArrayList queue = (ArrayList)list;
            // size is the full queue length, which both the index formula and the completion count
            // rely on.
            int size = queue.Count;

            // Each Interlocked.Decrement hands out one position. With 3 paths the counter goes to
            // 2, giving index 3-2-1 = 0, then 1 gives index 1, then 0 gives index 2, and -1 ends
            // the loop; paths are taken front to back and none twice across workers.
            for (int iter = Interlocked.Decrement(ref m_queueLength); iter >= 0; iter = Interlocked.Decrement(ref m_queueLength))
            {

                string path = (string)queue[size - iter - 1];
                loadIcon(path);
                // the last load signals completion.
                lock (m_applicationIcons)
                {
                    // The worker that completes the last path sets the event, waking the batch's
                    // WaitOne; loadIcon catches its own fetch errors, so failed paths still count.
                    if (++m_numLoaded == size)
                        m_event.Set();
                }
            }
        }

        /// <summary>
        /// Fetches one image by URI through WebRequest (http or file), reads it as an Icon when the
        /// path ends in .ico (a case-sensitive check on the path as given) and as a Bitmap
        /// otherwise, and caches the result under path. A failure leaves null, which is cached too,
        /// so a failed path is not retried and IconFailedToLoad reports it.
        /// </summary>
        internal Object loadIcon(string path)
        {
            if (path == null || path.Length == 0)
                return null;

            bool isIcon = false;

            if (path.EndsWith(@".ico"))
            {
                isIcon = true;
            }

            string lc = path.ToLower();
            Object appIcon = null;
            WebResponse response = null;

            try
            {
                // A cached entry, including a null from an earlier failure, is returned without a
                // request.
                if (m_applicationIcons.ContainsKey(lc))
                {
                    return m_applicationIcons[lc];
                }

                // handle http and file protocol.
                WebRequest request = WebRequest.Create(path);
                // Uses the credentials chosen in connect(), with a 30 s limit per request; that
                // can exceed the batch wait, in which case the load finishes after the batch has
                // stopped waiting.
                request.Credentials = m_credentials;
                request.Timeout = 30000;
                response = request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                // A seekable response is read directly for icons; bitmaps get an in-memory copy so
                // they do not depend on the response stream once it is closed.
                if (responseStream.CanSeek)
                {
                    if (isIcon)
                        appIcon = new System.Drawing.Icon(responseStream);
                    else
                        appIcon = new System.Drawing.Bitmap(new MemoryStream(ReadAllBytes(responseStream)));
                }
                else
                {

                    // Get the image/icon from the web into a seek-able stream.

                    long responseLength = response.ContentLength;
                    // ContentLength is -1 when no length is sent; the whole body is then read into
                    // memory first and its size used instead.
                    if (responseLength < 0)
                    {
                        responseStream = new MemoryStream(ReadAllBytes(responseStream));
                        responseLength = responseStream.Length;
                    }
                    byte[] responseData = new byte[responseLength];
                    MemoryStream rStream = new MemoryStream((int)responseLength);

                    // Read can return fewer bytes than asked, so the loop keeps reading until the
                    // buffer is full or a read returns 0 at the end of the stream.
                    int iBytesRead = responseStream.Read(responseData, 0, (int)responseLength);

                    while (iBytesRead < responseLength)
                    {
                        int nBytesRead = responseStream.Read(responseData, iBytesRead, (int)responseLength - iBytesRead);
                        if (nBytesRead == 0)
                            break;
                        iBytesRead += nBytesRead;
                    }

                    // Now we've got the icon in the stream
                    rStream = new MemoryStream(responseData);
                    // Icons on this path ask for the 16 by 16 image; the seekable branch takes the
                    // Icon's default size.
                    if (isIcon)
                        // seems like 16x16 icons are supplied from the web server??
                        appIcon = new System.Drawing.Icon(rStream, 16, 16);
                    else
                        appIcon = new System.Drawing.Bitmap(rStream);
                    // a bitmap needs its stream for its lifetime.
                    if (isIcon)
                        rStream.Close();
                }

                responseStream.Close();
                response.Close();
            }
            catch (Exception)
            {
                // it is expected that some of the icons will not load!!
            }
            finally
            {
                // The finally closes the response on every path, including after a failed read.
                if (response != null)
                    response.Close();
            }

            lock (m_applicationIcons)
            {
                // Checked under the lock because several threads add to the table; the first value
                // stored for a key is kept.
                if (!m_applicationIcons.ContainsKey(path))
                {
                    m_applicationIcons.Add(path, appIcon);
                }
            }

            return appIcon;
        }

        private static byte[] ReadAllBytes(Stream s)
        {
            MemoryStream ms = new MemoryStream();
            // CopyTo reads until the end of the source, so this works for responses of unknown
            // length.
            s.CopyTo(ms);
            return ms.ToArray();
        }

        private object m_IconLoadMutex = new object();

        /// <summary>
        /// Starts at most one TransferIcons run at a time; a request while one is pending or
        /// running is dropped, not queued.
        /// </summary>
        public void LoadIconsInBackground(ScopeItemNode scopeNode)
        {

            // no need to lock this variable, but certainly don't start a thread if another is working.
            lock (m_IconLoadMutex)
            {
                if (m_bIconThreadWorking)
                {
                    return;
                }

                // The flag is cleared in TransferIcons' finally block.
                m_bIconThreadWorking = true;

                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(TransferIcons), scopeNode);
            }
        }

        /// <summary>
        /// Runs on a pool thread: copies icons already loaded into the snap-in's small image list,
        /// records their indexes in its m_iconPathMap, then asks the snap-in's thread to refresh
        /// the scope node.
        /// </summary>
        public void TransferIcons(object o)
        {
            ScopeItemNode scopeNode = (ScopeItemNode)o;
            ManagementSnapIn snapIn = (ManagementSnapIn)scopeNode.SnapIn;

            ArrayList newIcons = new ArrayList();

            //find icons not already loaded.
            lock (m_applicationIcons)
            {
                foreach (string path in m_applicationIcons.Keys)
                {
                    string lc = path.ToLower();
                    // Picks non-null icons not yet mapped, so failed loads and icons transferred
                    // earlier are left out.
                    if (!snapIn.m_iconPathMap.Contains(lc) && !newIcons.Contains(lc)
                        && m_applicationIcons[lc] != null)
                    {
                        newIcons.Add(lc);
                    }
                }
            }

            try
            {
            // transfer the icons only if we have something new.
            if (newIcons.Count > 0)
            {
                int nNewIconCount = newIcons.Count;
                int nInitialCount = snapIn.SmallImages.Count;
                // One 16-pixel-high strip holds every new icon side by side: 3 new icons give a 48
                // by 16 strip.
                int imgWidth = 16 * nNewIconCount;
                int imgHeight = 16;
                System.Drawing.Bitmap stripImg = new System.Drawing.Bitmap(imgWidth, imgHeight);

                int nth = 0;
                // collect all icons into one strip and add them to the images.
                foreach (string path in newIcons)
                {
                    object icon = m_applicationIcons[path];
                    System.Drawing.Bitmap iconBitmap = null;
                    if (icon is System.Drawing.Icon)
                    {
                        System.Drawing.Icon i = (System.Drawing.Icon)icon;
                        // Icons and other images are both scaled to 16 by 16 before copying.
                        iconBitmap = new System.Drawing.Bitmap((System.Drawing.Image)i.ToBitmap(), 16, 16);
                    }
                    else if (icon is System.Drawing.Image)
                    {
                        iconBitmap = new System.Drawing.Bitmap((System.Drawing.Image)icon, 16, 16);
                    }

                    for (int i = 0; i < 16; i++)
                    {
                        for (int j = 0; j < 16; j++)
                        {
                            // Icon number nth lands at x offset 16 * nth in the strip.
                            stripImg.SetPixel(i + 16 * nth, j, iconBitmap.GetPixel(i, j));
                        }
                    }
                    ++nth;
                }
                snapIn.SmallImages.AddStrip(stripImg);

                // update icon path cache.
                int offset = 0;
                foreach (string path in newIcons)
                {
                    // Indexes assume AddStrip appends the strip's images after those already
                    // present: with 5 images before and 3 new ones, the paths map to 5, 6 and 7.
                    snapIn.m_iconPathMap.Add(path, nInitialCount + offset);
                    ++offset;
                }
            }

            }
            finally
            {
                // Cleared here, before the refresh call, so a new transfer can start even when
                // this one threw.
                lock (m_IconLoadMutex)
                {
                    m_bIconThreadWorking = false;
                }
            }

            // refresh the scope node.
            DelegateRefreshScopeNode rsn = new DelegateRefreshScopeNode(RefreshScopeNode);
            // Invoke runs the refresh on the snap-in's own thread; it runs whether or not new
            // icons were added.
            snapIn.Invoke(rsn, new object[] { scopeNode });
        }

        public void RefreshScopeNode(ScopeItemNode scopeNode)
        {
            // Raises the "RefreshIcons" change on the node so its handlers can redraw with the new
            // image indexes.
            scopeNode.RaiseOnChange("RefreshIcons", null);
        }

        private delegate void DelegateRefreshScopeNode(ScopeItemNode scopeNode);

        private Object DeserializeImage(Stream data)
        {
            Object icon = null;
            try
            {
                // Tries the data as a bitmap first and falls back to reading it as an icon on any
                // exception.
                icon = new System.Drawing.Bitmap(data);
            }
            catch (Exception)
            {
                icon = new System.Drawing.Icon(data);
            }

            return icon;
        }

        /// <summary>
        /// Matches the name against the cached domain list case-insensitively by uppercasing both,
        /// and returns the short form in uppercase, or null when nothing matches; Hashtable order
        /// decides which entry wins when several match.
        /// </summary>
        public string toShortDomainName(string dom_name)
        {
            Hashtable retItems = GetDomainList(false);

            string lcName = dom_name.ToUpper();

            foreach (DictionaryEntry item in retItems)
            {
                AccountAuthoritySummary authority = (AccountAuthoritySummary)item.Value;
                string lcAuthName = authority.domainName.ToUpper();

                // An entry with exactly this name and data source type "ADS" is skipped; every
                // other entry is tested against the three forms below.
                if (!((lcAuthName.Equals(lcName)) && authority.dataSourceType.Equals("ADS")))
                {
                    if (lcAuthName.Equals(lcName))
                    {
                        return lcName;
                    }

                    if (lcAuthName.StartsWith(lcName + "("))
                    {
                        return lcName;
                    }

                    // For input east and an entry SALES(EAST), the entry ends with (EAST) and 11 -
                    // 4 - 2 = 5 characters are kept, giving SALES; input sales matches the start
                    // SALES( and returns SALES.
                    if (lcAuthName.EndsWith("(" + lcName + ")"))
                    {
                        return (lcAuthName.Substring(0, lcAuthName.Length - lcName.Length - 2));
                    }
                }
            }

            return null;
        }

        private void MarkFACacheExpired()
        {
            // Same midnight-based expiry as DeleteFileType, shared by the application and group
            // write methods.
            m_lastFetchFileAssociations = DateTime.Today - m_cacheTimeout;
        }

        public bool FileAssociationCacheExpired
        {
            // A strict greater-than, so an age exactly equal to the timeout still counts as fresh,
            // matching the <= test in GetFileAssociationList.
            get { return DateTime.Now - m_lastFetchFileAssociations > m_cacheTimeout; }
        }

        public static bool IsBlankName(string inString)
        {
            // True for null, empty or whitespace-only names: three spaces give true, " a " gives
            // false.
            return (inString == null || inString.Trim().Length == 0);
        }
    }
}
