namespace DallaDex.Management.BusinessObjects
{
	using System;
	using System.Data.OleDb;

	/// <summary>
	/// Provides shared static methods for working with the Licenses business object.
	/// </summary>
	internal class LicenseHelper
	{
		/// <summary>
		/// Creates a business object using a data structure.
		/// </summary>
		/// <param name="data">Data structure containing data for a new business object.</param>
		/// <returns>A new object containing the data provided.</returns>
		public static License CreateBusinessObject(DataAccess.LicensesData data)
		{
			// The new object is filled through the two-argument overload, so any field added to
			// the mapping there reaches both ways of building a License.
			License item = new License();
			LicenseHelper.CreateBusinessObject(item, data);
			return item;
		}
		
		/// <summary>
		/// Initializes a business object using a data structure.
		/// </summary>
		/// <param name="item">Object to be initialized.</param>
		/// <param name="data">Data structure containing the new values.</param>
		public static void CreateBusinessObject(License item, DataAccess.LicensesData data)
		{
			// Every stored column is copied straight across with no checks or conversion;
			// CreateDataStruct mirrors this list field for field, so a field added here must be
			// added there too or it will be lost on save.
			item.licGroupId = data.lic_group_id;
			item.licId = data.lic_id;
			item.description = data.description;
			item.licType = data.lic_type;
			item.licKey = data.lic_key;
			item.enabled = data.enabled;
			item.expiryDate = data.expiry_date;
			item.daysValid = data.days_valid;
			item.totalQty = data.total_qty;
			item.availQty = data.avail_qty;
			item.minTime = data.min_time;
			item.maxTime = data.max_time;
		}

		/// <summary>
		/// Converts a data result set to an array of business objects.
		/// </summary>
		/// <param name="data">Result set to be converted.</param>
		/// <returns>The array of business objects.</returns>
		public static License[] CreateBusinessObjectArray(DataAccess.LicensesData[] data)
		{
			// The result has exactly one element per record, so an empty result set gives an empty
			// array rather than null.
			License[] list = new License[data.Length];
			for(int l=0; l < data.Length; l++)
			{
				// Each object is built and then marked unmodified straight away, because the
				// values just loaded match the database.
				list[l] = LicenseHelper.CreateBusinessObject(data[l]);
				// Without this step every loaded object could keep the state it had while being
				// filled, and a later HandleUpdate could write it back although nothing changed.
				list[l].SetUnmodifiedState();
			}
			return list;
		}

