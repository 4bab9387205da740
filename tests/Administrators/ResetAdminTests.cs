using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using DallaDex.Tests.Remoting;
using ManagementConsole;
using ManagementConsole.Administrators;
using Xunit;

namespace DallaDex.Tests.Administrators
{
    // The root's Reset Administrators wizard: straight to the project's MariaDB through
    // LocalManagementSession (the connection string of SyrevanMgmt.udl typed in) and the domain's
    // groups from the directory file. The rows it replaces end as they began: the seeded
    // CORP\DallaDex Admins (other tests sign in through it), the groups added are removed again.
    public class ResetAdminTests : IDisposable
    {
        static readonly string Bin = Path.GetDirectoryName(typeof(ResetAdminTests).Assembly.Location);
        readonly ManagementSession session = Mmc.Session;
        readonly fmResetAdminWizard wizard = new fmResetAdminWizard();
        readonly Button next, finish;

        public ResetAdminTests()
        {
            next = Mmc.Field<Button>(wizard, "m_btnNext");
            finish = Mmc.Field<Button>(wizard, "m_btnFinish");
        }

        public void Dispose()
        {
            using (new Dialogs(DialogResult.Yes))
                wizard.Dispose();
            foreach (RoleAssignment admin in session.GetAdministratorList(true).Values.Cast<RoleAssignment>().ToArray())
                if (admin.groupRef != @"CORP\DallaDex Admins")
                    session.DeleteAdministrator(admin.id);
        }

        // The wizard up to its groups page, after the connection string was typed in.
        ListView GroupsPage()
        {
            wizard.Show();
            Mmc.Field<TextBox>(Mmc.Field<IList>(wizard, "m_alPages")[0], "txtConnectionString").Text = File.ReadAllLines(Path.Combine(Bin, "SyrevanMgmt.udl"))[2];
            next.PerformClick();
            return Mmc.Field<ListView>(Mmc.Field<IList>(wizard, "m_alPages")[1], "lstGroups");
        }

        // Add on the groups page: the dialog with the group picker, handed to the action.
        static void Add(ListView groups, Action<fmAddAdminLocal> pick)
        {
            using (new Dialogs(DialogResult.OK, form => pick((fmAddAdminLocal)form)))
                Mmc.Call(groups.Parent, "cmdAdd_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void Wizard_ReplacesTheAdministratorsWithTheGroupsListed()
        {
            ListView groups = GroupsPage();
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, groups.Items.Cast<ListViewItem>().Select(i => (string)i.Tag));

            Add(groups, dialog =>
            {
                cntrlSelectGroupUser picker = Mmc.Field<cntrlSelectGroupUser>(dialog, "cntrlSelectGroupUser1");
                ListBox list = Mmc.Field<ListBox>(picker, "lstLookIn");
                list.SelectedItem = list.Items.Cast<AccountObject>().Single(a => a.displayName == "Application Users");
                Mmc.Field<Button>(dialog, "btnOK").PerformClick();
            });
            Assert.Equal(new[] { "CORP", "Application Users" }, groups.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

            // A role other than ADMIN is not the wizard's to replace: it stays.
            IRoleAssignments roles = Remote.Get<IRoleAssignments>("RoleAssignments");
            RoleAssignment other = new RoleAssignment();
            other.role = "OPERATOR";
            other.groupRef = @"CORP\Application Users";
            other.domainId = 1;
            roles.Add(other);

            finish.PerformClick();
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.Equal(new[] { @"CORP\Application Users 1", @"CORP\DallaDex Admins 1" },
                session.GetAdministratorList(true).Values.Cast<RoleAssignment>().Select(r => r.groupRef + " " + r.domainId).OrderBy(r => r, StringComparer.Ordinal));
            RoleAssignment kept = roles.GetList().Single(r => r.role == "OPERATOR");
            roles.Delete(kept.id);
            Assert.Equal(other.groupRef, kept.groupRef);
        }

        // A domain the directory has but the domain does not trust (OUTSIDE, in a copy of the
        // directory file): the picker asks first. No group left: the wizard cannot finish.
        [Fact]
        public void Wizard_AsksBeforeAnUntrustedDomain_AndNeedsAGroup()
        {
            string directory = Path.Combine(Path.GetTempPath(), "outside-" + Guid.NewGuid().ToString("N") + ".ldif");
            File.WriteAllText(directory, File.ReadAllText(Path.Combine(Bin, "directory.ldif")) + "\n" +
                "dn: DC=OUTSIDE\nobjectClass: domain\nname: OUTSIDE\nnETBIOSName: OUTSIDE\nobjectGUID: 0d7c2f1e-27b8-4e0b-9a55-6f1d1b8f0a01\n\n" +
                "dn: CN=Staff,DC=OUTSIDE\nobjectClass: group\nname: Staff\nsAMAccountName: Staff\ngroupType: -2147483646\nobjectGUID: 5b0e4f6a-8c1d-4d2e-b3f4-a5b6c7d8e9f0\n");
            Environment.SetEnvironmentVariable("DALLADEX_DIRECTORY", directory);
            try
            {
                ListView groups = GroupsPage();
                string asked = null;
                Add(groups, dialog =>
                {
                    cntrlSelectGroupUser picker = Mmc.Field<cntrlSelectGroupUser>(dialog, "cntrlSelectGroupUser1");
                    Mmc.Field<TextBox>(picker, "txtDomain").Text = "OUTSIDE";
                    Mmc.Field<TextBox>(picker, "txtGroupRef").Text = "Staff";
                    using (Dialogs no = new Dialogs(DialogResult.No))
                    {
                        Mmc.Field<Button>(dialog, "btnOK").PerformClick();
                        asked = no.Texts.Single();
                    }
                    Assert.True(dialog.Visible);
                    using (new Dialogs(DialogResult.Yes))
                        Mmc.Field<Button>(dialog, "btnOK").PerformClick();
                });
                Assert.Equal(MCResourceManager.TheManager.GetString("warn_untrusted_domain"), asked);
                Assert.Equal(new[] { @"CORP\DallaDex Admins", @"OUTSIDE\Staff" }, groups.Items.Cast<ListViewItem>().Select(i => (string)i.Tag));

                foreach (ListViewItem item in groups.Items)
                    item.Selected = true;
                Mmc.Call(groups.Parent, "cmdRemove_Click", null, EventArgs.Empty);
                Assert.False(finish.Enabled);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DALLADEX_DIRECTORY", null);
                File.Delete(directory);
            }
            Assert.Equal(new[] { @"CORP\DallaDex Admins" }, session.GetAdministratorList(true).Values.Cast<RoleAssignment>().Select(r => r.groupRef));
        }
    }
}
