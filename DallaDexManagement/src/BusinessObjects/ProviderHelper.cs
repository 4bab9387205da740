/*
 * Maps Provider objects to and from DataAccess.ProvidersData records and forwards adds, updates,
 * deletes and list reads to a DataAccess.Providers object created for each call. A provider
 * carries twelve settings, all copied both ways, and the record's provider_id is the key for
 * deletes. Loaded objects are marked unmodified before they are returned, and HandleUpdate later
 * writes an object according to its state within the caller's transaction. ProviderSummaryHelper
 * reads and writes the same record type through the same data-access class, but maps only part of
 * the fields.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	class ProviderHelper
	{
        public static Provider CreateBusinessObject(DataAccess.ProvidersData data)
        {
            Provider item = new Provider();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Sets all twelve fields. Names differ only in style, except renewal_interval, which
        /// becomes renewInterval.
        /// </summary>
        public static void CreateBusinessObject(Provider item, DataAccess.ProvidersData data)
        {
            item.providerId = data.provider_id;
            item.name = data.name;
            item.clientLogLevel = data.client_log_level;
            item.expiration = data.expiration;
            item.renewInterval = data.renewal_interval;
            item.firstWarning = data.first_warning;
            item.finalWarning = data.final_warning;
            item.removeExpiredApps = data.remove_expired_apps;
            item.delayRemove = data.delay_remove;
            item.manageShortcuts = data.manage_shortcuts;
            item.dcRefresh = data.dc_refresh;
            item.dcRefreshInterval = data.dc_refresh_interval;
        }

        public static Provider[] 
            CreateBusinessObjectArray(DataAccess.ProvidersData[] data)
        {
            // One slot per record, so an empty record array gives an empty result.
            Provider[] display = new Provider[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                // Done after the copy so the loaded values are not reported as edits when the
                // object later passes through HandleUpdate.
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.ProvidersData 
            CreateDataStruct(Provider item)
        {
            // Must stay field-for-field in step with the loader above: a field left out here goes
            // to the data layer as whatever a new ProvidersData holds, not as the object's value.
            DataAccess.ProvidersData data = new DataAccess.ProvidersData();
            data.provider_id = item.providerId;
            data.name = item.name;
            data.client_log_level = item.clientLogLevel;
            data.expiration = item.expiration;
            data.renewal_interval = item.renewInterval;
            data.first_warning = item.firstWarning;
            data.final_warning = item.finalWarning;
            data.remove_expired_apps = item.removeExpiredApps;
            data.delay_remove = item.delayRemove;            
            data.manage_shortcuts = item.manageShortcuts;
            data.dc_refresh = item.dcRefresh;
            data.dc_refresh_interval = item.dcRefreshInterval;            
            return data;
        }

        public static void Add(Provider item, OleDbConnection conn)
        {
            // A new data-access object on the caller's connection; this helper neither opens nor
            // closes that connection itself.
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Add(data);
        }
        public static void Add(Provider item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(Provider item, OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(Provider item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Update(data);
        }

        public static void Delete(Provider item, OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            // Only provider_id is read from the converted record; the other eleven fields are
            // built but the delete does not use them.
            db.Delete(data.provider_id);
        }
        public static void Delete(Provider item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Delete(data.provider_id);
        }
        /// <summary>
        /// Key-only delete for callers that have an id but no Provider object.
        /// </summary>
        public static void Delete(int provider_id, OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            db.Delete(provider_id);
        }
        public static void Delete(int provider_id, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            db.Delete(provider_id);
        }

        public static void HandleUpdate(Provider item, OleDbTransaction trans)
        {
            // Maps the three change states to insert, update and delete; any other state writes
            // nothing.
            switch (item.GetState())
            {
                case State.Added:
                    ProviderHelper.Add(item, trans);
                    break;
                case State.Modified:
                    ProviderHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    ProviderHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reading has no transaction overload, and each returned object starts out unmodified.
        /// </summary>
        public static Provider[] GetList(OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
