/*
 * Maps license group rows (LicenseGroupsData) to LicenseGroup objects and back, and writes them
 * through a LicenseGroups table object built on either an open connection or a caller's
 * transaction. Reading goes through GetList, then CreateBusinessObjectArray, which returns the
 * objects in the unmodified state. After the caller edits, adds or flags objects, HandleUpdate
 * sends each one to the transaction overload of Add, Update or Delete that matches its state.
 * Every method builds its own table object, and nothing is kept between calls.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    using LicenseGroups = DallaDex.Management.DataAccess.LicenseGroups;
    /// <summary>
    /// Converts license group rows to LicenseGroup objects; the mapping matches
    /// LicenseGroupSummaryHelper field for field.
    /// </summary>
    internal class LicenseGroupHelper
    {
        /// <summary>
        /// Builds a fresh LicenseGroup and fills it through the two-argument overload; unlike
        /// CreateBusinessObjectArray it does not reset the state, so the object keeps whatever
        /// state it starts with.
        /// </summary>
        public static LicenseGroup CreateBusinessObject(LicenseGroupsData data)
        {
            LicenseGroup item = new LicenseGroup();
            CreateBusinessObject(item,data);
            return item;
        }

        /// <summary>
        /// The field copy has to match CreateDataStruct so that saving a loaded group writes the
        /// same values back.
        /// </summary>
        public static void CreateBusinessObject(LicenseGroup item,LicenseGroupsData data)
        {
            item.licGroupId = data.lic_group_id;
            item.name = data.name;
            item.clientWarnTime = data.client_warn_time;
        }

        /// <summary>
        /// Objects start unmodified so HandleUpdate ignores any that the caller does not change.
        /// </summary>
        public static LicenseGroup[] CreateBusinessObjectArray(LicenseGroupsData[] data)
        {
            // Sized to the input, so an empty row array yields an empty result and a null one
            // throws on data.Length.
            LicenseGroup[] licGroupArray = new LicenseGroup[data.Length];
            for ( int i = 0; i < data.Length; i++ )
            {
                licGroupArray[i] = CreateBusinessObject(data[i]);
                // Runs after the field copy, so the object ends in the unmodified state once all
                // assignments are done.
                licGroupArray[i].SetUnmodifiedState();
            }
            return licGroupArray;
        }

        /// <summary>
        /// Add and Update pass this struct whole to the table object, so every value they send
        /// comes from these three assignments.
        /// </summary>
        public static LicenseGroupsData CreateDataStruct(LicenseGroup item)
        {
            LicenseGroupsData data = new LicenseGroupsData();

            data.lic_group_id = item.licGroupId;
            data.name = item.name;
            data.client_warn_time = item.clientWarnTime;
			
            return data;
        }

        public static void Add(LicenseGroup item, OleDbConnection conn)
        {
            // Bound to the bare connection, so the insert runs on its own, outside any
            // transaction.
            LicenseGroups table = new LicenseGroups(conn);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Add(LicenseGroup item, OleDbTransaction trans)
        {
            // The insert joins the caller's transaction, and committing or rolling back is left to
            // the caller.
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Add(data);
        }
		
        public static void Update(LicenseGroup item, OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Update(LicenseGroup item, OleDbTransaction trans)
        {
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Delete(LicenseGroup item, OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            // The struct is built only to read lic_group_id; name and clientWarnTime play no part
            // in the delete.
            LicenseGroupsData data = CreateDataStruct(item);
            table.Delete(data.lic_group_id);
        }

        /// <summary>
        /// The group is removed by lic_group_id inside the caller's transaction.
        /// </summary>
        public static void Delete(LicenseGroup item, OleDbTransaction trans)
        {
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Delete(data.lic_group_id);
        }

        /// <summary>
        /// Removes by key without loading the row first, for callers that hold only the id.
        /// </summary>
        public static void Delete(int lic_group_id, OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            table.Delete(lic_group_id);
        }

        public static void Delete(int lic_group_id, OleDbTransaction trans)
        {
            LicenseGroups table = new LicenseGroups(trans);
            table.Delete(lic_group_id);
        }

        /// <summary>
        /// Saves the group according to its state in one transaction; unmodified groups are not
        /// written.
        /// </summary>
        public static void HandleUpdate(LicenseGroup item, OleDbTransaction trans)
        {
            // The switch has no default, so an Unmodified group or any state not listed makes no
            // call; for example, a group from GetList that was never edited writes nothing.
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

        public static LicenseGroup[] GetList(OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            // Every row the table returns is converted, and the objects come back unmodified,
            // ready for edits and a later HandleUpdate.
            LicenseGroupsData[] licGroupData = table.GetList();
			
            return CreateBusinessObjectArray(licGroupData);
        }
    }
}
