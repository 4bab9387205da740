using System;
using System.Web;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management
{
	public class Authorization : MarshalByRefObject, IAuthorization
	{
		public Authorization() {}

		/// <summary>
		/// Body is empty, so calling this never throws and grants nothing.
		/// </summary>
		public void Authorize()
		{
		}
	}
}
