/*
 * Builds AuthorizationModule objects from shared module records alone and leaves all field mapping
 * to ProviderModuleHelper. There is no type-specific record and no write path here. Array
 * conversion marks each object unmodified, and an empty input yields an empty array.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class AuthorizationModuleHelper {
		public static AuthorizationModule CreateBusinessObject(ModulesData parentData) {
			AuthorizationModule item = new AuthorizationModule();
			CreateBusinessObject(item, parentData);
			return item;
		}

		public static void CreateBusinessObject(AuthorizationModule item, ModulesData parentData) {
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
		}

		public static AuthorizationModule[] CreateBusinessObjectArray(ModulesData[] parentData) {
			AuthorizationModule[] ret = new AuthorizationModule[parentData.Length];
			for( int i = 0 ; i < parentData.Length; i++ ) {
				ret[i] = CreateBusinessObject(parentData[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}
	}
}
