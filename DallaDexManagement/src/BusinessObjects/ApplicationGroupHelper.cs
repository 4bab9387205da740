/*
 * Maps ApplicationGroup business objects to and from ApplicationGroupsData records and forwards
 * writes and reads to the ApplicationGroups data-access class. Each write flattens the item with
 * CreateDataStruct and runs on a data-access object built from either a connection or a
 * transaction. GetList loads all records and converts them with CreateBusinessObjectArray.
 * HandleUpdate picks the write from the item's state inside the caller's transaction.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	class ApplicationGroupHelper
	{
		public static ApplicationGroup CreateBusinessObject(ApplicationGroupsData data) 
		{
			ApplicationGroup item = new ApplicationGroup();
			CreateBusinessObject(item, data);
			return item;
		}



		/// <summary>
		/// Copies the three mapped fields (id, name and parent id) onto the given item;
		/// CreateDataStruct writes the same three fields back, so the two stay symmetric.
		/// </summary>
		public static void CreateBusinessObject(ApplicationGroup item, ApplicationGroupsData data )
		{
			item.appGroupId		= data.app_group_id;
			item.name			= data.name;
			item.parentId		= data.parent_id;
		}

		/// <summary>
		/// One item is made per record, in the same order, and each gets SetUnmodifiedState after
		/// its fields are set. An empty input array yields an empty result.
		/// </summary>
		public static ApplicationGroup[] CreateBusinessObjectArray(ApplicationGroupsData[] data) 
		{
			ApplicationGroup[] items = new ApplicationGroup[data.Length];
			for(int i = 0; i < data.Length; i++)
			{
				items[i] = CreateBusinessObject(data[i]);
				items[i].SetUnmodifiedState();
			}
			return items;
		}


		public static ApplicationGroupsData CreateDataStruct(ApplicationGroup item) 
		{
			ApplicationGroupsData data = new ApplicationGroupsData();
			data.app_group_id	= item.appGroupId;
			data.name			= item.name;
			data.parent_id		= item.parentId;
			return data;
		}

		public static void Add(ApplicationGroup item, OleDbConnection conn) 
		{
			ApplicationGroups data = new ApplicationGroups(conn);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Add(ApplicationGroup item, OleDbTransaction trans)
		{
			ApplicationGroups data = new ApplicationGroups(trans);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Update(ApplicationGroup item, OleDbConnection conn) 
		{
			ApplicationGroups data = new ApplicationGroups(conn);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Update(ApplicationGroup item, OleDbTransaction trans) 
		{
			ApplicationGroups data = new ApplicationGroups(trans);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Delete(ApplicationGroup item, OleDbConnection conn) 
		{
			ApplicationGroups data = new ApplicationGroups(conn);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			// The key passed to the data layer is app_group_id taken from the flattened item; name
			// and parentId play no part in the delete.
			data.Delete(dataStruct.app_group_id);
		}

		public static void Delete(ApplicationGroup item, OleDbTransaction trans) 
		{
			ApplicationGroups data = new ApplicationGroups(trans);
			ApplicationGroupsData dataStruct = CreateDataStruct(item);
			data.Delete(dataStruct.app_group_id);
		}

		public static void Delete(Int32 app_group_id, OleDbConnection conn) 
		{
			ApplicationGroups data = new ApplicationGroups(conn);
			data.Delete(app_group_id);
		}

		public static void Delete(Int32 app_group_id, OleDbTransaction trans)
		{
			ApplicationGroups data = new ApplicationGroups(trans);
			data.Delete(app_group_id);
		}


		/// <summary>
		/// For an item in State.Modified this calls Update(item, trans), which flattens it and
		/// passes the full record to the data layer's Update. States other than Added, Modified and
		/// Deleted fall through without a database call.
		/// </summary>
		public static void HandleUpdate(ApplicationGroup item, OleDbTransaction trans)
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
		/// The connection is only handed to the data-access object; this method neither opens nor
		/// closes it.
		/// </summary>
		public static ApplicationGroup[] GetList(OleDbConnection conn) 
		{
			ApplicationGroups data = new ApplicationGroups(conn);
			ApplicationGroupsData[] dataStructArray = data.GetList();
			return CreateBusinessObjectArray(dataStructArray);
		}

	}

}
