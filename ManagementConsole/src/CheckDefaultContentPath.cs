using System;
using System.IO;

namespace ManagementConsole
{
	/// <summary>
	/// Checks the server's default content location before applications are imported. Imported
	/// OSD, icon and package paths are rewritten under this location, so the user is asked
	/// whether to go on when it is not set or a folder path cannot be reached from here.
	/// </summary>
	public class CheckDefaultContentPath
	{
		public CheckDefaultContentPath()
		{
		}

		/// <summary>
		/// True to go on with the import. URL locations are taken as they are.
		/// </summary>
		public bool CheckPath(string defaultContentPath)
		{
			if (defaultContentPath == null || defaultContentPath.Trim().Length == 0)
			{
				return MessageManager.Confirm("No default content path is set in the system options, so the paths in the imported files are kept as they are.\n\nDo you want to continue?");
			}

			string path = defaultContentPath.Trim();
			if (path.ToLower().StartsWith("http:") || path.ToLower().StartsWith("https:"))
			{
				return true;
			}

			if (Directory.Exists(path))
			{
				return true;
			}

			return MessageManager.Confirm("The default content path \"" + path + "\" could not be reached.\n\nDo you want to continue?");
		}
	}
}
