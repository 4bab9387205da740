using System;
using System.Collections;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;

namespace DallaDex.Tests.Remoting
{
    // Reaches the hosted management server (scripts/server.sh) the way the console's
    // ManagementSession does: an HttpChannel with the binary formatter, a proxy per endpoint
    // from Activator.GetObject on urlPrefix + "DallaDexManagement/X.rem", Basic credentials.
    // Mono's channel sink properties are read-only (setting "credentials" on them throws
    // NotSupportedException), so the credentials go in at the channel instead: the account of
    // the latest Get is the one every proxy signs in with. Mono's transport sink never closes a
    // response stream, so each call keeps its connection: the per-server limit is raised.
    public static class Remote
    {
        public static readonly string UrlPrefix = "http://127.0.0.1:" +
            (Environment.GetEnvironmentVariable("DALLADEX_HTTP_PORT") ?? "18080") + "/";
        public static readonly NetworkCredential Admin = new NetworkCredential(@"CORP\Administrator", "Passw0rd!");

        static Remote()
        {
            IDictionary props = new Hashtable();
            props["name"] = "DallaDex.Tests.Remoting";
            props["credentials"] = new Switch();
            props["timeout"] = 60000;
            props["clientConnectionLimit"] = 10000;
            props["priority"] = 10;  // chosen before a console session's own channel
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            ChannelServices.RegisterChannel(new HttpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);
        }

        public static T Get<T>(string name) { return Get<T>(name, Admin); }

        public static T Get<T>(string name, NetworkCredential cred)
        {
            Switch.Current = CacheFor(cred);
            return (T)Activator.GetObject(typeof(T), UrlPrefix + "DallaDexManagement/" + name + ".rem");
        }

        static CredentialCache CacheFor(NetworkCredential cred)
        {
            CredentialCache cache = new CredentialCache();
            cache.Add(new Uri(UrlPrefix), "Basic", cred);
            return cache;
        }

        // A name no earlier run has used, within the given length.
        public static string Unique(string prefix, int maxLength = 30)
        {
            string name = prefix + " " + Guid.NewGuid().ToString("N");
            return name.Substring(0, Math.Min(name.Length, maxLength));
        }

        class Switch : ICredentials
        {
            // Every proxy of this domain goes through this channel, a connected console session's
            // too: until a test asks for another account, it signs in as the administrator.
            public static CredentialCache Current = CacheFor(Admin);

            public NetworkCredential GetCredential(Uri uri, string authType)
            {
                return Current.GetCredential(uri, authType);
            }
        }
    }
}
