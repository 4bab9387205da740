using System.Collections;
using DallaDex.Management.BusinessObjects;


namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// The operations each account authority supports. An implementation may return null where it
	/// does not support an operation.
	/// </summary>
	public interface IDirectoryQuery
	{
		void GetGroups(AccountObjectData parent, out AccountObjectData[] subContainers, out AccountObjectData[] groups);
		void GetUsers(AccountObjectData parent, out AccountObjectData[] subContainers, out AccountObjectData[] users);
		
		/// <summary>
		/// accountName is a provider path from which the domain and account are parsed; the result
		/// is null when nothing matches.
		/// </summary>
		AccountObjectData SearchByAccountName(AccountObjectData parent, string objectType, string accountName);
		AccountObjectData GetAccountObject(int domainId, string path);
		
		/// <summary>
		/// Validates if the authority specified by type (user, computer, domain, ...) can be reached
		/// and the user has enough right to retrieve the content.
		/// </summary>
		/// <param name="type">the type of authority.</param>
		/// <param name="user">the user to login with</param>
		/// <param name="password">the password to use</param>
		void ValidateAccess(string domain, string type, string user, string password);

		/// <summary>
		/// Returns the members of the named group, or null when this is not supported.
		/// </summary>
		ArrayList GetGroupUsers(int domainId, string groupName);

		System.DirectoryServices.DirectoryEntry GetDirectoryEntry(int domainId, string adsPath);
	}
}
