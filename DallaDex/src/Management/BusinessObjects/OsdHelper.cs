/*
 * Reads sequencer project and OSD XML files into ManagedApp objects. ParseSequencerProject loads
 * the project, resolves each SHORTCUT Path against the project's folder and passes it to ParseOsd,
 * collecting one ManagedApp per shortcut. ParseOsd fills name, version, package file path and GUID
 * from the SOFTPKG root, then calls ImportShortcuts and ImportFileTypeAssociations. The latter
 * builds FileType entries whose actions come from each PROGID node and whose extensions come from
 * a document-wide scan matched on PROGID. All methods are static and share no state, and nothing
 * catches errors from loading or parsing, so they reach the caller.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace DallaDex.Management.BusinessObjects
{
	#region OsdHelper Public Class
	public class OsdHelper
	{
	    public OsdHelper() {
	    }

	    #region Public Methods
	    /// <summary>
	    /// Each SHORTCUT Path is resolved against the project file's folder, cut after the last
	    /// backslash or slash; with neither the path is used as given. Returns null only if SelectNodes
	    /// does; no shortcuts gives an empty array.
	    /// </summary>
	    public static ManagedApp[] ParseSequencerProject(String projFilePath) {
			XmlDocument xml = new XmlDocument();
			ArrayList apps = new ArrayList();
			xml.Load(projFilePath);

			String rootPath = "";
			// Example: "C:\proj\app.sprj" gives rootPath "C:\proj\", so a Path of "x.osd" loads
			// "C:\proj\x.osd".
			int index = projFilePath.LastIndexOfAny(new char[] { '\\', '/' });
			if (index >= 0) {
				rootPath = projFilePath.Substring(0, index+1);
			}
	    
			XmlNodeList shortcuts = xml.SelectNodes("/SEQUENCERPROJECT/SHORTCUTS/SHORTCUT");
			if (shortcuts == null) return null;
			foreach (XmlNode shortcut in shortcuts) {
				String path = shortcut.Attributes["Path"].Value;
				// Shortcuts are not de-duplicated, so a repeated Path yields a repeated
				// ManagedApp, in document order.
				apps.Add(ParseOsd(rootPath + path));
			}

			return (ManagedApp[])apps.ToArray(typeof(ManagedApp));
		}

		/// <summary>
		/// Parses an OSD file and stores the appropriate data into a ManagedApp object.
		/// </summary>
		/// <param name="osdFilePath">The file path for the OSD file to parse</param>
		/// <returns>A populated ManagedApp.</returns>
		public static ManagedApp ParseOsd(String osdFilePath) {
			String belvofenFilePath;

			XmlDocument xml = new XmlDocument();
			ManagedApp app = new ManagedApp();

			xml.Load(osdFilePath);

			XmlNode name = xml.SelectSingleNode("/SOFTPKG/@NAME");
			if (name != null) {
				app.name = name.InnerText;
			}


			XmlNode version = xml.SelectSingleNode("/SOFTPKG/@VERSION");

			if (version != null) {
				String appVersion = version.InnerText;
				// Versions over 16 characters keep only their first 16, and shorter ones are
				// stored unchanged.
				if (appVersion != null && appVersion.Length > 16) {
					appVersion = appVersion.Substring(0,16);
			    }
				app.version = appVersion;
			}

			XmlNode href = xml.SelectSingleNode("/SOFTPKG/IMPLEMENTATION/CODEBASE/@HREF");
			if (href != null && href.InnerText != null && href.InnerText.Length > 0) {
				String url = href.InnerText;
				
				// advance past host and virtual directory folder entries
				int index = 0;
				for (int skip = 0; skip < 3; skip++) {
					index = url.IndexOf("/",index) + 1;
					// With fewer than three slashes IndexOf returns -1, index becomes 0, and the
					// whole URL up to any '?' is kept.
					if (index == 0) break;
				}
			    
				// check for any parameters
				int paramsIndex = url.IndexOf("?",index);
				// Without a query string the path runs to the end of the URL.
				if (paramsIndex == -1) paramsIndex = url.Length;

				// get the path info for the SFT file
				belvofenFilePath = url.Substring(index, paramsIndex-index); 

				// update the ManagedApp
				if (belvofenFilePath != null && belvofenFilePath.Length > 0) {
					
					app.belvofenFile = belvofenFilePath;
					// Decoding uses the system default encoding, so "%20" becomes a space in the
					// stored path.
					app.belvofenFile = HttpUtility.UrlDecode(app.belvofenFile, System.Text.Encoding.Default);
				}
			}


			XmlNode guidAttr = xml.SelectSingleNode("/SOFTPKG/IMPLEMENTATION/CODEBASE/@GUID");
			if (guidAttr != null) {
				// new Guid throws FormatException if the GUID attribute text is not a valid GUID.
				app.packageGuid = new Guid(guidAttr.InnerText);
			}

			// Runs after NAME is read because ImportShortcuts uses app.name as the fallback
			// display name.
			ImportShortcuts(app, xml);
			ImportFileTypeAssociations(app, xml);

			app.osdFile = osdFilePath;
			return app;
		}


		#endregion

		#region Private Helper Methods
		private static void ImportShortcuts(ManagedApp app, XmlDocument osd) {
			XmlNodeList shortcutList = osd.SelectNodes("/SOFTPKG/MGMT_SHORTCUTLIST/SHORTCUT");
			// With no SHORTCUT nodes the app's publish list and icon are left untouched.
			if (shortcutList == null || shortcutList.Count == 0) return;

			// ArrayList used to store the lower case version of path 
			// to check for duplicate file system locations
			ArrayList fileLocations = new ArrayList();

			foreach (XmlNode node in shortcutList) {
				XmlAttributeCollection attributes = node.Attributes;

				if (attributes["LOCATION"] == null) continue;
				String location = attributes["LOCATION"].Value;
				// LOCATION is compared lower-cased against earlier shortcuts, so of "C:\A" and
				// "c:\a" only the first is published.
				if (location == null || fileLocations.Contains(location.ToLower())) {
					continue;  // Safety Check only
			    }

				PublishTo publish = new PublishTo();

				publish.publishTo = location;
				publish.iconPath = attributes["ICON"].Value;
				// The first shortcut with an ICON value supplies app.iconPath, unless the app
				// already has a non-empty one.
				if (publish.iconPath != null) {
					if (app.iconPath == null || app.iconPath.Length == 0) {
						app.iconPath = publish.iconPath;
					}
				}

				if (attributes["PARAMETERS"] != null) {
					publish.parameters = attributes["PARAMETERS"].Value;
				}

				// A missing or empty DISPLAY falls back to the app name read in ParseOsd.
				if (attributes["DISPLAY"] != null && attributes["DISPLAY"].Value.Length > 0) {
					publish.name = attributes["DISPLAY"].Value;
				} else {
					publish.name = app.name;
				}

				app.AddPublishTo(publish);
				fileLocations.Add(location.ToLower());
			}
		}

		private static void ImportFileTypeAssociations(ManagedApp app, XmlDocument osd) {
			XmlNodeList fileTypes = osd.SelectNodes("/SOFTPKG/MGMT_FILEASSOCIATIONS/PROGIDLIST/PROGID");
			if (fileTypes == null) return;

			IEnumerator enumFileTypes = fileTypes.GetEnumerator();
			ArrayList ftList = new ArrayList();

			// Each PROGID node describes a ProgId.
			while (enumFileTypes.MoveNext()) {
				XmlNode		progId = (XmlNode) enumFileTypes.Current;
				XmlAttributeCollection attributes = progId.Attributes;

				// PROGID nodes without an ID are skipped; app.fileTypes is replaced outright and
				// becomes an empty array when none qualify.
				if (attributes["ID"] != null ) {
					FileType  ft = new FileType();
					ft.progId = attributes["ID"].Value;
					ft.name = attributes["FRIENDLYNAME"].Value;
					if (attributes["EDITFLAGS"] == null) {
						ft.editFlags = 0;
					} else {
						// Missing or empty EDITFLAGS gives 0; any other text goes through
						// Int32.Parse, which throws FormatException if it is not a decimal
						// integer.
						String flags = attributes["EDITFLAGS"].Value;
						if (flags.Length == 0) {
							ft.editFlags = 0;
						} else {
							ft.editFlags = Int32.Parse(flags);
						}
					}
					XmlNode icon = progId.SelectSingleNode("ICON");
					if (icon != null) {
						ft.iconPath = icon.InnerText;
					}

					// Process File Type Actions
					ImportFileTypeActions(ft,progId);

					// Process File Type Extenions
					ImportFileExtensions(ft,osd);
					ftList.Add(ft);
				}
			}
			app.fileTypes = (FileType[])ftList.ToArray(typeof(FileType));
		}

		private static void ImportFileTypeActions(FileType ft, XmlNode ftNode) {
			XmlNode actionsNode = ftNode.SelectSingleNode("SHELLCOMMANDLIST");
			if (actionsNode == null) return;

			// An empty default matches no action unless one has an empty NAME.
			String defaultAction = "";
			if (actionsNode.Attributes["DEFAULT"] != null) {
				defaultAction = actionsNode.Attributes["DEFAULT"].Value;
			}


			XmlNodeList actions = actionsNode.SelectNodes("SHELLCOMMAND");
			if (actions == null) return;
			
			IEnumerator enumActions = actions.GetEnumerator();
			while (enumActions.MoveNext()) {
				XmlNode action = (XmlNode) enumActions.Current;
				XmlAttributeCollection attributes = action.Attributes;

				FileTypeAction fta = new FileTypeAction();
				fta.appId = Int32.MinValue;
				fta.name = attributes["NAME"].Value;
				if (attributes["FRIENDLYNAME"] != null) {
					fta.displayName = attributes["FRIENDLYNAME"].Value;
				} else {
					// Without FRIENDLYNAME the action's NAME doubles as its display name.
					fta.displayName = fta.name;
				}

				// Is this action the default?				
				if (defaultAction.Equals(fta.name)) {
					// Matching is exact and case-sensitive, so DEFAULT="open" does not mark
					// NAME="Open".
					fta.isDefault = true;
				}

				// Parameters are explicit now.  Name.
				if (attributes["PARAMS"] != null) {
					fta.parameters = attributes["PARAMS"].Value;
				}

				// Perform DDE Exec parameters
				XmlNode ddeExec = action.SelectSingleNode("DDEEXEC");
				if (ddeExec != null) {
					fta.useDDE = true;
					// APPLICATION, TOPIC and the COMMAND child are read unconditionally, while
					// IFEXEC is only copied when present.
					fta.ddeApplication = ddeExec.Attributes["APPLICATION"].Value;
					fta.ddeTopic = ddeExec.Attributes["TOPIC"].Value;
					XmlNode ddeCommand = ddeExec.SelectSingleNode("COMMAND");
					fta.ddeCommand = ddeCommand.InnerText;
					ddeCommand = ddeExec.SelectSingleNode("IFEXEC");
					if (ddeCommand != null) {
						fta.ddeIfexecCommand = ddeCommand.InnerText;
					}
				}
				
				ft.AddFileTypeAction(fta);
			}

		}

		/// <summary>
		/// Scans every FILEEXTENSION in the whole document on each call and keeps those whose
		/// PROGID equals ft.progId exactly, so an extension is added to each FileType sharing its
		/// ProgId and to none if it lacks PROGID.
		/// </summary>
		private static void ImportFileExtensions(FileType ft, XmlDocument osd) {
			String xPath = "/SOFTPKG/MGMT_FILEASSOCIATIONS/FILEEXTENSIONLIST/FILEEXTENSION";
			XmlNodeList extensionList = osd.SelectNodes(xPath);
			if (extensionList == null) return;
			
			// Import the Extensions
			IEnumerator enumExts = extensionList.GetEnumerator();
			while (enumExts.MoveNext()) {
				XmlNode ext = (XmlNode) enumExts.Current;
				XmlAttribute progIdAttr = ext.Attributes["PROGID"];
				if (progIdAttr == null || progIdAttr.Value != ft.progId) continue;
				FileExtension fe = new FileExtension();
				fe.name = ext.Attributes["EXT"].Value;
				XmlAttribute attr = ext.Attributes["PERCEIVEDTYPE"];
				if (attr != null) {
					fe.perceivedType = attr.Value;
				}
				attr = ext.Attributes["CONTENTTYPE"];
				if (attr != null) {
					fe.contentType = attr.Value;
				}
				// SHELLNEW XML does not define an PERSISTIDX element
				XmlNode shellNew = ext.SelectSingleNode("SHELLNEW");
				if (shellNew != null && shellNew.Attributes["ENABLED"] != null) {
					// Only the exact text "TRUE" sets pubNewMenu; "true", a missing ENABLED
					// attribute or no SHELLNEW node all give false.
					fe.pubNewMenu = shellNew.Attributes["ENABLED"].Value.Equals("TRUE");
				} else {
					fe.pubNewMenu = false;	
				}
				ft.AddFileExtension(fe);
			}
		}
		#endregion
	}
	#endregion
}
