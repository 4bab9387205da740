/*
 * Maps MeteringModule objects to and from MeterModulesData records, and passes add, update and
 * delete requests, keyed by module_id, to the MeterModules data-access object. Each loaded object
 * is built from two records: first the shared module record through ProviderModuleHelper, then the
 * metering record's module_id, meter_method and data_source_id. Only those three metering fields
 * go back out through CreateDataStruct, so the shared module record is not written here.
 * HandleUpdate reads the object's state and issues at most one write within the caller's
 * transaction.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class MeteringModuleHelper {
		public static MeteringModule CreateBusinessObject(MeterModulesData data, ModulesData parentData) {
			MeteringModule item = new MeteringModule();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		public static void CreateBusinessObject(MeteringModule item, MeterModulesData data, ModulesData parentData) {
			// Metering fields are copied after the parent mapping and override any member it also
			// sets.
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
			item.moduleId = data.module_id;
			item.meterMethod = data.meter_method;
			item.dataSourceId = data.data_source_id;
		}

		public static MeteringModule[] CreateBusinessObjectArray(MeterModulesData[] data, ModulesData[] parentData) {
			MeteringModule[] ret = new MeteringModule[data.Length];
			for( int i = 0 ; i < data.Length; i++ ) {
				// Records are paired by index with parentData, which needs at least as many
				// entries as data.
				ret[i] = CreateBusinessObject(data[i], parentData[i]);
				// Objects start unmodified, so HandleUpdate writes only after later changes by the
				// caller.
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}

		public static MeterModulesData CreateDataStruct(MeteringModule item) {
			MeterModulesData data = new MeterModulesData();
			data.module_id = item.moduleId;
			data.meter_method = item.meterMethod;
			data.data_source_id = item.dataSourceId;
			return data;
		}

		public static void Add(MeteringModule item, OleDbConnection conn) {
			MeterModules obj = new MeterModules(conn);
			MeterModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Add(MeteringModule item, OleDbTransaction trans) {
			MeterModules obj = new MeterModules(trans);
			MeterModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Update(MeteringModule item, OleDbConnection conn) {
			MeterModules obj = new MeterModules(conn);
			MeterModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Update(MeteringModule item, OleDbTransaction trans) {
			MeterModules obj = new MeterModules(trans);
			MeterModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Delete(MeteringModule item, OleDbConnection conn) {
			MeterModules obj = new MeterModules(conn);
			MeterModulesData data = CreateDataStruct(item);
			obj.Delete(data.module_id);
		}

		public static void Delete(MeteringModule item, OleDbTransaction trans) {
			MeterModules obj = new MeterModules(trans);
			MeterModulesData data = CreateDataStruct(item);
			// The converted record contributes only module_id to the delete.
			obj.Delete(data.module_id);
		}

		public static void Delete(int module_id, OleDbConnection conn) {
			MeterModules obj = new MeterModules(conn);
			obj.Delete(module_id);
		}

		public static void Delete(int module_id, OleDbTransaction trans) {
			MeterModules obj = new MeterModules(trans);
			obj.Delete(module_id);
		}

		public static void HandleUpdate(MeteringModule item, OleDbTransaction trans) {
			// A state outside these cases leaves the database untouched.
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
	}
}
