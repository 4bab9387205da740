/*
 * Static helpers that convert between GroupPermission objects and DataAccess.ProviderAccessData
 * records, and hand each add, update, delete or list call to a DataAccess.ProviderAccess object
 * built just for that call. Reads come in through GetList, which turns every record into an object
 * and marks it unmodified. Writes go out through CreateDataStruct, which first copies an object
 * into a new record. HandleUpdate picks the write from the object's state and runs it in a
 * transaction the caller owns, so committing or rolling back stays with the caller.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	/// Keeps no fields, so calls share nothing and each method works only with its arguments.
	/// </summary>
	class GroupPermissionHelper
	{
        /// <summary>
        /// Returns a new object filled by the overload below. Its state is whatever
        /// GroupPermission's constructor sets, since only the array builder marks objects
        /// unmodified.
        /// </summary>
        public static GroupPermission CreateBusinessObject(DataAccess.ProviderAccessData data)
        {
            GroupPermission item = new GroupPermission();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Overwrites the four mapped fields of an existing object; the record's id lands in
        /// groupPermissionId, the value later used as the delete key.
        /// </summary>
        public static void CreateBusinessObject(GroupPermission item, DataAccess.ProviderAccessData data)
        {
            item.groupPermissionId = data.id;
            item.providerId = data.provider_id;
            item.groupRef = data.group_ref;
            item.domainId = data.domain_id;
        }

        public static GroupPermission[] 
            CreateBusinessObjectArray(DataAccess.ProviderAccessData[] data)
        {
            GroupPermission[] display = new GroupPermission[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                // Setting the state after the fields are copied keeps freshly loaded objects from
                // looking like pending changes when they later reach HandleUpdate.
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.ProviderAccessData 
            CreateDataStruct(GroupPermission item)
        {
            // Builds a separate record, so later edits to the record do not flow back to the
            // object.
            DataAccess.ProviderAccessData data = new DataAccess.ProviderAccessData();
            data.id = item.groupPermissionId;
            data.provider_id = item.providerId;
            data.group_ref = item.groupRef;
            data.domain_id = item.domainId;
            return data;
        }

        public static void Add(GroupPermission item, OleDbConnection conn)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(conn);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            db.Add(data);
        }
        public static void Add(GroupPermission item, OleDbTransaction trans)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(trans);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(GroupPermission item, OleDbConnection conn)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(conn);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(GroupPermission item, OleDbTransaction trans)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(trans);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            db.Update(data);
        }

        public static void Delete(GroupPermission item, OleDbConnection conn)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(conn);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            // Only the id of the converted record is passed on; the other three fields take no
            // part in the delete.
            db.Delete(data.id);
        }
        public static void Delete(GroupPermission item, OleDbTransaction trans)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(trans);
            DataAccess.ProviderAccessData data = CreateDataStruct(item);
            db.Delete(data.id);
        }
        /// <summary>
        /// Deletes by id alone, for callers that hold a key but no loaded object.
        /// </summary>
        public static void Delete(int id, OleDbConnection conn)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(conn);
            db.Delete(id);
        }
        public static void Delete(int id, OleDbTransaction trans)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(trans);
            db.Delete(id);
        }

        public static void HandleUpdate(GroupPermission item, OleDbTransaction trans)
        {
            // Added maps to an insert, Modified to an update and Deleted to a delete by id; any
            // other state hits the default branch and writes nothing.
            switch (item.GetState())
            {
                case State.Added:
                    GroupPermissionHelper.Add(item, trans);
                    break;
                case State.Modified:
                    GroupPermissionHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    GroupPermissionHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// There is no overload that takes a transaction for reading.
        /// </summary>
        public static GroupPermission[] GetList(OleDbConnection conn)
        {
            DataAccess.ProviderAccess db = new DataAccess.ProviderAccess(conn);
            DataAccess.ProviderAccessData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
