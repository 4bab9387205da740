/*
 * Runs the console as an MMC snap-in. OnInitialize records the first instance in TheSnapIn, loads
 * the embedded icons into the small and large image lists and m_Images, and creates the NodeRoot.
 * The initialization wizard adds a first connection node, and the custom data hooks save and
 * restore NodeRoot's connections table with BinaryFormatter. GetIconIndex answers nodes' icon
 * lookups from a cache keyed by path, and the static image getter returns scaled copies of the
 * loaded images.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO.IsolatedStorage;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.ConnectTo;

namespace ManagementConsole
{
	/// <summary>
	/// ManagementSnapin
	/// </summary>
	[
		SnapInSettings("{CCB2C661-BCFC-4baf-BDFC-52EC722121F2}",
		DisplayName = "DallaDex Management Console", 
		Description = "DallaDex Management Console Snapin",
		Vendor = "Belvofen, Inc.")
	]

	[SnapInHelpTopicAttribute(@"..\sftserver.chm", 
	 ApplicationBaseRelative  = true)]

	[SnapInLinkedHelpTopicAttribute(@"..\sftserver.chm",
	 ApplicationBaseRelative  = true)]

	[SnapInAbout(@"Resource-en.dll",
	ApplicationBaseRelative = true,
	DisplayNameId = 101, DescriptionId = 102, VendorId = 103, VersionId = 104,
	IconId = 112,
	FolderBitmapsColorMask = 0xFF00,
	LargeFolderBitmapId = 114, 
	SmallFolderBitmapId = 113, 
	SmallFolderSelectedBitmapId = 113)]
    public class ManagementSnapIn : Microsoft.ManagementConsole.SnapIn
	{
		/// <summary>
		/// Set by the first instance whose OnInitialize runs; static helpers such as
		/// GetDallaDexImage and PostError go through it.
		/// </summary>
		public static ManagementSnapIn TheSnapIn;
        /// <summary>
        /// Original-size images, one per createBitmapAllSizes call, so index n here is the same
        /// picture as index n in SmallImages and LargeImages.
        /// </summary>
        public ArrayList m_Images = new ArrayList();
        /// <summary>
        /// Maps a lower-cased icon path to its image index; reads below hold a lock on this table.
        /// </summary>
        public Hashtable m_iconPathMap = new Hashtable();

		public ManagementSnapIn()
        {
        }

		/// <summary>
		/// gets the image's index in the image list
		/// </summary>
		/// <param name="path">a url string for the image</param>
		/// <returns>the positive int index in the imagecontainer imagelist. -1 if not loaded or -2 if previously failed to read image and don't try again</returns>
		public int GetIconIndex(string path, ManagementSession session) 
		{
			// Null or one-character paths skip the cache and get the default application image at
			// once.
			if (path == null || path.Length < 2)
			{
				return (int)DallaDexImageIndex.Application;
			}

			int returnValue;
			lock (m_iconPathMap)
			{
				// Keys are lower-cased, so paths that differ only in case share one entry.
				string key = path.ToLower();
				if (m_iconPathMap.ContainsKey(key)) 
				{
					returnValue = (int)m_iconPathMap[key];
				}
				else if (session.IconFailedToLoad(key))
				{
					returnValue = -2;  //can't load, don't try again.
				}
				else
				{
					returnValue = -1;  //don't have it yet.
				}
			}

			return returnValue;
		}

        protected override bool OnShowInitializationWizard()
        {
            //Show ConnectTo dialog
            ManagementSession session = new ManagementSession();
            ConnectionInfo connInfo = new ConnectionInfo();
            NodeConnection node = new NodeConnection(session, connInfo);
            ManagementConsole.ConnectTo.fmSystemProperty fm = new fmSystemProperty(session, connInfo);
            // The connect attempt runs as the dialog's validation step, before ShowDialog returns.
            fm.OnValidate += new System.ComponentModel.CancelEventHandler(node.Connect); 

            if (Console.ShowDialog(fm) == DialogResult.OK)
            {
                // An unauthorized session adds no node, but the console is still marked modified
                // and true is returned.
                if (session.authorized)
                {
                    //connect
                    node.DisplayName = connInfo.server;
                    RootNode.Children.Add(node);
                }
				this.IsModified = true;
				fm.Dispose();
				return true;
            }
            // The form is disposed on both paths.
            fm.Dispose();
            return false;  //user press Cancel button.
        }
	 
		/// <summary>
		/// Replaces NodeRoot.connections with the table stored in the console file; any failure,
		/// such as null data or a type the binder rejects, shows the message and keeps the current
		/// table.
		/// </summary>
		protected override void OnLoadCustomData(AsyncStatus status, byte[] persistenceData)
		{
			//deserialize connections cache from console tree mscData
			Hashtable connections = new Hashtable();
			try {
				//runtime dynamic loading and binding plus serialization/deserialization of binary data buffer
				MemoryStream ms = new MemoryStream();
				BinaryFormatter formatter = new BinaryFormatter();
				ms.Write(persistenceData, 0, persistenceData.Length);
				// Write leaves the position at the end; without rewinding, Deserialize would find
				// no data to read.
				ms.Seek(0, SeekOrigin.Begin);
				// The binder has to be set before Deserialize so that every stored type is checked
				// against its allow list.
				formatter.Binder = new MCDeserializationBinder();
				connections = (Hashtable)formatter.Deserialize(ms);
				ms.Close();
				((NodeRoot)RootNode).connections = connections;
			}
			catch(System.Exception e) {
				MessageManager.DisplayError(e.Message);
				return;
			}
		}

		/// <summary>
		/// Saves NodeRoot.connections with no binder; everything the table holds must be a type
		/// MCDeserializationBinder accepts, or loading this file later fails. The cast needs
		/// RootNode to be the NodeRoot that OnInitialize creates.
		/// </summary>
		protected override byte[] OnSaveCustomData(SyncStatus status)
		{		
			MemoryStream ms = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();

			Hashtable connections = ((NodeRoot)RootNode).connections;
			formatter.Serialize(ms, connections);
			
			return ms.ToArray();
		}

        /// <summary>
        /// Each call appends to all three image lists together, keeping their indexes in step: the
        /// n-th call gets index n-1. A resource name missing from the assembly makes the Bitmap
        /// constructor throw and stops OnInitialize.
        /// </summary>
        private void createBitmapAllSizes(Assembly mcAssembly, string resourceName)
        {
            Bitmap original;
            Bitmap smallImage;
            Bitmap largeImage;

            original = new Bitmap(mcAssembly.GetManifestResourceStream(resourceName));

            smallImage = new Bitmap(original, 16, 16);
            SmallImages.Add(smallImage);

            largeImage = new Bitmap(original, 32, 32);
            LargeImages.Add(largeImage);

			m_Images.Add(original);
        }

        /// <summary>
        /// Image order here fixes each icon's index. Application.ico must stay second, since index 1
        /// is used as its fallback elsewhere; reordering or inserting shifts every later index.
        /// </summary>
        protected override void OnInitialize()
        {
			// Only the first instance in the process takes this role; later instances leave it
			// pointing at the first.
			if (TheSnapIn == null)
			{
				TheSnapIn = this;
			}

			//add images
            Assembly mcAssembly = typeof(ManagementSnapIn).Assembly;

            // Account Authority
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.AccountAuthority.ico");

            // Application
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Application.ico");
            // Application.ico just above is index 1; these two are 2 and 3, and GenericServer
            // below is 4.
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ApplicationDisabled.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ApplicationContainer.ico");

            // Generic Server
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.GenericServer.ico");

            // License
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseConcurrent.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseConcurrentDisabled.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseContainer.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseGroup.ico");
            
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseNamed.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseNamedDisabled.ico");
            
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseSite.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseSiteDisabled.ico");

            // License Unlimited
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseUnlimited.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.LicenseUnlimitedDisabled.ico");
            
            // Provider Policy
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ProviderPolicy.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ProviderPolicyDisabled.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ProviderPolicyContainer.ico");

            // Root
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Root.ico");

            // Server
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ServerContainer.ico");

            // Server Group
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ServerGroup.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ServerGroupDisabled.ico");
			
            // Counting from index 0, these four get indexes 22 to 25.
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.DallaDexServer.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.DallaDexSystem.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.TerminalServer.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.WebServer.ico");
            
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Report.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ReportContainer.ico");

			createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.ad_usergroup.ico");

            // application group 
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Application Group.ico");

            // package
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Default File Type.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.FTA Container.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Package.ico");
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Packages Container.ico");
            // Version is the 35th image, index 34; new images belong after it so that no earlier
            // index moves.
            createBitmapAllSizes(mcAssembly, "ManagementConsole.icons.Version.ico");

            // RootNode is set only once all images are loaded; the custom data hooks cast it to
            // NodeRoot.
            RootNode = new NodeRoot();
        }


		/// <summary>
		/// Needs TheSnapIn, so it works only after some instance has run OnInitialize. The enum
		/// value indexes m_Images directly, and each call returns a new scaled Bitmap for the
		/// caller: size 16 with index 1 gives a 16 by 16 copy of Application.ico.
		/// </summary>
		public static Bitmap GetDallaDexImage(int size, DallaDexImageIndex imageType)
		{
			int index = (int)imageType;
			Bitmap original;
			
			original = (Bitmap)(TheSnapIn.m_Images[index]);
			return new Bitmap(original, new System.Drawing.Size(size, size));
		}

	}
}
