/*
 * Creates CustomProviderModule objects only from shared module records, with ProviderModuleHelper
 * doing every field copy. Nothing is written back from here. The array form marks each result
 * unmodified, and an empty input gives an empty array.
 */
using DallaDex.Management.DataAccess;
using System.Data.OleDb;

namespace DallaDex.Management.BusinessObjects {
	internal class CustomProviderModuleHelper {
		public static CustomProviderModule CreateBusinessObject(ModulesData parentData) {
			CustomProviderModule item = new CustomProviderModule();
			CreateBusinessObject(item, parentData);
			return item;
		}

		public static void CreateBusinessObject(CustomProviderModule item, ModulesData parentData) {
			ProviderModuleHelper.CreateBusinessObject(item, parentData);
		}

		public static CustomProviderModule[] CreateBusinessObjectArray(ModulesData[] parentData) {
			CustomProviderModule[] ret = new CustomProviderModule[parentData.Length];
			for( int i = 0 ; i < parentData.Length; i++ ) {
				ret[i] = CreateBusinessObject(parentData[i]);
				ret[i].SetUnmodifiedState();
			}
			return ret;
		}
	}
}
