/*
 * Shows one application as a row in the console's result list. The constructor loads the
 * application's summary from the session to fill the row and pick its icon. The rename, delete,
 * duplicate, copy and move handlers change the application through the session and then report the
 * removed or added row to a group node with RaiseOnChange. Errors are caught and shown through
 * MessageManager, with exceptions of other types wrapped in MCException first.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.Applications;
using ManagementConsole.ConnectTo;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for NodeApplication.
	/// </summary>
	public class NodeApplication : ResultItemNode
	{
		public int appID { get { return m_appId; } }
		int m_appId;
        string m_iconPath;

        public NodeApplication(NodeApplicationGroup parent, int appId) : base(parent)
        {
            m_appId = appId;
			// One session call per node; the summary's fields fill the name and columns below.
			DallaDex.Management.BusinessObjects.ManagedAppSummary sum = Session.GetManagedAppSummary(appId);

			DisplayName = sum.name;
			m_iconPath = sum.iconPath;
			// Sub-items follow the name in the order of GetApplicationColumnHeaders; changing one
			// list without the other misaligns the columns.
			AddSubItemDisplayName(this, sum.version);
			AddSubItemDisplayName(this, sum.package);
			AddSubItemDisplayName(this, sum.osdFile);
			AddSubItemDisplayName(this, sum.iconPath);
			AddSubItemDisplayName(this, sum.enabled.ToString());
			AddSubItemDisplayName(this, sum.licensePool);
            AddSubItemDisplayName(this, "Application");
            AddSubItemDisplayName(this, sum.description);
			
            UpdateIcons(true);
        }

		//force NodeApplication to look in image filesystem and locate icon's index it needs in the img container
        public void UpdateIcons(bool lookInCacheOnly)
        {

			int imageIndex = ((ManagementSnapIn)SnapIn).GetIconIndex(m_iconPath, Session); 
			// Zero or more means the icon is already in the image list.
			if (imageIndex >= 0) 
			{
				this.ImageIndex = imageIndex;
			}
			else
			{
				// Both -1 and -2 fall back to this image.
				this.ImageIndex = (int)DallaDexImageIndex.Application;     //default index for applications

				if (imageIndex != -2)  //not failed before, don't have it yet
				{
					// The background load is requested for the parent node, not just this row.
					Session.LoadIconsInBackground(ParentNode);
				}
			}
        }

		/// <summary>
		/// Any failure, such as a bad path, a network error or data that is not an image, gives
		/// null; the request uses the current Windows user's credentials.
		/// </summary>
		private static Bitmap loadImageFromPath(string path)
		{
			try
			{
				System.Net.WebRequest request = System.Net.WebRequest.Create(path);
				request.Credentials = System.Net.CredentialCache.DefaultCredentials;
				Bitmap bitmap = new Bitmap(request.GetResponse().GetResponseStream());

				return bitmap;
			}
			catch(Exception)
			{
				return null;
			}
		}


		/// <summary>
		/// All four pages share one data manager, so they work on the same application data and its
		/// Changed event reaches OnPropertyChange.
		/// </summary>
		public void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
		{
			PropertyDataMgr mgr = new AppPropertyDataMgr(Session, appID);
			mgr.Changed += new ManagementConsole.ScopeItemNode.ChangedDelegate(OnPropertyChange);

			propertyPageCollection.Add(new PropertyPageWrapper(mgr, new pgPropGeneral()));
			propertyPageCollection.Add(new PropertyPageWrapper(mgr, new pgShortcuts()));
			propertyPageCollection.Add(new PropertyPageWrapper(mgr, new pgFileAssociations()));
			propertyPageCollection.Add(new PropertyPageWrapper(mgr, new pgAccessPermissions()));
		}

		public void OnRename(string newName)
		{
            // Rename stops here when IsBlankName returns true.
            if (ManagementSession.IsBlankName(newName))
                return;
 			
			try 
			{
				DallaDex.Management.BusinessObjects.ManagedApp app = Session.GetManagedApp(m_appId);
				if (app != null)
				{
					app.name = newName;
				}
				Session.ModifyManagedApp(app);
				// The name changes only after ModifyManagedApp returns, so a failed save keeps the
				// old name.
				this.DisplayName = newName;
			}
			catch (MCException e)
			{
				 MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				 MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
		}


		public void OnDelete()
		{
            if (!MessageManager.ConfirmDelete(SnapIn.Console, "confirm_del_application"))
                return;
 			
			try 
			{
				Session.DeleteManagedApp(m_appId);

				//Raise events to Parent group node to update all raised State Change events
				NodeApplicationGroup parentNode = ParentNode as NodeApplicationGroup;
				// The row is removed only after the server delete succeeds; the parent must be a
				// NodeApplicationGroup, since the as-cast result is used unchecked.
				parentNode.RaiseOnChange("Remove", this);
			}
			catch (MCException e)
			{
				 MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				 MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
		}

		public void DuplicateAppHandler()
		{
			try
			{
				DallaDex.Management.BusinessObjects.ManagedApp clone = Session.GetManagedApp (m_appId);

				//important copy all associated with this new app.
				clone = (DallaDex.Management.BusinessObjects.ManagedApp)clone.Clone();
				// The wizard edits this clone, prefixed "Copy of ", not the object GetManagedApp
				// returned.
				clone.name = "Copy of " + clone.name;
				
				Wizard fm = new fmAppWizard(Session, clone);
				DialogResult result = SnapIn.Console.ShowDialog(fm);
				fm.Dispose();
				// Cancel returns before any node is made; the finally block still resets the
				// cursor.
				if(result == DialogResult.Cancel ) return;

				// node
				NodeApplicationGroup parentNode = ParentNode as NodeApplicationGroup;
				// The new row is built from clone.appId as it stands after the wizard closes.
				NodeApplication node = new NodeApplication(parentNode, clone.appId);
                parentNode.RaiseOnChange("Add", node);
			}
			catch (MCException e)
			{
				 MessageManager.DisplayError(SnapIn.Console, e);
				 return;
			}
			catch (Exception e)
			{
				 MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
                
		public void CopyAppHandler()
		{
			try
			{
				fmCopyWizard wiz = new fmCopyWizard( new Node[]{this});
				SnapIn.Console.ShowDialog(wiz);
				wiz.Dispose();
			}
			catch (MCException e)
			{
				MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
		}
        
		public void MoveAppHandler()
		{
            try
            {
				DallaDex.Management.BusinessObjects.ManagedApp app = Session.GetManagedApp(m_appId);

                pgMove page = new pgMove();
                ApplicationGroup appGrp = new ApplicationGroup();
                appGrp.appGroupId = app.appGroupId;
                // appGrp starts at the current group, and its appGroupId after OK is the chosen
                // group; picking the same group returns early below.
                PopupDialog dlg = new PopupDialog( page, Session, appGrp);
                DialogResult result = SnapIn.Console.ShowDialog(dlg);
                dlg.Dispose();

                if (result == DialogResult.OK)
                {
                    if (appGrp.appGroupId == app.appGroupId)
                        return; // no change

                    app.appGroupId = appGrp.appGroupId;
                    Session.ModifyManagedApp(app);
                    
                    NodeApplicationGroup parentNode = ParentNode as NodeApplicationGroup;
					parentNode.RaiseOnChange("Remove", this);

					// If no node is found for the target group, the app is moved on the server and
					// its row removed here, but no row is added anywhere.
					NodeApplicationGroup grpNode = SystemNode.TheApplicationsNode.FindNode(appGrp.appGroupId);
                    if (grpNode != null)
                    {
						NodeApplication node = new NodeApplication(grpNode, this.appID);
						grpNode.RaiseOnChange("Add", node);
                    }
                }
            }
			catch (MCException e)
			{
				MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}
        }
    }
}
