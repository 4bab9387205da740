/*
 * Drives the Server Groups part of the console against the running server. Every test but the
 * ports-page one runs inside ConsoleProcess.Run and takes Mmc.Session. It then creates a provider
 * policy, a server group using it and usually a server, and Cleanup removes them in finally.
 * Helpers follow the wizards' steps and recover each new id by looking up its unique name in a
 * summary list. Tests check stored values after a reload, the codes and messages of refused calls,
 * and nodes, pages and data managers reached through Mmc's reflection helpers (Call, Field, New).
 */
using System;
using System.Collections;
using System.Linq;
using DallaDex.Management.BusinessObjects;
using DallaDex.Tests.Console;
using ManagementConsole;
using Xunit;

namespace DallaDex.Tests.ServerGroupJobs
{
    // The Server Groups node's jobs as the console does them: a connection's ManagementSession
    // against the hosted server (scripts/server.sh), the calls each node, wizard or data manager
    // makes. Names are unique per run; what a test adds it deletes.
    public class ServerGroupTests
    {
        static string Unique(string prefix)
        {
            // Appends the first 12 hex digits of a new GUID, enough to keep names from colliding
            // across runs and within one.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        // A provider policy for the group to use (pgWizGeneral's provider list).
        static int NewProvider(ManagementSession session)
        {
            AccountContainer domain = new AccountContainer();
            domain.domainId = 1;
            // The policy gets the admins group as its one group permission.
            AccountGroup admins = session.SearchGroup(domain, "DallaDex Admins");
            Provider provider = new Provider();
            provider.name = Unique("policy");
            GroupPermission access = new GroupPermission();
            access.domainId = admins.domainId;
            access.groupRef = admins.location;
            provider.AddGroupPermission(access);
            // The result of AddProvider is not checked; the id is looked up by name instead, and
            // Single throws if the add did not happen.
            session.AddProvider(provider);
            return session.GetProviderList(false).Values.Cast<ProviderSummary>().Single(p => p.name == provider.name).providerId;
        }

        // fmServerGroupWizard.SubmitChanges.
        static ServerGroup NewGroup(ManagementSession session, int providerId)
        {
            ServerGroup group = new ServerGroup();
            group.name = Unique("group");
            group.hostname = "group.corp.dalladex.test";
            group.providerId = providerId;
            Assert.True(session.AddServerGroup(group));
            // The id is written back onto the returned object so tests and Cleanup can use
            // group.serverGroupId.
            group.serverGroupId = session.GetServerGroupSummaryList(false).Values.Cast<ServerGroupSummary>()
                .Single(g => g.name == group.name).serverGroupId;
            return group;
        }

        // fmServerWizard: pgWizGeneral.Init adds RTSP 554 and HTTP 8080; SubmitChanges stamps the
        // version and adds the server.
        static Server NewServer(ManagementSession session, int groupId)
        {
            Server server = new Server();
            server.serverGroupId = groupId;
            server.name = Unique("server");
            // The host name is the server name with spaces replaced by hyphens, followed by the
            // test domain.
            server.hostname = server.name.Replace(" ", "-") + ".corp.dalladex.test";
            Protocol rtsp = new Protocol();
            rtsp.protocol = "RTSP";
            rtsp.port = 554;
            server.AddProtocol(rtsp);
            Protocol http = new Protocol();
            http.protocol = "HTTP";
            http.port = 8080;
            server.AddProtocol(http);
            server.version = "2.1.0.1";
            Assert.True(session.AddServer(server));
            // The new server's id is read from its group's server list by name.
            server.serverId = session.GetServerGroup(groupId).servers.Single(s => s.name == server.name).serverId;
            return server;
        }

        /// <summary>
        /// Servers are deleted before their group, and the groups before the policy, because a
        /// group holding servers and a policy used by a group are both refused. The server list is
        /// fetched fresh, so servers a test added or copied are removed too.
        /// </summary>
        static void Cleanup(ManagementSession session, int providerId, params ServerGroup[] groups)
        {
            foreach (ServerGroup group in groups)
            {
                foreach (ServerSummary server in session.GetServerGroup(group.serverGroupId).servers)
                    session.DeleteServer(server.serverId);
                session.DeleteServerGroup(group.serverGroupId);
            }
            session.DeleteProvider(providerId);
        }

        static MCException Refused(Action call)
        {
            // Assert.Throws requires the exact MCException type, not a subclass, and returns it so
            // its code and message can be checked.
            return Assert.Throws<MCException>(() => call());
        }

        [Fact]
        public void ServerGroupsNode_ListsGroups_AGroupListsItsServersWithNameAndHostName()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                int providerId = NewProvider(session);
                ServerGroup group = NewGroup(session, providerId);
                try
                {
                    Server server = NewServer(session, group.serverGroupId);

                    NodeConnection connection = new NodeConnection(session, new ConnectionInfo());
                    NodeServerGroups groups = new NodeServerGroups();
                    connection.Children.Add(groups);
                    // The single null is wrapped in an object array so it arrives as OnExpand's
                    // one argument.
                    Mmc.Call(groups, "OnExpand", new object[] { null });
                    NodeServerGroup groupNode = groups.Children.Cast<NodeServerGroup>().Single(n => n.DisplayName == group.name);

                    // The group node's only result node is the server; its first sub-item column
                    // shows the host name.
                    NodeServer serverNode = (NodeServer)groupNode.GetChildResultNodes().Single();
                    Assert.Equal(server.serverId, serverNode.serverID);
                    Assert.Equal(server.name, serverNode.DisplayName);
                    Assert.Equal(server.hostname, serverNode.SubItemDisplayNames[0]);
                }
                finally
                {
                    Cleanup(session, providerId, group);
                }
            });
        }

        [Fact]
        public void ServerGroup_NewPropertiesRenameDelete_DeleteRefusedWhileServersOrApplicationsUseIt()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                int providerId = NewProvider(session);
                ServerGroup created = NewGroup(session, providerId);
                try
                {
                    // Properties (ServerGroupPropertyDataMgr): general fields and the log pipeline;
                    // the pipeline is kept on the group's servers.
                    Server server = NewServer(session, created.serverGroupId);
                    // The group is reloaded so the modification starts from its stored state.
                    ServerGroup group = session.GetServerGroup(created.serverGroupId);
                    group.hostname = "east.corp.dalladex.test";
                    group.enabled = false;
                    ServerPipeline pipeline = new ServerPipeline();
                    pipeline.pipelineType = "LOG";
                    LoggingModule module = new LoggingModule();
                    module.logMethod = "FILE";
                    module.logLevel = 3;
                    module.logFile = "east.log";
                    module.sortOrder = 1;
                    pipeline.AddServerModule(module);
                    // A LOG pipeline with one FILE logging module at position 1 is added to the
                    // group and saved with the general fields.
                    group.AddServerPipeline(pipeline);
                    Assert.True(session.ModifyServerGroup(group));
                    ServerGroup saved = session.GetServerGroup(group.serverGroupId);
                    Assert.Equal("east.corp.dalladex.test", saved.hostname);
                    // The enabled flag is checked through the summary.
                    Assert.False(session.GetServerGroupSummary(group.serverGroupId).enabled);
                    LoggingModule savedModule = (LoggingModule)saved.pipelines.Single().modules.Single();
                    Assert.Equal("east.log", savedModule.logFile);

                    // Rename (NodeServerGroup.OnRename): the loaded group saved under the new name.
                    saved.name = Unique("renamed");
                    Assert.True(session.ModifyServerGroup(saved));
                    Assert.Equal(saved.name, session.GetServerGroupSummary(group.serverGroupId).name);

                    // Delete: refused while the group holds a server, then while an application
                    // is assigned to it (pgApplications lists it).
                    MCException holding = Refused(() => session.DeleteServerGroup(group.serverGroupId));
                    Assert.StartsWith("The server group cannot be deleted while it holds servers.", holding.localizedMessage);
                    Assert.True(session.DeleteServer(server.serverId));
                    ApplicationGroup appGroup = new ApplicationGroup();
                    appGroup.name = Unique("apps");
                    appGroup.parentId = int.MinValue;
                    // AddApplicationGroup returns the id, which is stored on the object for the
                    // delete in finally.
                    appGroup.appGroupId = session.AddApplicationGroup(appGroup);
                    try
                    {
                        ManagedPackage package = ApplicationsTests.NewPackage(session);
                        ManagedApp app = new ManagedApp();
                        app.name = Unique("app");
                        app.version = "1.0";
                        app.appGroupId = appGroup.appGroupId;
                        app.packageId = package.package_id;
                        // Assigning the app to the server group makes the group list it, and that
                        // is what blocks the next delete.
                        app.serverGroupId = group.serverGroupId;
                        Assert.True(session.AddManagedApp(app));
                        Assert.Equal(app.name, session.GetServerGroup(group.serverGroupId).applications.Single().name);
                        MCException used = Refused(() => session.DeleteServerGroup(group.serverGroupId));
                        Assert.Equal((uint)MCErrorCodes.CantDeleteAssociatedServerGroup, used.errorNumber);
                    }
                    finally
                    {
                        // Deleting the application group also removes its app, which is what lets
                        // the server group be deleted below.
                        session.DeleteApplicationGroup(appGroup.appGroupId);
                    }

                    Assert.True(session.DeleteServerGroup(group.serverGroupId));
                    Assert.DoesNotContain(group.serverGroupId, session.GetServerGroupSummaryList(true).Keys.Cast<int>());
                }
                finally
                {
                    // If the test got as far as deleting the group, only the policy is left to
                    // remove.
                    if (session.GetServerGroupSummaryList(true).ContainsKey(created.serverGroupId))
                        Cleanup(session, providerId, created);
                    else
                        session.DeleteProvider(providerId);
                }
            });
        }

        [Fact]
        public void Server_NewPropertiesRenameDuplicateDelete_WarningAboveMaximumShowsItsMessage()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                int providerId = NewProvider(session);
                ServerGroup group = NewGroup(session, providerId);
                try
                {
                    // fmServerWizard: the wizard validates the server before adding it.
                    Server tooLow = new Server();
                    // A new server with only fcMaxMemAlloc set to 100 fails Validate with the
                    // warning-above-maximum exception, and it is never added.
                    tooLow.fcMaxMemAlloc = 100;
                    Exception warn = Assert.Throws<DallaDex.Management.WarnMemGreaterThanMaxMemException>(() => tooLow.Validate());
                    Assert.StartsWith("The warning level cannot be higher than the maximum memory.", new MCException(warn).localizedMessage);
                    Server server = NewServer(session, group.serverGroupId);

                    // ServerPropertyDataMgr: general, ports (a secure one with its certificate) and
                    // advanced pages saved together.
                    Server props = session.GetServer(server.serverId);
                    props.hostname = "east-1.corp.dalladex.test";
                    // The HTTPS port is saved together with the certificate fields and the memory
                    // setting in one ModifyServer call.
                    Protocol https = new Protocol();
                    https.protocol = "HTTPS";
                    https.port = 88;
                    props.AddProtocol(https);
                    props.certFilename = "server.crt";
                    props.certKeyFilename = "server.key";
                    props.certPassword = "secret";
                    props.fcMaxMemAlloc = 512;
                    Assert.True(session.ModifyServer(props));
                    Server saved = session.GetServer(server.serverId);
                    Assert.Equal("east-1.corp.dalladex.test", saved.hostname);
                    Assert.Equal(512, saved.fcMaxMemAlloc);
                    // Protocols are compared as sorted "name port" strings, so the stored order
                    // does not matter.
                    Assert.Equal(new[] { "HTTP 8080", "HTTPS 88", "RTSP 554" }, saved.protocols.Select(p => p.protocol + " " + p.port).OrderBy(p => p));

                    // NodeServer.OnRename.
                    saved.name = Unique("renamed");
                    Assert.True(session.ModifyServer(saved));
                    Assert.Equal(saved.name, session.GetServer(server.serverId).name);

                    // NodeServer.DuplicateServerHandler: the server loaded into fmServerWizard,
                    // saved under a new name.
                    Server copy = session.GetServer(server.serverId);
                    copy.name = Unique("copy");
                    // Adding the loaded server under a new name creates a second server; its
                    // protocols come along, three in all.
                    Assert.True(session.AddServer(copy));
                    ServerSummary copied = session.GetServerGroup(group.serverGroupId).servers.Single(s => s.name == copy.name);
                    Assert.Equal(3, session.GetServer(copied.serverId).protocols.Length);

                    // NodeServer.OnDelete.
                    Assert.True(session.DeleteServer(copied.serverId));
                    Assert.True(session.DeleteServer(server.serverId));
                    // With the copy and the original deleted, the group holds no servers, so
                    // Cleanup only removes the group and the policy.
                    Assert.Empty(session.GetServerGroup(group.serverGroupId).servers);
                }
                finally
                {
                    Cleanup(session, providerId, group);
                }
            });
        }

        [Fact]
        public void DuplicatePort_IsRefusedWithItsMessage_WhenAddedAndWhenSaved()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                int providerId = NewProvider(session);
                ServerGroup group = NewGroup(session, providerId);
                try
                {
                    // The server is reloaded from the server so it carries RTSP 554 and HTTP 8080
                    // as stored.
                    Server server = session.GetServer(NewServer(session, group.serverGroupId).serverId);

                    // cntrlProtocolPorts.ValidateProtocolPort: a protocol added on a port in use.
                    Protocol rtsps = new Protocol();
                    rtsps.protocol = "RTSPS";
                    rtsps.port = 554;
                    // ThrowsAny accepts any exception type; only the wrapped message is pinned.
                    Exception added = Assert.ThrowsAny<Exception>(() => server.AddProtocol(rtsps));
                    Assert.StartsWith("This port is already used by another protocol.", new MCException(added).localizedMessage);

                    // An edited port that another protocol uses: the server refuses the save.
                    server.protocols.Single(p => p.protocol == "HTTP").port = 554;
                    MCException saved = Refused(() => session.ModifyServer(server));
                    Assert.StartsWith("This port is already used by another protocol.", saved.localizedMessage);
                    Assert.Equal(new[] { 554, 8080 }, session.GetServer(server.serverId).protocols.Select(p => p.port).OrderBy(p => p));
                }
                finally
                {
                    Cleanup(session, providerId, group);
                }
            });
        }

        [Fact]
        public void PortsPage_ServerWithoutAnHttpPort_ShowsTheMissingPortMessage()
        {
            // This test needs no session: the page is initialized with null and checked only
            // against a server that has an RTSP port and no HTTP port.
            Server server = new Server();
            Protocol rtsp = new Protocol();
            rtsp.protocol = "RTSP";
            rtsp.port = 554;
            server.AddProtocol(rtsp);
            using (ManagementConsole.Servers.pgPorts page = new ManagementConsole.Servers.pgPorts())
            using (System.Windows.Forms.ErrorProvider errors = new System.Windows.Forms.ErrorProvider())
            {
                page.Init(null, server, errors);
                Assert.False(page.Validate(server));
                object ports = Mmc.Field<object>(page, "objProtocolPorts");
                // The error is attached to the page's protocol-ports control and equals the
                // missing-port resource string.
                Assert.Equal(MCResourceManager.TheManager.GetString("err_msg_missing_protocol_ports"), errors.GetError((System.Windows.Forms.Control)ports));
            }
        }

        [Fact]
        public void DataSources_AddedChangedDeletedByTheLogPipelinePage_CodeListsFillTheChoices()
        {
            ConsoleProcess.Run(() =>
            {
                ManagementSession session = Mmc.Session;
                int providerId = NewProvider(session);
                ServerGroup group = NewGroup(session, providerId);
                try
                {
                    NewServer(session, group.serverGroupId);

                    // pgEditLogModule's choices.
                    Assert.Equal(new[] { "FILE", "SQL" }, session.GetCodeList("log_method").Keys.Cast<string>());
                    Assert.Equal("Database", ((Code)session.GetCodeList("log_method")["SQL"]).shortDesc);
                    Assert.Equal("Errors", ((ByteCode)session.GetCodeList("log_level", true)[(byte)1]).shortDesc);
                    Assert.True(session.GetCodeList("odbc_driver").ContainsKey("SQL Server"));

                    // NodeServerGroup.OnAddPropertyPages: the group's data manager with the log
                    // pipeline page; a SQL module added through pgEditLogModule, then OK.
                    object manager = Mmc.New(typeof(ManagementSession).Assembly.GetType("ManagementConsole.ServerGroupPropertyDataMgr"), session, group.serverGroupId);
                    ManagementConsole.ServerGroups.pgLogPipeline page = new ManagementConsole.ServerGroups.pgLogPipeline();
                    // AddPage registers the page and InitPage loads the group into it; the page's
                    // pipeline control is then reached through its field.
                    Mmc.Call(manager, "AddPage", page);
                    Mmc.Call(manager, "InitPage", page);
                    object pipeline = Mmc.Field<object>(page, "objLogPipeline");
                    ManagementConsole.ServerGroups.LogModuleFull module = new ManagementConsole.ServerGroups.LogModuleFull();
                    module.logMethod = "SQL";
                    module.logLevel = 1;
                    module.hostname = "db.corp.dalladex.test";
                    module.serviceName = "logs";
                    module.username = "logger";
                    module.password = "secret";
                    // ValidateAddModule is invoked as the edit dialog would invoke it, adding the
                    // SQL module. ValidatePage must pass before DoSubmit saves the group.
                    Mmc.Call(pipeline, "ValidateAddModule", module, new System.ComponentModel.CancelEventArgs());
                    Assert.True((bool)Mmc.Call(manager, "ValidatePage", page));
                    Mmc.Call(manager, "DoSubmit");

                    // Saving created a data source, whose id is held by the group's single logging
                    // module; the assertion compares its stored fields one by one.
                    int dataSourceId = ((LoggingModule)session.GetServerGroup(group.serverGroupId).pipelines.Single().modules.Single()).dataSourceId;
                    DataSource source = session.GetDataSource(dataSourceId);
                    Assert.Equal(new object[] { "SQL", "SQL Server", "logger", "secret", int.MinValue, "logs" },
                        new object[] { source.dataSourceType, source.odbcDriver, source.username, source.password, source.port, source.serviceName });

                    // Edit (pgEditLogModule on the reloaded module): the data source is saved.
                    Mmc.Call(manager, "DoReload");
                    System.Windows.Forms.ListView list = Mmc.Field<System.Windows.Forms.ListView>(pipeline, "lstLogPipeline");
                    Assert.NotEqual(IntPtr.Zero, list.Handle);  // a selection needs the list's window
                    ManagementConsole.ServerGroups.LogModuleFull loaded = (ManagementConsole.ServerGroups.LogModuleFull)list.Items[0].Tag;
                    loaded.username = "writer";
                    loaded.logLevel = 2;
                    list.Items[0].Selected = true;
                    // The row is selected before ValidateEditModule runs, so the edited module
                    // replaces the one in that row.
                    Mmc.Call(pipeline, "ValidateEditModule", loaded, new System.ComponentModel.CancelEventArgs());
                    Mmc.Call(manager, "ValidatePage", page);
                    Mmc.Call(manager, "DoSubmit");
                    Assert.Equal("writer", session.GetDataSource(dataSourceId).username);

                    // A source still used by a module cannot go; Remove deletes it once the group
                    // is saved without the module.
                    MCException inUse = Refused(() => session.DeleteDataSource(dataSourceId));
                    Assert.StartsWith("The data source cannot be deleted while log modules use it.", inUse.localizedMessage);
                    // After a reload the row is removed and the group is saved without the module;
                    // the pipelines come back null and the data source is gone with it.
                    Mmc.Call(manager, "DoReload");
                    list.Items[0].Selected = true;
                    Mmc.Call(pipeline, "cmdRemove_Click", null, EventArgs.Empty);
                    Mmc.Call(manager, "ValidatePage", page);
                    Mmc.Call(manager, "DoSubmit");
                    Assert.Null(session.GetServerGroup(group.serverGroupId).pipelines);
                    Refused(() => session.GetDataSource(dataSourceId));
                }
                finally
                {
                    Cleanup(session, providerId, group);
                }
            });
        }
    }
}
