/*
 * Maps license group rows to the LicenseGroupSummary form and back, and writes through the same
 * LicenseGroups table object that LicenseGroupHelper uses, so both helpers read and change the
 * same rows. GetList loads every row as an unmodified summary. HandleUpdate later picks Add,
 * Update or Delete from the item's state and runs it inside the caller's transaction, while the
 * connection overloads act alone, outside any transaction. Each call creates its own table object
 * and keeps nothing between calls.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    using LicenseGroups = DallaDex.Management.DataAccess.LicenseGroups;
    /// <summary>
    /// Converts license group rows to the summary form, which carries the group id, name and client
    /// warning time.
    /// </summary>
    internal class LicenseGroupSummaryHelper
    {
        /// <summary>
        /// Returns a new summary filled by the overload below; its state is set only by
        /// CreateBusinessObjectArray, not here.
        /// </summary>
        public static LicenseGroupSummary CreateBusinessObject(LicenseGroupsData data)
        {
            LicenseGroupSummary item = new LicenseGroupSummary();
            CreateBusinessObject(item,data);
            return item;
        }

        /// <summary>
        /// Uses the same row type as LicenseGroupHelper, so both helpers must change together if
        /// columns are added.
        /// </summary>
        public static void CreateBusinessObject(LicenseGroupSummary item,LicenseGroupsData data)
        {
            item.licGroupId = data.lic_group_id;
            item.name = data.name;
            item.clientWarnTime = data.client_warn_time;
        }

        /// <summary>
        /// Each summary is marked unmodified so that loading alone never triggers a save.
        /// </summary>
        public static LicenseGroupSummary[] CreateBusinessObjectArray(LicenseGroupsData[] data)
        {
            // One summary per row at the same index, so zero rows give an empty array.
            LicenseGroupSummary[] licSummaryArray = new LicenseGroupSummary[data.Length];
            for ( int i = 0; i < data.Length; i++ )
            {
                licSummaryArray[i] = CreateBusinessObject(data[i]);
                licSummaryArray[i].SetUnmodifiedState();
            }
            return licSummaryArray;
        }

        /// <summary>
        /// Copies back the same three fields CreateBusinessObject reads, so updating an unedited
        /// loaded summary sends its loaded values.
        /// </summary>
        public static LicenseGroupsData CreateDataStruct(LicenseGroupSummary item)
        {
            LicenseGroupsData data = new LicenseGroupsData();

            data.lic_group_id = item.licGroupId;
            data.name = item.name;
            data.client_warn_time = item.clientWarnTime;

            return data;
        }

        public static void Add(LicenseGroupSummary item, OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Add(LicenseGroupSummary item, OleDbTransaction trans)
        {
            // The insert runs inside the caller's transaction and is kept only if the caller
            // commits.
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Add(data);
        }
		
        public static void Update(LicenseGroupSummary item, OleDbConnection conn)
        {
            // Uses the open connection with no transaction, so the update stands alone.
            LicenseGroups table = new LicenseGroups(conn);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Update(LicenseGroupSummary item, OleDbTransaction trans)
        {
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Update(data);
        }

        /// <summary>
        /// Deletes by lic_group_id taken from the item.
        /// </summary>
        public static void Delete(LicenseGroupSummary item, OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Delete(data.lic_group_id);
        }

        public static void Delete(LicenseGroupSummary item, OleDbTransaction trans)
        {
            // Only lic_group_id from the struct chooses the row; the name and warning time are
            // ignored.
            LicenseGroups table = new LicenseGroups(trans);
            LicenseGroupsData data = CreateDataStruct(item);
            table.Delete(data.lic_group_id);
        }

        public static void Delete(int lic_group_id, OleDbConnection conn)
        {
            // Deletes by the given key directly, with no summary object needed.
            LicenseGroups table = new LicenseGroups(conn);
            table.Delete(lic_group_id);
        }

        public static void Delete(int lic_group_id, OleDbTransaction trans)
        {
            LicenseGroups table = new LicenseGroups(trans);
            table.Delete(lic_group_id);
        }

        /// <summary>
        /// Applies the pending change in the caller's transaction; unmodified items make no call.
        /// </summary>
        public static void HandleUpdate(LicenseGroupSummary item, OleDbTransaction trans)
        {
            // No default branch: Unmodified and any state not listed fall through without a
            // database call.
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

        public static LicenseGroupSummary[] GetList(OleDbConnection conn)
        {
            LicenseGroups table = new LicenseGroups(conn);
            // Reads all license group rows with the same call LicenseGroupHelper.GetList makes;
            // only the object type built from them differs.
            LicenseGroupsData[] licSummaryData = table.GetList();

            return CreateBusinessObjectArray(licSummaryData);
        }
    }
}
