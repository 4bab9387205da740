/*
 * Converts between AccountObjectData records and the account business objects, copying the same
 * four fields in both directions. Each Create method makes one subtype and fills it through
 * PopulateAccountObject, so a field added there reaches all four subtypes at once.
 */
namespace DallaDex.Management
{
	using DallaDex.Management.BusinessObjects;
	using DallaDex.Management.DataAccess;

	/// <summary>
	///		AccountObjectHelper.
	/// </summary>
	internal class AccountObjectHelper 
	{
		public static AccountObject CreateAccountObject( AccountObjectData data )
		{
			AccountObject item = new AccountObject();
			PopulateAccountObject( item, data );
			return item;
		} 

		public static AccountContainer CreateAccountContainer( AccountObjectData data )
		{
			AccountContainer item = new AccountContainer();
			PopulateAccountObject( item, data );
			return item;
		}

		public static AccountGroup CreateAccountGroup( AccountObjectData data )
		{
			AccountGroup item = new AccountGroup();
			PopulateAccountObject( item, data );
			return item;
		}

		public static UserAccount CreateUserAccount( AccountObjectData data )
		{
			UserAccount item = new UserAccount();
			PopulateAccountObject( item, data );
			return item;
		}

		protected static void PopulateAccountObject( AccountObject item, AccountObjectData data )
		{
			item.domainId = data.domainId;
			item.location = data.location;
			item.displayName = data.displayName;
			item.samName = data.samName;
		}

		/// <summary>
		/// Does the reverse of PopulateAccountObject, copying only the four base fields, so
		/// anything set only on a subtype is not carried into the record.
		/// </summary>
		public static AccountObjectData GetAccountObjectData( AccountObject item )
		{
			AccountObjectData data = new AccountObjectData();
			data.domainId = item.domainId;
			data.location = item.location;
			data.displayName = item.displayName;
			data.samName = item.samName;
			return data;
		}
	}
}
