/*
 * Converts between LicenseSummary business objects and LicensesData records and sends add, update,
 * delete and list calls to the Licenses table. The two mapping methods copy the same twelve fields
 * in opposite directions: group, id, description, type, key, enabled flag, expiry, validity days,
 * both quantities, and the min and max times. Writes build a table object on a connection or a
 * transaction, and HandleUpdate picks the write from the item's state.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	internal class LicenseSummaryHelper
	{
		/// <summary>
		/// Builds a new item and fills it through the overload below. The item's state is not reset
		/// here, only in CreateBusinessObjectArray.
		/// </summary>
		public static LicenseSummary CreateBusinessObject(LicensesData data)
		{
			LicenseSummary item = new LicenseSummary();
			CreateBusinessObject(item,data);
			return item;
		}

		public static void CreateBusinessObject(LicenseSummary item,LicensesData data)
		{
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

		public static LicenseSummary[] CreateBusinessObjectArray(LicensesData[] data)
		{
			LicenseSummary[] licSummaryArray = new LicenseSummary[data.Length];
			for ( int i = 0; i < data.Length; i++ )
			{
				licSummaryArray[i] = CreateBusinessObject(data[i]);
				// Marks each loaded summary unmodified, the state HandleUpdate leaves unwritten.
				licSummaryArray[i].SetUnmodifiedState();
			}
			return licSummaryArray;
		}

		public static LicensesData CreateDataStruct(LicenseSummary item)
		{
			// Every field is copied, including lic_key and both quantities, so Update receives
			// each field exactly as the item holds it.
			LicensesData data = new LicensesData();
 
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

		public static void Add(LicenseSummary item, OleDbConnection conn)
		{
			Licenses table = new Licenses(conn);
			LicensesData data = CreateDataStruct(item);
			table.Add(data);
		}

		public static void Add(LicenseSummary item, OleDbTransaction trans)
		{
			Licenses table = new Licenses(trans);
			LicensesData data = CreateDataStruct(item);
			table.Add(data);
		}
		
		public static void Update(LicenseSummary item, OleDbConnection conn)
		{
			Licenses table = new Licenses(conn);
			LicensesData data = CreateDataStruct(item);
			table.Update(data);
		}

		public static void Update(LicenseSummary item, OleDbTransaction trans)
		{
			Licenses table = new Licenses(trans);
			LicensesData data = CreateDataStruct(item);
			table.Update(data);
		}

		public static void Delete(LicenseSummary item, OleDbConnection conn)
		{
			Licenses table = new Licenses(conn);
			LicensesData data = CreateDataStruct(item);
			// Only lic_id selects the row; the other copied fields are not used by this call.
			table.Delete(data.lic_id);
		}

		public static void Delete(LicenseSummary item, OleDbTransaction trans)
		{
			Licenses table = new Licenses(trans);
			LicensesData data = CreateDataStruct(item);
			table.Delete(data.lic_id);
		}

		public static void Delete(int lic_id, OleDbConnection conn)
		{
			Licenses table = new Licenses(conn);
			// Deletes by a known lic_id without building a record.
			table.Delete(lic_id);
		}

		public static void Delete(int lic_id, OleDbTransaction trans)
		{
			Licenses table = new Licenses(trans);
			table.Delete(lic_id);
		}

		public static void HandleUpdate(LicenseSummary item, OleDbTransaction trans)
		{
		    // Any state outside the four cases falls through with no write.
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
				case State.Unmodified:
					break;
			}
		}

		public static LicenseSummary[] GetList(OleDbConnection conn)
		{
			Licenses table = new Licenses(conn);
			// An empty table result yields an empty array.
			LicensesData[] licSummaryData = table.GetList();

			return CreateBusinessObjectArray(licSummaryData);
		}
	}
}
