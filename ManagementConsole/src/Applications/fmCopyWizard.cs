/*
 * Wizard that copies selected applications, and optionally their groups, from the current server
 * session into a group on another connection. Validating the target page records the target and
 * sorts packages by GUID into ones the target already has, which are linked, and ones to copy.
 * SubmitChanges runs DoCopy beside a progress dialog on a second thread. DoCopy recreates groups
 * recursively and clones each app with content paths rebased to the target. ID maps for groups,
 * packages and file types are shared across apps so each object is created once.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Web;

using Microsoft.ManagementConsole;

using ManagementConsole;
using Tools;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
    /// <summary>
    /// Summary description for Copy Wizard.
    /// </summary>
    public class fmCopyWizard : Wizard
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True when groups are copied as groups; false places every app directly in the chosen
        /// target group. The constructor sets it when groups are selected, and the option page may
        /// overwrite it.
        /// </summary>
        private bool m_copyGroup;
        private ManagementSession m_targetSession;
        private string m_targetContentPath;
        private string m_sourceContentPath;
        private bool srcIsHttp;
        private bool targetIsHttp;
        private NodeConnection m_targetConnection;
        private bool m_exitNow;
        /// <summary>
        /// Group holding the first selected node on the source server; DoCopy maps it to
        /// m_targetGroupId.
        /// </summary>
        private int m_sourceParentGroupId;
        private ManagedApp[] m_apps;
        /// <summary>
        /// Stays Int32.MinValue until the target page validates.
        /// </summary>
        private int m_targetGroupId = Int32.MinValue;
        private ArrayList m_appNodes = new ArrayList();
        private ArrayList m_groupNodes = new ArrayList();
        /// <summary>
        /// Source summaries of packages whose GUID is absent on the target, keyed by GUID.
        /// </summary>
        private Hashtable m_PackagesToCopy = new Hashtable();
        /// <summary>
        /// Source summaries of packages the target already has, keyed by GUID.
        /// </summary>
        private Hashtable m_PackagesToLink = new Hashtable();
        /// <summary>
        /// Maps source package ID to target package ID. Linked packages are added during validation
        /// and copied packages in CopyApp, so each package is created on the target only once.
        /// </summary>
        private Hashtable m_PackageIDMap = new Hashtable();
	
        /// <summary>
        /// Constructor.
        /// </summary>
        public fmCopyWizard()
            :
            base()
        {
            // This form's constructor is empty.
            // It is used only by Visual Studio and should be regarded as private.

            InitializeComponent();
        }

        /// <summary>
        /// Groups and apps go into separate lists. The first node alone supplies the source
        /// session, business object and parent group for the whole selection.
        /// </summary>
        public fmCopyWizard(Microsoft.ManagementConsole.Node[] selectedNodes)
            :
            this()
        {
            
            foreach(Node node in selectedNodes)
            {
                if(node is NodeApplicationGroup)
                {
                    m_groupNodes.Add(node);
                }
                else 
                {
                    m_appNodes.Add(node);
                }
            }

            NodeApplication firstNode = selectedNodes[0] as NodeApplication;
            if(firstNode != null)
            {
                m_sourceParentGroupId = ((NodeApplicationGroup)firstNode.ParentNode).appGroupID;
                m_busobj = firstNode.SystemNode;
                m_session = firstNode.Session;
            }
            else
            {
                NodeApplicationGroup group = (NodeApplicationGroup) selectedNodes[0];
                m_sourceParentGroupId = ((NodeApplicationGroup)group.Parent).appGroupID;
                m_busobj = group.SystemNode;
                m_session = group.Session;
            }

            PageControl page = null;

            // The option page appears only when groups are selected. For apps alone m_copyGroup
            // stays false, and the apps go straight into the target group.
            if(m_groupNodes.Count > 0)
            {
                page = new pgCopyOption();
                AddPage(page);
                m_copyGroup = true;
            }

            page = new pgCopyTarget();
            AddPage(page);

            page = new pgCopyPackage();
            AddPage(page);
        }


        /// <summary>
        /// Override Dispose() to remove any remaining components.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }


        /************************************/
        /*        protected Methods         */
        /************************************/

        /// <summary>
        /// Initialize each page before it is to be displayed in this wizard.
        /// </summary>
        /// <param name="page">The page that is about to display.</param>
        protected override void InitPage(PageControl page)
        {
            // The package page shows the lists built by RetreiveSourceObjects when the target page
            // validated: names of packages to be created and names of packages to be linked.
            if(page is pgCopyPackage)
            {
                ArrayList newPackageNames = new ArrayList();
                ArrayList linkingPackageNames = new ArrayList();

                ManagedPackageSummary pkg;
                foreach(DictionaryEntry entry in m_PackagesToCopy)
                {
                    pkg = entry.Value as ManagedPackageSummary;
                    newPackageNames.Add(pkg.name);
                }

                foreach(DictionaryEntry entry in m_PackagesToLink)
                {
                    pkg = entry.Value as ManagedPackageSummary;
                    linkingPackageNames.Add(pkg.name);
                }

                ((pgCopyPackage)page).ShowPackageCreationInfo(newPackageNames, linkingPackageNames);
            }
            else
                base.InitPage(page);
        }


        /// <summary>
        /// Validate page.  (Check for required data, data integrity, etc.)
        /// </summary>
        /// <param name="page">The page that is about to display.</param>
        /// <returns>Value indicating if the page is valid (true) or not (false).</returns>
        protected override bool ValidatePage(PageControl page)
        {
            if(page is pgCopyOption)
            {
                m_copyGroup = ((pgCopyOption)page).CopyGroup;
            }
            else if(page is pgCopyTarget)
            {
                try
                {
                    // The target page fills options[0] with the target NodeConnection and
                    // options[1] with the target group ID. Any error is shown and keeps the wizard
                    // on this page.
                    object[] options = new object[2];
                    bool valid = page.Validate(options);
                    if(!valid)
                        return false;
                    
                    m_targetConnection = (NodeConnection)options[0];
                    m_targetSession = m_targetConnection.Session;
                    m_targetGroupId = (int)options[1];

                    // Runs on every validation of the target page, so going back and choosing
                    // another server recomputes the package lists.
                    RetreiveSourceObjects();

                }
                catch (MCException error)
                {
                    MessageManager.DisplayError(error);
                    return false;
                }
                catch (Exception error)
                {
                    MessageManager.DisplayError(new MCException(error));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Classifies each selected app's package by GUID, including apps nested in selected
        /// groups. If the target has the GUID, the package is linked and its source and target IDs
        /// go into m_PackageIDMap. If not, it is queued for copying. A package used by several apps
        /// is listed only once.
        /// </summary>
        private void RetreiveSourceObjects()
        {
            int[] appIDs = new int[m_appNodes.Count];
            int[] appGroupIDs = new int[m_groupNodes.Count];

            int index;
            
            for(index = 0; index < appIDs.Length; index++)
            {
                NodeApplication node = m_appNodes[index] as NodeApplication;              
                appIDs[index] = node.appID;
            }

            for(index = 0; index < appGroupIDs.Length; index++)
            {
                NodeApplicationGroup node = m_groupNodes[index] as NodeApplicationGroup;              
                appGroupIDs[index] = node.appGroupID;
            }

            m_apps = m_session.GetAppSelection(appGroupIDs, appIDs, true);// search all nested apps

            Hashtable pkgID2SummaryMap = m_session.GetPackageSummaryList(false);
            Hashtable pkgGuid2SummaryMapTarget = m_targetSession.GetPackageSummaryList(false);

            m_PackagesToLink.Clear();

            // First, reverse the GUID/Summary maps for the target session,
            // mapping each package GUID to its Summary object.
            ManagedPackageSummary targetTemp;
            foreach (DictionaryEntry entry in pkgGuid2SummaryMapTarget) 
            {
                targetTemp = entry.Value as ManagedPackageSummary;
                m_PackagesToLink.Add(targetTemp.packageGUID, targetTemp);
            }
            // m_PackagesToLink is borrowed as the GUID-keyed target table and then replaced, so
            // the target map and the link list are separate objects.
            pkgGuid2SummaryMapTarget = m_PackagesToLink;
            m_PackagesToLink = new Hashtable();// as a plain hashtable...

            // NOW, pkgGuid2SummaryMapTarget is a map indexed by GUID,
            // with each entry's value being the summary object from the TARGET 
            // server package list.

            m_PackagesToCopy.Clear();
            m_PackageIDMap.Clear();

            // On the primary server-- the source session, Extract Summary objects
            // by GUID key, so like-named entries may be compared properly.
            ManagedPackageSummary target;
            ManagedPackageSummary summ;

            foreach(ManagedApp app in m_apps)
            {
                // For example, two apps whose package GUID exists on the target as package 57 add
                // one link entry and map the source package ID to 57.
                summ = pkgID2SummaryMap[app.packageId] as ManagedPackageSummary;
                if(!pkgGuid2SummaryMapTarget.Contains(summ.packageGUID))
                {
                    if(!m_PackagesToCopy.Contains(summ.packageGUID))
                    {
                        m_PackagesToCopy.Add(summ.packageGUID, summ);
                    }
                }
                else
                {
                    if(!m_PackagesToLink.ContainsKey(summ.packageGUID))
                    {
                        target = pkgGuid2SummaryMapTarget[summ.packageGUID]
                            as ManagedPackageSummary;
                        
                        m_PackageIDMap.Add(summ.package_id, target.package_id);
                        m_PackagesToLink.Add(summ.packageGUID, summ);
                    }
                }
            }
        }

        /// <summary>
        /// Do copy.
        /// </summary>
        private void DoCopy(fmProgress progress)
        {
            int counter = 0;
            progress.UpdateProgress("Retrieving source applications...", counter);
            
            int[] appIDs = new int[m_appNodes.Count];
            int[] appGroupIDs = new int[m_groupNodes.Count];

            int index;
            
            for(index = 0; index < appIDs.Length; index++)
            {
                NodeApplication node = m_appNodes[index] as NodeApplication;              
                appIDs[index] = node.appID;
            }

            for(index = 0; index < appGroupIDs.Length; index++)
            {
                NodeApplicationGroup node = m_groupNodes[index] as NodeApplicationGroup;              
                appGroupIDs[index] = node.appGroupID;
            }
            
            // The app IDs are rebuilt here and the apps fetched again, this time with false as the
            // third argument, unlike the nested search done during validation.
            ManagedApp[] apps = m_session.GetAppSelection(appGroupIDs, appIDs, false);

            // Maps source group IDs to target group IDs. It starts with the source parent mapped
            // to the chosen target group and grows as CopyGroup creates groups; each app finds its
            // new group through it.
            Hashtable groupIdMap = new Hashtable();
            groupIdMap.Add(m_sourceParentGroupId, m_targetGroupId);

            if(m_copyGroup)
            {
                foreach(NodeApplicationGroup groupNode in m_groupNodes)
                {
                    ++counter;
                    progress.UpdateProgress("Copying Application Groups...", counter);

                    ApplicationGroup group = new ApplicationGroup();
                    group.appGroupId = groupNode.appGroupID;
                    group.parentId = ((NodeApplicationGroup)groupNode.Parent).appGroupID;
                    group.name = groupNode.DisplayName;

                    // CopyGroup returns false only when the user declines to continue after an
                    // error. The copy then ends before any app is copied.
                    bool success = CopyGroup(group, groupIdMap);
                    if(!success)
                    {
                        progress.CloseProgress();
                        return;
                    }
                }
            }

            // Both default content paths are trimmed and given a trailing separator: / for HTTP or
            // HTTPS, a backslash otherwise. The source path is also upper-cased because
            // UpdateContentPath tests an upper-cased path against it as a prefix.
            m_targetContentPath = m_targetSession.GetSystemOption().defaultContentPath;
            if(m_targetContentPath != null)
            {
                m_targetContentPath = m_targetContentPath.Trim();
                targetIsHttp = m_targetContentPath.ToUpper().StartsWith("HTTP:") || m_targetContentPath.ToUpper().StartsWith("HTTPS:");

                if(m_targetContentPath.Length > 0)
                {
                    string separator = "\\";
                    if(targetIsHttp)
                        separator = "/";

                    if(!m_targetContentPath.EndsWith(separator))
                        m_targetContentPath += separator;
                }
            }

            m_sourceContentPath = m_session.GetSystemOption().defaultContentPath;
            if(m_sourceContentPath != null)
            {
                m_sourceContentPath = m_sourceContentPath.Trim();
                srcIsHttp = m_sourceContentPath.ToUpper().StartsWith("HTTP:") || m_sourceContentPath.ToUpper().StartsWith("HTTPS:");

                if(m_sourceContentPath.Length > 0)
                {
                    m_sourceContentPath = m_sourceContentPath.ToUpper();

                    string separator = "\\";
                    if(srcIsHttp)
                        separator = "/";

                    if(!m_sourceContentPath.EndsWith(separator))
                        m_sourceContentPath += separator;
                }
            }

            // Maps source file-type ID to target file-type ID. It is shared by all apps, so a file
            // type used by several apps is created once.
            Hashtable fileTypeIDMap = new Hashtable();


            //---------------------------
            // Copy the individual apps
            counter = 1;

            foreach(ManagedApp app in apps)
            {
                if(m_exitNow)
                {
                    break;
                }

                // Progress is the share of apps started: with 4 apps the steps are 25, 50, 75 and
                // 100.
                progress.UpdateProgress("copying " + app.name + "...", counter*100/apps.Length);

                // Without group copying, every app is reassigned to the source parent group, which
                // maps to the target group, so the whole selection lands in that one group.
                if(!m_copyGroup)
                {
                    app.appGroupId = m_sourceParentGroupId;
                }

                // Apps whose group was not created on the target, for example after a group error
                // the user chose to continue past, are left out.
                if(groupIdMap.ContainsKey(app.appGroupId))
                {
                    if(!CopyApp(app, (int)groupIdMap[app.appGroupId], fileTypeIDMap))
                        break;
                }

                ++counter;
            }

            progress.UpdateProgress("Done. ", 100);

            progress.CloseProgress();
            return;
        }

        /// <summary>
        /// Copy application
        /// </summary>
        /// <returns>True if no error, False if there's an error.</returns>
        private bool CopyApp(ManagedApp app, int targetGroupID, Hashtable fileTypeIDMap)
        {
            bool success = true;
            try
            {
                //-----------------------
                // First copy the package.
                if(!m_PackageIDMap.Contains(app.packageId))
                {
                    // A package not yet mapped is copied. Its source ID is saved first, because
                    // after AddManagedPackage the map records pkg.package_id as the target ID.
                    ManagedPackage pkg = m_session.GetManagedPackage(app.packageId);
                    int pkgID = pkg.package_id;
                    m_targetSession.AddManagedPackage(pkg);
                    m_PackageIDMap.Add(pkgID, pkg.package_id);
                }

                
                //------------------------------------
                // Next create the copy of the app.

                app = m_session.GetManagedApp(app.appId);
                
                // The app is re-read in full from the source and then cloned. The clone arrives
                // disabled, with no assignments, license pool or server group.
                ManagedApp newApp = (ManagedApp)app.Clone();

                newApp.enabled = false;

                newApp.assignments = null;
                newApp.licensePoolId = Int32.MinValue;
                newApp.serverGroupId = Int32.MinValue;

                newApp.appGroupId = targetGroupID;
                // The package ID resolves through the map filled above or during validation.
                newApp.packageId = (int)m_PackageIDMap[app.packageId];

                // OSD file and icon paths under the source content root are rebased onto the
                // target root.
                newApp.osdFile = UpdateContentPath(app.osdFile);
                newApp.iconPath = UpdateContentPath(app.iconPath);

                if(newApp.publishTos != null)
                {
                    foreach(PublishTo publish in newApp.publishTos)
                    {
                        publish.iconPath = UpdateContentPath(publish.iconPath);
                    }
                }

                //-------------------------
                // Next copy the file types.

                // Get the file associations
                FileAssociation[] fileAssociations = app.fileAssociations;
                ArrayList origFileTypeIDs = null;

                // Copy the file types
                if(fileAssociations != null && fileAssociations.Length > 0)
                {
                    // This list both skips repeated associations to one file type and records, in
                    // order, the file types added to newApp.
                    origFileTypeIDs = new ArrayList(fileAssociations.Length);
                    foreach(FileAssociation fileAssociation in fileAssociations)
                    {
                        if( origFileTypeIDs.Contains(fileAssociation.fileTypeId) )
                        {
                            continue;
                        }

                        FileType origFileType = m_session.GetFileType(fileAssociation.fileTypeId);

                        FileType newFileType = null;
                        // A file type that an earlier app already created on the target is fetched
                        // from there, and this app's actions are added to it. Otherwise a clone
                        // with no ID and no actions is made.
                        if(fileTypeIDMap.ContainsKey(fileAssociation.fileTypeId))
                        {
                            newFileType = m_targetSession.GetFileType((int)fileTypeIDMap[fileAssociation.fileTypeId]);
                        }
                        else
                        {
                            newFileType = (FileType)origFileType.Clone();
                            newFileType.id = Int32.MinValue;
                            newFileType.iconPath = UpdateContentPath(origFileType.iconPath);
                            newFileType.fileTypeActions = null;
                        }

                        // Copy the file types actions
                        if(origFileType.fileTypeActions != null)
                        {
                            foreach(FileTypeAction origAction in origFileType.fileTypeActions)
                            {
                                // Only actions owned by this app are copied. Each gets an unset
                                // appId and the new file type's id, which is still Int32.MinValue
                                // for a file type not yet on the target.
                                if(origAction.appId == app.appId) // matching appId
                                {
                                    FileTypeAction newAction = new FileTypeAction();                       

                                    newAction.name = origAction.name;
                                    newAction.displayName = origAction.displayName;
                                    newAction.parameters = origAction.parameters;
                                    newAction.appId = Int32.MinValue;
                                    newAction.isDefault = origAction.isDefault;
                                    newAction.useDDE = origAction.useDDE;
                                    newAction.ddeApplication = origAction.ddeApplication;
                                    newAction.ddeCommand = origAction.ddeCommand;
                                    newAction.ddeIfexecCommand = origAction.ddeIfexecCommand;
                                    newAction.ddeTopic = origAction.ddeTopic;
                                    newAction.fileTypeId = newFileType.id;

                                    newFileType.AddFileTypeAction(newAction);
                                }
                            }
                        }

                        newApp.AddFileType(newFileType);
                        origFileTypeIDs.Add(origFileType.id);

                    }// for each in fileAssociations
                }


                
                // call app object to copy app and 
                // populate the target server.
                m_targetSession.AddManagedAppByRef(ref newApp);


                //------------------
                // Adjust FileTypeIDMap
                if(origFileTypeIDs != null && origFileTypeIDs.Count > 0)
                {
                    // The pairing assumes that newApp.fileTypes after the add is in the same order
                    // as origFileTypeIDs, since both were filled together. New pairs are kept for
                    // later apps.
                    for(int index = 0; index < origFileTypeIDs.Count; index++)
                    {
                        if(!fileTypeIDMap.ContainsKey(origFileTypeIDs[index]))
                        {
                            fileTypeIDMap.Add(origFileTypeIDs[index], newApp.fileTypes[index].id);
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                // The error is shown with the app's name and version, and copying goes on unless
                // the user declines. Declining returns false and stops DoCopy's loop.
                MCException error = exc as MCException;
                if(error == null)
                {
                    error = new MCException(exc);
                }

                string msg = "Unable to copy Application: " + app.name 
                    + "(" + app.version + ")" + "\n\n";
                msg += error.localizedMessage;
                msg += "\n\nDo you want to continue copying the rest  of the Applications?";

                if(!MessageManager.Confirm(msg))
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Copy application group
        /// </summary>
        /// <returns>True if no error, False if there's an error.</returns>
        private bool CopyGroup(ApplicationGroup group, Hashtable groupIdMap)
        {
            bool success = true;
            try
            {
                ApplicationGroup newGroup = (ApplicationGroup)group.Clone();

                // A group whose parent was not created on the target is skipped as a success. Its
                // subgroups are skipped too, because the recursion below is never reached.
                if(!groupIdMap.ContainsKey(group.parentId))
                    return true;
                newGroup.parentId = (int)groupIdMap[group.parentId];

                int newGroupId = m_targetSession.AddApplicationGroup(newGroup);
                // The new ID is recorded before recursing so that each child finds its parent in
                // groupIdMap. Example: source group 10 under mapped parent 3 becomes target group
                // 42, and its child 11 is then created under 42.
                groupIdMap.Add(group.appGroupId, newGroupId);

                ApplicationGroup[] childGroups = m_session.GetChildGroups(group.appGroupId);
                if(childGroups != null)
                {
                    foreach(ApplicationGroup childGroup in childGroups)
                    {
                        // If a child copy returns false, meaning the user declined to continue,
                        // the whole group copy ends at once.
                        if(!CopyGroup(childGroup, groupIdMap))
                            return false;
                    }
                }
            }
            catch(Exception exc)
            {
                MCException error = exc as MCException;
                if(error == null)
                {
                    error = new MCException(exc);
                }

                string msg = "Unable to copy Application Group: "  + group.name + "\n\n";
                msg += error.localizedMessage;
                msg += "\n\nDo you want to continue copying the rest  of the Applications?";

                // When the user chooses to continue, the failed group is missing from groupIdMap,
                // so its apps and subgroups are skipped later.
                if(!MessageManager.Confirm(msg))
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Save new property values in memory into Management Server.
        /// </summary>
        /// <returns>Value indicating if the action is sucessful (true) or not (false).</returns>
        protected override bool SubmitChanges()
        {
            try
            {
                // MonitorProgress shows the progress dialog modally on its own thread while DoCopy
                // runs here and reports to it. Join waits until CloseProgress has ended the
                // dialog. If DoCopy throws, the dialog is closed before the rethrow so its thread
                // can finish.
                fmProgress progressDialog = new fmProgress();
                MonitorProgress monitor = new MonitorProgress(progressDialog);
                Thread work = new Thread(new ThreadStart(monitor.Monitor));
                work.Start();
                try
                {
                    DoCopy(progressDialog);
                }
                catch
                {
                    progressDialog.CloseProgress();
                    throw;
                }
                work.Join();

                // A target connection never opened in the tree has no nodes yet: nothing to refresh.
                NodeApplicationGroup group = null;
                if(m_targetConnection.Children.Count > 0)
                    group = m_targetConnection.TheApplicationsNode.FindNode(m_targetGroupId);
                if(group != null)
                    group.Refresh();
            }
            catch(MCException exc)
            {
                MessageManager.DisplayError(exc);
            }
            catch(Exception exc)
            {
                MessageManager.DisplayError(new MCException(exc));
            }

            // Errors are reported inside the method, so it returns true even after a failed copy.
            return true;
        }

        // Tools - Misc
        private string UpdateContentPath(string srcPath)
        {
            // Rebases a path under the source content root onto the target root, converting
            // between URL and file-path form when only one root is HTTP. Paths outside the source
            // root, and every path when either root is empty, come back unchanged. The prefix test
            // ignores case because the source root is upper-cased, while the remainder keeps its
            // own case.
            if(srcPath == null)
            {
                return null;
            }

            if(m_sourceContentPath == null || m_sourceContentPath.Length == 0 ||
                m_targetContentPath == null || m_targetContentPath.Length == 0)
            {
                return srcPath;
            }

            if(!srcPath.ToUpper().StartsWith(m_sourceContentPath))
            {
                return srcPath;
            }

            string subPath = srcPath.Substring(m_sourceContentPath.Length);
            if(subPath == null || subPath.Length == 0)
            {
                return m_targetContentPath;
            }

            string dstPath = m_targetContentPath;
            // With the same scheme on both sides, the remainder is appended unchanged.
            if(srcIsHttp == targetIsHttp)
            {
                return m_targetContentPath + subPath;
            }
            else if(srcIsHttp)
            {
                // HTTP to file path: each /-separated part is URL-decoded and joined with
                // backslashes. For example, the remainder a%20b/c.ico becomes a b\c.ico after the
                // target root.
                string[] dirs = subPath.Split("/".ToCharArray());
                int length = dirs.Length;
                for(int index = 0; index < length -1; index++)
                {
                    dstPath += HttpUtility.UrlDecode(dirs[index]) + "\\";
                }
                dstPath += HttpUtility.UrlDecode(dirs[length - 1]);
            }
            else
            {
                // File path to HTTP: each backslash-separated part is path-encoded and joined with
                // /, so a b\c.ico becomes a%20b/c.ico.
                string[] dirs = subPath.Split("\\".ToCharArray());
                int length = dirs.Length;
                for(int index = 0; index < length -1; index++)
                {
                    dstPath += HttpUtility.UrlPathEncode(dirs[index]) + "/";
                }
                dstPath += HttpUtility.UrlPathEncode(dirs[length - 1]);
            }

            return dstPath;
        }

        #region Windows Form Designer generated code
        
        #endregion
		
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 361);
            this.Name = "fmCopyWizard";
            this.Text = "Copy Applications";
        }

        /// <summary>
        /// Runs the progress dialog on the worker thread. ShowDialog blocks that thread until the
        /// dialog closes, which is what SubmitChanges waits for with Join.
        /// </summary>
        protected class MonitorProgress
        {
            fmProgress m_progressDialog = null;

            public MonitorProgress(fmProgress progressDialog)
            {
                m_progressDialog = progressDialog;
            }

            public void Monitor()
            {
                m_progressDialog.ShowDialog();
            }
        }
    }
}
