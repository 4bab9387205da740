/*
 * Checks the session's list caching without a server. A counting fake replaces the session's
 * private license-groups proxy, and the call count is read after each list request. The test also
 * moves the session's private last-fetch time back to make the cache look expired. A second test
 * checks the static blank-name check.
 */
using System;
using System.Collections;
using System.Reflection;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // The session's lists: served from its cache while younger than the cache timeout (5 minutes),
    // fetched again once older or when a refresh is asked for.
    public class ManagementSessionTests
    {
        class LicenseGroupsServer : ILicenseGroups
        {
            /// <summary>
            /// Counts GetList calls. Each call returns one summary whose id and name carry the
            /// count, so a list shows which fetch produced it.
            /// </summary>
            public int calls;
            public LicenseGroupSummary[] GetList()
            {
                calls++;
                LicenseGroupSummary site = new LicenseGroupSummary();
                site.licGroupId = calls;
                site.name = "Site " + calls;
                return new LicenseGroupSummary[] { site };
            }
            /// <summary>
            /// Every other member throws, so any call the list path makes besides GetList fails the
            /// test.
            /// </summary>
            public LicenseGroup Get(int licenseGroupId) { throw new NotSupportedException(); }
            public int Add(LicenseGroup group) { throw new NotSupportedException(); }
            public void Update(LicenseGroup group) { throw new NotSupportedException(); }
            public void Delete(int licenseGroupId) { throw new NotSupportedException(); }
            public License GetLicense(int licenseId) { throw new NotSupportedException(); }
            public int AddLicense(License license) { throw new NotSupportedException(); }
            public void UpdateLicense(License license) { throw new NotSupportedException(); }
            public void DeleteLicense(int licenseId) { throw new NotSupportedException(); }
        }

        static void SetField(object target, string name, object value)
        {
            // GetField returns null for a missing name, so a renamed private field makes this
            // throw NullReferenceException instead of silently doing nothing.
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void Lists_ComeFromTheCacheUntilItExpiresOrARefreshIsAsked()
        {
            ManagementSession session = new ManagementSession();
            LicenseGroupsServer server = new LicenseGroupsServer();
            SetField(session, "m_proxyLicenseGroups", server);

            Hashtable first = session.GetLicenseGroupSummaryList(false);
            Assert.Equal(1, server.calls);
            session.GetLicenseGroupSummaryList(false);
            Assert.Equal(1, server.calls);

            session.GetLicenseGroupSummaryList(true);
            Assert.Equal(2, server.calls);

            // Backdating by 5 minutes and 1 second puts the last fetch just past the 5-minute
            // timeout, so the next request with false must fetch again.
            SetField(session, "m_lastFetchLicenseGroups", DateTime.Now - new TimeSpan(0, 5, 1));
            Hashtable list = session.GetLicenseGroupSummaryList(false);
            Assert.Equal(3, server.calls);
            // The third fetch gives id 3 and name "Site 3". The table holding only that entry
            // shows the fetched list replaces the cached one rather than adding to it.
            Assert.Equal("Site 3", ((LicenseGroupSummary)list[3]).name);
            Assert.Single(list);
        }

        [Fact]
        public void IsBlankName_IsTrueForTheBlankNamesThatRenameRefuses()
        {
            Assert.True(ManagementSession.IsBlankName(null));
            Assert.True(ManagementSession.IsBlankName(""));
            Assert.True(ManagementSession.IsBlankName("   "));
            Assert.False(ManagementSession.IsBlankName("Office"));
        }
    }
}