		/// <summary>
		/// Gets a data structure containing the current values of the object.
		/// </summary>
		/// <param name="item">Object to be used.</param>
		/// <returns>Data structure containing the current values.</returns>
		public static DataAccess.LicensesData CreateDataStruct(License item)
		{
			// A fresh structure is built on every call, so later changes to the returned structure
			// do not reach the object.
			DataAccess.LicensesData data = new DataAccess.LicensesData();
			data.lic_group_id = item.licGroupId;
			data.lic_id = item.licId;
			data.description = item.description;
			data.lic_type = item.licType;
			data.lic_key = item.licKey;
			data.enabled = item.enabled;
			data.expiry_date = item.expiryDate;
			data.days_valid = item.daysValid;
			data.total_qty = item.totalQty;
			data.avail_qty = item.availQty;
			data.min_time = item.minTime;
			data.max_time = item.maxTime;
			return data;
		}
		
		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Add(License item, OleDbConnection conn)
		{
			// The overloads that take a connection and those that take a transaction differ only
			// in what is passed to the data access constructor; the mapping and the call are the
			// same.
			DataAccess.Licenses data = new DataAccess.Licenses(conn);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Add(License item, OleDbTransaction trans)
		{
			// Passing the transaction lets this insert be committed or rolled back together with
			// the other writes made through the same transaction.
			DataAccess.Licenses data = new DataAccess.Licenses(trans);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Update(License item, OleDbConnection conn)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(conn);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			data.Update(strc);
		}
		
		
		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Update(License item, OleDbTransaction trans)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(trans);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			data.Update(strc);
		}

		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(License item, OleDbConnection conn)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(conn);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			// Only the key lic_id of the built structure is used; the other copied values play no
			// part in the delete.
			data.Delete(strc.lic_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(License item, OleDbTransaction trans)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(trans);
			DataAccess.LicensesData strc = LicenseHelper.CreateDataStruct(item);
			data.Delete(strc.lic_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="lic_id">Primary key of record to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(int lic_id, OleDbConnection conn)
		{
			// This overload needs only the key, so a record can be deleted without loading it
			// first.
			DataAccess.Licenses data = new DataAccess.Licenses(conn);
			data.Delete(lic_id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="lic_id">Primary key of record to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(int lic_id, OleDbTransaction trans)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(trans);
			data.Delete(lic_id);
		}
	
		/// <summary>
		/// Makes a single update to the database based on the object's state.
		/// </summary>
		/// <param name="item">Object being examined.</param>
		/// <param name="trans">Current transaction being used.</param>
		public static void HandleUpdate(License item, OleDbTransaction trans)
		{
			// Only the states New, Modified and Deleted cause a write; any other state, such as
			// the unmodified state set after loading, falls through and does nothing.
			switch (item.GetState())
			{
				case State.Added:
					LicenseHelper.Add(item, trans);
					break;
				case State.Modified:
					LicenseHelper.Update(item, trans);
					break;
				case State.Deleted:
					// The delete goes through the transaction overload, so it commits or rolls
					// back together with the other changes in the same batch.
					LicenseHelper.Delete(item, trans);
					break;
			}
		}

		/// <summary>
		/// Generates a list of all items matching the requested criteria.
		/// </summary>
		/// <param name="conn">The connection to be used.</param>
		/// <returns>An array of data objects containing the data retrieved.</returns>
		public static License[] GetList(OleDbConnection conn)
		{
			DataAccess.Licenses data = new DataAccess.Licenses(conn);
			// Every returned object starts out unmodified, so only objects that are changed, added
			// or marked deleted afterwards are written by HandleUpdate.
			DataAccess.LicensesData[] list = data.GetList();
			return LicenseHelper.CreateBusinessObjectArray(list);
		}
	}
	
	/// <summary>
	/// Shared static methods for the UserLicenseKey business object, laid out the same way as
	/// LicenseHelper.
	/// </summary>
	internal class UserLicenseKeyHelper
	{
		/// <summary>
		/// Creates a business object using a data structure.
		/// </summary>
		/// <param name="data">Data structure containing data for a new business object.</param>
		/// <returns>A new object containing the data provided.</returns>
		public static UserLicenseKey CreateBusinessObject(DataAccess.UserLicenseKeysData data)
		{
			UserLicenseKey item = new UserLicenseKey();
			UserLicenseKeyHelper.CreateBusinessObject(item, data);
			return item;
		}
		
		/// <summary>
		/// Initializes a business object using a data structure.
		/// </summary>
		/// <param name="item">Object to be initialized.</param>
		/// <param name="data">Data structure containing the new values.</param>
		public static void CreateBusinessObject(UserLicenseKey item, DataAccess.UserLicenseKeysData data)
		{
			// The object field userLicKey holds the record key id, and CreateDataStruct copies it
			// back to id, which the object-based deletes use as the key.
			item.userLicKey = data.id;
			item.licId = data.lic_id;
			item.userRef = data.user_ref;
			item.domainId = data.domain_id;
			item.licKey = data.lic_key;
			item.enabled = data.enabled;
			item.expiryDate = data.expiry_date;
			item.timeLeft = data.time_left;
		}

		/// <summary>
		/// Converts a data result set to an array of business objects.
		/// </summary>
		/// <param name="data">Result set to be converted.</param>
		/// <returns>The array of business objects.</returns>
		public static UserLicenseKey[] CreateBusinessObjectArray(DataAccess.UserLicenseKeysData[] data)
		{
			// One element per record; an empty result set gives an empty array.
			UserLicenseKey[] list = new UserLicenseKey[data.Length];
			for(int l=0; l < data.Length; l++)
			{
				list[l] = UserLicenseKeyHelper.CreateBusinessObject(data[l]);
				// Marked unmodified at once so that loaded keys are not written back unless they
				// are changed.
				list[l].SetUnmodifiedState();
			}
			return list;
		}

		/// <summary>
		/// Gets a data structure containing the current values of the object.
		/// </summary>
		/// <param name="item">Object to be used.</param>
		/// <returns>Data structure containing the current values.</returns>
		public static DataAccess.UserLicenseKeysData CreateDataStruct(UserLicenseKey item)
		{
			DataAccess.UserLicenseKeysData data = new DataAccess.UserLicenseKeysData();
			data.id = item.userLicKey;
			data.lic_id = item.licId;
			data.user_ref = item.userRef;
			data.domain_id = item.domainId;
			data.lic_key = item.licKey;
			data.enabled = item.enabled;
			data.expiry_date = item.expiryDate;
			data.time_left = item.timeLeft;
			return data;
		}
		
		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Add(UserLicenseKey item, OleDbConnection conn)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(conn);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information for a new instance of the object.
		/// </summary>
		/// <param name="item">Object to be updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Add(UserLicenseKey item, OleDbTransaction trans)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(trans);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			data.Add(strc);
		}

		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Update(UserLicenseKey item, OleDbConnection conn)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(conn);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			data.Update(strc);
		}
		
		
		/// <summary>
		/// Updates the database with information from an updated instance of the object.
		/// </summary>
		/// <param name="item">Object that has been updated.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Update(UserLicenseKey item, OleDbTransaction trans)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(trans);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			data.Update(strc);
		}

		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(UserLicenseKey item, OleDbConnection conn)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(conn);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			// The key is the id column, which comes from the object field userLicKey.
			data.Delete(strc.id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="item">Object to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(UserLicenseKey item, OleDbTransaction trans)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(trans);
			DataAccess.UserLicenseKeysData strc = UserLicenseKeyHelper.CreateDataStruct(item);
			data.Delete(strc.id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="id">Primary key of record to be deleted.</param>
		/// <param name="conn">The database connection to be used.</param>
		public static void Delete(int id, OleDbConnection conn)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(conn);
			data.Delete(id);
		}
	
		/// <summary>
		/// Deletes the database information for the given object.
		/// </summary>
		/// <param name="id">Primary key of record to be deleted.</param>
		/// <param name="trans">The current transaction to be used.</param>
		public static void Delete(int id, OleDbTransaction trans)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(trans);
			data.Delete(id);
		}
	
		/// <summary>
		/// Makes a single update to the database based on the object's state.
		/// </summary>
		/// <param name="item">Object being examined.</param>
		/// <param name="trans">Current transaction being used.</param>
		public static void HandleUpdate(UserLicenseKey item, OleDbTransaction trans)
		{
			// States other than New, Modified and Deleted cause no write.
			switch (item.GetState())
			{
				case State.Added:
					UserLicenseKeyHelper.Add(item, trans);
					break;
				case State.Modified:
					UserLicenseKeyHelper.Update(item, trans);
					break;
				case State.Deleted:
					UserLicenseKeyHelper.Delete(item, trans);
					break;
			}
		}

		/// <summary>
		/// Generates a list of all items matching the requested criteria.
		/// </summary>
		/// <param name="conn">The connection to be used.</param>
		/// <returns>An array of data objects containing the data retrieved.</returns>
		public static UserLicenseKey[] GetList(OleDbConnection conn)
		{
			DataAccess.UserLicenseKeys data = new DataAccess.UserLicenseKeys(conn);
			DataAccess.UserLicenseKeysData[] list = data.GetList();
			return UserLicenseKeyHelper.CreateBusinessObjectArray(list);
		}
	}
}
