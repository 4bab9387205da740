/*
 * Converts between ProviderPipeline objects and DataAccess.PipelinesData records, and forwards
 * each write or list read to a DataAccess.Pipelines object built for that call. Each record holds
 * a pipeline id, a pipeline type, and the provider and server ids it links to; only pipeline_id is
 * used to delete. Listed objects are marked unmodified as they are built. HandleUpdate turns an
 * object's state into an insert, update or delete under a transaction the caller supplies and
 * owns.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	class ProviderPipelineHelper
	{
        /// <summary>
        /// Returns a filled object without touching its state; marking it unmodified is left to
        /// CreateBusinessObjectArray.
        /// </summary>
        public static ProviderPipeline CreateBusinessObject(DataAccess.PipelinesData data)
        {
            ProviderPipeline item = new ProviderPipeline();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Copies the four record fields onto an existing object, in the same order as
        /// CreateDataStruct below.
        /// </summary>
        public static void CreateBusinessObject(ProviderPipeline item, DataAccess.PipelinesData data)
        {
            item.pipelineId     = data.pipeline_id;
            item.pipelineType   = data.pipeline_type;
            item.providerId     = data.provider_id;
            item.serverId       = data.server_id;
        }

        public static ProviderPipeline[] 
            CreateBusinessObjectArray(DataAccess.PipelinesData[] data)
        {
            ProviderPipeline[] display = new ProviderPipeline[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                // Runs after the copy, so the values just loaded do not count as a pending change
                // for HandleUpdate.
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.PipelinesData 
            CreateDataStruct(ProviderPipeline item)
        {
            // Creates a fresh record for each call; the item is only read, never changed.
            DataAccess.PipelinesData data = new DataAccess.PipelinesData();
            data.pipeline_id    = item.pipelineId;
            data.pipeline_type  = item.pipelineType;
            data.provider_id    = item.providerId;
            data.server_id      = item.serverId;
            return data;
        }

        public static void Add(ProviderPipeline item, OleDbConnection conn)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(conn);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            db.Add(data);
        }
        /// <summary>
        /// Binds the data-access object to the transaction rather than to a bare connection;
        /// HandleUpdate uses this overload.
        /// </summary>
        public static void Add(ProviderPipeline item, OleDbTransaction trans)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(trans);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(ProviderPipeline item, OleDbConnection conn)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(conn);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(ProviderPipeline item, OleDbTransaction trans)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(trans);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            db.Update(data);
        }

        public static void Delete(ProviderPipeline item, OleDbConnection conn)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(conn);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            // Rows are removed by pipeline_id alone; providerId and serverId are copied but play
            // no part.
            db.Delete(data.pipeline_id);
        }
        public static void Delete(ProviderPipeline item, OleDbTransaction trans)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(trans);
            DataAccess.PipelinesData data = CreateDataStruct(item);
            db.Delete(data.pipeline_id);
        }
        /// <summary>
        /// Deletes by id without needing a loaded object.
        /// </summary>
        public static void Delete(int pipeline_id, OleDbConnection conn)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(conn);
            db.Delete(pipeline_id);
        }
        public static void Delete(int pipeline_id, OleDbTransaction trans)
        {
            DataAccess.Pipelines db = new DataAccess.Pipelines(trans);
            db.Delete(pipeline_id);
        }

        public static void HandleUpdate(ProviderPipeline item, OleDbTransaction trans)
        {
            // Added, Modified and Deleted select the matching write; other states reach the empty
            // default branch and nothing is sent.
            switch (item.GetState())
            {
                case State.Added:
                    ProviderPipelineHelper.Add(item, trans);
                    break;
                case State.Modified:
                    ProviderPipelineHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    ProviderPipelineHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        public static ProviderPipeline[] GetList(OleDbConnection conn)
        {
            // Reads every row the data layer returns over the connection; there is no transaction
            // overload for reads.
            DataAccess.Pipelines db = new DataAccess.Pipelines(conn);
            DataAccess.PipelinesData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
