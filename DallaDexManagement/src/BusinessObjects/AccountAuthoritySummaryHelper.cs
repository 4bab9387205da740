namespace DallaDex.Management.BusinessObjects
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Provides shared static methods for working with the AccountAuthoritySummary business object.
	/// </summary>
	internal class AccountAuthoritySummaryHelper
	{
		/// <summary>
		/// Creates a business object using a data structure.
		/// </summary>
		/// <param name="data">Data structure containing data for a new business object.</param>
		/// <returns>A new object containing the data provided.</returns>
		public static AccountAuthoritySummary CreateBusinessObject(DataAccess.AccountAuthoritiesData data)
		{
			// This shares the AccountAuthoritiesData structure with AccountAuthorityHelper, so
			// both helpers must map the same three columns.
			AccountAuthoritySummary item = new AccountAuthoritySummary();
			AccountAuthoritySummaryHelper.CreateBusinessObject(item, data);
			return item;
		}
		
		/// <summary>
		/// Initializes a business object using a data structure.
		/// </summary>
		/// <param name="item">Object to be initialized.</param>
		/// <param name="data">Data structure containing the new values.</param>
		public static void CreateBusinessObject(AccountAuthoritySummary item, DataAccess.AccountAuthoritiesData data)
		{
			// dataSourceId links the domain to a data source record by its key; it is copied as it
			// stands and not checked.
			item.domainId = data.domain_id;
			item.domainName = data.domain_name;
			item.dataSourceId = data.data_source_id;
		}

		/// <summary>
		/// Converts a data result set to an array of business objects.
		/// </summary>
		/// <param name="data">Result set to be converted.</param>
		/// <returns>The array of business objects.</returns>
		public static AccountAuthoritySummary[] CreateBusinessObjectArray(DataAccess.AccountAuthoritiesData[] data)
		{
			// One element per record; an empty result set gives an empty array.
			AccountAuthoritySummary[] list = new AccountAuthoritySummary[data.Length];
			for(int l=0; l < data.Length; l++)
			{
				list[l] = AccountAuthoritySummaryHelper.CreateBusinessObject(data[l]);
				// Loaded domains start unmodified, so HandleUpdate skips them until they are
				// changed.
				list[l].SetUnmodifiedState();
			}
			return list;
		}

		/// <summary>
		/// Gets a data structure containing the current values of the object.
		/// </summary>
		/// <param name="item">Object to be used.</param>
		/// <returns>Data structure containing the current values.</returns>
		public static DataAccess.AccountAuthoritiesData CreateDataStruct(AccountAuthoritySummary item)
		{
			DataAccess.AccountAuthoritiesData data = new DataAccess.AccountAuthoritiesData();
			data.domain_id = item.domainId;
			data.domain_name = item.domainName;
			data.data_source_id = item.dataSourceId;
			return data;
		}
		
		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Add(AccountAuthoritySummary item, OleDbConnection conn)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(conn);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			// The object's domain_id is passed to the insert unchanged, whatever its value.
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Add(AccountAuthoritySummary item, OleDbTransaction trans)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(trans);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Update(AccountAuthoritySummary item, OleDbConnection conn)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(conn);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			data.Update(strc);
		}
		
		
		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Update(AccountAuthoritySummary item, OleDbTransaction trans)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(trans);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			data.Update(strc);
		}

		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(AccountAuthoritySummary item, OleDbConnection conn)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(conn);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			// Only the domain_id key is used for the delete.
			data.Delete(strc.domain_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(AccountAuthoritySummary item, OleDbTransaction trans)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(trans);
			DataAccess.AccountAuthoritiesData strc = AccountAuthoritySummaryHelper.CreateDataStruct(item);
			data.Delete(strc.domain_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="domain_id">Primary key of record to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(int domain_id, OleDbConnection conn)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(conn);
			data.Delete(domain_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="domain_id">Primary key of record to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(int domain_id, OleDbTransaction trans)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(trans);
			data.Delete(domain_id);
		}
	
		/// <summary>
		/// Makes a single update to the database based on the object's state.
		/// </summary>
		/// <param name="item">Object being examined.</param>
		/// <param name="trans">Current transaction being used.</param>
		public static void HandleUpdate(AccountAuthoritySummary item, OleDbTransaction trans)
		{
			// States other than New, Modified and Deleted cause no write.
			switch (item.GetState())
			{
				case State.Added:
					AccountAuthoritySummaryHelper.Add(item, trans);
					break;
				case State.Modified:
					AccountAuthoritySummaryHelper.Update(item, trans);
					break;
				case State.Deleted:
					AccountAuthoritySummaryHelper.Delete(item, trans);
					break;
			}
		}

		/// <summary>
		/// Generates a list of all items matching the requested criteria.
		/// </summary>
		/// <param name="conn">The connection to be used.</param>
		/// <returns>An array of data objects containing the data retrieved.</returns>
		public static AccountAuthoritySummary[] GetList(OleDbConnection conn)
		{
			DataAccess.AccountAuthorities data = new DataAccess.AccountAuthorities(conn);
			// Every returned object starts out unmodified.
			DataAccess.AccountAuthoritiesData[] list = data.GetList();
			return AccountAuthoritySummaryHelper.CreateBusinessObjectArray(list);
		}
	}
}
