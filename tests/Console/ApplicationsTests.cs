/*
 * Runs the calls the console's Applications nodes, wizards and data managers make, directly on
 * ManagementSession objects connected to the hosted server, with each test inside
 * ConsoleProcess.Run. The helpers build data the way the console does: NewGroup and NewApp add a
 * group or an app under a unique name, NewPackage adds a package with one version, and Delete
 * removes groups together with their apps and then the packages those apps used. Each test creates
 * its own top-level group and hands it to Delete at the end, so packages are found again through
 * the group's apps. A few tests build console nodes, pages and views by reflection instead of
 * going through the session alone.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // The Applications node's jobs as the console does them: a connection's ManagementSession
    // against the hosted server (scripts/server.sh), the calls each node, wizard or data manager
    // makes. Names are unique per run; what a test adds it deletes.
    public class ApplicationsTests
    {
        /// <summary>
        /// Each call opens a new session; passing another host name gives a second connection to
        /// the same server, as the copy test does with localhost.
        /// </summary>
        static ManagementSession Connect(string host = "127.0.0.1")
        {
            ManagementSession session = new ManagementSession();
            // Only the address in the shared URL is swapped, so the port from DALLADEX_HTTP_PORT
            // is kept.
            session.connect(Mmc.UrlPrefix.Replace("127.0.0.1", host), Mmc.Admin);
            return session;
        }

        static string Unique(string prefix)
        {
            // The prefix, a space and 32 hex digits are cut to 30 characters: for "group" that is
            // 5 + 1 + 24, so 24 hex digits remain; for "package" 22 remain.
            return (prefix + " " + Guid.NewGuid().ToString("N")).Substring(0, 30);
        }

        // NodeApplicationGroup.NewAppGroupHandler through fmAppGroupWizard.
        static ApplicationGroup NewGroup(ManagementSession session, int parentId)
        {
            ApplicationGroup group = new ApplicationGroup();
            group.name = Unique("group");
            // int.MinValue is the parent id these tests use for a top-level group.
            group.parentId = parentId;
            // The new id returned by the add is stored on the object, because later calls and
            // Delete refer to the group by it.
            group.appGroupId = session.AddApplicationGroup(group);
            return group;
        }

        // A package with one version, as fmPackWizard adds it.
        internal static ManagedPackage NewPackage(ManagementSession session)
        {
            ManagedPackage package = new ManagedPackage();
            package.name1 = Unique("package");
            package.packageGUID = Guid.NewGuid();
            // Version number, GUID and file name are all per-run values, so packages from
            // different runs do not clash.
            PackageVersions version = new PackageVersions();
            version.versionNumber = 1;
            version.versionGUID = Guid.NewGuid();
            version.belvofenFile = Guid.NewGuid().ToString("N") + ".sft";
            package.AddPackageVersions(version);
            // Callers read package_id after this call, so the add fills it in on the object.
            session.AddManagedPackage(package);
            return package;
        }

        // fmAppWizard.SubmitChanges: the package picked on pgPackageSelector, then AddManagedApp.
        static ManagedApp NewApp(ManagementSession session, int groupId, int packageId)
        {
            ManagedApp app = new ManagedApp();
            app.name = Unique("app");
            app.version = "1.0";
            app.appGroupId = groupId;
            app.packageId = packageId;
            // Callers read app.appId afterwards, so a successful add leaves the new id on the
            // object.
            Assert.True(session.AddManagedApp(app));
            return app;
        }

        // Deletes the groups with their apps (sp_SFTdeleteappgroup), then the apps' packages.
        static void Delete(ManagementSession session, params int[] groupIds)
        {
            // Package ids are gathered before the groups go, because afterwards their apps are
            // gone and the packages could no longer be found; Distinct keeps a package shared by
            // several apps from being deleted twice.
            int[] packageIds = session.GetAppSelection(groupIds, new int[0], false).Select(a => a.packageId).Distinct().ToArray();
            foreach (int groupId in groupIds)
                session.DeleteApplicationGroup(groupId);
            foreach (int packageId in packageIds)
                session.DeleteManagedPackage(packageId);
        }

        [Fact]
        public void Browse_GroupsAreChildNodes_AppsListedWithTheirIcons_AnUnreadableIconFallsBack()
        {
            ConsoleProcess.Run(() =>
            {
                // A fresh temp folder holds a readable copy of the console's icon, found relative
                // to the test output directory, and the path of a file that is never created.
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(dir);
                string icon = Path.Combine(dir, "app.ico");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../ManagementConsole/src/icons/Application.ico"), icon);
                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                try
                {
                    ApplicationGroup child = NewGroup(session, group.appGroupId);
                    int packageId = NewPackage(session).package_id;
                    ManagedApp withIcon = NewApp(session, group.appGroupId, packageId);
                    // Icon paths are set after the add through ModifyManagedApp, one pointing at
                    // the copied file and one at missing.ico.
                    withIcon.iconPath = icon;
                    session.ModifyManagedApp(withIcon);
                    ManagedApp noIcon = NewApp(session, group.appGroupId, packageId);
                    noIcon.iconPath = Path.Combine(dir, "missing.ico");
                    session.ModifyManagedApp(noIcon);

                    // OnExpand: the child groups; GetChildResultNodes: the group's apps.
                    Assert.Contains(session.GetAppGroupList(true), g => g.appGroupId == child.appGroupId && g.parentId == group.appGroupId);
                    // GetManagedAppList is keyed by app id and holds summaries, which carry the
                    // group, version and icon path.
                    ManagedAppSummary summary = (ManagedAppSummary)session.GetManagedAppList(true)[withIcon.appId];
                    Assert.Equal(group.appGroupId, summary.appGroupId);
                    Assert.Equal(new[] { withIcon.name, "1.0", icon }, new[] { summary.name, summary.version, summary.iconPath });
                    ApplicationGroup[] subGroups;
                    ManagedAppSummary[] apps;
                    // The group's direct children: one subgroup, and both apps, including the one
                    // whose icon cannot be read.
                    session.GetChildApplicationAndGroups(group.appGroupId, out subGroups, out apps);
                    Assert.Equal(child.appGroupId, subGroups.Single().appGroupId);
                    Assert.Equal(2, apps.Length);

                    // The icon loader: a readable path gives its icon, an unreadable one is
                    // remembered as failed (the node keeps the default image).
                    Assert.IsType<System.Drawing.Icon>(session.GetApplicationIcon(icon));
                    // Only the unreadable path is reported as failed; the readable one loaded as
                    // an Icon above.
                    Assert.False(session.IconFailedToLoad(icon));
                    Assert.True(session.IconFailedToLoad(noIcon.iconPath));
                }
                finally
                {
                    // Deleting the outer group also takes its child group, both apps and their
                    // package; the temp folder goes after.
                    Delete(session, group.appGroupId);
                    System.IO.Directory.Delete(dir, true);
                }
            });
        }

        [Fact]
        public void NewApplication_WithShortcutsFileTypeAndAccessFromTheDirectory()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                try
                {
                    ManagedApp app = new ManagedApp();
                    app.name = Unique("app");
                    app.version = "2.0";
                    app.appGroupId = group.appGroupId;
                    app.packageId = NewPackage(session).package_id;
                    PublishTo desktop = new PublishTo();
                    // The folder placeholder is stored as typed and read back unchanged.
                    desktop.publishTo = "%CSIDL_DESKTOPDIRECTORY%";
                    desktop.name = app.name;
                    app.AddPublishTo(desktop);
                    FileType type = new FileType();
                    type.name = Unique("type");
                    FileExtension ext = new FileExtension();
                    // Twelve hex digits give an extension unique to this run, and the ProgId is
                    // built from the same text.
                    ext.name = Guid.NewGuid().ToString("N").Substring(0, 12);
                    type.progId = "DallaDex." + ext.name + ".File";
                    type.AddFileExtension(ext);
                    // cntrlFileAssociations: the new type opens with this app.
                    FileTypeAction open = new FileTypeAction();
                    open.name = "open";
                    open.displayName = "&Open";
                    open.isDefault = true;
                    type.AddFileTypeAction(open);
                    app.AddFileType(type);
                    // pgSelectUserGroup: a group picked from the directory.
                    AccountContainer domain = new AccountContainer();
                    domain.domainId = 1;
                    AccountGroup admins = session.SearchGroup(domain, "DallaDex Admins");
                    ApplicationAssignment access = new ApplicationAssignment();
                    access.domainId = admins.domainId;
                    access.groupRef = admins.location;
                    app.AddApplicationAssignment(access);
                    // A single add saves the app with its shortcut, file type, action and group
                    // assignment.
                    Assert.True(session.AddManagedApp(app));

                    ManagedApp saved = session.GetManagedApp(app.appId);
                    Assert.Equal("%CSIDL_DESKTOPDIRECTORY%", saved.publishTos.Single().publishTo);
                    Assert.Equal(ext.name, saved.fileAssociations.Single().fileExtName);
                    Assert.Equal(admins.location, saved.assignments.Single().groupRef);
                    // The new extension also shows in the server-wide file association list, not
                    // only on the app.
                    Assert.Contains(session.GetFileAssociationList(true).Cast<FileAssociation>(), fa => fa.fileExtName == ext.name);
                }
                finally
                {
                    Delete(session, group.appGroupId);
                }
            });
        }

        [Fact]
        public void Import_OneOsd_AndASequencerProject_CreateTheirPackageAndApps()
        {
            ConsoleProcess.Run(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(dir);
                // The SFT file starts with the package GUID line; this GUID is repeated in the OSD
                // codebases so the import can tie the apps to that package.
                string sft = Guid.NewGuid().ToString("N") + ".sft";
                File.WriteAllText(Path.Combine(dir, sft), "PackageGUID=" + Guid.NewGuid() + "\nVersionNumber=1\nVersionGUID=" + Guid.NewGuid() + "\n\ncontent\n");
                // "PackageGUID=" is 12 characters, so Substring(12) leaves just the GUID text of
                // the first line.
                string guid = File.ReadAllLines(Path.Combine(dir, sft))[0].Substring(12);
                // Three OSD files are written: app0 is imported alone, app1 and app2 through the
                // sequencer project.
                string[] names = { Unique("osd"), Unique("osd"), Unique("osd") };
                for (int i = 0; i < 3; i++)
                {
                    File.WriteAllText(Path.Combine(dir, "app" + i + ".osd"),
                        "<SOFTPKG NAME=\"" + names[i] + "\" VERSION=\"3.1\"><IMPLEMENTATION>" +
                        "<CODEBASE HREF=\"RTSP://server:554/apps/" + sft + "\" GUID=\"" + guid + "\"/></IMPLEMENTATION>" +
                        "<MGMT_SHORTCUTLIST><SHORTCUT LOCATION=\"%CSIDL_DESKTOPDIRECTORY%\" ICON=\"%SFT_MIME_SOURCE%/app" + i + " Icons/app.ico\"/></MGMT_SHORTCUTLIST></SOFTPKG>");
                }
                // The project names only app1 and app2, so parsing it yields two apps in that
                // order.
                File.WriteAllText(Path.Combine(dir, "apps.sprj"),
                    "<SEQUENCERPROJECT><SHORTCUTS><SHORTCUT Path=\"app1.osd\"/><SHORTCUT Path=\"app2.osd\"/></SHORTCUTS></SEQUENCERPROJECT>");

                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                try
                {
                    // NodeApplicationGroup.ImportOSDHandler, then fmAppWizard.SubmitChanges with the new package.
                    ManagedApp one = OsdHelper.ParseOsd(Path.Combine(dir, "app0.osd"));
                    Assert.Equal(new[] { names[0], "3.1", "apps/" + sft }, new[] { one.name, one.version, one.belvofenFile });
                    one.appGroupId = group.appGroupId;
                    ManagedPackage package = null;
                    // With a null package and an unknown GUID the helper builds a new package
                    // whose GUID comes from the codebase; it does not add it, so the test does.
                    ManagementConsole.Packages.PackageUtilities.ManagedAppToImportPackage(one, session, ref package);
                    Assert.Equal(new Guid(guid), package.packageGUID);
                    session.AddManagedPackage(package);
                    one.packageId = package.package_id;
                    Assert.True(session.AddManagedApp(one));

                    // Several apps from a sequencer project: the package now exists, so they link to it.
                    ManagedApp[] several = OsdHelper.ParseSequencerProject(Path.Combine(dir, "apps.sprj"));
                    Assert.Equal(new[] { names[1], names[2] }, several.Select(a => a.name));
                    foreach (ManagedApp app in several)
                    {
                        ManagedPackage none = null;
                        app.appGroupId = group.appGroupId;
                        // Now that the server knows the GUID, the helper leaves the package null
                        // and points the app at the existing package instead.
                        ManagementConsole.Packages.PackageUtilities.ManagedAppToImportPackage(app, session, ref none);
                        Assert.Null(none);
                        Assert.Equal(package.package_id, app.packageId);
                        Assert.True(session.AddManagedApp(app));
                    }
                    ApplicationGroup[] subGroups;
                    ManagedAppSummary[] apps;
                    session.GetChildApplicationAndGroups(group.appGroupId, out subGroups, out apps);
                    // All three imported apps end up in the group, whether they came from the
                    // single OSD or from the project.
                    Assert.Equal(names.OrderBy(n => n), apps.Select(a => a.name).OrderBy(n => n));
                    // The shortcut LOCATION of the OSD becomes the app's publish target.
                    Assert.Equal("%CSIDL_DESKTOPDIRECTORY%", session.GetManagedApp(one.appId).publishTos.Single().publishTo);
                }
                finally
                {
                    Delete(session, group.appGroupId);
                    System.IO.Directory.Delete(dir, true);
                }
            });
        }

        [Fact]
        public void Properties_OfOneApp_AndOfSeveral_AreSavedAndShownAfterRefresh()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                try
                {
                    // Both apps share one package, so Delete removes it once.
                    int packageId = NewPackage(session).package_id;
                    ManagedApp first = NewApp(session, group.appGroupId, packageId);
                    ManagedApp second = NewApp(session, group.appGroupId, packageId);

                    // AppPropertyDataMgr: the app from GetManagedApp, sent back by ModifyManagedApp.
                    ManagedApp app = session.GetManagedApp(first.appId);
                    app.description = "edited";
                    Assert.True(session.ModifyManagedApp(app));
                    // The summary list reflects the change once it is reloaded.
                    Assert.Equal("edited", ((ManagedAppSummary)session.GetManagedAppList(true)[first.appId]).description);

                    // The group's properties: MultiAppDataMgr.SubmitChanges over the group's selection.
                    ManagedApp[] selected = session.GetAppSelection(new[] { group.appGroupId }, new int[0], true);
                    Assert.Equal(2, selected.Length);
                    var selection = new ManagementConsole.Applications.MultipleApps.ApplicationSelection(selected);
                    // Only the enabled state is set on the selection; UpdateAppProperties copies
                    // it into each app, which are then saved one by one.
                    selection.enabled.state = ValueState.BooleanFalse;
                    selection.UpdateAppProperties();
                    foreach (ManagedApp each in selection.apps)
                        Assert.True(session.ModifyManagedApp(each));

                    ApplicationGroup[] subGroups;
                    ManagedAppSummary[] apps;
                    session.GetChildApplicationAndGroups(group.appGroupId, out subGroups, out apps);
                    // Both apps are disabled, while the description edited earlier survives, so
                    // the multi-app update changed only the property that was set.
                    Assert.All(apps, a => Assert.False(a.enabled));
                    Assert.Equal("edited", apps.Single(a => a.appId == first.appId).description);
                }
                finally
                {
                    Delete(session, group.appGroupId);
                }
            });
        }

        [Fact]
        public void RenameMoveDuplicate_AppsAndGroups()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Connect();
                // Two top-level groups: apps and the inner group move from the first to the
                // second.
                ApplicationGroup source = NewGroup(session, int.MinValue);
                ApplicationGroup target = NewGroup(session, int.MinValue);
                try
                {
                    int packageId = NewPackage(session).package_id;
                    ManagedApp first = NewApp(session, source.appGroupId, packageId);
                    ManagedApp second = NewApp(session, source.appGroupId, packageId);
                    ApplicationGroup inner = NewGroup(session, source.appGroupId);

                    // NodeApplication.OnRename / NodeApplicationGroup.OnRename.
                    ManagedApp renamed = session.GetManagedApp(first.appId);
                    renamed.name = Unique("renamed");
                    session.ModifyManagedApp(renamed);
                    // The rename is made on a clone of the group the session returns, and the
                    // assertion reads the name back through the session.
                    ApplicationGroup group = (ApplicationGroup)session.GetApplicationGroup(inner.appGroupId).Clone();
                    group.name = Unique("renamed");
                    Assert.True(session.ModifyApplicationGroup(group));
                    Assert.Equal(group.name, session.GetApplicationGroup(inner.appGroupId).name);

                    // NodeApplication.MoveAppHandler (one app), MoveGroupHandler (a group),
                    // MoveMultipleHandler (the rest of the selection).
                    renamed.appGroupId = target.appGroupId;
                    session.ModifyManagedApp(renamed);
                    group.parentId = target.appGroupId;
                    session.ModifyApplicationGroup(group);
                    session.MoveSelection(new int[0], new[] { second.appId }, target.appGroupId);
                    ApplicationGroup[] subGroups;
                    ManagedAppSummary[] apps;
                    session.GetChildApplicationAndGroups(target.appGroupId, out subGroups, out apps);
                    Assert.Equal(inner.appGroupId, subGroups.Single().appGroupId);
                    // The target now holds the inner group and both apps, one under its new name.
                    Assert.Equal(new[] { renamed.name, second.name }.OrderBy(n => n), apps.Select(a => a.name).OrderBy(n => n));

                    // NodeApplication.DuplicateAppHandler: a clone named "Copy of ..." through fmAppWizard.
                    ManagedApp clone = (ManagedApp)session.GetManagedApp(second.appId).Clone();
                    clone.name = "Copy of " + clone.name;
                    Assert.True(session.AddManagedApp(clone));
                    Assert.NotEqual(second.appId, clone.appId);
                    Assert.Equal(target.appGroupId, session.GetManagedAppSummary(clone.appId).appGroupId);
                }
                finally
                {
                    // Both groups are passed, so packages of apps in either are found and deleted.
                    Delete(session, source.appGroupId, target.appGroupId);
                }
            });
        }

        [Fact]
        public void Copy_AppsAndAGroup_ToASecondConnection()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession source = Connect();
                // Two sessions reach the same server, one by address and one by name, as two
                // console connections would.
                ManagementSession target = Connect("localhost");
                ApplicationGroup group = NewGroup(source, int.MinValue);
                // int.MinValue marks that the copy was never added, so finally skips deleting it.
                int copiedGroupId = int.MinValue;
                try
                {
                    ManagedApp app = NewApp(source, group.appGroupId, NewPackage(source).package_id);

                    // fmCopyWizard.CopyGroup / CopyApp: the group, then its apps by reference, on
                    // the target session; the package is the one the target already knows by GUID.
                    ApplicationGroup copy = (ApplicationGroup)source.GetApplicationGroup(group.appGroupId).Clone();
                    // The copy is made top-level on the target.
                    copy.parentId = int.MinValue;
                    copy.name = Unique("copied");
                    copiedGroupId = target.AddApplicationGroup(copy);
                    ManagedApp newApp = (ManagedApp)source.GetManagedApp(app.appId).Clone();
                    newApp.appGroupId = copiedGroupId;
                    newApp.name = Unique("copied");
                    // The add takes the app by ref, and its new app id is read afterwards.
                    Assert.True(target.AddManagedAppByRef(ref newApp));

                    ApplicationGroup[] subGroups;
                    ManagedAppSummary[] apps;
                    // Reading through the source session finds the copy, since both sessions reach
                    // the same server.
                    source.GetChildApplicationAndGroups(copiedGroupId, out subGroups, out apps);
                    Assert.Equal(newApp.appId, apps.Single().appId);
                }
                finally
                {
                    // The copied group is deleted through the target session before Delete removes
                    // the source group and the package both apps use.
                    if (copiedGroupId != int.MinValue)
                        target.DeleteApplicationGroup(copiedGroupId);
                    Delete(source, group.appGroupId);
                }
            });
        }

        [Fact]
        public void DuplicateNameAndVersion_IsRefusedWithTheConsoleMessage()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                try
                {
                    int packageId = NewPackage(session).package_id;
                    ManagedApp first = NewApp(session, group.appGroupId, packageId);
                    ManagedApp second = NewApp(session, group.appGroupId, packageId);

                    // Same name and version as the first app in the same group.
                    ManagedApp same = new ManagedApp();
                    same.name = first.name;
                    same.version = first.version;
                    same.appGroupId = group.appGroupId;
                    same.packageId = packageId;
                    // The duplicate add throws an MCException whose localized text starts with the
                    // console's message.
                    MCException added = Assert.Throws<MCException>(() => session.AddManagedApp(same));
                    Assert.StartsWith("An application with this name and version already exists.", added.localizedMessage);

                    // Renaming the second app to the first's name, with the same version 1.0, is
                    // refused with its own error number, and the stored name does not change.
                    ManagedApp renamed = session.GetManagedApp(second.appId);
                    renamed.name = first.name;
                    MCException modified = Assert.Throws<MCException>(() => session.ModifyManagedApp(renamed));
                    Assert.Equal((uint)MCErrorCodes.CantUpdateApplicationNameVersion, modified.errorNumber);
                    Assert.Equal(second.name, session.GetManagedApp(second.appId).name);
                }
                finally
                {
                    Delete(session, group.appGroupId);
                }
            });
        }

        // The New Application wizard's File Types page: a type added, the page left (Validate), then
        // the type removed again leaves the application with no file type.
        [Fact]
        public void FileTypesPage_ATypeAddedThenRemoved_IsNotKept()
        {
            ConsoleProcess.Run(() =>
            {
                ManagedApp app = new ManagedApp();
                // The page is a non-public control created by reflection; the using block disposes
                // it at the end.
                using (System.Windows.Forms.Control page = (System.Windows.Forms.Control)Mmc.New(typeof(ManagementSession).Assembly.GetType("ManagementConsole.Applications.cntrlFileAssociations")))
                {
                    // Init binds the page to the shared session and to the app whose file types it
                    // edits.
                    Mmc.Call(page, "Init", Mmc.Session, app);
                    // The wrapper for a new association is non-public, and its fileType property
                    // is set by reflection.
                    FileExtension wrap = (FileExtension)Mmc.New(page.GetType().Assembly.GetType("ManagementConsole.FileTypes.FileAssociationNewWrap"));
                    wrap.name = "zq1";
                    FileType type = new FileType();
                    type.name = Unique("type");
                    wrap.GetType().GetProperty("fileType").SetValue(wrap, type, null);
                    // Adding the type and then validating the page writes it into the app, giving
                    // exactly one file type.
                    Mmc.Call(page, "ValidateAddFileType", wrap, new System.ComponentModel.CancelEventArgs());
                    Mmc.Call(page, "Validate");
                    Assert.Single(app.fileTypes);

                    System.Windows.Forms.ListView list = Mmc.Field<System.Windows.Forms.ListView>(page, "lstFileAssociations");
                    Assert.NotEqual(IntPtr.Zero, list.Handle);  // a selection needs the list's window
                    // With the only row selected, Remove asks for confirmation, answered Yes.
                    list.Items[0].Selected = true;
                    using (new Dialogs(System.Windows.Forms.DialogResult.Yes))
                        Mmc.Call(page, "cmdRemove_Click", null, EventArgs.Empty);
                    // Validating again writes the page back, leaving the app with no file type.
                    Mmc.Call(page, "Validate");
                    Assert.Empty(app.fileTypes);
                }
            });
        }

        // The Delete verb of a group's list with one child group selected.
        [Fact]
        public void ListDelete_OneSelectedGroup_IsDeletedAfterTheConfirmation()
        {
            ConsoleProcess.Run(() =>
            {
                // The shared session is used because the nodes take theirs from the NodeConnection
                // they are attached under.
                ManagementSession session = Mmc.Session;
                ApplicationGroup group = NewGroup(session, int.MinValue);
                ApplicationGroup inner = NewGroup(session, group.appGroupId);
                // The node tree is built by hand: connection, then the outer group's node, then
                // the inner group's node under it.
                NodeApplicationGroup node = new NodeApplicationGroup(group);
                new NodeConnection(session, new ConnectionInfo()).Children.Add(node);
                NodeApplicationGroup innerNode = new NodeApplicationGroup(inner);
                node.Children.Add(innerNode);
                ViewApplicationList view = new ViewApplicationList();
                // The view is attached to the outer group's node, and the inner group's node is
                // selected as the list's selection.
                Mmc.Call(view, "Attach", ManagementSnapIn.TheSnapIn, node, node.ViewDescriptions[0]);
                Mmc.Call(view, "SetSelection", new System.Collections.Generic.List<Microsoft.ManagementConsole.Node> { innerNode });
                // The delete confirmation is answered Yes.
                using (new Dialogs(System.Windows.Forms.DialogResult.Yes))
                    Mmc.Call(view, "DoDelete", Mmc.New(typeof(Microsoft.ManagementConsole.SyncStatus)));
                // The node is removed from the tree and the group from the server.
                Assert.Empty(node.Children);
                Assert.DoesNotContain(session.GetAppGroupList(true), g => g.appGroupId == inner.appGroupId);
                // The outer group is removed afterwards.
                Delete(session, group.appGroupId);
            });
        }

        [Fact]
        public void Delete_AnApp_AndAGroupWithAppsAndNestedGroups()
        {
            ConsoleProcess.Run(() =>
            {
                // One package serves all three apps: one in the outer group, one nested in the
                // inner group, and one deleted alone.
                ManagementSession session = Connect();
                ApplicationGroup group = NewGroup(session, int.MinValue);
                ApplicationGroup inner = NewGroup(session, group.appGroupId);
                int packageId = NewPackage(session).package_id;
                ManagedApp app = NewApp(session, group.appGroupId, packageId);
                ManagedApp nested = NewApp(session, inner.appGroupId, packageId);
                ManagedApp single = NewApp(session, group.appGroupId, packageId);

                // NodeApplication.OnDelete.
                Assert.True(session.DeleteManagedApp(single.appId));
                Assert.False(session.GetManagedAppList(true).Contains(single.appId));

                // sp_SFTdeleteappgroup: the group, its nested groups and every app in them.
                Assert.True(session.DeleteApplicationGroup(group.appGroupId));
                Assert.DoesNotContain(session.GetAppGroupList(true), g => g.appGroupId == group.appGroupId || g.appGroupId == inner.appGroupId);
                Hashtable list = session.GetManagedAppList(true);
                Assert.False(list.Contains(app.appId) || list.Contains(nested.appId));
                // Deleting the groups leaves the package in place, so it is deleted here.
                session.DeleteManagedPackage(packageId);
            });
        }
    }
}
