/*
 * Gives remote callers a way to browse and look up directory accounts. Each method turns the
 * parent container into an AccountObjectData through AccountObjectHelper, makes one AccountQueries
 * call, and turns the returned records back into containers, groups or users. No connection or
 * transaction is opened here, and query errors reach the caller as thrown. A null result from a
 * query is passed on as a null array or null object, not an empty one.
 */
namespace DallaDex.Management
{
	using System;
	using DallaDex.Management.BusinessObjects;
	using DallaDex.Management.DataAccess;
	using DallaDex.Management.Shared;
	using System.Data.OleDb;
	using System.Collections;

	/// <summary>
	///		Accounts.
	/// </summary>
	public class Accounts : MarshalByRefObject, IAccounts
	{
		public Accounts()
		{}

		/// <summary>
		/// Returns the child containers and groups under parent. Each out array is null when the
		/// query gave null; otherwise it matches the query results in length and order.
		/// </summary>
		public void GetGroups(AccountContainer parent, out AccountContainer[] subContainers, out AccountGroup[] groups)
		{
			AccountObjectData[] dataAccounts, dataGroups;
			AccountQueries acctQueries = new AccountQueries();
			acctQueries.GetGroups(AccountObjectHelper.GetAccountObjectData(parent), out dataAccounts, out dataGroups);
			
			subContainers = null;
			if (dataAccounts != null)
			{
				subContainers = new AccountContainer[dataAccounts.Length];
				int index = 0;
				foreach (AccountObjectData data in dataAccounts)
				{
					subContainers[index] = AccountObjectHelper.CreateAccountContainer(data);
					index++;
				}
			}

			groups = null;
			if (dataGroups != null)
			{
				groups = new AccountGroup[dataGroups.Length];
				int index = 0;
				foreach (AccountObjectData data in dataGroups)
				{
					groups[index] = AccountObjectHelper.CreateAccountGroup(data);
					index++;
				}
			}
		}

		/// <summary>
		/// Works like GetGroups, but the second array holds users built through CreateUserAccount.
		/// </summary>
		public void GetUsers(AccountContainer parent, out AccountContainer[] subContainers, out UserAccount[] users)
		{
			AccountObjectData[] dataAccounts, dataUsers;
			AccountQueries acctQueries = new AccountQueries();
			acctQueries.GetUsers(AccountObjectHelper.GetAccountObjectData(parent), out dataAccounts, out dataUsers);
			
			subContainers = null;
			if (dataAccounts != null)
			{
				subContainers = new AccountContainer[dataAccounts.Length];
				int index = 0;
				foreach (AccountObjectData data in dataAccounts)
				{
					subContainers[index] = AccountObjectHelper.CreateAccountContainer(data);
					index++;
				}
			}

			users = null;
			if (dataUsers != null)
			{
				users = new UserAccount[dataUsers.Length];
				int index = 0;
				foreach (AccountObjectData data in dataUsers)
				{
					users[index] = AccountObjectHelper.CreateUserAccount(data);
					index++;
				}
			}
		}

		public UserAccount SearchForUser(AccountContainer parent, string userName)
		{
			AccountQueries acctQueries = new AccountQueries();
			// The string "user" picks which kind of account SearchByAccountName looks for; the
			// group search passes "group" instead.
			AccountObjectData dataUser = acctQueries.SearchByAccountName(AccountObjectHelper.GetAccountObjectData(parent), "user", userName);
			
			// No match gives null rather than throwing an exception.
			if (dataUser == null)
			{
				return null;
			}
			
			UserAccount user = AccountObjectHelper.CreateUserAccount(dataUser);
			
			return user;
		}

		public AccountGroup SearchForGroup(AccountContainer parent, string groupName)
		{
			AccountQueries acctQueries = new AccountQueries();
			AccountObjectData dataGroup = acctQueries.SearchByAccountName(AccountObjectHelper.GetAccountObjectData(parent), "group", groupName);
			
			if (dataGroup == null)
			{
				return null;
			}
			
			AccountGroup group = AccountObjectHelper.CreateAccountGroup(dataGroup);
			return group;
		}	

		public string[] GetGroupUsers(AccountGroup group)
		{
			AccountQueries acctQueries = new AccountQueries();
			ArrayList users = acctQueries.GetGroupUsers(group.domainId, group.samName);
			// A null list and an empty list both become null, so callers must test for null, not
			// for length zero.
			if (users == null || users.Count == 0)
				return null;
			else
				return (string[])users.ToArray(typeof(string));		
		}

		public int[] GetAppListForUserOrGroup(AccountObject userOrGroup)
		{
			// Passes the call straight to UserGroupUtil and returns its result unchanged.
			return UserGroupUtil.GetAppListForAccount(userOrGroup);
		}
	}
}
