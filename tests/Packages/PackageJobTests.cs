/*
 * Exercises the console's package code against the server using the shared session. fmPackWizard
 * imports a package and fmAddVersion adds a version to one. The tests build each wizard, set its
 * file and relative-path values, call SubmitChanges, and read the server's packages back. The
 * constructor and Dispose both delete any package carrying either fixed GUID, so each test starts
 * and ends without them. xUnit makes a new instance per test, which gives each test a fresh name.
 * Dialogs, given a DialogResult, surrounds steps that show message boxes, and its Texts are
 * compared with the expected messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using ManagementConsole.Packages;
using Microsoft.ManagementConsole;
using Xunit;

namespace DallaDex.Tests.PackageJobs
{
    // The package jobs against the hosted server (scripts/server.sh), as the console does them: the
    // Packages node and a package node's versions, the Finish step of the import and add-version
    // wizards on the package files in data/ (the parser stand-in's header format), and the calls
    // behind the package and version property pages, rename and delete. The wizards are forms, so
    // these tests need a display (scripts/test.sh runs them under Xvfb).
    public class PackageJobTests : IDisposable
    {
        /// <summary>
        /// These must match the GUIDs in the package files under data/; RemoveTestPackages finds
        /// leftovers by them.
        /// </summary>
        const string ViewerGuid = "059db8cc-8b00-4776-b208-2ed32375d8f0", EditorGuid = "c4bdbdbf-6479-4742-9ef5-d44a315a6d6f";
        /// <summary>
        /// data/ sits two directory levels above the test assembly's folder, under Packages.
        /// </summary>
        static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(PackageJobTests).Assembly.Location), "..", "..", "Packages", "data");

        readonly ManagementSession session;
        /// <summary>
        /// A fresh name per test instance, from which each test derives its package names and
        /// relative paths.
        /// </summary>
        readonly string name = "Viewer " + Guid.NewGuid().ToString("N").Substring(0, 8);

        public PackageJobTests()
        {
            session = Mmc.Session;
            // Cleaning before each test as well as after it means a run that crashed earlier does
            // not break the next import of the same GUID.
            RemoveTestPackages();
        }

        public void Dispose()
        {
            RemoveTestPackages();
        }

        // The package files carry fixed GUIDs: a package left by an earlier run is removed too.
        void RemoveTestPackages()
        {
            foreach (string guid in new[] { ViewerGuid, EditorGuid })
            {
                ManagedPackage left = session.GetManagedPackageFromGUID(new Guid(guid));
                if (left != null)
                    session.DeleteManagedPackage(left.package_id);
            }
        }

        // The import wizard after its pages were filled in: file box, name box, relative-path box.
        bool Import(string file, string packageName, string relativePath)
        {
            ManagedPackage package = new ManagedPackage();
            using (fmPackWizard wizard = new fmPackWizard(session, package))
            {
                // The file path is typed into the page, while the name and relative path are set
                // on the package object the wizard was given.
                Mmc.Field<pgPackWizard>(wizard, "page").txtSFTFilePath.Text = Path.Combine(Data, file);
                package.name1 = packageName;
                package.versions[0].belvofenFile = relativePath;
                // False when the file is refused after a message box, as the missing-file and
                // older-version cases show. Other refusals come out as MCException.
                return (bool)Mmc.Call(wizard, "SubmitChanges");
            }
        }

        // The add-version wizard of a package after its file box and relative-path box were filled in.
        bool AddVersion(int packageId, string file, string relativePath)
        {
            using (fmAddVersion wizard = new fmAddVersion(session, session.GetManagedPackage(packageId)))
            {
                Mmc.Field<pgAddVersion>(wizard, "startPage").txtSFTFilePath.Text = Path.Combine(Data, file);
                // The relative path is set on versions[0] of the wizard's m_busobj.
                Mmc.Field<ManagedPackage>(wizard, "m_busobj").versions[0].belvofenFile = relativePath;
                return (bool)Mmc.Call(wizard, "SubmitChanges");
            }
        }

        ManagedPackage Viewer()
        {
            // Null when no package has the viewer GUID, which the delete test checks.
            return session.GetManagedPackageFromGUID(new Guid(ViewerGuid));
        }

        [Fact]
        public void PackagesNode_ListsThePackages_AndAPackageNodeListsItsVersions()
        {
            ManagedPackage package = new ManagedPackage();
            package.name1 = name;
            // Creates the package record directly, with version number 2 and a random version
            // GUID, without the import wizard.
            PackageUtilities.InitializeCreatePackage(package, name + @"\viewer_2.sft", ViewerGuid, 2, Guid.NewGuid().ToString(), "", "");
            Assert.True(session.AddManagedPackage(package));

            NodeConnection connection = new NodeConnection(session, new ConnectionInfo());
            NodePackages packages = new NodePackages();
            connection.Children.Add(packages);
            // Expanding loads the package nodes, and the test's unique name picks out this one.
            Mmc.Call(packages, "OnExpand", new object[] { null });
            NodePackage node = packages.Children.OfType<NodePackage>().Single(n => n.DisplayName == name);

            NodePackageVersion version = (NodePackageVersion)node.GetChildResultNodes().Single();
            Assert.Equal("2", version.DisplayName);
            Assert.Equal(name + @"\viewer_2.sft", version.SubItemDisplayNames[0]);
            // Sub-item 0 is the relative file path and sub-item 2 the version GUID.
            Assert.Equal(package.versions[0].versionGUID.ToString(), version.SubItemDisplayNames[2]);
        }

        [Fact]
        public void ImportWizard_CreatesThePackageAndItsFirstVersionWithItsLineage()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));

            ManagedPackage package = Viewer();
            Assert.Equal(name, package.name1);
            PackageVersions version = package.versions.Single();
            Assert.Equal(2, version.versionNumber);
            Assert.Equal(name + @"\viewer_2.sft", version.belvofenFile);
            // The version GUID and lineage come from viewer_2.sft. versionNumberHistory lists 1
            // then 2, and versionHistory lists their GUIDs in the same order, compared in lower
            // case.
            Assert.Equal(new Guid("7ce3a507-6a55-4fcf-8fee-675798e8cfa7"), version.versionGUID);
            Assert.Equal("1,2", version.versionNumberHistory);
            Assert.Equal("56c9910e-075e-48a8-a608-2414d1e56c9b,7ce3a507-6a55-4fcf-8fee-675798e8cfa7", version.versionHistory.ToLowerInvariant());
            Assert.Contains(session.GetPackageSummaryList(false).Values.Cast<ManagedPackageSummary>(), s => s.name == name);
        }

        [Fact]
        public void ImportWizard_MissingOrUnreadableFile_IsRefused()
        {
            using (Dialogs boxes = new Dialogs(DialogResult.OK))
            {
                // A missing file shows one box that begins with its full path, and the import
                // returns false.
                Assert.False(Import("missing.sft", name, name + @"\missing.sft"));
                Assert.StartsWith(Path.Combine(Data, "missing.sft") + " could not be opened.", boxes.Texts.Single());
            }
            // A file that cannot be read as a package is refused with SFTInvalid instead.
            MCException invalid = Assert.Throws<MCException>(() => Import("notes.sft", name, name + @"\notes.sft"));
            Assert.Equal((uint)MCErrorCodes.SFTInvalid, invalid.errorNumber);
            // Neither attempt left a package under the name.
            Assert.DoesNotContain(session.GetPackageSummaryList(true).Values.Cast<ManagedPackageSummary>(), s => s.name == name);
        }

        [Fact]
        public void ImportWizard_SamePackageAgain_GivesTheDuplicateMessages()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));

            // the same file again: the file is already a version of the package
            MCException sameFile = Assert.Throws<MCException>(() => Import("viewer_2.sft", name + " again", name + @"\viewer_2.sft"));
            // Same relative path: a duplicate-version-file error, formatted with the path, the
            // existing package's name and version "2".
            Assert.Equal(DallaDex.MessageConvert.ErrorCodes.AM_DBE_DUPLICATE_PACKAGEVERSION_SFT, sameFile.errorNumber);
            Assert.Equal(new object[] { name + @"\viewer_2.sft", name, "2" }, sameFile.formatObjects.ToArray());
            // the package under another file name: its GUID belongs to the existing package
            MCException sameGuid = Assert.Throws<MCException>(() => Import("viewer_2.sft", name + " again", name + @"\copy\viewer_2.sft"));
            // Same GUID under another path: formatted with the new name first and the existing
            // name second, both of which appear in the message.
            Assert.Equal(DallaDex.MessageConvert.ErrorCodes.SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED, sameGuid.errorNumber);
            Assert.Equal(new object[] { name + " again", name }, sameGuid.formatObjects.ToArray());
            Assert.Contains(name + " again", sameGuid.localizedMessage);
        }

        [Fact]
        public void AddVersionWizard_AddsAVersion_AndAnOlderOneOnlyOnceConfirmed()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));
            int packageId = Viewer().package_id;

            using (Dialogs no = new Dialogs(DialogResult.No))
            {
                // viewer_1 is older than the imported version 2, so a confirmation appears.
                // Answering No returns false and adds nothing.
                Assert.False(AddVersion(packageId, "viewer_1.sft", name + @"\viewer_1.sft"));
                Assert.Equal(MCResourceManager.TheManager.GetString("confirm_early_version"), no.Texts.Single());
            }
            Assert.Single(session.GetManagedPackage(packageId).versions);
            using (Dialogs yes = new Dialogs(DialogResult.Yes))
                Assert.True(AddVersion(packageId, "viewer_1.sft", name + @"\viewer_1.sft"));

            // The version number comes from the file, so the added version is 1, beside the
            // existing 2.
            PackageVersions added = session.GetPackageVersion(packageId, 1);
            Assert.Equal(name + @"\viewer_1.sft", added.belvofenFile);
            Assert.Equal(new Guid("56c9910e-075e-48a8-a608-2414d1e56c9b"), added.versionGUID);
            Assert.Equal(new[] { 1, 2 }, session.GetManagedPackage(packageId).versions.Select(v => v.versionNumber).OrderBy(n => n));
        }

        [Fact]
        public void AddVersionWizard_FileOfAnotherPackage_GivesPackageGUIDMismatch()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));
            int packageId = Viewer().package_id;

            using (Dialogs boxes = new Dialogs(DialogResult.OK))
            {
                // editor_3.sft carries the other GUID, so the box shows the PackageGUIDMismatch
                // message built with the package name, and no version is added.
                Assert.False(AddVersion(packageId, "editor_3.sft", name + @"\editor_3.sft"));
                MCException mismatch = new MCException(MCErrorCodes.PackageGUIDMismatch);
                mismatch.formatObjects.Add(name);
                Assert.Equal(mismatch.localizedMessage, boxes.Texts.Single());
            }
            Assert.Single(session.GetManagedPackage(packageId).versions);
        }

        [Fact]
        public void Package_PropertiesRenameAndDelete()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));
            ManagedPackage package = Viewer();

            // the properties page's data manager: the package by id, saved as edited
            package.name1 = name + " edited";
            Assert.True(session.ModifyManagedPackage(package));
            Assert.Equal(name + " edited", session.GetManagedPackage(package.package_id).name1);

            NodePackages packages = new NodePackages();
            new NodeConnection(session, new ConnectionInfo()).Children.Add(packages);
            Mmc.Call(packages, "OnExpand", new object[] { null });
            NodePackage node = packages.Children.OfType<NodePackage>().Single(n => n.packageID == package.package_id);
            // The node's rename changes both the display name and the server's summary name.
            Mmc.Call(node, "OnRename", name + " renamed", null);
            Assert.Equal(name + " renamed", node.DisplayName);
            Assert.Equal(name + " renamed", ((ManagedPackageSummary)session.GetPackageSummaryList(true)[package.package_id]).name);

            // Yes answers the delete confirmation. The node then leaves the Packages children and
            // no package has the GUID.
            using (new Dialogs(DialogResult.Yes))
                Mmc.Call(node, "OnDelete", new object[] { null });
            Assert.DoesNotContain(node, packages.Children);
            Assert.Null(Viewer());
        }

        [Fact]
        public void Version_PropertiesAndDelete()
        {
            Assert.True(Import("viewer_2.sft", name, name + @"\viewer_2.sft"));
            int packageId = Viewer().package_id;
            using (Dialogs yes = new Dialogs(DialogResult.Yes))
                Assert.True(AddVersion(packageId, "viewer_1.sft", name + @"\viewer_1.sft"));

            // the version properties page's data manager: the version by package and number
            PackageVersions version = session.GetPackageVersion(packageId, 1);
            version.belvofenFile = name + @"\moved\viewer_1.sft";
            Assert.True(session.UpdatePackageVersion(version));
            Assert.Equal(name + @"\moved\viewer_1.sft", session.GetPackageVersion(packageId, 1).belvofenFile);

            // Deleting version 1 leaves version 2 as the package's only version.
            Assert.True(session.DeletePackageVersion(packageId, 1));
            Assert.Equal(2, session.GetManagedPackage(packageId).versions.Single().versionNumber);
        }
    }
}
