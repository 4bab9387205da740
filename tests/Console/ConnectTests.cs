/*
 * Checks sign-in and use of ManagementSession against a running management server, and the
 * console's connection sheet and saved connection node. Each body runs inside ConsoleProcess.Run,
 * which gives it an AppDomain of its own and turns any failure into exception text. A session is
 * signed in by connect with a URL prefix and a credential, then proven usable by calling
 * GetSystemOption. A refused sign-in surfaces as an MCException whose errorNumber and
 * localizedMessage are checked. The last test writes shared server settings and puts them back in
 * a finally block.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // A connection node's session against the hosted server (scripts/server.sh), as the console
    // opens it: ManagementSession.connect with the node's urlPrefix and credential.
    public class ConnectTests
    {
        [Fact]
        public void TwoConnections_EachSignInAndKeepCalling()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession first = new ManagementSession();
                ManagementSession second = new ManagementSession();
                Assert.True(first.connect(Mmc.UrlPrefix, Mmc.Admin));
                Assert.True(second.connect(Mmc.UrlPrefix.Replace("127.0.0.1", "localhost"), Mmc.Admin));
                // The calls alternate between the two sessions, so each one must keep working
                // after the other has been used.
                for (int i = 0; i < 4; i++)
                {
                    Assert.NotNull(first.GetSystemOption());
                    Assert.NotNull(second.GetSystemOption());
                }
            });
        }

        [Fact]
        public void WrongPassword_IsRefusedWithTheConsoleMessage_ThenReLoginSignsIn()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession signedIn = new ManagementSession();
                signedIn.connect(Mmc.UrlPrefix, Mmc.Admin);

                ManagementSession session = new ManagementSession();
                MCException mce = Assert.Throws<MCException>(() =>
                    session.connect(Mmc.UrlPrefix, new NetworkCredential(@"CORP\Administrator", "wrong")));
                // errorNumber is a uint, so the enum member is cast before comparing.
                Assert.Equal((uint)MCErrorCodes.InvalidUserOrPassword, mce.errorNumber);
                // StartsWith lets the localized message carry further text after this sentence.
                Assert.StartsWith("The user name or password is not valid.", mce.localizedMessage);
                // A refused connect must leave authorized false.
                Assert.False(session.authorized);
                Assert.NotNull(signedIn.GetSystemOption());  // a failed re-login keeps the old one

                ManagementSession relogin = new ManagementSession();
                Assert.True(relogin.connect(Mmc.UrlPrefix, Mmc.Admin));
                Assert.True(relogin.authorized);
                Assert.NotNull(relogin.GetSystemOption());
            });
        }

        [Fact]
        public void OnlyAdministratorsAreAuthorized()
        {
            ConsoleProcess.Run(() =>
            {
                // CORP\carol is in DallaDex Operators, a member of the ADMIN role's DallaDex Admins.
                ManagementSession admin = new ManagementSession();
                Assert.True(admin.connect(Mmc.UrlPrefix, new NetworkCredential(@"CORP\carol", "Carol#2024")));

                ManagementSession session = new ManagementSession();
                // This account signs in but is not an administrator, so the code is Unauthorized
                // rather than InvalidUserOrPassword. That separates missing rights from bad
                // credentials.
                MCException mce = Assert.Throws<MCException>(() =>
                    session.connect(Mmc.UrlPrefix, new NetworkCredential(@"CORP\bob", "Bob#2024")));
                Assert.Equal((uint)MCErrorCodes.Unauthorized, mce.errorNumber);
                Assert.StartsWith("You are not authorized to administer this management server.", mce.localizedMessage);
                Assert.False(session.authorized);
            });
        }

        // The first-start sheet: what is typed on the Connection tab is still an unsaved change,
        // which Cancel asks about, when the user has looked at the About tab and come back.
        [Fact]
        public void ConnectSheet_AsksBeforeDiscardingAnEntry_AfterItsTabIsSelectedAgain()
        {
            ConsoleProcess.Run(() =>
            {
                // A fresh session and an empty ConnectionInfo give the sheet its first-start
                // state.
                using (ManagementConsole.ConnectTo.fmSystemProperty sheet = new ManagementConsole.ConnectTo.fmSystemProperty(new ManagementSession(), new ConnectionInfo()))
                {
                    sheet.Show();
                    TabControl tabs = Mmc.Field<TabControl>(sheet, "m_tabControl");
                    sheet.Controls.Find("textServer", true)[0].Text = "mgmt.corp.dalladex.test";
                    // Leaving the Connection tab and coming back is the condition under test: the
                    // typed server name must still count as an unsaved change.
                    tabs.SelectedIndex = 1;
                    tabs.SelectedIndex = 0;
                    using (Dialogs no = new Dialogs(DialogResult.No))
                    {
                        sheet.Close();
                        // Single also fails if no prompt or more than one prompt was shown.
                        Assert.Equal("Are you sure you want to discard the changes?", no.Texts.Single());
                    }
                    // Answering No to the discard question cancels the close.
                    Assert.True(sheet.Visible);
                }
            });
        }

        /// <summary>
        /// Exposes the snap-in's save and load hooks, so a node tree can be round-tripped through
        /// its saved bytes.
        /// </summary>
        class SavedConsole : ManagementSnapIn
        {
            public SavedConsole() { RootNode = new NodeRoot(); }
            public byte[] Save() { return OnSaveCustomData(null); }
            public void Load(byte[] data) { OnLoadCustomData(null, data); }
        }

        [Fact]
        public void SavedConnection_LogsInWhenExpanded_AndGetsItsNineNodes()
        {
            ConsoleProcess.Run(() =>
            {
                // The saved connection uses a named account with host and port taken from the
                // prefix; no password is set, so expanding the node has to ask for one.
                ConnectionInfo cinfo = new ConnectionInfo();
                cinfo.server = new Uri(Mmc.UrlPrefix).Host;
                cinfo.port = new Uri(Mmc.UrlPrefix).Port;
                cinfo.useLocalAccount = false;
                cinfo.user = Mmc.Admin.UserName;
                SavedConsole saved = new SavedConsole();
                saved.RootNode.Children.Add(new NodeConnection(new ManagementSession(), cinfo));
                SavedConsole loaded = new SavedConsole();
                // The node is checked in a console rebuilt from the saved bytes, not in the object
                // that was built in memory.
                loaded.Load(saved.Save());
                NodeConnection node = (NodeConnection)loaded.RootNode.Children[0];

                // The login dialog (no password is saved) is answered with the password and OK.
                Timer login = new Timer();
                // This is a Windows Forms timer, so its ticks run on the UI thread while the modal
                // login dialog pumps messages; it polls every 50 ms until that dialog is visible.
                login.Interval = 50;
                login.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is PopupDialog && form.Visible)
                        {
                            // Stopping first keeps later ticks from answering the dialog again
                            // while it closes.
                            login.Stop();
                            form.Controls.Find("textPassword", true)[0].Text = Mmc.Admin.Password;
                            ((Button)form.Controls.Find("m_btnOK", true)[0]).PerformClick();
                            return;
                        }
                    }
                };
                login.Start();
                // OnExpandFromLoad is non-public, so it is reached by reflection; the call returns
                // only after the timer has answered the login dialog.
                MethodInfo expandFromLoad = typeof(NodeConnection).GetMethod("OnExpandFromLoad", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.True((bool)expandFromLoad.Invoke(node, new object[] { null }));
                login.Dispose();

                Assert.True(node.Session.authorized);
                Assert.Equal(9, node.Children.Count);
            });
        }

        [Fact]
        public void SystemOptions_AreSavedOnTheServer()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = new ManagementSession();
                session.connect(Mmc.UrlPrefix, Mmc.Admin);
                SystemOption before = session.GetSystemOption();
                // Cloning leaves before untouched, so it can be written back in the finally block.
                SystemOption changed = (SystemOption)before.Clone();
                // A fresh GUID makes the path differ from any value left by an earlier run.
                changed.defaultContentPath = @"\\content\" + Guid.NewGuid().ToString("N");
                changed.maxDbSize = before.maxDbSize + 1;
                // The sum is an int, so it is cast back to short for usageHistory.
                changed.usageHistory = (short)(before.usageHistory + 1);
                session.UpdateSystemOption(changed);
                try
                {
                    ManagementSession other = new ManagementSession();
                    // A separate session under the other host name reads the value from the
                    // server, not from the first session's state.
                    other.connect(Mmc.UrlPrefix.Replace("127.0.0.1", "localhost"), Mmc.Admin);
                    Assert.Equal(changed, other.GetSystemOption());
                }
                finally
                {
                    // This restores the original options even when the assertion fails, so the
                    // shared server is not left changed.
                    session.UpdateSystemOption(before);
                }
            });
        }
    }
}
