/*
 * Exercises provider-policy operations of a ManagementSession against the running server, building
 * each policy the way the console's wizard and property pages do. ProviderSession is an xUnit
 * class fixture. It looks up the admins directory group once, and it holds an Added list that
 * every test appends to, so Dispose can delete whichever of those policies still exist after the
 * class has run. NewPolicy and Add create a policy with one group permission and validated common
 * modules, then recover its id by name from the summary list, which is why every name is made
 * unique. Tests reload policies with GetProvider and check what was stored, the MCException codes
 * and messages of refused calls, and console pages and controls driven through Mmc's reflection
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;
using ManagementConsole.Providers;
using Microsoft.ManagementConsole;
using Xunit;

namespace DallaDex.Tests.ProviderPolicies
{
    // A console session connected to the hosted server (scripts/server.sh), shared by the tests of
    // a class; the policies it added are deleted at the end.
    public class ProviderSession : IDisposable
    {
        /// <summary>
        /// One session object serves every test of the class, since the fixture is built once and
        /// handed to each ProviderTests instance.
        /// </summary>
        public readonly ManagementSession Session = Mmc.Session;
        /// <summary>
        /// Found once by name in domain 1; NewPolicy grants this group access on every policy it
        /// builds.
        /// </summary>
        public readonly AccountGroup Admins;
        /// <summary>
        /// Filled by ProviderTests.Add through the shared reference and read only by Dispose.
        /// </summary>
        public readonly List<int> Added = new List<int>();

        public ProviderSession()
        {
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            Admins = Session.SearchGroup(domain, "DallaDex Admins");
        }

        public void Dispose()
        {
            // The current list is fetched once before deleting, so policies a test already removed
            // itself (Delete_RemovesThePolicy... does) are skipped instead of being passed to
            // DeleteProvider again.
            System.Collections.Hashtable list = Session.GetProviderList(true);
            foreach (int id in Added)
            {
                if (list.ContainsKey(id))
                    Session.DeleteProvider(id);
            }
        }
    }

    // Provider policies through that session, built the way the wizard and the property pages
    // build them (CommonModules, GroupPermission).
    public class ProviderTests : IClassFixture<ProviderSession>
    {
        readonly ManagementSession session;
        readonly AccountGroup admins;
        readonly List<int> added;

        public ProviderTests(ProviderSession fixture)
        {
            session = fixture.Session;
            admins = fixture.Admins;
            added = fixture.Added;
        }

        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, so a run never reuses a name left on the
        /// server by an earlier one; Add depends on this because it finds the new id by name.
        /// </summary>
        static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // fmProviderWizard: pgWizGeneral names it, pgGroupAssignment adds a directory group,
        // pgWizPipeline turns licensing on and validates the CommonModules.
        Provider NewPolicy(string name)
        {
            Provider provider = new Provider();
            provider.name = name;
            // CommonModules wraps the provider before its flags are set, and Validate is called
            // last. New_StoresTheGroupAndThePipelineModules checks the outcome: the stored RTSP
            // pipeline holds authentication, authorization, metering, licensing and handler
            // modules carrying these settings.
            CommonModules modules = new CommonModules(session, provider);
            // The permission copies domain, location and display name from the looked-up group; a
            // policy without any group is refused (see RemovingTheLastGroup_ShowsItsMessage).
            GroupPermission access = new GroupPermission();
            access.domainId = admins.domainId;
            access.groupRef = admins.location;
            access.displayName = admins.displayName;
            provider.AddGroupPermission(access);
            modules.licensingEnabled = true;
            modules.authenType = "ANONYMOUS";
            modules.authenAnonymUserName = "svc-dalladex";
            modules.Validate();
            return provider;
        }

        int Add(string name)
        {
            // AddProvider only reports success, so the id is looked up by name; Single throws if
            // no summary or more than one has that name. The id goes into the fixture's list right
            // away, so cleanup happens even when a later assertion fails.
            Assert.True(session.AddProvider(NewPolicy(name)));
            int id = session.GetProviderList(false).Values.Cast<ProviderSummary>().Single(p => p.name == name).providerId;
            added.Add(id);
            return id;
        }

        /// <summary>
        /// Single throws unless there is exactly one RTSP pipeline. Modules marked deleted are
        /// dropped and the rest are sorted by sortOrder, so array positions follow pipeline order.
        /// </summary>
        static ProviderModule[] Live(Provider provider)
        {
            return provider.pipelines.Single(p => p.pipelineType == "RTSP").modules
                .Where(m => !m.isDeleted()).OrderBy(m => m.sortOrder).ToArray();
        }

        [Fact]
        public void List_ShowsEachPolicyByItsSummary()
        {
            string name = Unique("list policy");
            int id = Add(name);
            Assert.Contains(id, session.GetProviderList(true).Keys.Cast<int>());
            Assert.Equal(name, session.GetProviderSummary(id).name);
        }

        [Fact]
        public void New_StoresTheGroupAndThePipelineModules()
        {
            Provider stored = session.GetProvider(Add(Unique("new policy")));

            Assert.Equal(admins.location, stored.allowedGroups.Single().groupRef);
            ProviderModule[] modules = Live(stored);
            // The expected order is what fixes the indexes below: modules[0] is the authentication
            // module and modules[3] the licensing one.
            Assert.Equal(new[] { typeof(AuthenticationModule), typeof(AuthorizationModule), typeof(MeteringModule),
                typeof(LicensingModule), typeof(RtspHandlerModule) }, modules.Select(m => m.GetType()));
            Assert.Equal("ddauthn.dll", modules[0].libraryFile);
            AuthenticationModule authn = (AuthenticationModule)modules[0];
            Assert.Equal("ANONYMOUS", authn.authMethods.Single().authMethod);
            Assert.Equal("svc-dalladex", authn.anonymUsername);
            Assert.Equal("AUDIT", ((LicensingModule)modules[3]).licMethod);
        }

        [Fact]
        public void Properties_ChangeTheLogLevelAndThePipeline()
        {
            int id = Add(Unique("properties policy"));
            Provider provider = session.GetProvider(id);
            // The log level change is carried by the same ModifyProvider call as the pipeline
            // change.
            provider.clientLogLevel = 2;
            // pgPropPipeline: licensing off, then Advanced adds a custom module to a copy of the
            // pipeline (cntrlModuleList numbers it after the last module).
            CommonModules modules = new CommonModules(session, provider);
            modules.licensingEnabled = false;
            modules.Validate();
            // The custom module is added to a clone, and the clone is then assigned back through
            // rtspPipeline, so the provider receives the change through that setter. Its sortOrder
            // is one past copy.modules.Length, which counts every entry of the array (5 entries
            // give 6); AddProviderModule refuses a position that is already taken.
            ProviderPipeline copy = new ProviderPipeline();
            modules.rtspPipeline.Clone(copy);
            CustomProviderModule custom = new CustomProviderModule();
            custom.moduleType = "CUSTOM";
            custom.libraryFile = "custom.dll";
            custom.sortOrder = Convert.ToInt16(copy.modules.Length + 1);
            copy.AddProviderModule(custom);
            modules.rtspPipeline = copy;
            Assert.True(session.ModifyProvider(provider));

            Provider stored = session.GetProvider(id);
            Assert.Equal(2, stored.clientLogLevel);
            ProviderModule[] live = Live(stored);
            // Turning licensingEnabled off before Validate leaves no live licensing module in the
            // stored pipeline.
            Assert.DoesNotContain(live, m => m is LicensingModule);
            Assert.Equal("custom.dll", live.OfType<CustomProviderModule>().Single().libraryFile);
        }

        // NodeProvider's property sheet: desktop management kept, login refresh turned off, OK,
        // and the question about no automatic refresh answered No: nothing is saved.
        [Fact]
        public void Properties_NoAutoRefresh_IsNotSavedWhenTheQuestionIsDeclined()
        {
            int id = Add(Unique("refresh policy"));
            Provider provider = session.GetProvider(id);
            // Both flags are saved true first, so the page opens with refresh checked and the
            // stored value is known before the dialog is declined.
            provider.manageShortcuts = true;
            provider.dcRefresh = true;
            Assert.True(session.ModifyProvider(provider));
            NodeProviders providers = new NodeProviders();
            // The providers node is placed under a connection node built on this session before
            // the NodeProvider is created on it.
            new NodeConnection(session, new ConnectionInfo()).Children.Add(providers);
            // The second argument of Activator.CreateInstance allows a non-public constructor,
            // which is how the sheet is created here outside the console.
            PropertyPageCollection sheet = (PropertyPageCollection)Activator.CreateInstance(typeof(PropertyPageCollection), true);
            new NodeProvider(providers, id).OnAddPropertyPages(sheet);
            // OnSetActive fills the page before the checkbox is changed, and OnKillActive must
            // report the page valid before OnOK is called, as the console would.
            Mmc.Call(sheet[0], "OnSetActive");
            Mmc.Field<CheckBox>(sheet[0].Control, "checkRefresh").Checked = false;
            Assert.True((bool)Mmc.Call(sheet[0], "OnKillActive"));
            // Dialogs answers No to every message box shown inside the block and records their
            // texts; exactly one message is expected, the no-automatic-refresh confirmation.
            using (Dialogs no = new Dialogs(DialogResult.No))
            {
                Mmc.Call(sheet[0], "OnOK");
                Assert.Equal(new[] { MCResourceManager.TheManager.GetString("confirm_no_auto_dc_refresh") }, no.Texts);
            }
            // Declining the question left dcRefresh true on the server, so OnOK saved nothing.
            Assert.True(session.GetProvider(id).dcRefresh);
        }

        [Fact]
        public void Rename_ChangesTheNameAndRefusesOneInUse()
        {
            // The taken name is added first. The rename to a fresh unique name succeeds; the later
            // rename to the taken name must fail.
            string taken = Unique("taken name");
            Add(taken);
            int id = Add(Unique("rename policy"));
            Provider provider = session.GetProvider(id);
            string renamed = Unique("renamed policy");
            provider.name = renamed;
            Assert.True(session.ModifyProvider(provider));
            Assert.Equal(renamed, session.GetProviderSummary(id).name);

            provider = session.GetProvider(id);
            provider.name = taken;
            // A name clash makes ModifyProvider throw an MCException instead of returning false.
            MCException mce = Assert.Throws<MCException>(() => session.ModifyProvider(provider));
            Assert.Equal((uint)MCErrorCodes.CantUpdateProviderPolicyName, mce.errorNumber);
            Assert.StartsWith("A provider policy with this name already exists.", mce.localizedMessage);
        }

        [Fact]
        public void New_WithANameInUseShowsItsMessage()
        {
            string name = Unique("twice");
            Add(name);
            // The second AddProvider throws before returning, so no second id exists to record for
            // cleanup.
            MCException mce = Assert.Throws<MCException>(() => session.AddProvider(NewPolicy(name)));
            Assert.StartsWith("A provider policy with this name already exists.", mce.localizedMessage);
        }

        [Fact]
        public void Delete_RemovesThePolicyButNotOneAServerGroupUses()
        {
            int id = Add(Unique("delete policy"));
            // A server group that points at the policy is what blocks its deletion.
            ServerGroup group = new ServerGroup();
            group.name = Unique("group");
            group.hostname = "group.corp.dalladex.test";
            group.providerId = id;
            Assert.True(session.AddServerGroup(group));
            int groupId = session.GetServerGroupSummaryList(true).Values.Cast<ServerGroupSummary>().Single(g => g.name == group.name).serverGroupId;

            MCException mce = Assert.Throws<MCException>(() => session.DeleteProvider(id));
            Assert.Equal((uint)MCErrorCodes.CantDeleteAssociatedProvider, mce.errorNumber);
            Assert.StartsWith("The provider policy cannot be deleted while server groups use it.", mce.localizedMessage);

            // Once the group is gone the same delete succeeds; the fixture's Dispose then finds
            // the id missing from the list and skips it.
            Assert.True(session.DeleteServerGroup(groupId));
            Assert.True(session.DeleteProvider(id));
            Assert.DoesNotContain(id, session.GetProviderList(true).Keys.Cast<int>());
        }

        // pgGroupAssignment's list hands its groups back through allowedGroups; with the last one
        // removed that is refused with its message.
        [Fact]
        public void RemovingTheLastGroup_ShowsItsMessage()
        {
            Provider provider = session.GetProvider(Add(Unique("groups policy")));
            // Delete marks the only group, and assigning allowedGroups to itself runs the property
            // setter, which is where the refusal is raised. Record.Exception captures it so its
            // type and wrapped message can be checked.
            provider.allowedGroups[0].Delete();
            Exception e = Record.Exception(() => provider.allowedGroups = provider.allowedGroups);
            Assert.IsType<ProviderMustHaveAssociatedUserGroups>(e);
            Assert.StartsWith("A provider policy needs at least one user group.", new MCException(e).localizedMessage);
        }

        // pgPropPipeline's module list: Remove with an added module and the RTSP handler below it
        // selected removes only the added one.
        [Fact]
        public void ModuleList_RemoveKeepsTheBuiltInModulesOfTheSelection()
        {
            Provider provider = session.GetProvider(Add(Unique("remove policy")));
            ProviderPipeline pipeline = provider.pipelines.Single(p => p.pipelineType == "RTSP");
            CustomProviderModule custom = new CustomProviderModule();
            custom.moduleType = "CUSTOM";
            custom.libraryFile = "custom.dll";
            using (cntrlModuleList list = new cntrlModuleList())
            {
                // Init loads the policy's pipeline into the list. ValidateAddModule is invoked
                // directly, as the add dialog would invoke it, and it adds the custom module to
                // the pipeline and the rows.
                list.Init(session, pipeline);
                Mmc.Call(list, "ValidateAddModule", custom, new System.ComponentModel.CancelEventArgs());
                System.Windows.Forms.ListView rows = Mmc.Field<System.Windows.Forms.ListView>(list, "lstModules");
                Assert.NotEqual(IntPtr.Zero, rows.Handle);  // a selection needs the list's window
                // The last two rows, the added module and the handler below it, are both selected
                // before Remove is clicked.
                int last = rows.Items.Count - 1;
                rows.Items[last - 1].Selected = true;
                rows.Items[last].Selected = true;
                Mmc.Call(list, "cmdRemove_Click", null, EventArgs.Empty);
            }
            // Only the custom module is marked deleted; the handler selected with it is kept, and
            // no other module of the pipeline is touched.
            Assert.Equal(new ProviderModule[] { custom }, pipeline.modules.Where(m => m.isDeleted()));
        }

        // cntrlModuleList adds a module to the pipeline at a sort order; one already taken is
        // refused with its message.
        [Fact]
        public void AModuleAtATakenPosition_ShowsItsMessage()
        {
            Provider provider = session.GetProvider(Add(Unique("modules policy")));
            ProviderPipeline pipeline = provider.pipelines.Single(p => p.pipelineType == "RTSP");
            CustomProviderModule custom = new CustomProviderModule();
            custom.moduleType = "CUSTOM";
            // Copying the first module's sortOrder forces the clash, so AddProviderModule throws
            // DuplicateModuleSortOrderException, which is captured for its type and wrapped
            // message.
            custom.sortOrder = pipeline.modules[0].sortOrder;
            Exception e = Record.Exception(() => pipeline.AddProviderModule(custom));
            Assert.IsType<DuplicateModuleSortOrderException>(e);
            Assert.StartsWith("Two modules of the pipeline have the same position.", new MCException(e).localizedMessage);
        }
    }
}
