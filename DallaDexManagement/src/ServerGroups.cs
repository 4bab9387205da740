/*
 * Manages server groups, servers, their protocols and the logging pipelines shared across a group,
 * opening a connection or transaction from TransactionManager for each call and closing it in
 * finally. Reads turn data-access records into business objects through helper classes; writes
 * validate first and wrap failures in operation-specific exceptions. A group's logging setup is
 * stored as matching LOG pipelines and LOGGER modules on every server in the group: Update
 * rewrites them on all servers, AddServer copies them from the first existing server, and Get
 * reads them back from the first server.
 */
namespace DallaDex.Management
{
  using System;
  using System.Data.SqlClient;
  using System.Data.OleDb;



  using DallaDex.Management.DataAccess;
  using DallaDex.Management.BusinessObjects;

  public class ServerGroups : MarshalByRefObject, IServerGroups
  {
    public ServerGroups()
    {
    }

    public ServerGroupSummary[] GetList()
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        ServerGroupSummary[] serverGroupList;
        serverGroupList = ServerGroupSummaryHelper.GetList(conn);

        return serverGroupList;
      }
      catch (Exception e)
      {
        // Read failures are wrapped without going through DatabaseExceptionHandler, unlike the
        // write methods.
        throw new GetServerGroupListFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    /// <summary>
    /// Get specfic server group.
    /// </summary>
    public ServerGroup Get(int serverGroupId)
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        // Call the database access routines to grab data.
        DataAccess.ServerGroups dataObj = new DataAccess.ServerGroups(conn);
        ServerGroupsData dataStruct = dataObj.Get(serverGroupId);

        ServerGroup serverGroup =
          ServerGroupHelper.CreateBusinessObject(dataStruct);

        DataAccess.Applications appDataObj = new DataAccess.Applications(conn);
        ApplicationsData[] appDataList =
          appDataObj.GetListBy__server_group_id(serverGroupId);

        // Applications are attached as summaries found by the group id.
        serverGroup.applications =
          ManagedAppSummaryHelper.CreateBusinessObjectArray(appDataList);

        // GetServerList opens and closes its own connection, separate from conn.
        serverGroup.servers = GetServerList(serverGroupId);

        // Pipelines are read from the first server only, since UpdatePipelines and CopyPipelines
        // give the group's servers the same LOG pipelines; a group with no servers is returned
        // with no pipelines.
        if (serverGroup.servers != null && serverGroup.servers.Length > 0)
        {
          FillPipelines(
            serverGroup.servers[0].serverId,
            serverGroup,
            conn
            );
        }

        // Called after every child collection has been attached, so the returned object starts
        // from its loaded state.
        serverGroup.SetUnmodifiedState();

        return serverGroup;
      }
      catch (Exception e)
      {
        throw new GetServerGroupFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public int Add(ServerGroup serverGroup)
    {
      // Validation runs before any connection is opened, so invalid input never reaches the
      // database.
      serverGroup.Validate();

      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      int serverGroupId = 0;

      try
      {
        ServerGroupHelper.Add(serverGroup, conn);

        DataAccess.ServerGroups dataAccObj =
          new DataAccess.ServerGroups(conn);
        // The new id is looked up by group name after the insert, so this relies on the name
        // matching a single row.
        dataAccObj.GetPrimaryKey(serverGroup.name, out serverGroupId);

        return serverGroupId;
      }
      catch (Exception e)
      {
        // Write failures are passed to DatabaseExceptionHandler before the wrapping exception is
        // thrown.
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new AddServerGroupFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public void Update(ServerGroup serverGroup)
    {
      serverGroup.Validate();

      // The group row and the pipeline rewrite share one transaction, so a failure in either, such
      // as a non-LOG pipeline, rolls back both.
      OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
      // The connection is taken before try so that finally can close it after either commit or
      // rollback.
      OleDbConnection conn = trans.Connection;

      try
      {
        ServerGroupHelper.Update(serverGroup, trans);

        int serverGroupId = serverGroup.serverGroupId;
        ServerPipeline[] pipelineList = serverGroup.pipelines;

        UpdatePipelines(
          serverGroupId,
          pipelineList, trans
          );

        trans.Commit();
      }
      catch (Exception e)
      {
        trans.Rollback();
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new UpdateServerGroupFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public void Delete(int serverGroupId)
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        DataAccess.ServerGroups dataObj = new DataAccess.ServerGroups(conn);
        // Deletes only the group row, over a plain connection with no transaction.
        dataObj.Delete(serverGroupId);
      }
      catch (Exception e)
      {
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new DeleteServerGroupFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public ServerSummary[] GetServerList(int serverGroupId)
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        
        // Call the database access routines to grab data.
        DallaDexServers soData = new DataAccess.DallaDexServers(conn);
        DataAccess.Servers sData = new DataAccess.Servers(conn);

        DallaDexServersData[] dallaDexServerData =
          soData.GetListBy__server_group_id(serverGroupId);
        // Holds one summary per DallaDexServers row in the group; an empty group gives an empty
        // array, not null.
        ServerSummary[] serverList = new ServerSummary[dallaDexServerData.Length];

        for (int i = 0; i < dallaDexServerData.Length; i++)
        {
          // Each DallaDexServers row is joined to the first Servers record with the same
          // server_id; if no record matches, indexing throws and the whole call fails with
          // GetServerListFailedException.
          ServersData serverData = sData.GetListBy__server_id(dallaDexServerData[i].server_id)[0];
          serverList[i] =
            ServerSummaryHelper.CreateBusinessObject(dallaDexServerData[i],serverData);
        }

        return serverList;
      }
      catch (Exception e)
      {
        throw new GetServerListFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public Server GetServer(int serverId)
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        
        // Call the database access routines to grab data.
        DallaDexServers soData = new DataAccess.DallaDexServers(conn);
        // The DallaDexServers row is fetched by serverId, and its server_id is then used to find
        // the generic Servers record.
        DallaDexServersData dallaDexServerData = soData.Get(serverId);

        DataAccess.Servers sData = new DataAccess.Servers(conn);
        ServersData serverData = sData.GetListBy__server_id(dallaDexServerData.server_id)[0];

        Server server =
          ServerHelper.CreateBusinessObject(dallaDexServerData, serverData);

        DataAccess.ProtocolPorts ppData = new DataAccess.ProtocolPorts(conn);
        // Protocols are looked up by the id held on the business object that was just built.
        ProtocolPortsData[] protocolPortData = ppData.GetListBy__server_id(server.serverId);

        server.protocols =
          ProtocolHelper.CreateBusinessObjectArray(protocolPortData);

        server.SetUnmodifiedState();

        return server;
      }
      catch (Exception e)
      {
        throw new GetServerFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public int AddServer(Server server)
    {
      server.Validate();

      // The block size is compared with the memory allocation times 1000; e.g. fcMaxMemAlloc 64
      // allows fcMaxBlockSize up to 64000, and 64001 throws before any database work.
      if (server.fcMaxBlockSize > (server.fcMaxMemAlloc)*1000)
      {
        throw new MaxBlockGreaterThanMaxMemException();
      }

      OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
      OleDbConnection conn = trans.Connection;

      try
      {
        // get existing server list 
        ServerSummary[] existingSvList = GetServerList(server.serverGroupId);

        // The generic Servers row is written first, because its generated id, fetched by name, is
        // needed for the DallaDexServers row and the protocols.
        GenericServerHelper.Add(server, trans);

        int serverId;
        DataAccess.Servers dataAccObj = new DataAccess.Servers(trans);
        dataAccObj.GetPrimaryKey(server.name, out serverId);
        server.serverId = serverId;

        ServerHelper.Add(server, trans);

        AddProtocols(serverId, server.protocols, trans);

        // copy pipeline config
        if (existingSvList != null && existingSvList.Length > 0)
        {
          // use the 1st server for copying
          int firstServerId = existingSvList[0].serverId;
          // A new server in a non-empty group takes the group's logging pipelines from its first
          // server; the first server added to a group starts with none.
          CopyPipelines(firstServerId, serverId, trans);
        }

        // One commit covers the generic row, the server row, the protocols and the copied
        // pipelines together.
        trans.Commit();

        return serverId;
      }
      catch (Exception e)
      {
        trans.Rollback();
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new AddServerFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public void UpdateServer(Server server)
    {
      server.Validate();

      if (server.fcMaxBlockSize > (server.fcMaxMemAlloc)*1000)
      {
        throw new MaxBlockGreaterThanMaxMemException();
      }

      OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
      OleDbConnection conn = trans.Connection;

      try
      {

        // The generic part is written before the DallaDexServers part and then the protocols, all
        // in one transaction.
        GenericServerHelper.HandleUpdate(server, trans);
        ServerHelper.HandleUpdate(server, trans);

        UpdateProtocols(server.serverId, server.protocols, trans);

        trans.Commit();
      }
      catch (Exception e)
      {
        trans.Rollback();
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new UpdateServerFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public void DeleteServer(int serverId)
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        DataAccess.Servers dataObj = new DataAccess.Servers(conn);
        // Only the Servers row is deleted, and no transaction is opened.
        dataObj.Delete(serverId);
      }
      catch (Exception e)
      {
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new DeleteServerFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    private void AddProtocols(
      int serverId,
      Protocol[] protocolList,
      OleDbTransaction trans
      )
    {
      if (protocolList != null)
      {
        foreach (Protocol protocol in protocolList)
        {
          // Protocols marked deleted on a new server are not inserted; the others are given the
          // new server id.
          if (!protocol.isDeleted())
          {
            protocol.serverId = serverId;
            ProtocolHelper.Add(protocol, trans);
          }
        }
      }
    }

    /// <summary>
    /// Fill the pipleine information in a ServerGroup object.
    /// </summary>
    private void FillPipelines(
      int serverId,
      ServerGroup servGroup,
      OleDbConnection conn)
    {
      DataAccess.Pipelines plPgdata = new DataAccess.Pipelines(conn);

      PipelinesData[] plData = plPgdata.GetListBy__server_id(serverId);

      ServerPipeline pipeline;

      foreach (PipelinesData pd in plData)
      {
        // Only LOG pipelines are loaded; other pipeline types on the server are not part of the
        // group's configuration.
        if (pd.pipeline_type != "LOG")
        {
          continue;
        }

        pipeline = ServerPipelineHelper.CreateBusinessObject(pd);

        FillModules(pipeline, conn);

        servGroup.AddServerPipeline(pipeline);
      }
    }


    /// <summary>
    /// Fill the modules information in a ServerPipeline object.
    /// </summary>
    private void FillModules(
      ServerPipeline pipeline,
      OleDbConnection conn)
    {
      DataAccess.Modules modPgdata = new DataAccess.Modules(conn);
      DataAccess.LogModules logModPgdata = new DataAccess.LogModules(conn);

      ModulesData[] moduleData = modPgdata.GetListBy__pipeline_id(pipeline.pipelineId);

      // A pipeline with no modules is left with an empty module list.
      if (moduleData == null || moduleData.Length == 0)
      {
        return;
      }

      LogModulesData logModData;
      LoggingModule logMod;
      foreach (ModulesData md in moduleData)
      {
        if (md.module_type != "LOGGER")
        {
          continue;
        }

        // Each LOGGER module combines its generic Modules row with the LogModules row that has the
        // same module_id.
        logModData = logModPgdata.Get(md.module_id);

        logMod = LoggingModuleHelper.CreateBusinessObject(logModData, md);

        pipeline.AddServerModule(logMod);
      }
    }

    private void UpdatePipelines(
      int serverGroupId,
      ServerPipeline[] pipelineList,
      OleDbTransaction trans
      )
    {
      DataAccess.DallaDexServers soData = new DataAccess.DallaDexServers(trans);

      // get the server list
      DataAccess.DallaDexServersData[] dallaDexServerData =
        soData.GetListBy__server_group_id(serverGroupId);

      // With no servers there is nowhere to store pipelines, so the supplied list is dropped
      // without error.
      if (dallaDexServerData == null || dallaDexServerData.Length == 0)
      {
        // empty server group can have any pipeline and module config 

        return;
      }

      string pipelineType;

      // apply pipeline config for each server
      foreach (DataAccess.DallaDexServersData dallaDexServerEntry
        in dallaDexServerData)
      {

        // clear pipelines
        DataAccess.Pipelines plMed = new DataAccess.Pipelines(trans);

        DataAccess.PipelinesData[] plData =
          plMed.GetListBy__server_id(dallaDexServerEntry.server_id);

        // Existing LOG pipelines are deleted on each server before new ones are added; other
        // pipeline types are left in place.
        foreach (DataAccess.PipelinesData pdEntry in plData)
        {
          if (pdEntry.pipeline_type != "LOG")
            continue;
          plMed.Delete(pdEntry.pipeline_id);
        }

        // add new pipelines and modules

        if (pipelineList == null || pipelineList.Length == 0)
        {
          // A null or empty list leaves every server in the group with no LOG pipelines.
          continue;
        }

        foreach (ServerPipeline pipeline in pipelineList)
        {
          pipelineType = pipeline.pipelineType;

          // The type is checked before the deleted flag, so even a deleted non-LOG pipeline stops
          // the update.
          if (pipelineType != "LOG")
          {
            throw new NonLoggingPipelineSpecifiedOnServerGroupException();
          }

          if (pipeline.isDeleted())
          {
            continue;
          }

          bool isEmptyPipeline = true;

          // A pipeline is empty when it has no modules or all of them are deleted; e.g. modules
          // [deleted, deleted] skip it, while [deleted, live] keep it.
          foreach(ServerModule module  in pipeline.modules)
          {
            if ( ! module.isDeleted())
            {
                isEmptyPipeline = false;
            }
          }

          if(isEmptyPipeline)
          {
            // do not add empty pipeline
            continue;
          }

          // The same ServerPipeline object is reused for each server, so its serverId and
          // pipelineId and its modules' pipeline ids are overwritten on each pass and end up
          // holding the last server's values.
          pipeline.serverId = dallaDexServerEntry.server_id;
          ServerPipelineHelper.Add(pipeline, trans);

          int pipelineId;
          // The new pipeline id is found by server and type, which relies on each server having
          // one LOG pipeline.
          plMed.GetPrimaryKey(
            pipeline.serverId,
            pipeline.pipelineType,
            out pipelineId
            );

          pipeline.pipelineId = pipelineId;

          UpdateModules(
            pipeline.pipelineId,
            pipeline.modules,
            trans
            );
        }
      } // for all servers in the server group
    }

    private void UpdateModules(
      int pipelineId,
      ServerModule[] moduleList,
      OleDbTransaction trans
      )
    {
      if (moduleList == null || moduleList.Length == 0)
      {

        return;
      }

      DataAccess.Modules modMed = new DataAccess.Modules(trans);

      foreach (ServerModule module in moduleList)
      {
        if (module.isDeleted())
        {
          continue;
        }

        module.pipelineId = pipelineId;

        // only the logging module is supported currently
        LoggingModule logMod = module as LoggingModule;
        // Any module that is not a logging module throws, which rolls back the whole Update.
        if (logMod == null)
        {
          throw new NonLoggingModuleSpecifiedOnLoggingPipelineException();
        }

        // Set to LOGGER so that FillModules and CopyModules, which filter on that type, pick the
        // module up.
        logMod.moduleType = "LOGGER";

        ServerModuleHelper.Add(logMod, trans);

        int moduleId;
        // The module id is found by pipeline and sort order, so sortOrder values must differ
        // within a pipeline.
        modMed.GetPrimaryKey(pipelineId, logMod.sortOrder, out moduleId);

        logMod.moduleId = moduleId;

        // The LogModules row is written after the generic row because it needs the generated
        // module id.
        LoggingModuleHelper.Add(logMod, trans);
      }
    }

    /// <summary>
    /// Copy logging pipelines and modules from a server to another
    ///
    /// assumes the new server has empty pipeline configuration
    /// </summary>
    private void CopyPipelines(
      int fromServerId,
      int toServerId,
      OleDbTransaction trans)
    {

      DataAccess.Pipelines plMed = new DataAccess.Pipelines(trans);

      PipelinesData[] plData = plMed.GetListBy__server_id(fromServerId);

      if (plData == null || plData.Length == 0)
      {
        return;
      }

      int fromPipelineId, toPipelineId;

      // copy pipelines
      foreach (PipelinesData pd in plData)
      {
        fromPipelineId = pd.pipeline_id;

        if (pd.pipeline_type != "LOG")
        {
          continue;
        }

        // copy pipeline attributes
        pd.server_id = toServerId;
        // The fetched record is reused for the insert: only server_id changes, so the copy keeps
        // the source pipeline's other columns.
        plMed.Add(pd);

        // obtain the new pipeline id
        plMed.GetPrimaryKey(pd.server_id, pd.pipeline_type, out toPipelineId);

        // fromPipelineId was saved before the record was pointed at the new server, so the modules
        // are read from the source pipeline.
        CopyModules(fromPipelineId, toPipelineId, trans);
      }
    }

    /// <summary>
    /// Copy modules from a pipeline to another
    /// </summary>
    private void CopyModules(
      int fromPipelineId,
      int toPipelineId,
      OleDbTransaction trans)
    {
      DataAccess.Modules modMed = new DataAccess.Modules(trans);
      DataAccess.LogModules logModMed = new DataAccess.LogModules(trans);

      // copy modules
      ModulesData[] moduleData = modMed.GetListBy__pipeline_id(fromPipelineId);

      if (moduleData == null || moduleData.Length == 0)
      {
        return;
      }

      int fromModuleId, toModuleId;
      LogModulesData logModData;
      foreach (ModulesData pd in moduleData)
      {
        if (pd.module_type != "LOGGER")
        {
          continue;
        }

        fromModuleId = pd.module_id;

        pd.pipeline_id = toPipelineId;
        // Uses the same record reuse as the pipelines; fromModuleId was saved before pipeline_id
        // was changed.
        modMed.Add(pd);

        modMed.GetPrimaryKey(toPipelineId, pd.sort_order, out toModuleId);

        logModData = logModMed.Get(fromModuleId);

        // A LOGGER module without its LogModules row throws, which rolls back the AddServer
        // transaction.
        if (logModData == null)
        {
          throw new LoggingModuleRecordMissingException();
        }

        logModData.module_id = toModuleId;

        logModMed.Add(logModData);
      }
    }



    private void UpdateProtocols(
      int serverId,
      Protocol[] protocolList,
      OleDbTransaction trans
      )
    {
      if (protocolList != null)
      {
        foreach (Protocol protocol in protocolList)
        {
          //Update the parent server if we are modifying an existing protocol entry...
          if ((!protocol.isUnmodified()) && (!protocol.isDeleted()))
          {
            protocol.serverId = serverId;
          }

          // HandleUpdate is called for every protocol, including unmodified and deleted ones; only
          // modified entries that are not deleted have serverId set first.
          ProtocolHelper.HandleUpdate(protocol, trans);
        }
      }
    }
  }
}
