using System;
using DallaDex.Management;
using Common.Constraints;

namespace DallaDex.Management.BusinessObjects
{

	/// <summary>
	/// Directory account record; plain data with no state tracking or constraint checks.
	/// </summary>
	[Serializable]
	public class AccountObject 
	{
		/// <summary>
		/// Stays 0 until set, since there is no default or unset sentinel.
		/// </summary>
		protected int	m_domainId;
		protected string	m_location;
		protected string	m_displayName;
		protected string	m_samName;
	    
		public AccountObject()
		{ }

		/// <summary>
		/// The domain id.
		/// </summary>
		public int domainId {
			get { return m_domainId; }
			set { m_domainId = value; }
		}
		
		/// <summary>
		/// The account's LDAP path in the form: "LDAP://&lt;Container&gt;/&lt;ObjectName&gt;"
		/// </summary>
		public string location {
			get { return m_location; }
			set { m_location = value; }
		}

		/// <summary>
		/// The account name
		/// </summary>
		public string displayName {
			get { return m_displayName; }
			set { m_displayName = value; }
		}

		/// <summary>
		/// The account's Security Accounts Manager (SAM) name
		/// </summary>
		public string samName {
			get { return m_samName; }
			set { m_samName = value; }
		}
	};

	/// <summary>
	/// Adds no members; the type itself tells a container from a group.
	/// </summary>
	[Serializable]
	public class AccountContainer : AccountObject
	{
		public AccountContainer()
		{}
	};

	[Serializable]
	public class AccountGroup : AccountObject
	{
	    
		public AccountGroup()
		{ }
	};
}
