/*
 * Plain holder with five public fields: a language id, a code type, the code itself, and short and
 * long descriptions.
 */
using System.Data.OleDb;
using System.Security;
using DallaDex.Management.BusinessObjects;

namespace DallaDex.Management.DataAccess
{
	public class CodesData
	{
		public short lang_id;																	  
		public string code_type;																	  
		public string code;																	  
		public string short_desc;																	  
		public string description;																	  
		
		public CodesData()
		{
		}
	}
}
