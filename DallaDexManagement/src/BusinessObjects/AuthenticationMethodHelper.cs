/*
 * Maps between AuthenticationMethod business objects and AuthenticationMethodsData records, and
 * passes create, update, delete and list calls to the AuthenticationMethods data-access object.
 * Each operation builds a new AuthenticationMethods around the connection or transaction it is
 * given. It then converts the object with CreateDataStruct and calls the matching data-access
 * method. Objects read back through GetList are marked unmodified, so their later state reflects
 * only changes made by the caller. HandleUpdate turns that state into a single Add, Update or
 * Delete inside a transaction.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class AuthenticationMethodHelper {
		public static AuthenticationMethod CreateBusinessObject(AuthenticationMethodsData data) {
			AuthenticationMethod item = new AuthenticationMethod();
			// The overload that fills an existing instance does the field copy, so both creation
			// paths share one mapping.
			CreateBusinessObject(item, data);
			return item;
		}

		public static void CreateBusinessObject(AuthenticationMethod item, AuthenticationMethodsData data) {
			item.id = data.id;
			item.moduleId = data.module_id;
			item.authMethod = data.auth_method;
		}

		public static AuthenticationMethod[] CreateBusinessObjectArray(AuthenticationMethodsData[] data) {
			AuthenticationMethod[] ret = new AuthenticationMethod[data.Length];
			for( int i = 0 ; i < data.Length; i++ ) {
				ret[i] = CreateBusinessObject(data[i]);
				// Each loaded object is marked unmodified, so HandleUpdate skips it until the
				// caller changes it. An empty input gives an empty array, and a null input throws
				// on data.Length.
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}

		public static AuthenticationMethodsData CreateDataStruct(AuthenticationMethod item) {
			AuthenticationMethodsData data = new AuthenticationMethodsData();
			data.id = item.id;
			data.module_id = item.moduleId;
			data.auth_method = item.authMethod;
			return data;
		}

		public static void Add(AuthenticationMethod item, OleDbConnection conn) {
			AuthenticationMethods obj = new AuthenticationMethods(conn);
			AuthenticationMethodsData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Add(AuthenticationMethod item, OleDbTransaction trans) {
			AuthenticationMethods obj = new AuthenticationMethods(trans);
			AuthenticationMethodsData data = CreateDataStruct(item);
			obj.Add(data);
		}

		public static void Update(AuthenticationMethod item, OleDbConnection conn) {
			AuthenticationMethods obj = new AuthenticationMethods(conn);
			AuthenticationMethodsData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Update(AuthenticationMethod item, OleDbTransaction trans) {
			AuthenticationMethods obj = new AuthenticationMethods(trans);
			AuthenticationMethodsData data = CreateDataStruct(item);
			obj.Update(data);
		}

		public static void Delete(AuthenticationMethod item, OleDbConnection conn) {
			AuthenticationMethods obj = new AuthenticationMethods(conn);
			AuthenticationMethodsData data = CreateDataStruct(item);
			// Only the id of the converted record reaches the data-access Delete; the other copied
			// fields are unused.
			obj.Delete(data.id);
		}

		public static void Delete(AuthenticationMethod item, OleDbTransaction trans) {
			AuthenticationMethods obj = new AuthenticationMethods(trans);
			AuthenticationMethodsData data = CreateDataStruct(item);
			obj.Delete(data.id);
		}

		public static void Delete(int id, OleDbConnection conn) {
			AuthenticationMethods obj = new AuthenticationMethods(conn);
			obj.Delete(id);
		}

		public static void Delete(int id, OleDbTransaction trans) {
			AuthenticationMethods obj = new AuthenticationMethods(trans);
			obj.Delete(id);
		}

		public static void HandleUpdate(AuthenticationMethod item, OleDbTransaction trans) {
			// Any state other than these three matches no case, and nothing is written.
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

		public static AuthenticationMethod[] GetList(OleDbConnection conn) {
			AuthenticationMethods obj = new AuthenticationMethods(conn);
			AuthenticationMethodsData[] data = obj.GetList();
			return CreateBusinessObjectArray(data);
		}
	}
}
