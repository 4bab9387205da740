namespace DallaDex.Management
{
	using System;
	using System.Collections;
	using System.Data.OleDb;
	using DallaDex.Management.BusinessObjects;
	using DallaDex.Management.DataAccess;

	/// <summary>
	/// Finds the applications assigned to a user or group. An application is assigned to an
	/// account when one of its Application_Assignments rows names the account itself, or, for a
	/// user, a group the user belongs to (directly or through nested groups).
	/// </summary>
	public class UserGroupUtil
	{
		/// <summary>
		/// Key "domain_id|group_ref" of an assigned group; value the ArrayList of its users' names.
		/// Built at application start and filled in for groups assigned later.
		/// </summary>
		static protected Hashtable s_membershipMap = new Hashtable();

		/// <summary>
		/// Reads the members of every assigned group. Runs on a thread-pool thread (WaitCallback),
		/// so errors are swallowed and leave the map as it was.
		/// </summary>
		public static void BuildMembershipMap(object state)
		{
			try
			{
				Hashtable map = new Hashtable();
				foreach (ApplicationAssignmentsData data in GetAssignments())
				{
					string key = data.domain_id + "|" + data.group_ref;
					if (!map.ContainsKey(key))
						map[key] = GetGroupUsers(data.domain_id, data.group_ref);
				}
				lock (s_membershipMap.SyncRoot)
				{
					foreach (DictionaryEntry entry in map)
						s_membershipMap[entry.Key] = entry.Value;
				}
			}
			catch (Exception e)
			{
				string errMsg = e.Message;
			}
		}

		/// <summary>
		/// Application ids in the order of the assignment rows, each once.
		/// </summary>
		public static int[] GetAppListForAccount(AccountObject account)
		{
			ArrayList appIds = new ArrayList();
			foreach (ApplicationAssignmentsData data in GetAssignments())
			{
				if (appIds.Contains(data.app_id) || data.domain_id != account.domainId)
					continue;

				bool assigned = String.Compare(data.group_ref, account.location, true) == 0;
				if (!assigned && !(account is AccountGroup))
				{
					string key = data.domain_id + "|" + data.group_ref;
					ArrayList users;
					lock (s_membershipMap.SyncRoot)
					{
						users = (ArrayList)s_membershipMap[key];
						if (users == null)
						{
							users = GetGroupUsers(data.domain_id, data.group_ref);
							s_membershipMap[key] = users;
						}
					}
					foreach (string user in users)
					{
						if (String.Compare(user, account.samName, true) == 0)
						{
							assigned = true;
							break;
						}
					}
				}
				if (assigned)
					appIds.Add(data.app_id);
			}
			return (int[])appIds.ToArray(typeof(int));
		}

		private static ApplicationAssignmentsData[] GetAssignments()
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				return new ApplicationAssignments(conn).GetList();
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// The users of the group at groupRef (a directory path); empty when it is not a group.
		/// </summary>
		private static ArrayList GetGroupUsers(int domainId, string groupRef)
		{
			AccountQueries acctQuery = new AccountQueries();
			AccountObjectData group = acctQuery.GetAccountObject(domainId, groupRef);
			ArrayList users = (group == null) ? null : acctQuery.GetGroupUsers(domainId, group.samName);
			return (users == null) ? new ArrayList() : users;
		}
	}
}
