/*
 * Exercises the account authority screens against the hosted server: the Account Authorities
 * node's listing, the session's lookup of one authority by id, and the save path of the General
 * property page. StoreLegacy writes an NT data source and an authority that refers to it in one
 * OleDb transaction, and keeps both ids in fields. Dispose deletes the two rows by those ids after
 * each test, and does nothing when StoreLegacy never ran. Tests that read the LEGACY authority
 * must call StoreLegacy first. Private constructors, fields and handlers of the console's forms
 * are reached through the Mmc reflection helpers, and Dialogs answers the message boxes they
 * raise.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management.DataAccess;
using ManagementConsole;
using Microsoft.ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Administrators
{
    // The Account Authorities node and a domain's property page, through the console session on
    // the hosted server. A second authority, the NT domain LEGACY, is stored for the test and
    // removed afterwards; the seeded CORP authority is only read.
    public class AccountAuthorityTests : IDisposable
    {
        /// <summary>
        /// The process-wide session from Mmc.Session is connected once and shared, so rows written
        /// here are visible to every other console test using it.
        /// </summary>
        readonly ManagementSession session = Mmc.Session;
        /// <summary>
        /// Both ids stay 0 until StoreLegacy runs; Dispose treats a legacyId of 0 as nothing to
        /// remove.
        /// </summary>
        int legacyId, legacySourceId;

        /// <summary>
        /// The data source is added first because the authority row needs its id, which Add hands
        /// back through the out parameter.
        /// </summary>
        void StoreLegacy()
        {
            System.Data.OleDb.OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
            // The password is stored through AccountQueries.EncryptPassword, yet the Get test
            // expects the plain text from the session, so the session's read path returns it
            // decrypted.
            new DataSources(trans).Add(new DataSourcesData { data_source_type = "NT", username = "jdoe",
                password = AccountQueries.EncryptPassword("Legacy#1"), port = int.MinValue }, out legacySourceId);
            DallaDex.Management.DataAccess.AccountAuthorities authorities = new DallaDex.Management.DataAccess.AccountAuthorities(trans);
            authorities.Add(new AccountAuthoritiesData { domain_name = "LEGACY", data_source_id = legacySourceId });
            // Add gives no authority id here, so the row is found by name in the full list; Single
            // throws if a LEGACY row is already stored, for example one left by a run that stopped
            // before Dispose.
            legacyId = authorities.GetList().Single(a => a.domain_name == "LEGACY").domain_id;
            // The commit must come before the connection is closed, or the two rows would not be
            // kept.
            trans.Commit();
            trans.Connection.Close();
        }

        public void Dispose()
        {
            // Without this guard, a test that never called StoreLegacy would delete rows with id
            // 0.
            if (legacyId == 0)
                return;
            System.Data.OleDb.OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
            // The authority goes before its data source, the reverse of StoreLegacy, because the
            // authority refers to the source.
            new DallaDex.Management.DataAccess.AccountAuthorities(trans).Delete(legacyId);
            new DataSources(trans).Delete(legacySourceId);
            trans.Commit();
            trans.Connection.Close();
        }

        [Fact]
        public void Node_ListsTheStoredDomain_AndTheTrustedDomainsWhenShown()
        {
            // The node gets its session through a parent NodeConnection, so it is attached before
            // it is asked for children.
            NodeAccountAuthorities node = new NodeAccountAuthorities();
            new NodeConnection(session, new ConnectionInfo()).Children.Add(node);
            session.GetDomainList(true);

            // With trusted domains hidden, exactly one result is listed: the stored domain by its
            // DNS name, with its type as the first sub-item.
            ResultItemNode stored = node.GetChildResultNodes().Single();
            Assert.Equal("corp.dalladex.test", stored.DisplayName);
            Assert.Equal("Active Directory", stored.SubItemDisplayNames[0]);

            // The switch is a private static field of ManagementSession, so setting it affects
            // every session in the process; the finally block turns it off again so later tests
            // see the default listing.
            FieldInfo show = typeof(ManagementSession).GetField("m_showTrustedDomains", BindingFlags.Static | BindingFlags.NonPublic);
            show.SetValue(null, true);
            try
            {
                // Ordinal ordering puts the upper-case entries before the lower-case stored name,
                // so the comparison does not depend on the node's own order.
                Assert.Equal(new[] { "CORP(CORP.DALLADEX.TEST)", "LEGACY", "corp.dalladex.test" },
                    node.GetChildResultNodes().Select(n => n.DisplayName).OrderBy(n => n, StringComparer.Ordinal));
            }
            finally
            {
                show.SetValue(null, false);
            }
        }

        [Fact]
        public void Get_ReturnsTheAuthorityAskedFor()
        {
            StoreLegacy();

            // The values come back as stored, with the password decrypted.
            AccountAuthority legacy = session.GetAccounAuthority(legacyId);
            Assert.Equal(new object[] { "LEGACY", "NT", "jdoe", "Legacy#1" }, new object[] { legacy.domainName, legacy.dataSourceType, legacy.username, legacy.password });
            // Id 1 is the seeded authority, which these tests only read.
            Assert.Equal("corp.dalladex.test", session.GetAccounAuthority(1).domainName);
        }

        // The General page in the property sheet, as the console's Properties verb opens it for a domain.
        [Fact]
        public void PropertyPage_SavesCredentialsTheDirectoryAccepts_AndShowsTheMessageForAWrongPassword()
        {
            StoreLegacy();
            Assembly console = typeof(ManagementSession).Assembly;
            // The data manager and the wrapper are non-public types of the console assembly, so
            // they are found by name and built through Mmc.New; the wrapper joins the data manager
            // to the page, as the property sheet does.
            object data = Mmc.New(console.GetType("ManagementConsole.AccountAuthorities.DomainPropertyDataMgr"), session, legacyId);
            ManagementConsole.AccountAuthorities.pgPropGeneral page = new ManagementConsole.AccountAuthorities.pgPropGeneral();
            PropertyPage sheetPage = (PropertyPage)Mmc.New(console.GetType("ManagementConsole.PropertyPageWrapper"), data, page);
            // OnSetActive loads the stored authority into the page's controls, which the next
            // assertions read.
            Mmc.Call(sheetPage, "OnSetActive");
            TextBox user = Mmc.Field<TextBox>(page, "txtUserName"), password = Mmc.Field<TextBox>(page, "txtPassword"),
                again = Mmc.Field<TextBox>(page, "txtReenterPassword");
            Assert.Equal("LEGACY", Mmc.Field<TextBox>(page, "txtDomainName").Text);
            Assert.Equal("NT", Mmc.Field<ComboBox>(page, "cboDomainType").SelectedValue);
            Assert.Equal("jdoe", user.Text);

            // a wrong password: the directory refuses it, the user declines to save anyway
            password.Text = again.Text = "wrong";
            // While this block runs, every message box is answered No and its text is kept.
            using (Dialogs no = new Dialogs(DialogResult.No))
            {
                // Both handlers return true although the directory refused the credentials; the
                // message box leaves the choice to the user, and with No nothing is saved, as the
                // read-back below shows.
                Assert.True((bool)Mmc.Call(sheetPage, "OnKillActive"));
                Assert.True((bool)Mmc.Call(sheetPage, "OnOK"));
                // The box holds one text: the validation message on its first line, and the
                // ignore_error resource string at its end.
                Assert.Equal("The account authority could not be validated with these settings.", no.Texts.Single().Split('\n')[0]);
                Assert.EndsWith(MCResourceManager.TheManager.GetString("ignore_error"), no.Texts.Single());
            }
            Assert.Equal("Legacy#1", session.GetAccounAuthority(legacyId).password);

            // the two password boxes must agree
            again.Text = "other";
            // When the two password boxes differ, OnKillActive returns false and the page stays
            // active.
            Assert.False((bool)Mmc.Call(sheetPage, "OnKillActive"));

            user.Text = "svc-dalladex";
            password.Text = again.Text = "Passw0rd!";
            // Valid credentials raise one box, the remind_domain_change reminder, answered with
            // OK.
            using (Dialogs ok = new Dialogs(DialogResult.OK))
            {
                Assert.True((bool)Mmc.Call(sheetPage, "OnKillActive"));
                Assert.True((bool)Mmc.Call(sheetPage, "OnOK"));
                Assert.Equal(MCResourceManager.TheManager.GetString("remind_domain_change"), ok.Texts.Single());
            }
            // Only the credentials change: the domain name and type read back as before, next to
            // the new user name and password.
            AccountAuthority saved = session.GetAccounAuthority(legacyId);
            Assert.Equal(new object[] { "LEGACY", "NT", "svc-dalladex", "Passw0rd!" }, new object[] { saved.domainName, saved.dataSourceType, saved.username, saved.password });
        }
    }
}
