/*
 * Converts between Capability business objects and ApplicationCapabilitiesData records and runs
 * add, update, delete and list calls against the ApplicationCapabilities table. Each write builds
 * a record with CreateDataStruct, then a table object on either a connection or a transaction, and
 * makes one call on it. HandleUpdate chooses the write from the item's state, and GetList turns
 * every loaded row into an item marked unmodified.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    internal class CapabilityHelper
    {
        public static Capability CreateBusinessObject(ApplicationCapabilitiesData data)
        {
            Capability item = new Capability();
            CreateBusinessObject(item,data);
            return item;
        }

        /// <summary>
        /// Copies only the assignment id and the capability, so no record id reaches the item. That
        /// is why the item overloads of Delete must look the key up.
        /// </summary>
        public static void CreateBusinessObject(Capability item,ApplicationCapabilitiesData data)
        {
            item.appAssignId = data.app_assign_id;
            item.capability  = data.app_capability;
        }

        public static Capability[] CreateBusinessObjectArray(ApplicationCapabilitiesData[] data)
        {
            Capability[] List = new Capability[data.Length];
            // An empty input gives an empty array, and a null array throws on data.Length.
            for (int i=0; i<data.Length; i++)
            {
                List[i] = CreateBusinessObject(data[i]);
                // Each loaded item is set unmodified, the state HandleUpdate leaves alone, so rows
                // just read are not written back unless they change.
                List[i].SetUnmodifiedState();
            }
            return List;

        }

        public static ApplicationCapabilitiesData CreateDataStruct(Capability item)
        {
            // The record's id stays at its default here; only the item overloads of Delete fill it
            // in.
            ApplicationCapabilitiesData data = new ApplicationCapabilitiesData();

            data.app_assign_id = item.appAssignId;
            data.app_capability = item.capability;

            return data;
        }

        public static void Add(Capability item, OleDbConnection conn)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(conn);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Add(Capability item, OleDbTransaction trans)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(trans);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            table.Add(data);
        }
		
        public static void Update(Capability item, OleDbConnection conn)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(conn);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Update(Capability item, OleDbTransaction trans)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(trans);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            table.Update(data);
        }

        /// <summary>
        /// The item carries no id: the key is looked up by its assignment id and capability.
        /// </summary>
        public static void Delete(Capability item, OleDbConnection conn)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(conn);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            table.GetPrimaryKey(data.app_assign_id, data.app_capability, out data.id);
            table.Delete(data.id);
        }

        public static void Delete(Capability item, OleDbTransaction trans)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(trans);
            ApplicationCapabilitiesData data = CreateDataStruct(item);
            // The lookup and the delete share one table object built on the transaction, so both
            // calls run inside it.
            table.GetPrimaryKey(data.app_assign_id, data.app_capability, out data.id);
            table.Delete(data.id);
        }

        /// <summary>
        /// Deletes by a known key directly, with no lookup.
        /// </summary>
        public static void Delete(int id, OleDbConnection conn)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(conn);
            table.Delete(id);
        }

        public static void Delete(int id, OleDbTransaction trans)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(trans);
            table.Delete(id);
        }

        public static void HandleUpdate(Capability item, OleDbTransaction trans)
        {
            // Only the transaction overloads are reached, so a batch of changes can share one
            // transaction; a state outside the four cases writes nothing.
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

        public static Capability[] GetList(OleDbConnection conn)
        {
            ApplicationCapabilities table = new ApplicationCapabilities(conn);
            ApplicationCapabilitiesData[] capabilityData = table.GetList();

            return CreateBusinessObjectArray(capabilityData);
        }
    }
}
