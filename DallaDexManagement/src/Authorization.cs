/*
 * Gates management operations: Authorize throws a SecurityException unless the current HTTP
 * request's user is in the ADMIN role.
 */
using System;
using System.Security;
using System.Web;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management
{
	public class Authorization : MarshalByRefObject, IAuthorization
	{
		public Authorization() {}

		public void Authorize()
		{
			// Success returns nothing, so denial shows only as the exception.
			if (!HttpContext.Current.User.IsInRole("ADMIN"))
				throw new SecurityException("The user is not an administrator of this management server.");
		}
	}
}
