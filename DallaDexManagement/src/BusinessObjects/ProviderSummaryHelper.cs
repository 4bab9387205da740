/*
 * Maps ProviderSummary objects to and from the same DataAccess.ProvidersData records that
 * ProviderHelper uses, and passes writes and list reads to a DataAccess.Providers object created
 * per call. Only nine provider settings are copied in either direction; manage_shortcuts,
 * dc_refresh and dc_refresh_interval are never read from or set on the record here. Objects from
 * GetList start unmodified. HandleUpdate writes an object according to its state inside the
 * caller's transaction, deleting by provider_id.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	class ProviderSummaryHelper
	{
        /// <summary>
        /// Fills a new object through the overload below and leaves its state as the constructor
        /// set it.
        /// </summary>
        public static ProviderSummary CreateBusinessObject(DataAccess.ProvidersData data)
        {
            ProviderSummary item = new ProviderSummary();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Uses the same assignments as ProviderHelper's loader minus its last three fields, so a
        /// summary holds no shortcut or refresh settings.
        /// </summary>
        public static void CreateBusinessObject(ProviderSummary item, DataAccess.ProvidersData data)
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
        }

        public static ProviderSummary[] 
            CreateBusinessObjectArray(DataAccess.ProvidersData[] data)
        {
            // The length follows the input exactly, so zero records yield an empty array.
            ProviderSummary[] display = new ProviderSummary[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                // Set after the fields are copied, so loading does not read as an edit when
                // HandleUpdate checks the state.
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.ProvidersData 
            CreateDataStruct(ProviderSummary item)
        {
            // The three fields not copied here stay at whatever a new ProvidersData holds when
            // this record reaches Add or Update.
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
            return data;
        }

        public static void Add(ProviderSummary item, OleDbConnection conn)
        {
            // Uses the same data-access class as ProviderHelper, so both helpers act on the same
            // provider records.
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Add(data);
        }
        public static void Add(ProviderSummary item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(ProviderSummary item, OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(ProviderSummary item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Update(data);
        }

        public static void Delete(ProviderSummary item, OleDbConnection conn)
        {
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            // Only provider_id is taken from the converted record.
            db.Delete(data.provider_id);
        }
        public static void Delete(ProviderSummary item, OleDbTransaction trans)
        {
            DataAccess.Providers db = new DataAccess.Providers(trans);
            DataAccess.ProvidersData data = CreateDataStruct(item);
            db.Delete(data.provider_id);
        }
        /// <summary>
        /// Removes a provider by key alone, without building a summary.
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

        public static void HandleUpdate(ProviderSummary item, OleDbTransaction trans)
        {
            // The three change states map to insert, update and delete; anything else falls to
            // default and writes nothing.
            switch (item.GetState())
            {
                case State.Added:
                    ProviderSummaryHelper.Add(item, trans);
                    break;
                case State.Modified:
                    ProviderSummaryHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    ProviderSummaryHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        public static ProviderSummary[] GetList(OleDbConnection conn)
        {
            // Reads the same list as ProviderHelper.GetList but returns the nine-field summaries.
            DataAccess.Providers db = new DataAccess.Providers(conn);
            DataAccess.ProvidersData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
