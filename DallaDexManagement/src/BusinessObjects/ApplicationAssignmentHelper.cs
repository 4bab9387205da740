/*
 * Converts between ApplicationAssignment business objects and ApplicationAssignmentsData records,
 * and passes add, update, delete and list calls to the ApplicationAssignments data-access class.
 * Each write method first flattens the item with CreateDataStruct. It then builds a data-access
 * object on either an open connection or a transaction and hands it the record, or just its id.
 * Reads go the other way: GetList fetches records and CreateBusinessObjectArray turns each one
 * into an item. HandleUpdate uses the item's state to pick add, update or delete, and always runs
 * on the caller's transaction.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	class ApplicationAssignmentHelper
	{
		/// <summary>
		/// Wraps the two-argument overload around a new instance, so both ways of building an item
		/// copy exactly the same fields.
		/// </summary>
		public static ApplicationAssignment CreateBusinessObject(ApplicationAssignmentsData data) 
		{
			ApplicationAssignment item = new ApplicationAssignment();
			CreateBusinessObject(item, data);
			return item;
		}



		/// <summary>
		/// Fills an item the caller already holds; only the four mapped fields are assigned and
		/// nothing else on the item is touched.
		/// </summary>
		public static void CreateBusinessObject(ApplicationAssignment item, ApplicationAssignmentsData data )
		{
			item.assignId		= data.id;
			item.appId			= data.app_id;
			item.groupRef		= data.group_ref;
			item.domainId		= data.domain_id;
		}

		/// <summary>
		/// The output keeps the input's length and order, so an empty input gives an empty array
		/// and a null input throws on data.Length. SetUnmodifiedState is called only here, after
		/// the fields are copied, so items from GetList get that call and items from the
		/// single-object overload do not.
		/// </summary>
		public static ApplicationAssignment[] CreateBusinessObjectArray(ApplicationAssignmentsData[] data) 
		{
			ApplicationAssignment[] items = new ApplicationAssignment[data.Length];
			for(int i = 0; i < data.Length; i++)
			{
				items[i] = CreateBusinessObject(data[i]);
				items[i].SetUnmodifiedState();
			}
			return items;
		}


		/// <summary>
		/// Mirror of the two-argument CreateBusinessObject: the same four fields go back under
		/// their column-style names, so a round trip keeps every mapped value.
		/// </summary>
		public static ApplicationAssignmentsData CreateDataStruct(ApplicationAssignment item) 
		{
			ApplicationAssignmentsData data = new ApplicationAssignmentsData();
			data.id				= item.assignId;
			data.app_id			= item.appId;
			data.group_ref		= item.groupRef;
			data.domain_id		= item.domainId;
			return data;
		}

		public static void Add(ApplicationAssignment item, OleDbConnection conn) 
		{
			ApplicationAssignments data = new ApplicationAssignments(conn);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Add(ApplicationAssignment item, OleDbTransaction trans)
		{
			ApplicationAssignments data = new ApplicationAssignments(trans);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			data.Add(dataStruct);
		}

		public static void Update(ApplicationAssignment item, OleDbConnection conn) 
		{
			ApplicationAssignments data = new ApplicationAssignments(conn);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Update(ApplicationAssignment item, OleDbTransaction trans) 
		{
			ApplicationAssignments data = new ApplicationAssignments(trans);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			data.Update(dataStruct);
		}

		public static void Delete(ApplicationAssignment item, OleDbConnection conn) 
		{
			ApplicationAssignments data = new ApplicationAssignments(conn);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			// Only the id of the flattened record reaches the data layer; an item with assignId 7
			// becomes Delete(7), whatever its other fields hold.
			data.Delete(dataStruct.id);
		}

		public static void Delete(ApplicationAssignment item, OleDbTransaction trans) 
		{
			ApplicationAssignments data = new ApplicationAssignments(trans);
			ApplicationAssignmentsData dataStruct = CreateDataStruct(item);
			data.Delete(dataStruct.id);
		}

		public static void Delete(Int32 id, OleDbConnection conn) 
		{
			ApplicationAssignments data = new ApplicationAssignments(conn);
			data.Delete(id);
		}

		public static void Delete(Int32 id, OleDbTransaction trans)
		{
			ApplicationAssignments data = new ApplicationAssignments(trans);
			data.Delete(id);
		}


		/// <summary>
		/// State Added, Modified or Deleted maps to Add, Update or Delete on the same transaction.
		/// Any other state value matches no case and writes nothing.
		/// </summary>
		public static void HandleUpdate(ApplicationAssignment item, OleDbTransaction trans)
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
		
		public static ApplicationAssignment[] GetList(OleDbConnection conn) 
		{
			ApplicationAssignments data = new ApplicationAssignments(conn);
			ApplicationAssignmentsData[] dataStructArray = data.GetList();
			return CreateBusinessObjectArray(dataStructArray);
		}

	}

}
