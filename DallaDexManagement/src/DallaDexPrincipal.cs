/*
 * Answers role checks by mapping an application role to a list of group names and asking the
 * wrapped principal whether it belongs to any of them. The role-to-group table is loaded from the
 * role assignment records into a static Hashtable that every instance shares, and it is filled by
 * the first lookup that finds it empty.
 */
namespace DallaDex.Management {
	using System;
	using System.Collections;
	using System.Data.OleDb;
	using System.Security.Principal;

	using DallaDex.Management.DataAccess;
	using DallaDex.Management.BusinessObjects;

    public class DallaDexPrincipal : IPrincipal {

		/// <summary>
		/// The principal supplied by the caller; identity and group membership checks are passed to
		/// it.
		/// </summary>
		protected IPrincipal m_defualtPrincipal;

		static protected Hashtable s_roleGroupMapping = new Hashtable();

		protected ArrayList GetGroupsForRole(string role) {

			// The lock lets one thread fill the shared table; GetRoleGroupMapping locks the same
			// object again, which Monitor allows for the thread that already holds it. If the
			// database has no assignments, the table stays empty and the next call queries again.
			lock (s_roleGroupMapping) {
				if (s_roleGroupMapping.Count == 0) {
					GetRoleGroupMapping();
				}
			}

			object groupListObj = s_roleGroupMapping[role];
			// An unknown role yields an empty list, so IsInRole returns false instead of failing.
			if (groupListObj == null) {
				return new ArrayList(); // return a empty list
			}
			return (ArrayList)groupListObj;
		}

		internal static void GetRoleGroupMapping() {

			OleDbConnection conn = TransactionManager.Instance.GetConnection();

			try {
				DataAccess.RoleAssignments raMed = new DataAccess.RoleAssignments(conn);
				DataAccess.DataSources dsMed = new DataAccess.DataSources(conn);

				DataAccess.RoleAssignmentsData[] roleAssignList;
				roleAssignList = raMed.GetList();

				if (roleAssignList == null
						|| roleAssignList.Length == 0) {
					return;
				}

				lock (s_roleGroupMapping) {
					// Clearing before the rebuild keeps groups from an earlier load from being
					// added twice.
					s_roleGroupMapping.Clear();
					foreach (DataAccess.RoleAssignmentsData raData in roleAssignList) {

						string role = raData.role;

						ArrayList groupList =
							(ArrayList)s_roleGroupMapping[role];

						if (groupList == null) {
							groupList = new ArrayList();
							s_roleGroupMapping.Add(role, groupList);
						}

						// Rows that share a role collect into one list; e.g. two rows for role A
						// with groups G1 and G2 give A -> [G1, G2].
						groupList.Add(raData.group_ref);
					}
				} //end lock
			}
			catch (System.Exception e) {
				string errMsg = e.Message;
			}
			finally {
				conn.Close();
			}

			return;
		}

		public DallaDexPrincipal(IPrincipal current) {
			m_defualtPrincipal = current;
		}

		public IIdentity Identity {
			get {
				return m_defualtPrincipal.Identity;
			}
		}

		public bool IsInRole(string role) {
			bool isInRole = false;

			// get the groups for the role
			ArrayList groupList = GetGroupsForRole(role);
			// Returns true as soon as the wrapped principal is in any one mapped group; a role
			// with no groups always gives false.
			foreach (string group in groupList) {
				if (m_defualtPrincipal.IsInRole(group)) {
					isInRole = true;
					break;
				}
			}

			return isInRole;
		}
	}
}
