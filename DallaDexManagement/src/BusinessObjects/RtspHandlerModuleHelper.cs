/*
 * Creates RtspHandlerModule objects from shared module records, with ProviderModuleHelper doing
 * all of the mapping. This helper has no type-specific record and no write operations. The array
 * form marks each object unmodified, and an empty input yields an empty array.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class RtspHandlerModuleHelper {
		public static RtspHandlerModule CreateBusinessObject(ModulesData parentData) {
			RtspHandlerModule item = new RtspHandlerModule();
			CreateBusinessObject(item, parentData);
			return item;
		}

		public static void CreateBusinessObject(RtspHandlerModule item, ModulesData parentData) {
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
		}

		public static RtspHandlerModule[] CreateBusinessObjectArray(ModulesData[] parentData) {
			RtspHandlerModule[] ret = new RtspHandlerModule[parentData.Length];
			for( int i = 0 ; i < parentData.Length; i++ ) {
				ret[i] = CreateBusinessObject(parentData[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}
	}
}
