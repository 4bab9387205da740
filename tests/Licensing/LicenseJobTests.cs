/*
 * Drives the console's license-group and license code against the live server. Each [Fact] hands
 * its static job to ConsoleProcess.Run. The job creates groups and licenses through the shared
 * session, works the console nodes, fmLicenseWizard and property sheets, then removes what it made
 * in a finally block. NewGroup and NewLicense write server data directly. GroupNode expands a node
 * tree until the group appears as a console node. Finish walks a wizard's pages as a user would,
 * while Type and Expires fill named controls on a page. Every step goes through the static session
 * property, so all jobs depend on the session that Mmc.Session returns.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using DallaDex.Tests.Console;
using ManagementConsole;
using ManagementConsole.Licensing;
using Microsoft.ManagementConsole;
using Xunit;
using License = DallaDex.Management.BusinessObjects.License;

namespace DallaDex.Tests.LicenseJobs
{
    // The license group and license jobs against the hosted server (scripts/server.sh), as the
    // console does them: the Application Licenses node and a group's license list, fmLicenseWizard
    // with its pages filled in and finished, the group and license property pages through their
    // data managers, rename and delete. The pages are forms, so these tests need a display
    // (scripts/test.sh runs them under Xvfb). Names are unique per run; what a test adds it deletes.
    public class LicenseJobTests
    {
        // The connection's session in the console's own domain (ConsoleProcess).
        static ManagementSession session { get { return Mmc.Session; } }

        /// <summary>
        /// Appends the first 12 hex digits of a fresh GUID ("N" format has no hyphens). For
        /// example, Unique("licenses") is "licenses ", a space, then 12 characters. Repeated runs
        /// therefore never hit the server's checks on duplicate group names or license
        /// descriptions.
        /// </summary>
        static string Unique(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        // The wizard as the user goes through it: each page initialised when shown, filled in,
        // validated on Next, then Finish. False when a page refuses its values.
        static bool Finish(ManagementConsole.Wizard wizard, params Action<PageControl>[] fill)
        {
            // Pages are taken in the order the wizard shows them, and fill[i] applies to pages[i].
            // If a caller passes fewer actions than there are pages, the later pages are validated
            // as initialised.
            PageControlList pages = Mmc.Field<PageControlList>(wizard, "m_alPages");
            for (int i = 0; i < pages.Count; i++)
            {
                // Each page is initialised first, as the wizard does when it shows a page, so the
                // values typed next are the ones that get validated.
                Mmc.Call(wizard, "InitPage", pages[i]);
                if (i < fill.Length) fill[i](pages[i]);
                // A refused page ends the walk with false before ValidateBusObj or SubmitChanges
                // runs, so nothing reaches the server. The zero-quantity case in the Mistakes job
                // depends on this.
                if (!(bool)Mmc.Call(wizard, "ValidatePage", pages[i]))
                    return false;
            }
            // The return value here is ignored, and only SubmitChanges decides the result. An
            // MCException raised during submit passes out of Finish to the caller, as the
            // duplicate-name case expects.
            Mmc.Call(wizard, "ValidateBusObj");
            return (bool)Mmc.Call(wizard, "SubmitChanges");
        }

        static void Type(PageControl page, string control, string text)
        {
            // Sets Text on the control found by field name. Spin boxes such as spnQuantity also
            // take their number as text, for example "5".
            Mmc.Field<Control>(page, control).Text = text;
        }

        static void Expires(PageControl page, DateTime date)
        {
            DateTimePicker picker = Mmc.Field<DateTimePicker>(page, "dtExpirationDate");
            // Checked is set so the picker holds a date at all. The saved expiry comes back as the
            // last second of that day (23:59:59), as the wizard test checks.
            picker.Checked = true;
            picker.Value = date;
        }

        // A directory user as pgSelectLicenseUser fills one in from cntrlSelectGroupUser.
        static UserLicenseKey NamedUser(string samName)
        {
            // Searches the container with domainId 1 for the account by its sAM name. The
            // account's location becomes userRef, which later checks compare with the saved
            // license's users.
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            UserAccount user = session.SearchUser(domain, samName);
            UserLicenseKey key = new UserLicenseKey();
            key.domainId = user.domainId;
            key.userRef = user.location;
            key.displayName = user.displayName;
            key.samName = user.samName;
            return key;
        }

        static LicenseGroupSummary GroupNamed(string name)
        {
            // SingleOrDefault gives null when no group has the name, which the delete check relies
            // on. It throws if two groups share the name.
            return session.GetLicenseGroupSummaryList(true).Values.Cast<LicenseGroupSummary>().SingleOrDefault(g => g.name == name);
        }

        static int NewGroup()
        {
            LicenseGroup group = new LicenseGroup();
            group.name = Unique("licenses");
            // AddLicenseGroup returns the new group's id, which each job uses for lookups and for
            // Remove.
            return session.AddLicenseGroup(group);
        }

        static License NewLicense(int groupId, string type)
        {
            License license = new License();
            license.licGroupId = groupId;
            license.licType = type;
            license.description = Unique(type.ToLower());
            // A concurrent license gets 3 seats because a quantity of 0 is refused (see the range
            // message in the Mistakes job). Other types leave totalQty as constructed.
            if (type == "CONCURRENT") license.totalQty = 3;
            Assert.True(session.AddLicense(license));
            // AddLicense only reports success, so the id is found by the unique description among
            // the group's licenses. Single throws if no license, or more than one, matches.
            license.licId = session.GetLicenseGroup(groupId).licenses.Single(l => l.description == license.description).licId;
            return license;
        }

        static void Remove(int groupId)
        {
            LicenseGroup group = session.GetLicenseGroup(groupId);
            // If licenses is null the loop runs over an empty array. Licenses are deleted before
            // the group because the server refuses to delete a group that still holds any.
            foreach (LicenseSummary license in group.licenses ?? new LicenseSummary[0])
                session.DeleteLicense(license.licId);
            session.DeleteLicenseGroup(groupId);
        }

        static NodeLicenseGroup GroupNode(int groupId)
        {
            // The groups node is put under a connection node built on the session before it is
            // expanded. OnExpand then loads one NodeLicenseGroup per server group.
            NodeConnection connection = new NodeConnection(session, new ConnectionInfo());
            NodeLicenseGroups groups = new NodeLicenseGroups();
            connection.Children.Add(groups);
            Mmc.Call(groups, "OnExpand", new object[] { null });
            // The node is matched by the group's current name on the server, so Single fails if
            // the expanded list lacks that name or holds it twice.
            return groups.Children.Cast<NodeLicenseGroup>().Single(n => n.DisplayName == session.GetLicenseGroupSummary(groupId).name);
        }

        static bool[] NewActions(NodeLicenseGroup node)
        {
            // UpdateMenuItems refreshes the Enabled flags before they are read. The first entry is
            // the unlimited-license action, as the checks after adding concurrent and named
            // licenses show.
            node.UpdateMenuItems();
            return node.ActionsPaneItems.Cast<SyncAction>().Select(a => a.Enabled).ToArray();
        }

        [Fact]
        public void LicenseGroupsNode_ListsGroups_AGroupListsItsLicensesWithTypeExpiryEnabledAndIcon()
        {
            // Each Fact passes its static job to ConsoleProcess.Run; the work and the asserts live
            // in the job.
            ConsoleProcess.Run(LicenseGroupsNode_ListsGroups_AGroupListsItsLicensesWithTypeExpiryEnabledAndIconJob);
        }

        static void LicenseGroupsNode_ListsGroups_AGroupListsItsLicensesWithTypeExpiryEnabledAndIconJob()
        {
            int groupId = NewGroup();
            try
            {
                License concurrent = NewLicense(groupId, "CONCURRENT");
                // A fresh copy is read from the server, so ModifyLicense receives the stored
                // record with only enabled and expiry changed.
                License disabled = session.GetLicense(concurrent.licId);
                disabled.enabled = false;
                // The time of day does not show in the list: the expiry column holds only the
                // short date of that day.
                disabled.expiryDate = new DateTime(2030, 1, 31, 23, 59, 59);
                Assert.True(session.ModifyLicense(disabled));
                License named = NewLicense(groupId, "NAMED");

                ResultItemNode[] licenses = GroupNode(groupId).GetChildResultNodes();
                NodeLicense concurrentNode = licenses.OfType<NodeConcurrentLicense>().Single();
                Assert.Equal(concurrent.description, concurrentNode.DisplayName);
                // The sub-items are type, expiry date and the enabled flag as text. The disabled
                // concurrent license shows False and the disabled icon. The named license has no
                // expiry, so it shows an empty date, True and the plain named icon.
                Assert.Equal(new[] { "CONCURRENT", new DateTime(2030, 1, 31).ToShortDateString(), "False" }, concurrentNode.SubItemDisplayNames);
                Assert.Equal((int)DallaDexImageIndex.LicenseConcurrentDisabled, concurrentNode.ImageIndex);
                NodeLicense namedNode = licenses.OfType<NodeNamedLicense>().Single();
                Assert.Equal(new[] { "NAMED", "", "True" }, namedNode.SubItemDisplayNames);
                Assert.Equal((int)DallaDexImageIndex.LicenseNamed, namedNode.ImageIndex);
            }
            finally
            {
                Remove(groupId);
            }
        }

        [Fact]
        public void NewLicenseWizard_CreatesTheGroupWithItsFirstLicense_OfEachKind()
        {
            ConsoleProcess.Run(NewLicenseWizard_CreatesTheGroupWithItsFirstLicense_OfEachKindJob);
        }

        static void NewLicenseWizard_CreatesTheGroupWithItsFirstLicense_OfEachKindJob()
        {
            // One new group per license type. Each round gives the wizard a new LicenseGroup, so
            // the wizard creates the group and its first license together.
            foreach (string type in new[] { "UNLIMITED", "CONCURRENT", "NAMED" })
            {
                License license = new License();
                license.licType = type;
                // The user is looked up every round but attached only for NAMED, where the saved
                // license's user is compared with it.
                UserLicenseKey user = NamedUser("Administrator");
                if (type == "NAMED") license.AddUserLicenseKey(user);
                string groupName = Unique("group"), description = Unique(type.ToLower());
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, license, new LicenseGroup()))
                {
                    // The first action fills the group page and the second the license page. The
                    // 30 typed here is checked afterwards as clientWarnTime.
                    Assert.True(Finish(wizard,
                        group => { Type(group, "txtLicenseGroupName", groupName); Type(group, "spnExpirationWarning", "30"); },
                        page =>
                        {
                            Type(page, "txtDescription", description);
                            Expires(page, new DateTime(2031, 6, 30));
                            if (type == "CONCURRENT") Type(page, "spnQuantity", "5");
                        }));
                }

                // The wizard does not hand back an id, so the new group is found by its unique
                // name.
                LicenseGroupSummary created = GroupNamed(groupName);
                try
                {
                    Assert.Equal((short)30, created.clientWarnTime);
                    // Single also asserts that the wizard created exactly one license in the new
                    // group.
                    License saved = session.GetLicense(session.GetLicenseGroup(created.licGroupId).licenses.Single().licId);
                    Assert.Equal(new object[] { type, description, new DateTime(2031, 6, 30, 23, 59, 59) }, new object[] { saved.licType, saved.description, saved.expiryDate });
                    if (type == "CONCURRENT") Assert.Equal(5, saved.totalQty);
                    if (type == "NAMED") Assert.Equal(user.userRef, saved.users.Single().userRef);
                    if (type == "NAMED") Assert.Equal("Administrator", saved.users.Single().samName);
                }
                finally
                {
                    Remove(created.licGroupId);
                }
            }
        }

        [Fact]
        public void LicenseGroup_AddLicensesAsTheActionsAllow_PropertiesWithItsApplications_RenameDelete()
        {
            ConsoleProcess.Run(LicenseGroup_AddLicensesAsTheActionsAllow_PropertiesWithItsApplications_RenameDeleteJob);
        }

        static void LicenseGroup_AddLicensesAsTheActionsAllow_PropertiesWithItsApplications_RenameDeleteJob()
        {
            int groupId = NewGroup();
            ApplicationGroup appGroup = null;
            ManagedPackage package = null;
            try
            {
                // An empty group offers all three; an unlimited license leaves no room for more.
                NodeLicenseGroup node = GroupNode(groupId);
                // An empty group has all three add-license actions enabled.
                Assert.Equal(new[] { true, true, true }, NewActions(node));
                License unlimited = new License();
                unlimited.licType = "UNLIMITED";
                unlimited.licGroupId = groupId;
                // With no LicenseGroup passed, the license goes into the existing group set on
                // licGroupId, and only the first page is filled.
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, unlimited, null))
                    Assert.True(Finish(wizard, page => Type(page, "txtDescription", "site")));
                Assert.Equal(new[] { false, false, false }, NewActions(node));
                // The unlimited license is deleted directly so the group is empty again for the
                // concurrent and named ones.
                session.DeleteLicense(session.GetLicenseGroup(groupId).licenses.Single().licId);

                // Concurrent and named licenses go side by side; no unlimited one next to them.
                License concurrent = new License();
                concurrent.licType = "CONCURRENT";
                concurrent.licGroupId = groupId;
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, concurrent, null))
                    Assert.True(Finish(wizard, page => { Type(page, "txtDescription", "seats"); Type(page, "spnQuantity", "7"); }));
                License named = new License();
                named.licType = "NAMED";
                named.licGroupId = groupId;
                named.AddUserLicenseKey(NamedUser("svc-dalladex"));
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, named, null))
                    Assert.True(Finish(wizard, page => Type(page, "txtDescription", "staff")));
                // With concurrent and named licenses present, only the unlimited action is off.
                Assert.Equal(new[] { false, true, true }, NewActions(node));
                // Result node order is not relied on, so names are sorted before the comparison.
                Assert.Equal(new[] { "seats", "staff" }, node.GetChildResultNodes().Select(n => n.DisplayName).OrderBy(n => n));

                // Delete is refused while the group holds licenses.
                MCException holding = Assert.Throws<MCException>(() => session.DeleteLicenseGroup(groupId));
                // Only the opening sentence of the localized message is checked.
                Assert.StartsWith("The license group cannot be deleted while it holds licenses.", holding.localizedMessage);

                // An application that uses the group is listed on its Applications page.
                appGroup = new ApplicationGroup();
                appGroup.name = Unique("apps");
                appGroup.parentId = int.MinValue;
                appGroup.appGroupId = session.AddApplicationGroup(appGroup);
                package = ApplicationsTests.NewPackage(session);
                ManagedApp app = new ManagedApp();
                app.name = Unique("app");
                app.version = "1.0";
                app.appGroupId = appGroup.appGroupId;
                app.packageId = package.package_id;
                // licensePoolId takes the license group's id. This link is what the Applications
                // page lists and what later blocks the group delete.
                app.licensePoolId = groupId;
                Assert.True(session.AddManagedApp(app));

                // Properties: the warning time saved, the application shown.
                PropertyPageCollection sheet = (PropertyPageCollection)Activator.CreateInstance(typeof(PropertyPageCollection), true);
                Mmc.Call(node, "OnAddPropertyPages", sheet);
                pgPropLicenseGroup general = (pgPropLicenseGroup)sheet[0].Control;
                // Both pages are activated before the list is read, so the applications page has
                // loaded the application that uses the group.
                Mmc.Call(sheet[0], "OnSetActive");
                Mmc.Call(sheet[1], "OnSetActive");
                ListView apps = Mmc.Field<ListView>(Mmc.Field<cntrlApplicationList>(sheet[1].Control, "objApplicationList"), "lstApplications");
                Assert.Equal(app.name, apps.Items.Cast<ListViewItem>().Single().Text);
                Type(general, "spnExpirationWarning", "45");
                // Leaving the general page must accept the typed 45, so that the value is kept for
                // OK.
                Assert.True((bool)Mmc.Call(sheet[0], "OnKillActive"));
                // Back on the edited tab after the other one, the edit is still saved by OK.
                Mmc.Call(sheet[1], "OnSetActive");
                Assert.True((bool)Mmc.Call(sheet[1], "OnKillActive"));
                Mmc.Call(sheet[0], "OnSetActive");
                Assert.True((bool)Mmc.Call(sheet[0], "OnOK"));
                // OnOK wrote the sheet to the server, and the group now carries 45.
                Assert.Equal((short)45, session.GetLicenseGroup(groupId).clientWarnTime);

                // Rename.
                string renamed = Unique("renamed");
                // The group node's OnRename takes the new name and a second argument passed as
                // null. It updates both the node and the server record.
                Mmc.Call(node, "OnRename", renamed, null);
                Assert.Equal(renamed, node.DisplayName);
                Assert.Equal(renamed, session.GetLicenseGroup(groupId).name);

                // Delete: refused while an application uses the group (its licenses removed first).
                foreach (LicenseSummary license in session.GetLicenseGroup(groupId).licenses)
                    Assert.True(session.DeleteLicense(license.licId));
                // With its licenses gone, the group offers all three actions again.
                Assert.Equal(new[] { true, true, true }, NewActions(node));
                MCException used = Assert.Throws<MCException>(() => session.DeleteLicenseGroup(groupId));
                // The application still points at the group, so the refusal comes with this error
                // code instead of the holds-licenses message.
                Assert.Equal((uint)MCErrorCodes.CantDeleteAssociatedLicenseGroup, used.errorNumber);
                session.DeleteApplicationGroup(appGroup.appGroupId);
                // Cleared so the finally block does not delete the application group a second
                // time.
                appGroup = null;
                Mmc.Call(node, "OnDelete", new object[] { null });
                // OnDelete takes the node out of its parent and the group off the server.
                Assert.Null(node.Parent);
                Assert.Null(GroupNamed(renamed));
            }
            finally
            {
                // The application group goes first because the group delete is refused while an
                // application uses it. The package goes next. The group is removed last, and only
                // if it still exists, which is the case when the job failed before OnDelete.
                if (appGroup != null) session.DeleteApplicationGroup(appGroup.appGroupId);
                if (package != null) session.DeleteManagedPackage(package.package_id);
                if (session.GetLicenseGroupSummaryList(true).ContainsKey(groupId)) Remove(groupId);
            }
        }

        [Fact]
        public void LicenseProperties_OfEachKind_NamedUsersAddedAndRemoved_Rename()
        {
            ConsoleProcess.Run(LicenseProperties_OfEachKind_NamedUsersAddedAndRemoved_RenameJob);
        }

        static void LicenseProperties_OfEachKind_NamedUsersAddedAndRemoved_RenameJob()
        {
            int groupId = NewGroup();
            try
            {
                License concurrent = NewLicense(groupId, "CONCURRENT");
                // The named license is re-read so the user is added to the server's copy before
                // ModifyLicense.
                License named = session.GetLicense(NewLicense(groupId, "NAMED").licId);
                named.AddUserLicenseKey(NamedUser("Administrator"));
                Assert.True(session.ModifyLicense(named));
                NodeLicenseGroup group = GroupNode(groupId);
                ResultItemNode[] nodes = group.GetChildResultNodes();

                // Concurrent: quantity and enabled flag.
                NodeLicense concurrentNode = nodes.OfType<NodeConcurrentLicense>().Single();
                PropertyPageCollection sheet = (PropertyPageCollection)Activator.CreateInstance(typeof(PropertyPageCollection), true);
                concurrentNode.OnAddPropertyPages(sheet);
                // The page is activated first so it shows the license before its controls are
                // changed.
                Mmc.Call(sheet[0], "OnSetActive");
                Type((PageControl)sheet[0].Control, "spnQuantity", "9");
                Mmc.Field<CheckBox>(sheet[0].Control, "chkEnabled").Checked = false;
                Assert.True((bool)Mmc.Call(sheet[0], "OnKillActive"));
                // OnKillActive accepts the page and OnOK saves it, so the server then holds 9
                // seats with enabled false.
                Assert.True((bool)Mmc.Call(sheet[0], "OnOK"));
                License saved = session.GetLicense(concurrent.licId);
                Assert.Equal(9, saved.totalQty);
                Assert.False(saved.enabled);

                // Named: its user removed, another one added from the directory.
                NodeLicense namedNode = nodes.OfType<NodeNamedLicense>().Single();
                sheet = (PropertyPageCollection)Activator.CreateInstance(typeof(PropertyPageCollection), true);
                namedNode.OnAddPropertyPages(sheet);
                // The users list sits on the second page, index 1.
                Mmc.Call(sheet[1], "OnSetActive");
                cntrlNamedLicenseUsers users = Mmc.Field<cntrlNamedLicenseUsers>(sheet[1].Control, "cntrlNamedLicenseUsers");
                ListView list = Mmc.Field<ListView>(users, "lstNamedUsers");
                Assert.NotEqual(IntPtr.Zero, list.Handle);  // a list selects once it is on screen
                list.Items[0].Selected = true;
                // The handlers are called directly with the selection in place. cmdRemove_Click
                // drops the selected Administrator. ValidateAdd then receives svc-dalladex with a
                // fresh CancelEventArgs.
                Mmc.Call(users, "cmdRemove_Click", users, EventArgs.Empty);
                Mmc.Call(users, "ValidateAdd", NamedUser("svc-dalladex"), new System.ComponentModel.CancelEventArgs());
                Assert.True((bool)Mmc.Call(sheet[1], "OnKillActive"));
                Assert.True((bool)Mmc.Call(sheet[1], "OnOK"));
                // Single confirms that the old user is gone and only the added one was saved.
                Assert.Equal("svc-dalladex", session.GetLicense(named.licId).users.Single().samName);

                // Rename.
                string renamed = Unique("renamed");
                // The license node's OnRename takes just the name, unlike the group node's
                // two-argument call.
                namedNode.OnRename(renamed);
                Assert.Equal(renamed, namedNode.DisplayName);
                Assert.Equal(renamed, session.GetLicense(named.licId).description);
            }
            finally
            {
                Remove(groupId);
            }
        }

        [Fact]
        public void Mistakes_DuplicateGroupNameOrDescription_EmptyNameOrQuantity_ShowTheirMessages()
        {
            ConsoleProcess.Run(Mistakes_DuplicateGroupNameOrDescription_EmptyNameOrQuantity_ShowTheirMessagesJob);
        }

        static void Mistakes_DuplicateGroupNameOrDescription_EmptyNameOrQuantity_ShowTheirMessagesJob()
        {
            int groupId = NewGroup();
            // taken is the first group's generated name, reused below to force both duplicate-name
            // cases.
            string taken = session.GetLicenseGroupSummary(groupId).name;
            int otherId = NewGroup();
            try
            {
                // A new group under a name in use: the wizard stays open with the message.
                License license = new License();
                license.licType = "UNLIMITED";
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, license, new LicenseGroup()))
                {
                    // Both pages validate, so the server's duplicate-name refusal comes out of
                    // SubmitChanges as an MCException.
                    MCException duplicate = Assert.Throws<MCException>(() => Finish(wizard,
                        group => Type(group, "txtLicenseGroupName", taken),
                        page => Type(page, "txtDescription", "site")));
                    Assert.StartsWith("A license group with this name already exists.", duplicate.localizedMessage);

                    // An empty group name keeps Next disabled.
                    PageControl groupPage = Mmc.Field<PageControlList>(wizard, "m_alPages")[0];
                    // The same wizard is reused after the failed finish, and only the page's ready
                    // state is checked.
                    Type(groupPage, "txtLicenseGroupName", "");
                    Assert.False(groupPage.IsReady);
                }

                // Renaming a group to a name in use.
                LicenseGroup other = session.GetLicenseGroup(otherId);
                other.name = taken;
                // The rename refusal is checked by error number, not by its text.
                MCException rename = Assert.Throws<MCException>(() => session.ModifyLicenseGroup(other));
                Assert.Equal((uint)MCErrorCodes.CantUpdateLicenseGroupName, rename.errorNumber);

                // Two licenses in one group under one description.
                License first = NewLicense(groupId, "CONCURRENT");
                License second = session.GetLicense(NewLicense(groupId, "NAMED").licId);
                // The two licenses differ in type, so the refusal comes from the shared
                // description alone.
                second.description = first.description;
                MCException description = Assert.Throws<MCException>(() => session.ModifyLicense(second));
                Assert.StartsWith("A license with this description already exists.", description.localizedMessage);

                // A concurrent license with no seats: the quantity is refused with its range.
                License none = new License();
                none.licType = "CONCURRENT";
                none.licGroupId = groupId;
                using (fmLicenseWizard wizard = new fmLicenseWizard(session, none, null))
                {
                    // A zero quantity fails ValidatePage, so Finish returns false and nothing is
                    // submitted.
                    Assert.False(Finish(wizard, page => { Type(page, "txtDescription", "seats"); Type(page, "spnQuantity", "0"); }));
                    ErrorProvider errors = Mmc.Field<ErrorProvider>(wizard, "m_errorProvider");
                    // The range message is set on spnQuantity of the first page. For an existing
                    // group, the concurrent wizard starts with the license page.
                    Assert.Equal("Value must be between 1 and 32767", errors.GetError(Mmc.Field<Control>(Mmc.Field<PageControlList>(wizard, "m_alPages")[0], "spnQuantity")));
                }
            }
            finally
            {
                // Both groups are removed, and every license made above sits in the first one.
                Remove(groupId);
                Remove(otherId);
            }
        }
    }
}
