/*
 * Maps ManagedApp business objects to and from ApplicationsData records and forwards add, update,
 * delete and list calls to the Applications data-access class. The name Applications is aliased so
 * it resolves to the DataAccess type. Writes flatten the item with CreateDataStruct and run on a
 * data-access object built from a connection or a transaction. Reads go through
 * CreateBusinessObjectArray, which marks each item with SetUnmodifiedState. HandleUpdate picks the
 * write from the item's state within the caller's transaction.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	using Applications = DallaDex.Management.DataAccess.Applications;
	/// <summary>
	/// Managed Application Business Object
	/// </summary>
	class ManagedAppHelper
	{
		public static ManagedApp CreateBusinessObject(ApplicationsData data) 
		{
			ManagedApp item = new ManagedApp();
			CreateBusinessObject(item, data);
			return item;
		}



		/// <summary>
		/// Eleven fields are copied. Two of them change names on the way: licensePoolId comes from
		/// lic_group_id and iconPath from icon_file.
		/// </summary>
		public static void CreateBusinessObject(ManagedApp item, ApplicationsData data )
		{
			item.appId			= data.app_id;
			item.name			= data.name;
			item.enabled		= data.enabled;
			item.osdFile		= data.osd_file;
			item.version		= data.version;
			item.appGroupId		= data.app_group_id;
			item.packageId		= data.package_id;
			item.licensePoolId	= data.lic_group_id;
			item.serverGroupId	= data.server_group_id;
			item.description	= data.description;
			item.iconPath       = data.icon_file;
		}

		/// <summary>
		/// Keeps input length and order; each app gets SetUnmodifiedState only after all eleven
		/// fields are set, and an empty input returns an empty array.
		/// </summary>
		public static ManagedApp[] CreateBusinessObjectArray(ApplicationsData[] data) 
		{
			ManagedApp[] items = new ManagedApp[data.Length];
			for(int i = 0; i < data.Length; i++)
			{
				items[i] = CreateBusinessObject(data[i]);
				items[i].SetUnmodifiedState();
			}
			return items;
		}


		/// <summary>
		/// Writes the eleven fields back, licensePoolId into lic_group_id and iconPath into
		/// icon_file, matching CreateBusinessObject so a round trip loses nothing.
		/// </summary>
		public static ApplicationsData CreateDataStruct(ManagedApp item) 
		{
			ApplicationsData data = new ApplicationsData();
			data.app_id			= item.appId;
			data.name			= item.name;
			data.enabled		= item.enabled;
			data.osd_file		= item.osdFile;
			data.version		= item.version;
			data.app_group_id	= item.appGroupId;
			data.package_id		= item.packageId;
			data.lic_group_id	= item.licensePoolId;
			data.server_group_id= item.serverGroupId;
			data.description	= item.description;
			data.icon_file      = item.iconPath;
			return data;
		}

		public static void Add(ManagedApp item, OleDbConnection conn) 
		{
			Applications data = new Applications(conn);
			ApplicationsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Add(ManagedApp item, OleDbTransaction trans)
		{
			Applications data = new Applications(trans);
			ApplicationsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Update(ManagedApp item, OleDbConnection conn) 
		{
			Applications data = new Applications(conn);
			ApplicationsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Update(ManagedApp item, OleDbTransaction trans) 
		{
			Applications data = new Applications(trans);
			ApplicationsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Delete(ManagedApp item, OleDbConnection conn) 
		{
			Applications data = new Applications(conn);
			ApplicationsData dataStruct = CreateDataStruct(item);
			// Only app_id from the flattened record is used, so an app with appId 5 becomes
			// Delete(5) regardless of its name or version.
			data.Delete(dataStruct.app_id);
		}

		public static void Delete(ManagedApp item, OleDbTransaction trans) 
		{
			Applications data = new Applications(trans);
			ApplicationsData dataStruct = CreateDataStruct(item);
			data.Delete(dataStruct.app_id);
		}

		public static void Delete(Int32 app_id, OleDbConnection conn) 
		{
			Applications data = new Applications(conn);
			data.Delete(app_id);
		}

		public static void Delete(Int32 app_id, OleDbTransaction trans)
		{
			Applications data = new Applications(trans);
			data.Delete(app_id);
		}


		/// <summary>
		/// Added runs Add, Modified runs Update and Deleted runs Delete, each on the given
		/// transaction. Any other state returned by GetState results in no database call.
		/// </summary>
		public static void HandleUpdate(ManagedApp item, OleDbTransaction trans)
		{
			switch(item.GetState())
			{
				case State.Added:
					Add(item,trans);
					break;
				case State.Modified:
					Update(item,trans);
					break;
				case State.Deleted:
					Delete(item,trans);
					break;
			}
		}
		
		/// <summary>
		/// Hands the connection to the data-access object, fetches every application record and
		/// returns them converted and marked with SetUnmodifiedState.
		/// </summary>
		public static ManagedApp[] GetList(OleDbConnection conn) 
		{
			Applications data = new Applications(conn);
			ApplicationsData[] dataStructArray = data.GetList();
			return CreateBusinessObjectArray(dataStructArray);
		}

	}

}
