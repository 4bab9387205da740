/*
 * Checks ConnectionInfo on its own, with no server: how urlPrefix follows server, port and
 * useSecureConnection, which server names are accepted, and when credential and requirePassword
 * come from user and password. Properties are set in sequence and the derived values are checked
 * after each step, so the order of assignments matters.
 */
using System;
using System.Net;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // The connection a console node opens: every remoting URL is urlPrefix + "DallaDexManagement/X.rem",
    // and the credentials sent with it come from the same object.
    public class ConnectionInfoTests
    {
        [Fact]
        public void UrlPrefix_LeavesOutTheDefaultPortOfTheScheme()
        {
            ConnectionInfo cinfo = new ConnectionInfo();
            cinfo.server = "mgmt.corp.dalladex.test";
            // With no port set, the default port is left out and the prefix ends in a slash.
            Assert.Equal("http://mgmt.corp.dalladex.test/", cinfo.urlPrefix);

            cinfo.port = 18080;
            Assert.Equal("http://mgmt.corp.dalladex.test:18080/", cinfo.urlPrefix);

            // A custom port is kept when switching to HTTPS; a default one follows the scheme.
            cinfo.useSecureConnection = true;
            Assert.Equal("https://mgmt.corp.dalladex.test:18080/", cinfo.urlPrefix);
            // Trace: port 80 under http is that scheme's default, so switching to https moves it
            // to 443 and drops it from the prefix.
            cinfo.port = 80;
            cinfo.useSecureConnection = false;
            cinfo.useSecureConnection = true;
            Assert.Equal(443, cinfo.port);
            Assert.Equal("https://mgmt.corp.dalladex.test/", cinfo.urlPrefix);
        }

        [Fact]
        public void ServerName_MustBeAHostName()
        {
            ConnectionInfo cinfo = new ConnectionInfo();
            // A space and a full URL are both rejected; the exception type is not pinned.
            Assert.ThrowsAny<Exception>(() => cinfo.server = "mgmt server");
            Assert.ThrowsAny<Exception>(() => cinfo.server = "http://mgmt/");
            // An IP literal is accepted as a host.
            cinfo.server = "127.0.0.1";
            Assert.Equal("http://127.0.0.1/", cinfo.urlPrefix);
        }

        [Fact]
        public void Credential_IsNullForTheCurrentUserElseTheNamedAccount()
        {
            ConnectionInfo cinfo = new ConnectionInfo();
            cinfo.user = @"CORP\Administrator";
            cinfo.password = "Passw0rd!";
            // The default account mode gives no credential, even with user and password set.
            Assert.Null(cinfo.credential);
            Assert.False(cinfo.requirePassword);

            cinfo.useLocalAccount = false;
            NetworkCredential cred = cinfo.credential;
            Assert.Equal(@"CORP\Administrator", cred.UserName);
            Assert.Equal("Passw0rd!", cred.Password);

            // A named account with no password must ask for one.
            cinfo.password = null;
            Assert.True(cinfo.requirePassword);
        }
    }
}
