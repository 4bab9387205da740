using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Tests.Data
{
	/// <summary>
	/// Each test runs in one transaction on the project's MariaDB (scripts/db.sh start), opened
	/// through TransactionManager and SyrevanMgmt.udl as the server does. Closing the connection
	/// at the end drops the transaction, so the loaded seed rows stay as they are.
	/// </summary>
	public abstract class DbTest : IDisposable
	{
		protected readonly OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();

		public void Dispose()
		{
			trans.Connection.Close();
		}

		protected int NewProvider(string name)
		{
			Providers providers = new Providers(trans);
			providers.Add(new ProvidersData { name = name, client_log_level = 0, expiration = 14, renewal_interval = 24,
				first_warning = 24, final_warning = 30, delay_remove = short.MinValue, manage_shortcuts = true,
				dc_refresh = true, dc_refresh_interval = int.MinValue });
			int id;
			providers.GetPrimaryKey(name, out id);
			return id;
		}

		protected int NewPackage(string name, Guid guid, Guid versionGuid, string file)
		{
			Packages packages = new Packages(trans);
			packages.Add(new PackagesData { package_guid = guid, name = name }, 1, versionGuid, file, DateTime.Now,
				"1", versionGuid.ToString(), false);
			int id;
			packages.GetPrimaryKey(guid, out id);
			return id;
		}
	}
}
