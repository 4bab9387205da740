/*
 * Exercises the session's file-type calls end to end. Each test creates uniquely named records,
 * checks what the session reads back after each step, and removes its records in a finally block
 * so a failed assertion still cleans up. The first test works on the session alone, adding an
 * application group, package and application so the file-type actions have an application to point
 * at. The second goes through the console's node objects, reaching the wizard through the Dialogs
 * helper and reflection, and checks the result on the session.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // The File Type Associations node's jobs through a connection's ManagementSession against the
    // hosted server: the calls of NewAssociationWizard, the properties' data manager
    // (FAPropteryDataMgr) and NodeFileType.OnDelete.
    public class FileTypesTests
    {
        // A new type with one extension, as NewAssociationWizard.SubmitChanges sends it.
        static FileType NewType(string extName)
        {
            // The type is built on the client side only, with the name and ProgID derived from the
            // extension: for an extension "abc" the name is "abc Files" and the ProgID ends in
            // ".abc.File". The icon path is left empty.
            FileType type = new FileType();
            type.name = extName + " Files";
            type.progId = "DallaDex." + extName + ".File";
            type.iconPath = "";
            FileExtension ext = new FileExtension();
            ext.name = extName;
            type.AddFileExtension(ext);
            return type;
        }

        [Fact]
        public void NewAssociation_ListedWithItsActions_ExtensionThenTypeDeleted()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                ApplicationGroup group = new ApplicationGroup();
                // A GUID in "N" form is 32 hex digits, so with the 6-character prefix the text is
                // 38 long; Substring(0, 30) keeps the prefix and 24 of the digits.
                group.name = ("types " + Guid.NewGuid().ToString("N")).Substring(0, 30);
                group.parentId = int.MinValue;
                // The returned id is written back into the group because the application below and
                // the cleanup in finally both refer to the group by it.
                group.appGroupId = session.AddApplicationGroup(group);
                try
                {
                    ManagedPackage package = new ManagedPackage();
                    package.name1 = ("package " + Guid.NewGuid().ToString("N")).Substring(0, 30);
                    package.packageGUID = Guid.NewGuid();
                    PackageVersions version = new PackageVersions();
                    version.versionNumber = 1;
                    version.belvofenFile = Guid.NewGuid().ToString("N") + ".sft";
                    package.AddPackageVersions(version);
                    session.AddManagedPackage(package);
                    ManagedApp app = new ManagedApp();
                    app.name = ("opener " + Guid.NewGuid().ToString("N")).Substring(0, 30);
                    app.version = "1.0";
                    app.appGroupId = group.appGroupId;
                    app.packageId = package.package_id;
                    session.AddManagedApp(app);

                    // NewAssociationWizard.SubmitChanges: a new type with the extension and an
                    // "open" action for the chosen application.
                    string extName = Guid.NewGuid().ToString("N").Substring(0, 12);
                    // The extension is the first 12 hex digits of a new GUID, so the lookups below
                    // that match on the extension name find only this test's records.
                    FileType type = NewType(extName);
                    FileTypeAction open = new FileTypeAction();
                    open.appId = app.appId;
                    open.displayName = "&Open";
                    open.name = "open";
                    open.isDefault = true;
                    type.AddFileTypeAction(open);
                    int typeId = session.AddFileType(type);

                    // Passing false lets the list come from the session's cache. Single fails the
                    // test if the new extension is missing or listed more than once.
                    FileAssociation listed = session.GetFileAssociationList(false).Cast<FileAssociation>().Single(fa => fa.fileExtName == extName);
                    // Id and name are compared as one pair of arrays, so a mismatch in either
                    // shows both values.
                    Assert.Equal(new object[] { typeId, type.name }, new object[] { listed.fileTypeId, listed.fileTypeName });

                    // Properties (pgGeneral, paAdvanced with ctrlActions): an action and a second
                    // extension added, saved with ModifyFileType.
                    FileType edited = (FileType)session.GetFileType(typeId).Clone();
                    FileTypeAction print = new FileTypeAction();
                    print.appId = app.appId;
                    print.displayName = "&Print";
                    print.name = "print";
                    print.parameters = "/p";
                    edited.AddFileTypeAction(print);
                    FileExtension second = new FileExtension();
                    second.name = extName + "b";
                    edited.AddFileExtension(second);
                    Assert.True(session.ModifyFileType(edited));
                    FileType saved = session.GetFileType(typeId);
                    // The names are sorted before comparing, so the assertion holds whatever order
                    // the server returns the actions in.
                    Assert.Equal(new[] { "open", "print" }, saved.fileTypeActions.Select(a => a.name).OrderBy(n => n));
                    Assert.Equal("/p", saved.fileTypeActions.Single(a => a.name == "print").parameters);

                    // NodeFileType.OnDelete: one of several extensions, then the type with its last one.
                    FileExtension secondSaved = saved.fileExtensions.Single(e => e.name == second.name);
                    // The extension's id is taken from the type as read back from the server.
                    // After this delete only the first extension should remain, as the next
                    // assertion checks.
                    Assert.True(session.DeleteFileExtension(secondSaved.id));
                    Assert.Equal(extName, session.GetFileType(typeId).fileExtensions.Single().name);
                    Assert.True(session.DeleteFileType(typeId));
                    // Passing true asks for a fresh list, so the cached list read earlier in the
                    // test cannot still show the deleted type.
                    Assert.DoesNotContain(session.GetFileAssociationList(true).Cast<FileAssociation>(), fa => fa.fileTypeId == typeId);
                }
                finally
                {
                    // The group's applications are read before the group is deleted, so their
                    // package ids are still at hand; each package is then deleted by that id.
                    ManagedApp[] apps = session.GetAppSelection(new[] { group.appGroupId }, new int[0], false);
                    session.DeleteApplicationGroup(group.appGroupId);
                    foreach (ManagedApp app in apps)
                        session.DeleteManagedPackage(app.packageId);
                }
            });
        }

        [Fact]
        public void NewExtension_ForATypeWithOne_DeletedThroughItsNode()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                string extName = Guid.NewGuid().ToString("N").Substring(0, 12);
                // The type starts with exactly one extension, so after the wizard adds a second
                // and the node deletes it, the count is back to one.
                int typeId = session.AddFileType(NewType(extName));
                try
                {
                    NodeFileTypes node = new NodeFileTypes();
                    // The file types node is placed under a connection node built on the session,
                    // as the console tree holds it, before its commands are used.
                    new NodeConnection(session, new ConnectionInfo()).Children.Add(node);
                    NodeFileType added = null;
                    // Changed is raised with Type "Add" when a node is added. The handler keeps
                    // that node so the test can call OnDelete on it later.
                    node.Changed += (sender, e) => { if (e.Type == "Add") added = (NodeFileType)e.Data; };

                    // NodeFileTypes.NewFileType: NewAssociationWizard links a second extension to the type.
                    using (new Dialogs(DialogResult.Yes, wizard =>
                    {
                        // The wizard's private m_busobj is filled through reflection with the
                        // second extension's name and the existing type, so SubmitChanges links a
                        // new extension to that type. Its boolean result picks OK or Cancel.
                        object wrap = Mmc.Field<object>(wizard, "m_busobj");
                        wrap.GetType().GetProperty("name").SetValue(wrap, extName + "b");
                        wrap.GetType().GetProperty("fileType").SetValue(wrap, session.GetFileType(typeId));
                        wizard.DialogResult = (bool)Mmc.Call(wizard, "SubmitChanges") ? DialogResult.OK : DialogResult.Cancel;
                    }))
                    {
                        Mmc.Call(node, "NewFileType");
                        Assert.Equal(2, session.GetFileType(typeId).fileExtensions.Length);
                        // Deleting through the node added for the second extension removes only
                        // that extension, leaving the original one, which is checked after the
                        // block.
                        added.OnDelete();
                    }
                    Assert.Equal(extName, session.GetFileType(typeId).fileExtensions.Single().name);
                }
                finally
                {
                    session.DeleteFileType(typeId);
                }
            });
        }
    }
}
