/*
 * Shows one application group, or the top-level applications container when no group is given, as
 * a scope node in an MMC snap-in, and carries out the group and application actions offered on it.
 * The constructor sets the node's verbs, action-pane items and list view; OnSyncAction sends each
 * action's tag to its handler. Refresh and OnExpand rebuild the child group nodes from the
 * Session, and applications reach the list view through RaiseOnChange events rather than Children.
 * A null m_appGroup is the root: appGroupID then yields Int32.MinValue, which Refresh, OnExpand,
 * GetChildResultNodes and FindNode compare against server ids. Import parses OSD or project files,
 * builds packages, rewrites content and icon paths under the default content path, and hands
 * everything to a wizard.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using DallaDex.Management.BusinessObjects;

using System.Windows.Forms;
using Microsoft.ManagementConsole;
using System.Windows.Forms.Design;
using ManagementConsole.Applications;

namespace ManagementConsole
{
	public class NodeApplicationGroup : ScopeItemNode
	{
		/// <summary>
		/// The group this node stands for, or null on the root node; Refresh swaps in fresh server
		/// objects on child nodes, and OnRename updates its name.
		/// </summary>
		private ApplicationGroup	m_appGroup;
		
		/// <summary>
		/// Returns Int32.MinValue when no group is attached, so on the root node every comparison
		/// with a parentId or appGroupId matches only items holding that same value.
		/// </summary>
		public int appGroupID
		{
			get
			{
				if(m_appGroup != null)
				{
					return m_appGroup.appGroupId;
				}
				return Int32.MinValue;
			}
		}

		/// <summary>
		/// Builds the root container node, which has no group.
		/// </summary>
		public NodeApplicationGroup() : this(null)
		{
		}

		/// <summary>
		/// Rename, delete and properties are enabled only for a real group, since OnRename and
		/// OnDelete read m_appGroup directly; the root gets only Refresh.
		/// </summary>
		public NodeApplicationGroup(ApplicationGroup appGroup) 
		{
			m_appGroup = appGroup;

			if(appGroup != null)
			{
				this.DisplayName = appGroup.name;
			}
			else
			{
				this.DisplayName = MCResourceManager.TheManager.GetString("applications");
			}					

			// The selected and unselected icons are the same, so the icon does not change on
			// selection.
			this.ImageIndex = this.SelectedImageIndex = (int)DallaDexImageIndex.ApplicationContainer;
			this.EnabledStandardVerbs = StandardVerbs.Refresh;
			if(appGroup != null)
			{
				this.EnabledStandardVerbs |= StandardVerbs.Properties | StandardVerbs.Rename | StandardVerbs.Delete;
			}
            // The last SyncAction argument is the tag that OnSyncAction switches on, so these
            // strings must match its case labels exactly.
            string sText = "New Application Group...";
            string sDesc = "Crate a New Application Group.";
			ActionsPaneItems.Add(new SyncAction(sText, sDesc, -1, "NewAppGroup"));
            sText = MCResourceManager.TheManager.GetString("new_application");
            sDesc = MCResourceManager.TheManager.GetString("new_application_record");
			ActionsPaneItems.Add(new SyncAction(sText, sDesc, -1, "NewApplication"));
            sText = MCResourceManager.TheManager.GetString("import_osd");
            sDesc = MCResourceManager.TheManager.GetString("new_application_record_from_osd");
            ActionsPaneItems.Add(new SyncAction(sText, sDesc, -1, "Import"));
            // Move and Copy are offered only for a real group, because MoveGroupHandler reads
            // m_appGroup's id and parentId.
            if (appGroup != null)
            {
                sText = MCResourceManager.TheManager.GetString("move");
                sDesc = MCResourceManager.TheManager.GetString("move_status");
                ActionsPaneItems.Add(new SyncAction(sText, sDesc, -1, "Move"));
                sText = MCResourceManager.TheManager.GetString("copy");
                sDesc = MCResourceManager.TheManager.GetString("copy_status");
                ActionsPaneItems.Add(new SyncAction(sText, sDesc, -1, "Copy"));
            }

			// One list view of type ViewApplicationList is the default (index 0); its title is the
			// DisplayName set just above.
			MmcListViewDescription view = new MmcListViewDescription();	
			view.DisplayName = this.DisplayName;
			view.ViewType = typeof(ViewApplicationList);
			view.Options = MmcListViewOptions.None;
			ViewDescriptions.Add(view);
			ViewDescriptions.DefaultIndex = 0;
		}

		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			// A tag that matches no case does nothing.
			switch((string)action.Tag)
			{
				case "NewAppGroup":
					NewAppGroupHandler();
					break;
				case "NewApplication":
					NewAppHandler();
					break;
				case "Import":
					ImportOSDHandler();
					break;
				case "Move":
					MoveGroupHandler();
					break;
				case "Copy":
					CopyGroupHandler();
					break;
			}
		}
		
		/// <summary>
		/// A blank name is ignored. The new name is first applied to a separate ApplicationGroup
		/// built by Clone, and DisplayName and m_appGroup change only when ModifyApplicationGroup
		/// returns true; a false result or an exception leaves the node as it was, with the error
		/// shown in the console.
		/// </summary>
		protected override void OnRename(string newName, SyncStatus status)
		{
			if(ManagementSession.IsBlankName(newName))
			{
				return;
			}

			try
			{
				ApplicationGroup appGrp = new ApplicationGroup();
				this.m_appGroup.Clone(appGrp);
				appGrp.name = newName;

				if(Session.ModifyApplicationGroup(appGrp) == true)
				{
					this.DisplayName = newName;
					this.m_appGroup.name = newName;
				}				
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}
		
		/// <summary>
		/// Asks for confirmation first. The node is removed from its parent only after
		/// DeleteApplicationGroup returns, so a thrown error leaves it in the tree.
		/// </summary>
		protected override void OnDelete(SyncStatus status)
		{
            string sMsg = MCResourceManager.TheManager.GetString("confirm_del_app_group");
            if (MessageManager.Confirm(this.SnapIn.Console, sMsg) != true)
			{
				return;
			}
            
			try
			{
				Session.DeleteApplicationGroup(m_appGroup.appGroupId);
                this.Parent.Children.Remove(this);	
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// Asks the Session for the applications selected by this one group id and an empty
		/// application list, then builds the pages for that result; the ArrayLists are converted to
		/// int[] for the call.
		/// </summary>
		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
            try
            {
				ArrayList	selectGrps = new ArrayList();
				ArrayList	selectApps = new ArrayList();
			
				selectGrps.Add(this.appGroupID);
			
				ManagedApp[] selectedApps = Session.GetAppSelection((int[])selectGrps.ToArray(typeof(int)), (int[])selectApps.ToArray(typeof(int)), true);
				HandleApplicationSelectionPropertyPages(selectedApps, propertyPageCollection);
            }
            catch (MCException eMC)
            {
                MessageManager.DisplayError(this.SnapIn.Console, eMC);
            }
            catch (System.Exception eSys)
            {
                MessageManager.DisplayError(this.SnapIn.Console,new MCException(eSys));
            }
		}

		/// <summary>
		/// A null or empty selection shows a message and adds no pages. Exactly one application
		/// gets four single-app pages sharing one AppPropertyDataMgr; two or more get three
		/// multi-app pages, with no file-association page. Either data manager's Changed event
		/// refreshes this node.
		/// </summary>
		public void HandleApplicationSelectionPropertyPages(ManagedApp[] selectedApps, PropertyPageCollection propertyPageCollection)
		{
			if (selectedApps == null || selectedApps.Length == 0)
			{
				MessageManager.DisplayInformation(this.SnapIn.Console, "There are no Applications found.");
				return;
			}

			if (selectedApps.Length == 1)
			{
				PropertyDataMgr propertyDataMgr = new ManagementConsole.Applications.AppPropertyDataMgr(this.Session, selectedApps[0]);
				propertyDataMgr.Changed +=new ChangedDelegate(this.OnPropertyChange);
				propertyPageCollection.Add(new PropertyPageWrapper(propertyDataMgr, new ManagementConsole.Applications.pgPropGeneral()));
		        propertyPageCollection.Add(new PropertyPageWrapper(propertyDataMgr, new ManagementConsole.Applications.pgShortcuts()));
                propertyPageCollection.Add(new PropertyPageWrapper(propertyDataMgr, new ManagementConsole.Applications.pgFileAssociations()));
				propertyPageCollection.Add(new PropertyPageWrapper(propertyDataMgr, new ManagementConsole.Applications.pgAccessPermissions()));
			}
			else
			{
				ManagementConsole.Applications.MultipleApps.ApplicationSelection appSelection = new ManagementConsole.Applications.MultipleApps.ApplicationSelection(selectedApps);
				PropertyDataMgr dataMgr = new ManagementConsole.Applications.MultipleApps.MultiAppDataMgr(this.Session, appSelection);
				dataMgr.Changed +=new ChangedDelegate(this.OnPropertyChange);
				propertyPageCollection.Add(new PropertyPageWrapper(dataMgr, new ManagementConsole.Applications.MultipleApps.pgPropGeneral()));
                propertyPageCollection.Add(new PropertyPageWrapper(dataMgr, new ManagementConsole.Applications.MultipleApps.pgShortcuts()));
                propertyPageCollection.Add(new PropertyPageWrapper(dataMgr, new ManagementConsole.Applications.MultipleApps.pgAccessPermissions()));
            }
		}


		/// <summary>
		/// Any saved change on a property page reloads this node's children and list.
		/// </summary>
		protected void OnPropertyChange(object sender, ChangedEventArgs e)
		{
			Refresh();
		}

		/// <summary>
		/// Runs Refresh on the calling thread; the status object is not used.
		/// </summary>
		protected override void OnRefresh(AsyncStatus status)
		{
			Refresh(); //refresh applications 
		}
	
		/// <summary>
		/// Reconciles child group nodes with the server. Example: children for groups 3 and 5,
		/// server returns 5 and 7: node 5 gets the new object and name, 3 is removed, a node for 7
		/// is added. It then raises a "Refresh" change with the application summaries. Every
		/// exception is wrapped in MCException and shown.
		/// </summary>
		public void Refresh()
		{
			try
			{
				ManagedAppSummary[] managedAppSummaryList = null;
				ApplicationGroup[]	childAppGroups;
				// Same root sentinel that appGroupID returns.
				int appGroupId = int.MinValue;
				if(this.m_appGroup != null)
				{
					appGroupId = this.m_appGroup.appGroupId;
				}

				Session.GetChildApplicationAndGroups(appGroupId, out childAppGroups, out managedAppSummaryList);
				
				// Removals are collected and applied after the loop, because removing from
				// Children while enumerating it would change the collection mid-enumeration.
				ScopeNodeCollection removables = new ScopeNodeCollection();
				foreach (ScopeNode node in Children)
				{
					bool bFound = false;
					if (node is NodeApplicationGroup)
					{
						NodeApplicationGroup childNode = (NodeApplicationGroup)node;
						ApplicationGroup childAppGroup = childNode.m_appGroup;
						if (childAppGroups != null)
						{
							foreach (ApplicationGroup childGrp in childAppGroups)
							{
								if (childGrp.appGroupId == childAppGroup.appGroupId)
								{
									bFound = true;
									childNode.m_appGroup = childGrp;
									childNode.DisplayName = childGrp.name;
									break;
								}
							}
						}
					}
					// A child that is not a NodeApplicationGroup also lands here, so Refresh
					// removes every non-group scope child.
					if (!bFound)
						removables.Add(node);
				}
				
				foreach(ScopeNode node in removables)
				{
					Children.Remove(node);
				}


				// A null childAppGroups is treated as an empty list here, as in the loop
				// above.
				foreach (ApplicationGroup childGrp in childAppGroups ?? new ApplicationGroup[0])
				{
					// Checks whether a node for this server group already exists; ids match
					// against appGroupID, so a child without a group would compare as
					// Int32.MinValue.
					bool bFound = false;
					foreach (ScopeNode node in Children)
					{						
						if (node is NodeApplicationGroup)
						{
							NodeApplicationGroup childNode = (NodeApplicationGroup)node;
							if (childNode.appGroupID == childGrp.appGroupId)
							{
								bFound = true;
								break;
							}
						}
					}
                    if (!bFound)
                    {
                        // The new node is built from the server object and gets its own children
                        // only when expanded or refreshed.
                        NodeApplicationGroup newnode = new NodeApplicationGroup(childGrp);
                        Children.Add(newnode);
                    }
				}

				// With no application summaries, no "Refresh" change is raised and the list keeps
				// its previous items.
				if(managedAppSummaryList != null)
				{
					this.RaiseOnChange("Refresh",managedAppSummaryList);
				}			
			}
			catch (System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}
		

		/// <summary>
		/// Fetches every group and keeps those whose parentId equals this node's id. The list is
		/// fetched before Children is cleared, so if the fetch throws, the existing children stay;
		/// otherwise any nodes added earlier are replaced.
		/// </summary>
		protected override void OnExpand(AsyncStatus status)
		{
			try
			{
				ApplicationGroup[] appGroups = Session.GetAppGroupList(false);
				this.Children.Clear();
				if (appGroups != null)
				{
					NodeApplicationGroup node;
					foreach (ApplicationGroup appGrp in appGroups)
					{
						if (appGrp.parentId == this.appGroupID)
						{
							node = new NodeApplicationGroup(appGrp);
							this.Children.Add(node);
						}
					}
				}
			}			
			catch (System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// Scans the whole managed-application table and makes a NodeApplication for each summary
		/// in this group. Returns an empty array when none match, and null when the table is null
		/// or an exception is shown.
		/// </summary>
		public override ResultItemNode[] GetChildResultNodes()
		{
			try
			{
				Hashtable apps = Session.GetManagedAppList(false);
				if (apps != null)
				{
					ArrayList items = new ArrayList();
					foreach (DictionaryEntry entry in apps)
					{
						ManagedAppSummary summary = entry.Value as ManagedAppSummary;
						if (summary.appGroupId == this.appGroupID)
						{
							NodeApplication node = new NodeApplication(this, summary.appId);
							items.Add(node);
						}
					}
					return (ResultItemNode[])items.ToArray(typeof(ResultItemNode));
				}		
			}
			catch (System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
			return null;	
		}
	
		/// <summary>
		/// A new group under a real group gets that group's id as parentId; under the root,
		/// parentId keeps the ApplicationGroup default. The node is added only on OK and is built
		/// from the same object the wizard was given.
		/// </summary>
		protected void NewAppGroupHandler()
		{
            try
            {
				ApplicationGroup appGroup = new ApplicationGroup();
				if(this.m_appGroup != null)
				{
					appGroup.parentId = this.m_appGroup.appGroupId;
				}

				Applications.fmAppGroupWizard fmWiz = new ManagementConsole.Applications.fmAppGroupWizard(Session, appGroup);
				DialogResult wizResult = this.SnapIn.Console.ShowDialog(fmWiz);
				fmWiz.Dispose();
				if(wizResult == DialogResult.OK)
				{
					NodeApplicationGroup appGroupNode = new ManagementConsole.NodeApplicationGroup(appGroup);
					this.Children.Add(appGroupNode);				
				}
            }
            catch (MCException eMC)
            {
                MessageManager.DisplayError(this.SnapIn.Console, eMC);
            }
            catch (System.Exception eSys)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
            }
		}
		
		/// <summary>
		/// A node is made only when the wizard returns OK and has set a positive appId.
		/// Applications go to the list view through an "Add" change, not into the scope Children.
		/// </summary>
		protected void NewAppHandler()
		{
			try
			{
				ManagedApp app = new ManagedApp();
				if(this.m_appGroup != null)
				{
					app.appGroupId = this.m_appGroup.appGroupId;
				}
				Wizard wizWizard = new ManagementConsole.Applications.fmAppWizard(Session, app);	
				DialogResult result = this.SnapIn.Console.ShowDialog(wizWizard);

                wizWizard.Dispose();

				if (result == DialogResult.OK && app.appId > 0)
				{
					NodeApplication node = new ManagementConsole.NodeApplication(this, app.appId);
					RaiseOnChange("Add", node);
				}
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// The dialog is seeded with the current parent id and writes the chosen destination back
		/// into group.appGroupId. Example: group 12 under 4, user picks 9: 9 differs from 4, so a
		/// clone with parentId 9 is saved, a new node is added under node 9 if found, and this node
		/// leaves node 4. Choosing 4 again or cancelling changes nothing.
		/// </summary>
		protected void MoveGroupHandler()
		{
			try
			{
				ManagementConsole.Applications.pgMove pgMove = new ManagementConsole.Applications.pgMove();
				pgMove.m_sourceGroups.Add(this.m_appGroup.appGroupId);
 
				ApplicationGroup	group = new ApplicationGroup();
				group.appGroupId	= this.m_appGroup.parentId;

				PopupDialog  dlg = new PopupDialog(pgMove, Session, group);
				DialogResult dlgResult = this.SnapIn.Console.ShowDialog(dlg);
				dlg.Dispose();

				if (dlgResult == DialogResult.OK && group.appGroupId != this.m_appGroup.parentId)
				{
					ApplicationGroup appGrp = this.m_appGroup.Clone() as ApplicationGroup;
					appGrp.parentId = group.appGroupId;
					// If the server reports failure, the tree is left untouched.
					if (Session.ModifyApplicationGroup(appGrp) != true)
					{
						return;
					}
					
					NodeApplicationGroup destNode = SystemNode.TheApplicationsNode.FindNode(group.appGroupId);
					if (destNode != null)
					{
						NodeApplicationGroup nodeGrp = new ManagementConsole.NodeApplicationGroup(appGrp);
						destNode.Children.Add(nodeGrp);
					}
					
					// This runs whether or not the destination node was found, so the group can
					// leave the tree without reappearing elsewhere until a refresh.
					this.Parent.Children.Remove(this);
				}
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// Passes this node as a one-element selection to fmCopyWizard; the dialog result is not
		/// checked, and the tree is not refreshed here.
		/// </summary>
		protected void CopyGroupHandler()
		{
			try
			{
				Node[] selectedNodes = new Node[1];
				selectedNodes[0] = this;
                ManagementConsole.Applications.fmCopyWizard wiz = new ManagementConsole.Applications.fmCopyWizard(selectedNodes);
				this.SnapIn.Console.ShowDialog(wiz);
				wiz.Dispose();
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// Group nodes in the selection go to pgMove.m_sourceGroups, and every other node is cast
		/// to NodeApplication, so a selected node of another type throws and is reported.
		/// Cancelling, or choosing this same group, disposes the dialog and moves nothing. After
		/// MoveSelection, groups are removed from this node's Children, applications leave the list
		/// through "Remove" changes, and the destination node, if found, is refreshed.
		/// </summary>
		public void MoveMultipleHandler(SelectedNodeCollection selectedNodes) 
		{
			try
			{		
				ManagementConsole.Applications.pgMove pgMove = new ManagementConsole.Applications.pgMove();

				ApplicationGroup group	= new ApplicationGroup();
				group.appGroupId = this.appGroupID;

				ArrayList appIds = new ArrayList();
				foreach(Node node in selectedNodes)
				{
					if(node is NodeApplicationGroup)
					{
						pgMove.m_sourceGroups.Add(((NodeApplicationGroup)node).appGroupID);
					}
					else
					{
						appIds.Add(((NodeApplication)node).appID);
					}
				}

				PopupDialog  dlg = new PopupDialog(pgMove, Session, group);

				if (this.SnapIn.Console.ShowDialog(dlg) != DialogResult.OK || group.appGroupId == this.appGroupID)
				{
					dlg.Dispose();
					return;
				}

				// Group ids are read from the move page before the dialog is disposed.
				int[] groupIds = (int[])pgMove.m_sourceGroups.ToArray(typeof(int));
				dlg.Dispose();
				int[] appIdList = (int[])appIds.ToArray(typeof(int));															
				Session.MoveSelection(groupIds, appIdList, group.appGroupId);					
				
				foreach(Node node in selectedNodes)
				{
					if(node is NodeApplicationGroup)
					{
						// Removes only direct children of this node; a selected group elsewhere is
						// not in this collection.
						this.Children.Remove((node as NodeApplicationGroup));
					}
					else
					{
						RaiseOnChange("Remove", node as NodeApplication);
					}
				}

				NodeApplicationGroup destNode = SystemNode.TheApplicationsNode.FindNode(group.appGroupId);
				if (destNode != null)
				{
					destNode.Refresh();
				}
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}
		
		public void CopyMultipleHandler(SelectedNodeCollection selectedNodes)
		{
			try
			{
				// The selection is copied to a plain array because fmCopyWizard takes Node[].
				Node[] nodes = new Node[selectedNodes.Count];
				selectedNodes.CopyTo(nodes, 0);
				ManagementConsole.Applications.fmCopyWizard wiz = new ManagementConsole.Applications.fmCopyWizard(nodes);
				this.SnapIn.Console.ShowDialog(wiz);
				wiz.Dispose();
			}
			catch(MCException eMC)
			{
				MessageManager.DisplayError(this.SnapIn.Console, eMC);
			}
			catch(System.Exception eSys)
			{
				MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
			}
		}

		/// <summary>
		/// Runs in two phases. First it checks the default content path, lets the user pick several
		/// files and parses each by extension; any other extension names that file and aborts the
		/// whole import, dropping files already parsed. The second phase sets each app's group,
		/// builds packages keyed by packageGUID, rewrites paths and runs a wizard, refreshing on
		/// OK.
		/// </summary>
		protected void ImportOSDHandler()
		{
			ManagedApp tmpManagedApp = null;
			ArrayList allApps = new ArrayList();
            string defaultContentPath = null;

            MCException oErr;

            try
            {
                SystemOption sysOption = Session.GetSystemOption();
                CheckDefaultContentPath ckPath = new CheckDefaultContentPath();

                defaultContentPath = sysOption.defaultContentPath;
                // When CheckPath returns false, the import stops before any file dialog.
                if (ckPath.CheckPath(defaultContentPath) == false)
                {
                    return;
                }

                System.Windows.Forms.OpenFileDialog fdlg = new OpenFileDialog();
                fdlg.Filter = "Belvofen Project Files(*.sprj)|*.sprj|OSD files (*.osd)|*.osd";
                fdlg.FilterIndex = 1;
                fdlg.Multiselect = true;
                fdlg.RestoreDirectory = true;
                if (this.SnapIn.Console.ShowDialog(fdlg) != DialogResult.OK)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;	// Display WaitCursor
                foreach (string osdFile in fdlg.FileNames)
                {
                    // The trimmed path is parsed, and the extension test is lower-cased, so ".OSD"
                    // and ".SPRJ" are accepted too.
                    string lfUcaseStr = osdFile.Trim();

                    //
                    //  Checks if this is an OSD file first
                    //
                    if (lfUcaseStr.ToLower().EndsWith(".osd") == true)
                    {
                        tmpManagedApp = OsdHelper.ParseOsd(lfUcaseStr);
                        allApps.Add(tmpManagedApp);
                    }
                    else if (lfUcaseStr.ToLower().EndsWith(".sprj") == true)
                    {
                        // A project file can yield several applications; a null result adds none.
                        ManagedApp[] apps = OsdHelper.ParseSequencerProject(lfUcaseStr);
                        if (apps != null)
                        {
                            allApps.AddRange(apps);
                        }
                    }
                    else
                    {
                        // bad file type
                        char[] sepCh = { '\\', '/' };
                        // Splits on either separator so the message names just the file; for
                        // example "C:\pkgs\a.txt" gives "a.txt".
                        string[] lTmpDir = osdFile.Split(sepCh);

                        oErr = new MCException(MCErrorCodes.OSDorSPRJFileOnly);
                        oErr.formatObjects.Add(lTmpDir[lTmpDir.Length - 1]);
                        MessageManager.DisplayError(this.SnapIn.Console, oErr);
                        return;
                    }
                }
			}
			catch (System.Exception e)
			{
                oErr = new MCException(MCErrorCodes.ImportOSDFailed, e);
                MessageManager.DisplayError(this.SnapIn.Console, oErr);
				return;
			}
			finally
			{
				// Runs on every exit from the try, including the early returns, so the wait cursor
				// is always reset.
				Cursor.Current = System.Windows.Forms.Cursors.Default; //restore indicator
			}

            try
            {
                // Packages keyed by packageGUID, so each package is stored once however many
                // applications share it.
                Hashtable appFiles = new Hashtable(allApps.Count);
                foreach (ManagedApp app in allApps)
                {
                    app.appGroupId = this.appGroupID;   // set parent app_group to currently selected group

                    foreach (ManagedPackage appFile in appFiles.Values)
                    {
                        if (appFile.versions[0].belvofenFile == app.belvofenFile)
                        {
                            continue;
                        }
                    }


                    ManagedPackage appPkg = null;
                    // ManagedAppToImportPackage fills appPkg through ref; a null result stores
                    // nothing, and for a repeated GUID the first package is kept.
                    ManagementConsole.Packages.PackageUtilities.ManagedAppToImportPackage(app, Session, ref appPkg);
                    if (appPkg != null && !appFiles.Contains(appPkg.packageGUID))
                    {
                        appFiles.Add(appPkg.packageGUID, appPkg);
                    }
                    UpdateDefaultContentPaths(app, defaultContentPath);
                }

                // Redirect edit properties if one package, else its a multi-package edit

                Wizard wiz = null;
                // Exactly one application opens the single-app wizard with its package looked up
                // by packageGuid, which is null if none was stored. Any other count, zero
                // included, when project files yielded nothing, opens the multi-app import wizard.
                if (allApps.Count == 1)
                {
                    ManagedApp app = allApps[0] as ManagedApp;
                    ManagedPackage appFile = appFiles[app.packageGuid] as ManagedPackage;
                    wiz = new ManagementConsole.Applications.fmAppWizard(Session, app, appFile);
                }
                else
                {
                    ManagementConsole.Applications.MultipleApps.ApplicationSelection appSelection = new ManagementConsole.Applications.MultipleApps.ApplicationSelection((ManagedApp[])allApps.ToArray(typeof(ManagedApp)));
                    wiz = new ManagementConsole.Applications.MultipleApps.fmImportWizard(Session, appSelection, appFiles);
                }

                DialogResult result = this.SnapIn.Console.ShowDialog(wiz);
                wiz.Dispose();

                if (result == DialogResult.OK)
                {
                    this.Refresh();
                }
            }
            catch (MCException eMC)
            {
                MessageManager.DisplayError(this.SnapIn.Console, eMC);
            }
            catch (System.Exception eSys)
            {
                MessageManager.DisplayError(this.SnapIn.Console, new MCException(eSys));
            }
		}

        /// <summary>
        /// Rewrites the app's OSD and icon paths to sit under the default content path. A null or
        /// blank default leaves the app unchanged. HTTP locations use "/", others "\". Example:
        /// default "D:\content", belvofenFile "Apps/Word/word.sft" gives base
        /// "D:\content\Apps\Word\", and OSD "C:\x\word.osd" becomes
        /// "D:\content\Apps\Word\word.osd".
        /// </summary>
        private void UpdateDefaultContentPaths(ManagedApp app, string defaultContentPath)
        {
            if (defaultContentPath == null)
                return;

            defaultContentPath = defaultContentPath.Trim();
            if (defaultContentPath.Length == 0)
                return;

            string sep = "\\";
            // An "HTTP:" or "HTTPS:" location in any case uses slashes. Any other location is
            // treated as a file path with backslashes.
            if (defaultContentPath.ToUpper().StartsWith("HTTP:") || defaultContentPath.ToUpper().StartsWith("HTTPS:"))
                sep = "/";

            // Guarantees the base ends with sep, which UpdateIconPath relies on when it reads the
            // separator from the prefix's last character.
            if (!defaultContentPath.EndsWith(sep))
                defaultContentPath += sep;

            string baseSftPath = defaultContentPath;
            string[] path_tokens = app.belvofenFile.Split(@"/\".ToCharArray());
            int token_count = path_tokens.Length;
            // Appends every token but the last, so the directory part of belvofenFile is kept and
            // its file name dropped.
            for (int t = 0; t < token_count - 1; t++)
            {
                baseSftPath += path_tokens[t] + sep;
            }

            if (app.osdFile != null && app.osdFile.Length > 0)
            {
                string[] sp_path = SplitPath(app.osdFile);
                // Only the OSD file name is kept. It is URL path-encoded when the base is HTTP and
                // the OSD path is not already an HTTP(S) URL, so "my app.osd" becomes
                // "my%20app.osd".
                if (sep == "/" && !app.osdFile.ToUpper().StartsWith("HTTP://") && !app.osdFile.ToUpper().StartsWith("HTTPS://"))
                {
                    app.osdFile = baseSftPath + HttpUtility.UrlPathEncode(sp_path[1]);
                }
                else
                {
                    app.osdFile = baseSftPath + sp_path[1];
                }
            }
            // Always reassigned; a null or blank icon path becomes "".
            app.iconPath = this.UpdateIconPath(baseSftPath, app.iconPath);

            if (app.fileTypes != null)
            {
                foreach (FileType ftype in app.fileTypes)
                {
                    ftype.iconPath = this.UpdateIconPath(baseSftPath, ftype.iconPath);
                }
            }

            if (app.publishTos != null)
            {
                foreach (PublishTo pub in app.publishTos)
                {
                    pub.iconPath = this.UpdateIconPath(baseSftPath, pub.iconPath);
                }
            }
        }

        /// <summary>
        /// Splits at the last "/" or "\" into [directory, final segment]. Example: "a/b\c.ico"
        /// gives ["a/b", "c.ico"], "a/" gives ["a", ""], and "c.ico" gives [null, "c.ico"]. Null or
        /// blank input returns null.
        /// </summary>
        private string[] SplitPath(string path)
        {
            if (path == null)
                return null;

            path = path.Trim();
            if (path.Length == 0)
                return null;

            string[] result = new string[2];
            char[]  seps = { '/', '\\' };
            int pos = path.LastIndexOfAny(seps);
            if (pos != -1)
            {
                result[0] = path.Substring(0, pos);
                result[1] = path.Substring(pos + 1, path.Length - pos - 1);
            }
            else
            {
                result[0] = null;
                result[1] = path; // assume what is left is the file or dir
            }
            return result;
        }

        /// <summary>
        /// Keeps only an icon's immediate folder and file name and puts them under prefix. A null
        /// or blank path gives "". Example: prefix "D:\content\Apps\Word\", path
        /// "%SFT_MIME_SOURCE%/Word/icons/w.ico" gives "D:\content\Apps\Word\icons\w.ico".
        /// </summary>
        private string UpdateIconPath(string prefix, string path)
        {
            if (path == null)
                return "";

            path = path.Trim();
            if (path.Length == 0)
                return "";

            // The token is 17 characters, so Substring(18) also drops the one character after it,
            // normally its separator.
            if (path.StartsWith("%SFT_MIME_SOURCE%") && path.Length > 18)
                path = path.Substring(18);

            string[] sp_path = SplitPath(path);
            string sep = prefix.Substring(prefix.Length -1);

            string ipath = null;
            // With no directory part, ipath stays null, and appending to null yields only the file
            // name, without the prefix.
            if (sp_path[0] != null && sp_path[0].Length > 0)
            {
                string[] tmp = SplitPath(sp_path[0]);
                // Encoding follows the same rule as the OSD path: HTTP prefix, and the icon path
                // not already a URL.
                if (sep == "/" && !path.ToUpper().StartsWith("HTTP://") && !path.ToUpper().StartsWith("HTTPS://"))
                {
                    ipath = prefix + HttpUtility.UrlPathEncode(tmp[1]) + sep;
                }
                else
                {
                    ipath = prefix + tmp[1] + sep;
                }

            }
            if (sep == "/" && !path.ToUpper().StartsWith("HTTP://") && !path.ToUpper().StartsWith("HTTPS://"))
            {
                ipath += HttpUtility.UrlPathEncode(sp_path[1]);
            }
            else
            {
                ipath += sp_path[1];
            }
            return ipath;
        }

        /// <summary>
        /// Looks for a group node from this node downward: this node, then its direct children,
        /// then, via the server's parentId, a recursive search for the parent followed by that
        /// parent's children. Example from the root: group 9 is not a child, the server gives
        /// parent 4, FindNode(4) finds child 4, and 9 is searched among node 4's children. Returns
        /// null when any step fails.
        /// </summary>
        public NodeApplicationGroup FindNode(int app_group_id)
        {
            if (app_group_id == this.appGroupID)
                return this;

            // Every child is cast to NodeApplicationGroup here, so each scope child must be a
            // group node.
            foreach (NodeApplicationGroup node in this.Children)
            {
                if (node.appGroupID == app_group_id)
                    return node;
            }

            // this is the last ditch effort to locate the
            // node in children list.
    
            ApplicationGroup grp = this.Session.GetApplicationGroup(app_group_id);
            // An id unknown to the server ends the search.
            if (grp == null)
                return null;

            // Recursion climbs one ancestor per call until an ancestor is this node or one of its
            // direct children.
            NodeApplicationGroup parentNode = this.FindNode(grp.parentId);
            if (parentNode == null)
                return null;

            foreach(NodeApplicationGroup node in parentNode.Children)
            {
                if (node.appGroupID == app_group_id)
                    return node;
            }
            return null;
        }
    }

	
}
