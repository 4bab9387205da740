/*
 * Converts between AuthenticationModule objects and AuthenticationModulesData records, and sends
 * add, update and delete calls, keyed by module_id, to the AuthenticationModules data-access
 * object. Reading needs two records per object: the shared module record, mapped by
 * ProviderModuleHelper, and the authentication-specific one. Writing covers only the
 * authentication-specific fields. CreateDataStruct carries none of the parent values, so no method
 * here writes the shared module record. HandleUpdate picks the operation from the object's state
 * and works only inside the given transaction.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class AuthenticationModuleHelper {
		public static AuthenticationModule CreateBusinessObject(AuthenticationModulesData data, ModulesData parentData) {
			AuthenticationModule item = new AuthenticationModule();
			CreateBusinessObject(item, data, parentData);
			return item;
		}

		public static void CreateBusinessObject(AuthenticationModule item, AuthenticationModulesData data, ModulesData parentData) {
			// The parent mapping runs first, so if it sets any member that is also assigned below,
			// the values from data win.
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
			item.moduleId = data.module_id;
			item.authTimeout = data.auth_timeout;
			item.anonymUsername = data.anonym_username;
			item.anonymPassword = data.anonym_password;
			item.domainId = data.domain_id;
		}

		public static AuthenticationModule[] CreateBusinessObjectArray(AuthenticationModulesData[] data, ModulesData[] parentData) {
			AuthenticationModule[] ret = new AuthenticationModule[data.Length];
			for( int i = 0 ; i < data.Length; i++ ) {
				// data and parentData are paired by position. parentData[i] must describe the same
				// module as data[i], and parentData must hold at least data.Length entries, or the
				// index throws.
				ret[i] = CreateBusinessObject(data[i], parentData[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}

		public static AuthenticationModulesData CreateDataStruct(AuthenticationModule item) {
			AuthenticationModulesData data = new AuthenticationModulesData();
			data.module_id = item.moduleId;
			data.auth_timeout = item.authTimeout;
			data.anonym_username = item.anonymUsername;
			data.anonym_password = item.anonymPassword;
			data.domain_id = item.domainId;
			return data;
		}

		public static void Add(AuthenticationModule item, OleDbConnection conn) {
			AuthenticationModules obj = new AuthenticationModules(conn);
			AuthenticationModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Add(AuthenticationModule item, OleDbTransaction trans) {
			AuthenticationModules obj = new AuthenticationModules(trans);
			AuthenticationModulesData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Update(AuthenticationModule item, OleDbConnection conn) {
			AuthenticationModules obj = new AuthenticationModules(conn);
			AuthenticationModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Update(AuthenticationModule item, OleDbTransaction trans) {
			AuthenticationModules obj = new AuthenticationModules(trans);
			AuthenticationModulesData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Delete(AuthenticationModule item, OleDbConnection conn) {
			AuthenticationModules obj = new AuthenticationModules(conn);
			AuthenticationModulesData data = CreateDataStruct(item);
			// Only module_id reaches the data-access Delete; the rest of the converted record is
			// unused.
			obj.Delete(data.module_id);
		}

		public static void Delete(AuthenticationModule item, OleDbTransaction trans) {
			AuthenticationModules obj = new AuthenticationModules(trans);
			AuthenticationModulesData data = CreateDataStruct(item);
			obj.Delete(data.module_id);
		}

		public static void Delete(int module_id, OleDbConnection conn) {
			AuthenticationModules obj = new AuthenticationModules(conn);
			obj.Delete(module_id);
		}

		public static void Delete(int module_id, OleDbTransaction trans) {
			AuthenticationModules obj = new AuthenticationModules(trans);
			obj.Delete(module_id);
		}

		public static void HandleUpdate(AuthenticationModule item, OleDbTransaction trans) {
			// Any state other than these three matches no case, so the call writes nothing.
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
