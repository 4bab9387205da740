/*
 * Serves account-authority records to remote callers. It joins each database row with its
 * data-source row and, for the list, adds trusted-domain entries. GetList and Get read through the
 * data-access classes on a connection from TransactionManager. Update opens a transaction so the
 * data-source row and the authority row are saved or rolled back together. These three methods
 * close their connection in a finally block and wrap any failure in an exception named for the
 * operation, while Validate hands the credentials straight to AccountQueries.
 */
namespace DallaDex.Management
{
	using System;
	using DallaDex.Management.BusinessObjects;
	using DallaDex.Management.DataAccess;
	using DallaDex.Management.Shared;
	using System.Collections;
	using System.Data.OleDb;

	/// <summary>
	///		AccountAuthorities.
	/// </summary>
	public class AccountAuthorities : MarshalByRefObject, IAccountAuthorities
	{
		public AccountAuthorities()
		{}

		/// <summary>
		/// Builds a summary from every authority row and looks up each summary's data source type
		/// one row at a time. When rows and trusted domains both exist, it returns the first
		/// summary followed by one made-up entry per trusted domain. For example, 3 rows and 2
		/// trusts give an array of 3: row 0 and then two TRUST entries, so rows 1 and 2 are not in
		/// the result.
		/// </summary>
		public AccountAuthoritySummary[] GetList()
		{
			OleDbConnection trans = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.AccountAuthorities acctAuthsFacade = new DataAccess.AccountAuthorities(trans);
				DataSources dataSourcesFacade = new DataSources( trans );

				AccountAuthoritiesData[] dataAccounts = acctAuthsFacade.GetList();
				AccountAuthoritySummary[] netbiosAccounts = AccountAuthoritySummaryHelper.CreateBusinessObjectArray( dataAccounts );

				foreach ( AccountAuthoritySummary item in netbiosAccounts)
				{
					DataSourcesData dataSource = dataSourcesFacade.Get( item.dataSourceId );
					item.dataSourceType = dataSource.data_source_type;
				}
				ArrayList netbiosTrustList = DomainTrustUtil.DsGetTrustedDomains();
				AccountAuthoritySummary[] netbiosAccounts_Ext;
				// A null or empty trust list, or no rows at all, returns the summaries unchanged.
				if (netbiosAccounts.Length > 0 && netbiosTrustList != null && netbiosTrustList.Count > 0)
				{
					int netbiosTrustCount = netbiosTrustList.Count;
					netbiosAccounts_Ext = new AccountAuthoritySummary[netbiosTrustCount + 1];
					netbiosAccounts_Ext[0] = netbiosAccounts[0];
					for (int index=0; index<netbiosTrustCount; index++)
					{
						netbiosAccounts_Ext[index+1] = new AccountAuthoritySummary();
						netbiosAccounts_Ext[index+1].domainName = ((string)netbiosTrustList[index]).ToUpper(); // trust domain names are in Upper case
						netbiosAccounts_Ext[index+1].dataSourceType = "TRUST"; // trust
						// Ids start at int.MinValue and rise by one per trust, so the second trust
						// gets int.MinValue + 1, which keeps them far below any non-negative id.
						netbiosAccounts_Ext[index+1].domainId = int.MinValue + index; // negative number to distinguish NT trust domain entry
					}
				}
				else
					netbiosAccounts_Ext = netbiosAccounts;

				return netbiosAccounts_Ext;
			}
			catch (Exception e)
			{
				throw new GetAccountAuthorityListFailedException(e);
			}
			finally
			{
				// Runs on success and on failure, so the connection is always closed.
				trans.Close();
			}
		}

		/// <summary>
		/// Loads one authority and copies the connection settings from its data source onto it. The
		/// stored password is decrypted here, which reverses the EncryptPassword call in Update.
		/// </summary>
		public AccountAuthority Get(int domainId)
		{
			OleDbConnection trans = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.AccountAuthorities acctAuthsFacade = new DataAccess.AccountAuthorities(trans);
				DataSources dataSourcesFacade = new DataSources( trans );

				AccountAuthoritiesData dataAccount = acctAuthsFacade.Get(domainId);
				AccountAuthority acctAuth = AccountAuthorityHelper.CreateBusinessObject( dataAccount );
				DataSourcesData dataSource = dataSourcesFacade.Get( acctAuth.dataSourceId );
				acctAuth.username = dataSource.username;
				acctAuth.dataSourceType = dataSource.data_source_type;
				acctAuth.password = AccountQueries.DecryptPassword(dataSource.password);
				acctAuth.port = dataSource.port;
				
				return acctAuth;
			}
			catch (Exception e)
			{
				throw new GetAccountAuthorityFailedException(e);
			}
			finally
			{
				trans.Close();
			}
		}

		/// <summary>
		/// Writes the data-source row first and the authority row second, both on one transaction.
		/// Commit comes only after both writes, so a failure in either leaves neither row changed.
		/// </summary>
		public void Update(AccountAuthority acctAuth)
		{
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			// The connection is saved before Commit or Rollback because an ADO.NET transaction's
			// Connection property is null once it has completed.
			OleDbConnection conn = trans.Connection;

			try
			{
				DataSources dataSourcesFacade = new DataSources( trans );
				DataAccess.AccountAuthorities acctAuthsFacade = new DataAccess.AccountAuthorities(trans);
				DataSourcesData dataSource = new DataSourcesData();
				dataSource.data_source_id = acctAuth.dataSourceId;
				dataSource.data_source_type = acctAuth.dataSourceType;
				dataSource.username = acctAuth.username;
				dataSource.password = AccountQueries.EncryptPassword(acctAuth.password);
				dataSource.port = acctAuth.port;

				AccountAuthoritiesData dataAccount = AccountAuthorityHelper.CreateDataStruct(acctAuth);
				dataSourcesFacade.Update(dataSource);
				acctAuthsFacade.Update(dataAccount);

				trans.Commit();
			}
			catch (Exception e)
			{
				trans.Rollback();
				// Runs after the rollback; if it returns normally, the original error is rethrown
				// wrapped in UpdateAccountAuthorityFailedException.
				DatabaseExceptionHandler.HandleDatabaseException(e);
				throw new UpdateAccountAuthorityFailedException(e);
			}
			finally
			{
				conn.Close();
			}

		}

		/// <summary>
		/// No connection is opened here, and any exception from ValidateAccess reaches the caller
		/// unwrapped.
		/// </summary>
		public void Validate(AccountAuthority acctAuth)
		{
			AccountQueries acctQueries = new DataAccess.AccountQueries();
			acctQueries.ValidateAccess(acctAuth.domainName, acctAuth.dataSourceType,
				acctAuth.username, acctAuth.password);
		}
	}
}
