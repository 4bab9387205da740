/*
 * Drives the Administrators node, its add wizard and the Delete verb of the administrator list
 * against the hosted server through the shared console session. The constructor attaches the node
 * under a NodeConnection, which gives it the session, and then runs Dispose, so each test starts
 * with the seeded group as the only administrator; Dispose repeats that cleanup after the test.
 * Listed reads the node's child result nodes sorted ordinally, so expected lists do not depend on
 * the server's order. Private pages, controls and view methods are reached through the Mmc
 * reflection helpers, and Dialogs answers the message boxes shown meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using ManagementConsole.Administrators;
using Microsoft.ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Administrators
{
    // The Administrators node, its add wizard and the Delete verb, through the console session on
    // the hosted server. The administrators added are removed again; the seeded one
    // (CORP\DallaDex Admins, through which every test signs in) is left as it is.
    public class AdministratorTests : IDisposable
    {
        /// <summary>
        /// The shared session, so administrators added here are seen by other tests until Dispose
        /// removes them.
        /// </summary>
        readonly ManagementSession session = Mmc.Session;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own node attached in the
        /// constructor.
        /// </summary>
        readonly NodeAdministrators node = new NodeAdministrators();

        public AdministratorTests()
        {
            new NodeConnection(session, new ConnectionInfo()).Children.Add(node);
            // Running the cleanup first removes administrators left by a run that stopped before
            // Dispose.
            Dispose();
        }

        public void Dispose()
        {
            // ToArray copies the list before any delete; the seeded group is kept because every
            // test signs in through it.
            foreach (RoleAssignment admin in session.GetAdministratorList(true).Values.Cast<RoleAssignment>().ToArray())
                if (admin.groupRef != @"CORP\DallaDex Admins")
                    session.DeleteAdministrator(admin.id);
        }

        string[] Listed()
        {
            // Ordinal sorting makes the expected arrays exact, whatever order the node returns.
            return node.GetChildResultNodes().Select(n => n.DisplayName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Node_ListsTheAdministrators()
        {
            // After the constructor's cleanup, only the seeded group is listed.
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, Listed());
        }

        // The wizard as the Add Administrator action shows it: the group picker starts at the
        // domain; a container is opened by double-click, a group picked from the list or typed.
        [Fact]
        public void AddWizard_AddsAGroupPickedInAContainer_OrFoundByName()
        {
            using (fmAddAdminWizard wizard = new fmAddAdminWizard(session))
            {
                // The wizard is shown so its pages and controls exist and its handlers run as they
                // do in the console.
                wizard.Show();
                pgAddAdmin page = (pgAddAdmin)Mmc.Field<IList>(wizard, "m_alPages")[0];
                cntrlSelectGroupUser picker = Mmc.Field<cntrlSelectGroupUser>(page, "objSelectGroupUser");
                ListBox list = Mmc.Field<ListBox>(picker, "lstLookIn");
                Button finish = Mmc.Field<Button>(wizard, "m_btnFinish");
                // At the domain level the picker lists three containers, and Finish stays disabled
                // until a group is chosen.
                Assert.Equal(new[] { "Builtin", "DallaDex", "Users" }, list.Items.Cast<AccountObject>().Select(a => a.displayName).OrderBy(n => n));
                Assert.False(finish.Enabled);

                list.SelectedItem = list.Items.Cast<AccountObject>().Single(a => a.displayName == "DallaDex");
                // The double-click handler is called directly with the selected container, which
                // replaces the list with that container's contents.
                Mmc.Call(picker, "lstLookIn_DoubleClick", list, EventArgs.Empty);
                // Groups are matched by account name here, while containers above were matched by
                // display name.
                list.SelectedItem = list.Items.Cast<AccountObject>().Single(a => a.samName == "Application Users");
                Assert.True(finish.Enabled);
                finish.PerformClick();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            // A new administrator is listed as domain, backslash, group name.
            Assert.Equal(new[] { @"CORP\Application Users", @"CORP\DallaDex Admins" }, Listed());

            using (fmAddAdminWizard wizard = new fmAddAdminWizard(session))
            {
                wizard.Show();
                pgAddAdmin page = (pgAddAdmin)Mmc.Field<IList>(wizard, "m_alPages")[0];
                cntrlSelectGroupUser picker = Mmc.Field<cntrlSelectGroupUser>(page, "objSelectGroupUser");
                TextBox name = Mmc.Field<TextBox>(picker, "txtGroupRef");
                Button finish = Mmc.Field<Button>(wizard, "m_btnFinish");

                // a name the directory does not have: the page says so and nothing is added
                name.Text = "No Such Group";
                finish.PerformClick();
                // DialogResult stays None, so the wizard stays open when the typed name is not
                // found.
                Assert.Equal(DialogResult.None, wizard.DialogResult);
                // The error provider on the name box carries the localized ADObjectNotFound
                // message.
                Assert.Equal(new MCException(MCErrorCodes.ADObjectNotFound).localizedMessage,
                    Mmc.Field<ErrorProvider>(picker, "m_errorProvider").GetError(name));

                name.Text = "DallaDex Operators";
                finish.PerformClick();
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }
            Assert.Equal(new[] { @"CORP\Application Users", @"CORP\DallaDex Admins", @"CORP\DallaDex Operators" }, Listed());
        }
        // The Delete verb of the administrator list, as the console offers it for the selection.
        [Fact]
        public void DeleteVerb_IsOfferedForASelectedAdministrator_AndRemovesIt_ButNotTheLastOne()
        {
            // The second administrator is added straight through the session, with domain id 1 of
            // the seeded authority, so the view has two rows to choose from.
            RoleAssignment added = new RoleAssignment();
            added.role = "ADMIN";
            added.groupRef = @"CORP\Application Users";
            added.domainId = 1;
            Assert.True(session.AddAdministrator(added));

            ViewAdministratorList view = new ViewAdministratorList();
            // Attach and DoInitialize are non-public steps that bind the view to the node and fill
            // it; the status objects are created through Mmc.New.
            Mmc.Call(view, "Attach", ManagementSnapIn.TheSnapIn, node, node.ViewDescriptions[0]);
            Mmc.Call(view, "DoInitialize", Mmc.New(typeof(AsyncStatus)));
            // Selects the named row, lets the view recompute the verbs for that selection, checks
            // that Delete is among them, then runs DoDelete as the verb would.
            Action<string> delete = delegate(string name)
            {
                Mmc.Call(view, "SetSelection", new List<Node> { view.ResultNodes.Cast<Node>().Single(n => n.DisplayName == name) });
                Mmc.Call(view, "DoSelectionChanged", Mmc.New(typeof(SyncStatus)));
                // Masking with Delete isolates that one flag from the other enabled verbs.
                Assert.Equal(StandardVerbs.Delete, view.SelectionData.EnabledStandardVerbs & StandardVerbs.Delete);
                Mmc.Call(view, "DoDelete", Mmc.New(typeof(SyncStatus)));
            };

            using (Dialogs yes = new Dialogs(DialogResult.Yes))
            {
                delete(@"CORP\Application Users");
                // Exactly one box is shown, the confirm_del_administrator question, answered Yes.
                Assert.Equal(MCResourceManager.TheManager.GetString("confirm_del_administrator"), yes.Texts.Single());
            }
            // The row leaves the view and the server alike.
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, view.ResultNodes.Cast<Node>().Select(n => n.DisplayName));
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, session.GetAdministratorList(true).Values.Cast<RoleAssignment>().Select(r => r.groupRef));

            using (Dialogs ok = new Dialogs(DialogResult.OK))
            {
                // The Delete verb is still offered for the last administrator, but DoDelete
                // refuses it with the CannotDeleteLastAdminGroup message, answered with OK.
                delete(@"CORP\DallaDex Admins");
                Assert.Equal(new MCException(MCErrorCodes.CannotDeleteLastAdminGroup).localizedMessage, ok.Texts.Single());
            }
            // The seeded group remains on the server after the refusal.
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, session.GetAdministratorList(true).Values.Cast<RoleAssignment>().Select(r => r.groupRef));
        }
    }
}
