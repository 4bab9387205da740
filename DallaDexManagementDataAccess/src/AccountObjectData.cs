using System;

namespace DallaDex.Management.DataAccess
{
	// Objects used for passing around information about AD and NT objects
	[Serializable]
	public class AccountObjectData
	{
		/// <summary>
		/// Only these four public fields are carried; location holds the directory path used to
		/// fetch the object again.
		/// </summary>
		public int domainId;
		public string location;
		public string displayName;
		public string samName;
	}
}
