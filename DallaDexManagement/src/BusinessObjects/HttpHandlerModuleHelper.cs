/*
 * Builds HttpHandlerModule objects from shared module records, with all mapping done by
 * ProviderModuleHelper. There is no type-specific record and no add, update or delete path. Array
 * conversion marks every result unmodified, and empty input returns an empty array.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class HttpHandlerModuleHelper {
		public static HttpHandlerModule CreateBusinessObject(ModulesData parentData) {
			HttpHandlerModule item = new HttpHandlerModule();
			CreateBusinessObject(item, parentData);
			return item;
		}

		public static void CreateBusinessObject(HttpHandlerModule item, ModulesData parentData) {
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
		}

		public static HttpHandlerModule[] CreateBusinessObjectArray(ModulesData[] parentData) {
			HttpHandlerModule[] ret = new HttpHandlerModule[parentData.Length];
			for( int i = 0 ; i < parentData.Length; i++ ) {
				ret[i] = CreateBusinessObject(parentData[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}
	}
}
