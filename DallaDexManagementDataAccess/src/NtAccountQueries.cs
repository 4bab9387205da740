using System;
using System.DirectoryServices;
using System.Collections;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Queries for NT domains through the WinNT provider; such domains are flat, so callers always
	/// get null subcontainers.
	/// </summary>
	public class NtAccountQueries : IDirectoryQuery
	{
		private DataSourcesData m_dataSource;

		// constructor
		public NtAccountQueries(DataSourcesData dataSource)
		{
			this.m_dataSource = dataSource;
		}

		// Gets group objects
		public void GetGroups(AccountObjectData parent, 
			out AccountObjectData[] subContainers, out AccountObjectData[] groups)
		{
			subContainers = null;  // no sub containers for NT

			// get all groups - find finds all groups 
			groups = SearchDirectory(parent, "group");
		}

		// Gets user objects
		public void GetUsers(AccountObjectData parent, 
			out AccountObjectData[] subContainers, out AccountObjectData[] users)
		{
			subContainers = null;   // no sub containers for NT

			// get all users - find finds all users
			users = SearchDirectory(parent, "user");

		}

		// Find a specific acccount object by its account name
		public AccountObjectData SearchByAccountName(AccountObjectData parent, string objectType, string accountName)
		{
			string domainName = AccountQueries.GetDomainName(parent.domainId);

			string sPath = "WinNT://" + domainName + "/" + accountName;
			DirectoryEntry dirEntry = GetDirectoryEntry(sPath, this.m_dataSource.username, this.m_dataSource.password);			
			try
			{
			Interop.ActiveDs.IADs anADObject = dirEntry.NativeObject as Interop.ActiveDs.IADs;
			if (anADObject == null)
				return null;
			AccountObjectData accountObject = new AccountObjectData();
			accountObject.domainId = parent.domainId;
			accountObject.samName = accountName;
			accountObject.displayName = anADObject.Name;
			accountObject.location = sPath;

			return accountObject;
			}
			finally
			{
				dirEntry.Close();
			}

		}

		// Returns the account object from the given path
		public AccountObjectData GetAccountObject(int domainId, string path)
		{
			// if this is an AD path, we need to use AdAccountQueries
			if (path != null && path.StartsWith("LDAP://"))
			{
				AdAccountQueries adAQ = new AdAccountQueries(this.m_dataSource);
				return adAQ.GetAccountObject(domainId, path);
			}

			// otherwise
			DirectoryEntry entry = null;
			try
			{
				entry = GetDirectoryEntry(path, this.m_dataSource.username, this.m_dataSource.password);
				Interop.ActiveDs.IADs anADObject = entry.NativeObject as Interop.ActiveDs.IADs;
				if (anADObject == null)
					return null;

				AccountObjectData obj = new AccountObjectData();
				obj.domainId = domainId;
				obj.samName = anADObject.Name;
				obj.displayName = anADObject.Name;
				obj.location = path;

				entry.Close();

				return obj;
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				if (entry != null)
					entry.Close();
			}
		}

		public void ValidateAccess(string domain, string type, string user, string password)
		{
			DirectoryEntry entry = null;
			try
			{
				// Binding and reading Name forces the credentials to be checked against the
				// domain; any failure becomes AccountAuthorityValidationFailed.
				string path = "WinNT://" + domain;
				entry = GetDirectoryEntry(path, user, password);

				Interop.ActiveDs.IADs anADObject = (Interop.ActiveDs.IADs) entry.NativeObject;
				path = anADObject.Name;
			}
			catch (Exception e)
			{
				throw new AccountAuthorityValidationFailed(e);
			}
			finally
			{
				if (entry != null)
					entry.Close();
			}
		}

		private AccountObjectData[] SearchDirectory(AccountObjectData parent, string filter)
		{
			string domainName = AccountQueries.GetDomainName(parent.domainId);
			
			DirectoryEntry dirEntry = GetDirectoryEntry("WinNT://" + domainName, 
				m_dataSource.username, m_dataSource.password);

			ArrayList groupObjects = new ArrayList();
			try
			{
			Interop.ActiveDs.IADsContainer con = dirEntry.NativeObject as Interop.ActiveDs.IADsContainer;
			if (con == null)
				throw new DomainNotFoundException();

			// The filter limits enumeration to one class, such as "group" or "user".
			con.Filter = new object[] { filter };
			foreach (Interop.ActiveDs.IADs anADObject in con)
			{				
				AccountObjectData obj = new AccountObjectData();
				obj.domainId = parent.domainId;
				obj.samName = anADObject.Name;
				obj.displayName = anADObject.Name;
				obj.location = "WinNT://" + domainName + "/" + obj.samName;
				groupObjects.Add(obj);
			}
			}
			finally
			{
				dirEntry.Close();
			}

			// move the array to an AccountObjectData Array
			AccountObjectData[] objects = new AccountObjectData[groupObjects.Count];
			int count = 0;
			foreach (AccountObjectData obj in groupObjects)
			{
				objects[count] = obj;
				count++;
			}

			dirEntry.Close();


			return objects;
		}

		// Returns a DirectoryEntry object given the path with credentials
		// -- if the user name does not contain a backslash, then it constructs
		//    one using the host name of the path (which should start with WinNT://
		private static DirectoryEntry GetDirectoryEntry(string path, string user, string password)
		{
			if (path == null || path.IndexOf("WinNT://") != 0)
			{
				return null;
			}

			// A name with a backslash or @ after its first character is taken as already
			// qualified.
			if (user.IndexOf("\\") > 0 ||
				user.IndexOf("@") > 0)
			{
				// use what we got
				return new DirectoryEntry(path, user, password);
			}
			else
			{
				// insert the (domain\) before the account name (doamin is the host name in the path
				int startIndex = 8; // set to the length of WinNT:// above
				int nextSlash = path.IndexOf("/", startIndex);
				string domain = path.Substring(startIndex, (nextSlash > 0 ? 
					nextSlash - startIndex :
					path.Length - startIndex));
						
				return new DirectoryEntry(path, domain + "\\" + user, password);
			}
		}

		public ArrayList GetGroupUsers(int domainId, string groupName)
		{
			string domainName = AccountQueries.GetDomainName(domainId);			
			string groupPath = "WinNT://" + domainName + "/" + groupName;

			return GetNTGroupUsers(groupPath, this.m_dataSource.username, this.m_dataSource.password, null);
		}

		public DirectoryEntry GetDirectoryEntry(int domainId, string adsPath)
		{
			return GetDirectoryEntry(adsPath, this.m_dataSource.username, this.m_dataSource.password);
		}

		// recursively calls itself
		public static ArrayList GetNTGroupUsers(string groupPath, string user, string password,
			ArrayList groupsSearched)
		{
			ArrayList users = new ArrayList();
			DirectoryEntry oDE = null;
			try
			{
				oDE = GetDirectoryEntry(groupPath, user, password);

				//pass the get -members method; returns IADsMembers
				object members = oDE.Invoke("Members", new object[] {});

				//enumerate through the list
				Interop.ActiveDs.IADsMembers m;
				m = members as Interop.ActiveDs.IADsMembers;

				// Member names, not paths, are compared, so users with the same name reached
				// through different groups appear once.
				foreach (Interop.ActiveDs.IADs member in m)
				{
					if (groupsSearched == null)
						groupsSearched = new ArrayList();

					if (member is Interop.ActiveDs.IADsUser)
					{
						string bstrName = member.Name;
						if (!users.Contains(bstrName))
							users.Add(bstrName);
					}
					else if (member is Interop.ActiveDs.IADsGroup && !groupsSearched.Contains(member.Name))	// prevent discovery loops
					{
						groupsSearched.Add(member.Name);

						// recursively call for any groups it finds in the member list
						ArrayList subUsers = GetNTGroupUsers(member.ADsPath, user, password, groupsSearched);
						foreach (string u in subUsers)
						{
							if (!users.Contains(u))
								users.Add(u);
						}
					}
				}
			}
			catch (Exception)
			{
				// do nothing - user/group probably doesn't exist
			}
			finally
			{
				if (oDE != null)
					oDE.Close();
			}

			return users;
		}
	}
}
