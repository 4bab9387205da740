using System;
using System.Collections;
using System.DirectoryServices;
using System.Text;
using Interop.ActiveDs;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management.Shared;
using System.Configuration;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Active Directory implementation of the directory queries.
	/// </summary>
	public class AdAccountQueries : IDirectoryQuery
	{
		/// <summary>
		/// All domains that the AD functions will be able to perform searches in
		/// </summary>
		private static ArrayList s_domains;
		static public ReferralChasingOption rco = ReferralChasingOption.External;


		private DataSourcesData m_dataSource;

		static AdAccountQueries()
		{
			// obtain the list of alternative domains that the machine is "willing" to deal with
			s_domains = DomainTrustUtil.DsGetTrustedDomains();
			// configure the referral chasing option for directory searches against trusted domains
			string strChasing =
				ConfigurationSettings.AppSettings.Get("ADReferralChasingOption");
			if (strChasing != null)
			{
				strChasing = strChasing.ToLower();
				if (strChasing.Equals("all"))
					rco = ReferralChasingOption.All;
				else
				if (strChasing.Equals("external"))
					rco = ReferralChasingOption.External;
				else
				if (strChasing.Equals("none"))
					rco = ReferralChasingOption.None;
				else
				if (strChasing.Equals("subordinate"))
					rco = ReferralChasingOption.Subordinate;
			}
		}


		public AdAccountQueries(DataSourcesData dataSource) 
		{
			m_dataSource = dataSource;
		}

		public void GetGroups( 
			AccountObjectData parent,
			out AccountObjectData[] subContainers,
			out AccountObjectData[] groups )
		{
			string containerSearchFilter     = "(&(!(showInAdvancedViewOnly=TRUE))" +
				"(|(objectClass=container)(objectClass=OrganizationalUnit)(objectClass=builtinDomain)))";
			string groupSearchFilter = null;

			// determine if the group is to be searched in a native mode domain
			string parentDomain = AccountQueries.GetDomainName(parent.domainId);
			if (isCurrentDomain(parentDomain) && isCurrentDomainInNativeMode())
			{
				groupSearchFilter = "(&(!(showInAdvancedViewOnly=TRUE))" +
					"(objectClass=group)(groupType:1.2.840.113556.1.4.803:=2147483648))";
			}
			else
			{
				groupSearchFilter = "(&(!(showInAdvancedViewOnly=TRUE))" +
				"(objectClass=group)(groupType:1.2.840.113556.1.4.803:=2147483648)(!(" +
				"groupType:1.2.840.113556.1.4.803:=4)))";
			}

			subContainers = SearchDirectory(parent, containerSearchFilter, SearchScope.OneLevel);
			groups = SearchDirectory(parent, groupSearchFilter, SearchScope.OneLevel);
			return;
		}

		public void GetUsers( 
			AccountObjectData parent,
			out AccountObjectData[] subContainers,
			out AccountObjectData[] users )
		{
			string containerSearchFilter = 
				"(&(!(showInAdvancedViewOnly=TRUE))" +
				"(|(objectClass=container)(objectClass=OrganizationalUnit)(objectClass=builtinDomain)))";
			string userSearchFilter =
				"(&(!(showInAdvancedViewOnly=TRUE))" +
				"(objectClass=user))";

			subContainers = SearchDirectory(parent, containerSearchFilter, SearchScope.OneLevel);
			users = SearchDirectory(parent, userSearchFilter, SearchScope.OneLevel);
			return;
		}

		private AccountObjectData[] SearchDirectory(
			AccountObjectData parent,
			string filter,
			SearchScope scope)
		{
			DirectorySearcher ds = new DirectorySearcher();
			DirectoryEntry searchRoot = null;
			SearchResultCollection directoryContents = null;
			try
			{

			// that chase down referrals to the trusted domains
			ds.ReferralChasing = rco;

			ds.SearchScope = scope;

			// it appears that if the parent is a builtinDomain type, we have to specify
			// a different base for subordinate searching
			if (parent.location == null || parent.location.Length == 0)
			{
				// assume the current domain
				string tempDomain = AccountQueries.GetDomainName(parent.domainId);
				parent.location = "LDAP://" + tempDomain;
			}

			searchRoot = GetDirectoryEntry(parent.location,
				m_dataSource.username, m_dataSource.password);
			ds.SearchRoot = searchRoot;

			ds.Filter = filter;

			ds.PropertiesToLoad.Add("name");
			ds.PropertiesToLoad.Add("sAMAccountName");
			ds.PropertiesToLoad.Add("objectGUID");

			directoryContents = ds.FindAll();
			
			// Copy the list of results out of the search object(s) before
			// we destroy the search
			AccountObjectData[] contents = new AccountObjectData[directoryContents.Count];
			int i = 0;
			foreach (SearchResult sr in directoryContents)
			{
				contents[i] = new AccountObjectData();

				// SearchDirectory does not work across domain names for AD.
				// The path passed to LDAP must be the fully qualified name
				// This call passes the domain of the item.  This assumes the domain
				// on which the parent resides is the same as that of the child.
				contents[i].domainId = parent.domainId;

				if (sr.Properties["name"] != null &&
					sr.Properties["objectGUID"] != null &&
					sr.Properties["name"].Count > 0) 
				{
					contents[i].displayName = sr.Properties["name"][0].ToString();

					if (sr.Properties["sAMAccountName"] != null &&
						sr.Properties["sAMAccountName"].Count > 0) 
					{
						contents[i].samName += sr.Properties["sAMAccountName"][0].ToString();
						contents[i].displayName += " (" + sr.Properties["sAMAccountName"][0].ToString() + ")";
					}

					string domName = AccountQueries.GetDomainName(parent.domainId);

					contents[i].location = "LDAP://" + domName + "/<GUID=";

					contents[i].location += 
						ConvertMisorderedGuidToString((byte [])(sr.Properties["objectGUID"][0]));

					contents[i].location += ">";
					i++;    
				}
			}

			if (i != contents.Length)
			{
				AccountObjectData[] temp = new AccountObjectData[i];
				Array.Copy(contents, 0, temp, 0, i);
				contents = temp;
			}

			return contents;
			}
			finally
			{
				if (directoryContents != null)
					directoryContents.Dispose();
				if (searchRoot != null)
					searchRoot.Dispose();
				ds.Dispose();
			}
		} // SearchDirectory()

		public AccountObjectData  SearchByAccountName(
			AccountObjectData parent, 
			string objectType, 
			string accountName)
		{
			string modAccountName = EncodeSearchFilterString(accountName);

			string searchFilter = "";
			if (objectType.Equals("user") )
			{
				searchFilter = "(&(objectClass=user)" + "(sAMAccountName=" + modAccountName + "))";
			}
			else if (objectType.Equals("group") )
			{
				searchFilter = 
					"(&(objectCategory=group)" +
					"(groupType:1.2.840.113556.1.4.803:=2147483648)" +
					"(sAMAccountName=" + modAccountName + ")";

				// determine if the group is a system group of the current domain, in which case we can
				// query also for groups that are member of the native domain groups
				string parentDomain = AccountQueries.GetDomainName(parent.domainId);
				if (isCurrentDomain(parentDomain) && isCurrentDomainInNativeMode())
				{	// terminate the filter expression
					searchFilter += ")";
				}
				else
				{	// this should be more restrictive and only include builtin domains, domain local groups
					searchFilter += "(!(groupType:1.2.840.113556.1.4.803:=4)))";
				}
			}

			return SearchDirectoryForSingleObject(
				parent, searchFilter, SearchScope.Subtree);
		} // searchByAccountName


		public AccountObjectData GetAccountObject(int domainId, string path)
		{
			// Is this URL of format "WinNT://"? If yes, it is an object belong to a trusted 
			// domain that contains domain account objects.
			if(path!=null && path.StartsWith("WinNT://"))
			{
				NtAccountQueries nt = new NtAccountQueries(m_dataSource);
				return nt.GetAccountObject(domainId, path);
			}
			
			try
			{
				// Here entry is a directory entry corresponding to path value
				using (DirectoryEntry entry = GetDirectoryEntry(path,
					m_dataSource.username, m_dataSource.password))
				{

				if (entry == null)
				{
					return null;
				}

				else
				{
					AccountObjectData accountObject = new AccountObjectData();
					
					accountObject.domainId = domainId;
					
					accountObject.displayName = entry.Properties["name"][0].ToString();
					if (entry.Properties["sAMAccountName"] != null &&
							entry.Properties["sAMAccountName"].Count > 0) 
					{
						accountObject.samName += entry.Properties["sAMAccountName"][0].ToString();
						accountObject.displayName += " (" + entry.Properties["sAMAccountName"][0].ToString() + ")";
					}
					accountObject.location = path;
					
					return accountObject;
				}
				}
			}
			catch(Exception)
			{
				return null;
			}
		}
		
		public void ValidateAccess(
			string domain,
			string type,
			string user,
			string password)
		{
			try
			{	//following line throws "The user name or password is incorrect" if password incorrect
				string ldapString = "LDAP://" + domain;
				using (DirectoryEntry deTest = GetDirectoryEntry(ldapString, user, password))
				{
				// call if to throw an exception if credentials not correct
				deTest.Children.GetEnumerator().MoveNext();
				}
			}
			catch(Exception e)
			{
				throw new AccountAuthorityValidationFailed(e);
			}
		} //ValidateAccess

		// First domainId is not required in Ad , was implemented for NT
		public DirectoryEntry GetDirectoryEntry(int domainId, string adsPath)
		{
			return GetDirectoryEntry(adsPath,
				m_dataSource.username, m_dataSource.password);
		}
 
        /// <summary>
        /// Searches the AD directory with the given filter. There must only
		/// be a maximum of one object matching it
        /// </summary>
        /// <param name="parent">
        /// The AD container from which the search starts
        /// </param>
        /// <param name="filter">the LDAP search filter</param>
        /// <param name="scope">the search scope</param>
        /// <returns>The first AccountObject found, or null if none was found</returns>
        ///

		private AccountObjectData SearchDirectoryForSingleObject(
			AccountObjectData parent, 
			string filter, 
			SearchScope scope)
		{
			AccountObjectData[] results = SearchDirectory(parent, filter, scope);
			if ((results == null)|| (results.Length == 0))
				return null;
			return results[0];
		} // SearchDirectoryForSingleObject( )



		private string ConvertMisorderedGuidToString(byte [] misorderedGuid)
		{
			byte [] correctlyOrderedByteArray = new byte[16];

			// Copy and reorder bytes to obtain a correctly ordered GUID for 
			// this platform. (AD returns GUIDs in network (big-endian) order.)
			correctlyOrderedByteArray[0] = misorderedGuid[3];
			correctlyOrderedByteArray[1] = misorderedGuid[2];
			correctlyOrderedByteArray[2] = misorderedGuid[1];
			correctlyOrderedByteArray[3] = misorderedGuid[0];
			correctlyOrderedByteArray[4] = misorderedGuid[5];
			correctlyOrderedByteArray[5] = misorderedGuid[4];
			correctlyOrderedByteArray[6] = misorderedGuid[7];
			correctlyOrderedByteArray[7] = misorderedGuid[6];
			correctlyOrderedByteArray[8] = misorderedGuid[8];
			correctlyOrderedByteArray[9] = misorderedGuid[9];
			correctlyOrderedByteArray[10] = misorderedGuid[10];
			correctlyOrderedByteArray[11] = misorderedGuid[11];
			correctlyOrderedByteArray[12] = misorderedGuid[12];
			correctlyOrderedByteArray[13] = misorderedGuid[13];
			correctlyOrderedByteArray[14] = misorderedGuid[14];
			correctlyOrderedByteArray[15] = misorderedGuid[15];

			System.Guid adfpGuid = new System.Guid(correctlyOrderedByteArray);

			// Return ADFP-style guid string (hex with no brackets or hyphens)
			return adfpGuid.ToString("N");
		}

		private DirectoryEntry GetDirectoryEntry(string path, string user, string password)
		{
			if (user.IndexOf(@"\") > 0 ||user.IndexOf(@"@") > 0)
			{//either the old login name form of domain\user or the modern form user@domain
				//will be accepted by DirectoryEntry( path, username, password) constructor
				return new DirectoryEntry(path, user, password);
			}
			else
			{//examine the ADs path to discover the domain to be used to qualify the username string
				//extract \\xxxxxx.dom.com\... from LDAP://xxxxxx.dom.com/...
				int index = 7;
				// look for another /
				int index2 = path.IndexOf("/", index);
				string domain = path.Substring(index, (index2 > 0 ? (index2 - index) : path.Length - index) );
				return new DirectoryEntry(path, domain + @"\" + user, password);
			}
		}
		
		/// <summary>
		/// retrieves the list of users in an AD domain
		/// </summary>
		/// <param name="domainId"> the domain id for the target domain</param>
		/// <param name="groupName"> the group name for which to retrieve membership</param>
		/// <returns> the list of account objects for the users in the specified group</returns>
		public ArrayList GetGroupUsers(int domainId, string groupName)
		{
			// use same search as NT - because really we just want the sam names of the contents
			string domain = AccountQueries.GetDomainName(domainId);
			// we could use the full LDAPInfo - but really don't need the fully qualified domain name
			string ldapPath = "WinNT://" + domain + "/" + groupName;
			// return the full list of user objects
			return NtAccountQueries.GetNTGroupUsers(ldapPath, m_dataSource.username, m_dataSource.password, null);
		} //GetGroupUsers


		protected bool isCurrentDomainInNativeMode()
		{
			// the only way to determine if a domain is in native mode is to look in the registry
			// or to query AD itself
			try
			{
				string targetDomain = (string)s_domains[0];
				// the domain name will be of the form DOMAINA(namefoo.bar.com)
				int delim = targetDomain.IndexOf("(");
				if (delim < 0)
				{	// the delimiter was not found
					return false;
				}
				//extract the domain name
				string ldapDomain = targetDomain.Substring(delim+1, targetDomain.Length-delim-2);
				// query AD on the rootDSE to obtain the defaultContext
				using (DirectoryEntry rootEntry = GetDirectoryEntry("LDAP://" +ldapDomain+"/rootDSE", m_dataSource.username, m_dataSource.password))
				{
				IADs directoryEntry = rootEntry.NativeObject as IADs;
				string domContext =(string) directoryEntry.Get("defaultNamingContext");
				//now query the actual domain entry to obtain the "ntMixedDomain" property
				using (DirectoryEntry domainEntry = GetDirectoryEntry("LDAP://" + ldapDomain+"/" + domContext, m_dataSource.username, m_dataSource.password))
				{
				directoryEntry = domainEntry.NativeObject as IADs;
				int mixed =(int) directoryEntry.Get("ntMixedDomain");
				return !( mixed != 0);
				}
				}
			}
			catch (Exception)	{}
			return false;
		}

		// this MUST answer CORRECTLY to return false, and must NOT return true unless
		// we are CERTAIN that the domain is the current domain of the machine
		public static bool isCurrentDomain(string dom)
		{
			string domain = ((string)s_domains[0]).ToUpper();
			if ( (domain.StartsWith(dom.ToUpper() + "(")) ||
				(domain.EndsWith("(" + dom.ToUpper() + ")"))  )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Encode a raw string so that it can be embedded in an LDAP search filter
		/// </summary>
		/// <param name="stringValue"></param>
		/// <returns></returns>
		public static string EncodeSearchFilterString(string stringValue)
		{
			if ((stringValue == null) || (stringValue.Length == 0))
				return stringValue;
			StringBuilder encodedString = new StringBuilder(stringValue.Length + 16);
			char [] chars = stringValue.ToCharArray();
			foreach (char c in chars)
			{
				switch(c)
				{
					case '(':
						encodedString.Append("\\28");
						break;
					case ')':
						encodedString.Append("\\29");
						break;
					case '*':
						encodedString.Append("\\2a");
						break;
					case '\\':
						encodedString.Append("\\5c");
						break;
					default:
						encodedString.Append(c);
						break;
				}
			}
			return encodedString.ToString();
		}


	} // AdAccountQueries
}
