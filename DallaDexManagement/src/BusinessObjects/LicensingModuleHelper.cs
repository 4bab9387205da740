/*
 * Converts between LicensingModule objects and LicenseModulesData records, and sends add, update
 * and delete calls, keyed by module_id, to the LicenseModules data-access object. A loaded object
 * combines a shared module record, mapped by ProviderModuleHelper, with the licensing record that
 * holds module_id and lic_method. CreateDataStruct sends back only those two fields, so writes
 * here never touch the shared module record. Each call wraps the given connection or transaction
 * in a new LicenseModules. HandleUpdate chooses Add, Update or Delete from the object's state.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class LicensingModuleHelper {
		public static LicensingModule CreateBusinessObject(LicenseModulesData data, ModulesData parentData) {
			LicensingModule item = new LicensingModule();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		public static void CreateBusinessObject(LicensingModule item, LicenseModulesData data, ModulesData parentData) {
			// The parent mapping runs first, so values from data overwrite any member it also
			// sets.
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
			item.moduleId = data.module_id;
			item.licMethod = data.lic_method;
		}

		public static LicensingModule[] CreateBusinessObjectArray(LicenseModulesData[] data, ModulesData[] parentData) {
			LicensingModule[] ret = new LicensingModule[data.Length];
			for( int i = 0 ; i < data.Length; i++ ) {
				// parentData[i] must match data[i]; a shorter parentData throws
				// IndexOutOfRangeException.
				ret[i] = CreateBusinessObject(data[i], parentData[i]);
				// Loaded objects are marked unmodified, so HandleUpdate leaves them alone until
				// they change.
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}

		public static LicenseModulesData CreateDataStruct(LicensingModule item) {
			LicenseModulesData data = new LicenseModulesData();
			data.module_id = item.moduleId;
			data.lic_method = item.licMethod;
			return data;
		}

		public static void Add(LicensingModule item, OleDbConnection conn) {
			LicenseModules obj = new LicenseModules(conn);
			LicenseModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Add(LicensingModule item, OleDbTransaction trans) {
			LicenseModules obj = new LicenseModules(trans);
			LicenseModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Update(LicensingModule item, OleDbConnection conn) {
			LicenseModules obj = new LicenseModules(conn);
			LicenseModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Update(LicensingModule item, OleDbTransaction trans) {
			LicenseModules obj = new LicenseModules(trans);
			LicenseModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Delete(LicensingModule item, OleDbConnection conn) {
			LicenseModules obj = new LicenseModules(conn);
			LicenseModulesData data = CreateDataStruct(item);
			// The delete uses only module_id from the converted record.
			obj.Delete(data.module_id);
		}

		public static void Delete(LicensingModule item, OleDbTransaction trans) {
			LicenseModules obj = new LicenseModules(trans);
			LicenseModulesData data = CreateDataStruct(item);
			obj.Delete(data.module_id);
		}

		public static void Delete(int module_id, OleDbConnection conn) {
			LicenseModules obj = new LicenseModules(conn);
			obj.Delete(module_id);
		}

		public static void Delete(int module_id, OleDbTransaction trans) {
			LicenseModules obj = new LicenseModules(trans);
			obj.Delete(module_id);
		}

		public static void HandleUpdate(LicensingModule item, OleDbTransaction trans) {
			// Other states fall through the switch without any database call.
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
