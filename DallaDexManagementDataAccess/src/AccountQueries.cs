using System;

using System.Text;
using System.Data;
using System.IO;
using System.Collections;
using System.DirectoryServices;
using System.Security.Cryptography;

using DallaDex.Management.BusinessObjects;
using System.Data.OleDb;

namespace DallaDex.Management.DataAccess
{


	public class AccountQueries : IDirectoryQuery
	{
		public AccountQueries() 
		{
		}

		public void GetGroups( 
			AccountObjectData parent,
			out AccountObjectData[] subContainers,
			out AccountObjectData[] groups )
		{
			IDirectoryQuery query = GetDirectoryQuery(parent.domainId);
			query.GetGroups(parent, out subContainers, out groups);
		}

		public void GetUsers( 
			AccountObjectData parent,
			out AccountObjectData[] subContainers,
			out AccountObjectData[] users )
		{
			IDirectoryQuery query = GetDirectoryQuery(parent.domainId);
			query.GetUsers(parent, out subContainers, out users);
		}
		

		public AccountObjectData SearchByAccountName(
			AccountObjectData parent, 
			string objectType, 
			string accountName ) 
		{
			
			// this is a special case -- sometimes the accountName will be URL
			// a URL which occurs when the trustee is from a trusted domain
			// in this case the displayName of the trustee can not be resolved
			//
			if(accountName!=null && accountName.StartsWith("WinNT://"))
			{
				// get the auth. information to be used
				DataSourcesData dsd = GetDomainAuthInfo(parent.domainId);

				IDirectoryQuery query = new TrustAccountQueries(dsd);
				
				AccountObjectData aod;
				aod = query.SearchByAccountName(parent,objectType,accountName);
	
				return aod;
			}
	

			// When accountName is not URL
			IDirectoryQuery nonTrustQuery = GetDirectoryQuery(parent.domainId);	

			return nonTrustQuery.SearchByAccountName(parent,objectType,accountName);		
		}

		public AccountObjectData GetAccountObject(int domainId, string path)
		{
			IDirectoryQuery query = GetDirectoryQuery(domainId);
			return query.GetAccountObject(domainId, path);
		}
  
		public void ValidateAccess(
			string domain,
			string type,
			string user,
			string password)
		{
			IDirectoryQuery idq = null;
			if (type == "ADS")
			{
				idq = new AdAccountQueries(null) ;
			}
			else if (type == "NT")
			{
				idq = new NtAccountQueries(null);
			}

			idq.ValidateAccess(domain, type, user, password);
		}

		public ArrayList GetGroupUsers(int domainId, string groupName)
		{
			IDirectoryQuery query = GetDirectoryQuery(domainId);
			return query.GetGroupUsers(domainId, groupName);
		}

		public DirectoryEntry GetDirectoryEntry(int domainId, string adsPath)
		{
			IDirectoryQuery query = GetDirectoryQuery(domainId);
			return query.GetDirectoryEntry(domainId, adsPath);
		}
  

		private IDirectoryQuery GetDirectoryQuery(int domainId)
		{
			// get the auth. information to be used
			DataSourcesData dsd = GetDomainAuthInfo(domainId);

			if(dsd.data_source_type == "ADS")
			{
				return new AdAccountQueries(dsd);
			}
			else if (dsd.data_source_type == "NT")
			{
				return new NtAccountQueries(dsd);
			}
			else
			{
				throw new UnknownDataSourceTypeException();
			}
		}

		
		private DataSourcesData GetDomainAuthInfo(int domainId)
		{
			// Get the login information from the database
			OleDbConnection conn = TransactionManager.Instance.GetConnection();

			try
			{
				//First retrive the authority entry
				AccountAuthorities authTable = new AccountAuthorities(conn);
				AccountAuthoritiesData authData=
					authTable.Get(domainId);

				// now retrieve the data source
				DataSources dataSourceTable = new DataSources(conn);
				DataSourcesData dataSourcesData;
				dataSourcesData = dataSourceTable.Get(authData.data_source_id);
				dataSourcesData.password = DecryptPassword(dataSourcesData.password);

				return dataSourcesData;
			}
			catch (Exception e)
			{
				// we may wish to log the exception and inform that there
				// is no account system authentication information
				throw new RetrievingDomainAuthFailedException(e);
			}
			finally
			{
				conn.Close();
			}
		} // GetDomainAuthInfo
		
		private void UpdateDomainAuthInfo(DataSourcesData dataSourceData)
		{
			// Get the login information from the database
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataSources dataSourceTable = new DataSources(conn);
				dataSourceData.password = EncryptPassword(dataSourceData.password);
				dataSourceTable.Update(dataSourceData);
			}
			finally
			{
				conn.Close();
			}
		}

		
		// Below are methods and data used to crypt and decrypt passwords
		// when they are stored to and retrieved from the database.
		private static byte[] DESKey = new byte[]{0x01, 0x02, 0x03, 0x04, 
													 0x05, 0x06, 0x07, 0x08};
		
		private static byte[] DESIV = new byte[] {0x11, 0x12, 0x13, 0x14, 
													0x15, 0x16, 0x17, 0x18};
		
		public static string EncryptPassword(string password)
		{	
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			ICryptoTransform desEncrypt = des.CreateEncryptor(DESKey, DESIV);
			byte[] data = System.Text.Encoding.Unicode.GetBytes(password);
			MemoryStream msOut = new MemoryStream();
			CryptoStream cs = new CryptoStream(msOut, desEncrypt, CryptoStreamMode.Write);
			cs.Write(data, 0, data.Length);
			cs.FlushFinalBlock();
			byte[] encryptedData = msOut.ToArray();
			return Convert.ToBase64String(encryptedData);
		} 
		

		public static string DecryptPassword(string password)
		{
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			byte[] data = Convert.FromBase64String(password);
			MemoryStream msOut = new MemoryStream();
			CryptoStream cs = new CryptoStream(msOut, des.CreateDecryptor(DESKey, DESIV), CryptoStreamMode.Write);
			cs.Write(data, 0, data.Length);
			cs.FlushFinalBlock();
			byte[] decryptedData = msOut.ToArray();
			return System.Text.Encoding.Unicode.GetString(decryptedData, 0, decryptedData.Length);
		} 
		

		public static string GetDomainName(int domainId)
		{
			// Get the login information from the database
			OleDbConnection conn = TransactionManager.Instance.GetConnection();

			try
			{
				//First retrive the authority entry
				AccountAuthorities authTable = new AccountAuthorities(conn);
				AccountAuthoritiesData authData=
					authTable.Get(domainId);

				if (authData==null)
					return "";
				
				return authData.domain_name;

				// now we could retrieve the data source, but we don't
				// need to for this function
			}
			finally
			{
				conn.Close();
			}
		} // GetDomainName		
		
	} // AccountQueries

}
