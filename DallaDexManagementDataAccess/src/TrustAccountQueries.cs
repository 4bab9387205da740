/*
 * Resolves account names in trusted domains by directory lookups, choosing between a WinNT-style
 * bind and an LDAP search. The trusted-domain list is loaded once into a static field, and each
 * entry is read as an NT name followed by a DNS name in parentheses. SearchByAccountName splits
 * the incoming path and maps its domain through toDNSDomainName. It then either binds the path
 * directly in SearchNTProvider, or builds an LDAP filter in SearchADProvider and runs it through
 * SearchDirectory. Every bind goes through the private GetDirectoryEntry, which uses the data
 * source credentials except in ValidateAccess, where the caller supplies them.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using DallaDex.Management.Shared;
using DallaDex.Management.BusinessObjects;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using Interop.ActiveDs;
using System.Security.Principal;
using System.Xml.Serialization;

namespace DallaDex.Management.DataAccess
{
	public class TrustAccountQueries : IDirectoryQuery
	{
		/// <summary>
		/// Runs once before the type is first used, so all instances share one trusted-domain list;
		/// index 0 is treated as the current domain by the native-mode check and the group filter.
		/// </summary>
		static TrustAccountQueries()
		{
			s_domains = DomainTrustUtil.DsGetTrustedDomains();
		}
		public TrustAccountQueries(DataSourcesData dataSource)
		{
            m_dataSource = dataSource;                
		}
		protected bool isCurrentDomainInNativeMode()
		{
			try 
			{
				// Get my domain name
				string s = (string)s_domains[0];
				// Without "(" the entry has no DNS part, so the mode cannot be determined and
				// false is returned.
				int i = s.IndexOf("(");
				if( i < 0 )
					return false;

				// Takes the text between "(" and the last character, e.g. "NT(dns.local)" gives
				// i=2 and Substring(3, 13-2-2=9) = "dns.local".
				string myDomainName = s.Substring(i+1, s.Length-i-2);
				using (DirectoryEntry rootDSE = GetDirectoryEntry("LDAP://" + myDomainName + "/rootDSE", m_dataSource.username, m_dataSource.password))
				{
				IADs ads = rootDSE.NativeObject as IADs;
				// Reads the domain naming context from rootDSE, then binds to that domain object
				// so its ntMixedDomain value can be read; only 0 counts as native mode.
				string defaultNamingContext = (string)ads.Get("defaultNamingContext");

				using (DirectoryEntry domainNameDSE = GetDirectoryEntry("LDAP://" + myDomainName + "/" + defaultNamingContext, m_dataSource.username, m_dataSource.password))
				{
				ads = domainNameDSE.NativeObject as IADs;
				int nTrustatus = (int)ads.Get("ntMixedDomain");
				return nTrustatus == 0;
				}
				}
			}
			catch( Exception )
			{}
			// Any bind or attribute failure, including an empty domain list where index 0 throws,
			// ends here as false.
			return false;
		}
		#region IDirectoryQuery Members
		/// <summary>
		/// Returns no containers or groups; both outputs are null.
		/// </summary>
		public void GetGroups(AccountObjectData parent, out AccountObjectData[] subContainers, out AccountObjectData[] groups)
		{
            subContainers = null;
            groups = null;
		}

		public void GetUsers(AccountObjectData parent, out AccountObjectData[] subContainers, out AccountObjectData[] users)
		{
            subContainers = null;
            users = null;
		}

		/// <summary>
		/// accountName is used as the full ADsPath, and the result keeps that path as its location
		/// and takes both names from the bound object.
		/// </summary>
		AccountObjectData SearchNTProvider(AccountObjectData parent, string objectType, string accountName)
		{
			string path = accountName;
			using (DirectoryEntry entry = GetDirectoryEntry(path, m_dataSource.username, m_dataSource.password))
			{
			IADs ADsObject = entry.NativeObject as IADs;
			
			if( null == ADsObject )
				return null;

			AccountObjectData data = new AccountObjectData();
			data.domainId = parent.domainId;
			data.samName = ADsObject.Name;
			data.displayName = ADsObject.Name;
			data.location = path;
			return data;
			}
		}
		AccountObjectData SearchADProvider(string domain, int domainID, string objectType, string accountName)
		{
			string escapedAccountName = AdAccountQueries.EncodeSearchFilterString(accountName);
			string filter = "";
			if( objectType.Equals("user") )
			{
				filter = "(&(objectClass=" + objectType + 
						 ")(sAMAccountName=" + escapedAccountName + "))";
			}
			else if( objectType.Equals("group") )
			{
				// The filter is left open so the branch below can close it: groupType must have
				// bit 2147483648 set, and outside the native-mode current domain it must also lack
				// bit 4, both tested with the bitwise-AND matching rule.
				filter = "(&(objectCategory=group)(groupType:1.2.840.113556.1.4.803:=2147483648)(sAMAccountName=" + escapedAccountName +")";
				string test = (string)s_domains[0];
				if( test.ToLower().EndsWith("(" + domain.ToLower()+ ")") && isCurrentDomainInNativeMode() )
					filter += ")";
				else
					filter += "(!(groupType:1.2.840.113556.1.4.803:=4)))";
			}
			// Only the first match is returned, or null when there is none.
			AccountObjectData[] values = SearchDirectory(domain, domainID, filter, SearchScope.Subtree);
			if( null != values && values.Length > 0 )
				return values[0];
		
			return null; 
		}
		public AccountObjectData SearchByAccountName(AccountObjectData parent, string objectType, string accountName)
		{
			int idx = accountName.IndexOf( "/", 8 );
			string sDomain = accountName.Substring( 8, idx-8 );
			string sDNSDomain = toDNSDomainName(sDomain);
			
			int firstCommaIdx = accountName.IndexOf( "," );
			string sAccountName = null;
			if( firstCommaIdx > 0 )
			{
				sAccountName = accountName.Substring( idx + 1, firstCommaIdx - idx -1 );
			}
			else
				sAccountName = accountName.Substring( idx + 1 );

			// A domain with no trusted-domain match keeps the whole path for a direct bind;
			// otherwise the AD search runs in the matched DNS domain.
			if( null == sDNSDomain )
				return SearchNTProvider(parent, objectType, accountName);
			else
				return SearchADProvider(sDNSDomain, parent.domainId, objectType, sAccountName);

		}
		#region support for translation between DNS and NT domain names.
		/// <summary>
		/// Matching ignores case and the result is upper case: input equal to an entry's DNS part
		/// comes back upper-cased, and input equal to its NT part yields the DNS part, e.g. "nt"
		/// against "NT(dns.local)" gives "DNS.LOCAL"; no match or any exception gives null.
		/// </summary>
		string toDNSDomainName(string domain)
		{
			string resultDomain = null;
			try
			{
				string normalizedDomain = domain.ToUpper();
				foreach( string test in s_domains)
				{
					string testUp = test.ToUpper();
					if( testUp.EndsWith("("+normalizedDomain+")") )
					{
						resultDomain = normalizedDomain;
						break;
					}
					else if( testUp.StartsWith(normalizedDomain+"(") )
					{
						resultDomain = testUp.Substring(normalizedDomain.Length+1, testUp.Length-normalizedDomain.Length-2);
						break;
					}
				}
			}
			catch(Exception)
			{
				resultDomain = null;
			}
			return resultDomain;
		}
		#endregion
		AccountObjectData[] SearchDirectory(string domain, int domainId, string filter, SearchScope scope)
		{
			DirectorySearcher searcher = new DirectorySearcher();
			searcher.ReferralChasing = AdAccountQueries.rco;
			searcher.SearchScope = scope;
			string sPath = "LDAP://" + domain;
			DirectoryEntry searchRoot = null;
			SearchResultCollection resultCollection = null;
			try
			{
			searchRoot = GetDirectoryEntry( sPath, m_dataSource.username, m_dataSource.password);
			searcher.SearchRoot = searchRoot;
			
			searcher.Filter = filter;
			searcher.PropertiesToLoad.Add("name");
			searcher.PropertiesToLoad.Add("sAMAccountName");
			searcher.PropertiesToLoad.Add("objectGUID");
			resultCollection = searcher.FindAll();
			AccountObjectData[] values = new AccountObjectData[resultCollection.Count];
			int x=0;
			foreach( SearchResult result in resultCollection)
			{
				// A result lacking name or objectGUID leaves x unchanged, so its slot is
				// overwritten by the next result.
				values[x] = new AccountObjectData();
				values[x].domainId = domainId;
				if( null != result.Properties["name"] && null != result.Properties["objectGUID"] )
				{
					values[x].displayName = result.Properties["name"][0].ToString();
					if( null != result.Properties["sAMAccountName"] )
					{
						values[x].samName = (string)result.Properties["sAMAccountName"][0];
						values[x].displayName += " (" + values[x].samName + ")";
					}
					values[x].location = "LDAP://"+domain+"/<GUID="+ConvertMisorderedGuidToString((byte[])result.Properties["objectGUID"][0]);
					values[x].location += ">";
					x++;
				}
			}
			// Trims the array to the x entries that were filled.
			if( x != values.Length )
			{
				AccountObjectData[] retVal = new AccountObjectData[x];
				Array.Copy(values, 0, retVal, 0, x);
				values = retVal;
			}
			return values;
			}
			finally
			{
				// The collection, root and searcher are disposed whether the search returns or
				// throws.
				if( null != resultCollection )
					resultCollection.Dispose();
				if( null != searchRoot )
					searchRoot.Dispose();
				searcher.Dispose();
			}
		}

		public AccountObjectData GetAccountObject(int domainId, string path)
		{
            return null;
		}
		#region Security Access 
		/// <summary>
		/// Validates if the authority specified by type (user, computer, domain, ...) can be reached
		/// and the user has enough right to retrieve the content.
		/// </summary>
		/// <param name="type">the type of authority.</param>
		/// <param name="user">the user to login with</param>
		/// <param name="password">the password to use</param>
		public void ValidateAccess(string domain, string type, string user, string password)
		{
			try
			{
				// Creating the entry does not contact the server; moving to the first child forces
				// a bind with these credentials, and any failure is rethrown as
				// AccountAuthorityValidationFailed.
				string path = "WinNT://" + domain;
				using (DirectoryEntry entry = GetDirectoryEntry(path,user, password))
				{
				// force it by getting the enumerator - this will use the Credentials
				entry.Children.GetEnumerator().MoveNext();
				}
			} 
			catch(Exception e)
			{
				throw new AccountAuthorityValidationFailed(e);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Qualifies a bare user name with the authority part of the path before binding; a path
		/// without "://" yields null.
		/// </summary>
		private static DirectoryEntry GetDirectoryEntry(string path, string user, string password)
		{
			int authIndex = path.IndexOf("://");
			if( null == path || authIndex < 0 )
				return null;
			
			if( user.IndexOf("\\") > 0 || user.IndexOf("@") > 0  )
				return new DirectoryEntry(path, user, password);

			
			authIndex += 3;
			int nextSlash = path.IndexOf("/", authIndex );
			string sAuthorityDomain = path.Substring(authIndex, nextSlash>0?nextSlash-authIndex:path.Length-authIndex);
			return new DirectoryEntry(path, sAuthorityDomain + @"\" + user, password);
		}
		/// <summary>
		/// AD Stores guids in byte arrays in little endian format. This method will convert the AD Guid
		/// to a string representation.
		/// </summary>
		/// <param name="misorderedGuid"></param>
		/// <returns></returns>
		string ConvertMisorderedGuidToString(byte[] misorderedGuid)
		{
			// Reverses bytes 0-3 and swaps 4-5 and 6-7 because the Guid constructor reads those
			// fields little-endian, so the "N" string lists the 16 stored bytes in their original
			// order, e.g. hex bytes 01 through 10 give "0102030405060708090a0b0c0d0e0f10".
			byte[] gb = new byte[16];
			gb[0] = misorderedGuid[3];
			gb[1] = misorderedGuid[2];
			gb[2] = misorderedGuid[1];
			gb[3] = misorderedGuid[0];
			gb[4] = misorderedGuid[5];
			gb[5] = misorderedGuid[4];
			gb[6] = misorderedGuid[7];
			gb[7] = misorderedGuid[6];
			gb[8] = misorderedGuid[8];
			gb[9] = misorderedGuid[9];
			gb[10] = misorderedGuid[10];
			gb[11] = misorderedGuid[11];
			gb[12] = misorderedGuid[12];
			gb[13] = misorderedGuid[13];
			gb[14] = misorderedGuid[14];
			gb[15] = misorderedGuid[15];
			Guid guid = new Guid(gb);
			return guid.ToString("N");
		}
		#region Not Implemented Functionality
		/// <summary>
		/// Returns null; group membership is not resolved by this class.
		/// </summary>
		public ArrayList GetGroupUsers(int domainId, string groupName)
		{
            return null;
		}

		/// <summary>
		/// Returns null for every domain and path.
		/// </summary>
		public DirectoryEntry GetDirectoryEntry(int domainId, string adsPath)
		{
            return null;
		}
		#endregion
                #region Members
        /// <summary>
        /// Shared by all instances and filled once by the static constructor.
        /// </summary>
        private static System.Collections.ArrayList s_domains;
        /// <summary>
        /// Supplies the credentials for every query except ValidateAccess.
        /// </summary>
        private DataSourcesData m_dataSource;
        #endregion
    }
}
