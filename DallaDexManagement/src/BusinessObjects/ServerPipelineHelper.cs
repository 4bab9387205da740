/*
 * Maps ServerPipeline objects to and from PipelinesData records, and passes add, update, delete
 * and list calls, keyed by pipeline_id, to the Pipelines data-access object. Unlike the module
 * helpers, each object comes from a single record holding its pipeline type, provider id and
 * server id, with no parent record. GetList reads the records returned by Pipelines.GetList
 * through the given connection and marks each result unmodified. A later HandleUpdate call then
 * writes nothing for that object until the caller changes it.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class ServerPipelineHelper {
		public static ServerPipeline CreateBusinessObject(PipelinesData data) {
			ServerPipeline item = new ServerPipeline();
			CreateBusinessObject(item, data);
			return item;
		}

		public static void CreateBusinessObject(ServerPipeline item, PipelinesData data) {
			item.pipelineId = data.pipeline_id;
			item.pipelineType = data.pipeline_type;
			item.providerId = data.provider_id;
			item.serverId = data.server_id;
		}

		public static ServerPipeline[] CreateBusinessObjectArray(PipelinesData[] data) {
			ServerPipeline[] ret = new ServerPipeline[data.Length];
			for( int i = 0 ; i < data.Length; i++ ) {
				ret[i] = CreateBusinessObject(data[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}

		public static PipelinesData CreateDataStruct(ServerPipeline item) {
			PipelinesData data = new PipelinesData();
			data.pipeline_id = item.pipelineId;
			data.pipeline_type = item.pipelineType;
			data.provider_id = item.providerId;
			data.server_id = item.serverId;
			return data;
		}

		public static void Add(ServerPipeline item, OleDbConnection conn) {
			Pipelines obj = new Pipelines(conn);
			PipelinesData data = CreateDataStruct(item);
			// The connection and transaction overloads differ only in what the Pipelines object is
			// built with.
			obj.Add(data);
		}

		public static void Add(ServerPipeline item, OleDbTransaction trans) {
			Pipelines obj = new Pipelines(trans);
			PipelinesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Update(ServerPipeline item, OleDbConnection conn) {
			Pipelines obj = new Pipelines(conn);
			PipelinesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Update(ServerPipeline item, OleDbTransaction trans) {
			Pipelines obj = new Pipelines(trans);
			PipelinesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Delete(ServerPipeline item, OleDbConnection conn) {
			Pipelines obj = new Pipelines(conn);
			PipelinesData data = CreateDataStruct(item);
			// Only pipeline_id is taken from the converted record; the other fields do not affect
			// the delete.
			obj.Delete(data.pipeline_id);
		}

		public static void Delete(ServerPipeline item, OleDbTransaction trans) {
			Pipelines obj = new Pipelines(trans);
			PipelinesData data = CreateDataStruct(item);
			obj.Delete(data.pipeline_id);
		}

		public static void Delete(int pipeline_id, OleDbConnection conn) {
			Pipelines obj = new Pipelines(conn);
			obj.Delete(pipeline_id);
		}

		public static void Delete(int pipeline_id, OleDbTransaction trans) {
			Pipelines obj = new Pipelines(trans);
			obj.Delete(pipeline_id);
		}

		public static void HandleUpdate(ServerPipeline item, OleDbTransaction trans) {
			// Each item needs its own call. States other than Added, Modified and Deleted issue no
			// command.
			switch(item.GetState()) {
				case State.Added:
					Add(item, trans);
					break;
				case State.Modified:
					Update(item, trans);
					break;
				case State.Deleted:
					Delete(item, trans);
					break;
			}
		}

		/// <summary>
		/// This read has only a connection overload; there is no transaction variant.
		/// </summary>
		public static ServerPipeline[] GetList(OleDbConnection conn) {
			Pipelines obj = new Pipelines(conn);
			PipelinesData[] data = obj.GetList();
			return CreateBusinessObjectArray(data);
		}
	}
}
