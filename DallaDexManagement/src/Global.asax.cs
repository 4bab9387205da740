/*
 * Hooks ASP.NET application events to load role data when the application starts and to make sure
 * every authenticated request carries an DallaDexPrincipal.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Threading;
using DallaDex.Management;

namespace DallaDex.Management
{
	public class Global : System.Web.HttpApplication
	{
		public Global()
		{
			InitializeComponent();
		}
		
		protected void Application_Start(Object sender, EventArgs e)
		{
			DallaDexPrincipal.GetRoleGroupMapping();
			// The membership map is built on a thread-pool thread, so Application_Start returns
			// without waiting for it to finish.
			ThreadPool.QueueUserWorkItem(new WaitCallback(UserGroupUtil.BuildMembershipMap));
		}

		protected void Session_Start(Object sender, EventArgs e)
		{

		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
		}

		
		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
			//Checks if the Iprincipal is DallaDexPrinciple, if not, creates a DallaDexPrinciple. This is because
			// whenever IIS AuthenticateRequest, after we create our DallaDexPrinciple, whenever IIS AuthenticateRequest,
			// it creates an newIprincipal. That is why we need to recreate the DallaDexPrincipal.
		{	
			// The existing principal is wrapped rather than discarded, and the check skips
			// requests whose user is already an DallaDexPrincipal, so it is never wrapped twice.
			if (!(HttpContext.Current.User is DallaDexPrincipal))
			{
			    HttpContext.Current.User = new DallaDexPrincipal(HttpContext.Current.User);
			}
		}


		protected void Application_Error(Object sender, EventArgs e)
		{
			
		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		
		{

		}
			
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
