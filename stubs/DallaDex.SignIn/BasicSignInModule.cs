// Stand-in for the Windows sign-in that IIS (Basic/Windows authentication of the virtual
// directory) gave the management server. An HTTP module: a request without credentials gets
// 401 with a Basic challenge; DOMAIN\user (or user@dns.domain, or a bare name of the primary
// domain) and password are checked against the directory stand-in (stubs/System.DirectoryServices),
// a wrong pair gets 401 again; otherwise HttpContext.User becomes a principal whose
// IsInRole("DOMAIN\group") holds for every group the user belongs to, directly or nested,
// as a Windows principal's does.
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace DallaDex.SignIn
{
	public class BasicSignInModule : IHttpModule
	{
		public void Init(HttpApplication application)
		{
			application.AuthenticateRequest += new EventHandler(OnAuthenticateRequest);
		}

		public void Dispose()
		{
		}

		void OnAuthenticateRequest(object sender, EventArgs e)
		{
			HttpApplication application = (HttpApplication)sender;
			IPrincipal user = SignIn(application.Context.Request.Headers["Authorization"]);
			if (user != null)
			{
				application.Context.User = user;
				return;
			}
			HttpResponse response = application.Context.Response;
			response.StatusCode = 401;
			response.StatusDescription = "Unauthorized";
			response.AddHeader("WWW-Authenticate", "Basic realm=\"DallaDex\"");
			application.CompleteRequest();
		}

		/// <summary>The principal for a Basic Authorization header; null when it does not sign in.</summary>
		static IPrincipal SignIn(string authorization)
		{
			if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
				return null;
			string pair;
			try
			{
				pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
			}
			catch (FormatException)
			{
				return null;
			}
			int colon = pair.IndexOf(':');
			if (colon < 0)
				return null;

			Directory directory = Directory.Current;
			DirEntry account;
			try
			{
				account = directory.Authenticate(pair.Substring(0, colon), pair.Substring(colon + 1));
			}
			catch (COMException)
			{
				return null;
			}
			List<string> groups = new List<string>();
			foreach (DirEntry group in directory.GroupsOf(account))
				groups.Add(group.Domain.NetbiosName + "\\" + group.Get("sAMAccountName"));
			string name = account.Domain.NetbiosName + "\\" + account.Get("sAMAccountName");
			return new GenericPrincipal(new GenericIdentity(name, "Basic"), groups.ToArray());
		}
	}
}
