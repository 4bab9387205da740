/*
 * Provides the server-side operations for listing, loading, creating, updating and deleting a
 * provider together with its group permissions, transports, pipelines and pipeline modules. Each
 * public method gets an OleDbConnection or a transaction from TransactionManager.Instance and
 * closes that connection in a finally block. Reads pass the connection down through private
 * helpers that turn data-access rows into business objects. Add and Update run inside one
 * transaction that every helper receives, so a failure in any nested insert rolls back the whole
 * provider. Failures are rethrown as operation-specific exceptions, and the write paths first let
 * DatabaseExceptionHandler try to translate them.
 */
namespace DallaDex.Management {
    using System;
    using System.Data.OleDb;
    using DallaDex.Management.BusinessObjects;
    using DallaDex.Management.DataAccess;

    /// <summary>
    /// Because it derives from MarshalByRefObject, remoting clients call an instance through a
    /// proxy, and the work runs where the object lives.
    /// </summary>
    public class Providers: MarshalByRefObject, IProviders {
        public Providers() {
        }

        /// <summary>
        /// Returns the summaries straight from ProviderSummaryHelper. Any failure, including one
        /// from the data layer, reaches the caller only as GetProviderListFailedException, with the
        /// original exception as its cause.
        /// </summary>
        public ProviderSummary[] GetList() {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                return ProviderSummaryHelper.GetList(conn);
            } catch (Exception cause) {
                throw new GetProviderListFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        public Provider Get(int providerId) {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                //Fetch the provider
                DataAccess.Providers providers = new DataAccess.Providers(conn);
                AccountQueries accountQueries = new AccountQueries();
                // Loads the provider row by key and converts it first. The nested collections are
                // filled afterwards, on the same connection.
                ProvidersData providerData = providers.Get(providerId);
                Provider provider = ProviderHelper.CreateBusinessObject(providerData);

                //Fetch the allowed groups
                provider.allowedGroups = GetGroupPermissions(providerId, conn);
                // Group permissions hold only a domain and a group reference, so each one is
                // looked up through AccountQueries to add a readable name. When no account
                // matches, the entry keeps whatever displayName the helper gave it, and loading
                // goes on.
                foreach (GroupPermission access in provider.allowedGroups) {
                    AccountObjectData account = accountQueries.GetAccountObject(access.domainId, access.groupRef);
                    if (account != null) {
                        access.displayName = account.displayName;
                    }
                }

                //Fetch the transports
                provider.transports = GetTransports(providerId, conn);

                //Fetch the pipelines
                provider.pipelines = GetPipelines(providerId, conn);

                //set unmodified state
                provider.SetUnmodifiedState();

                // The provider is returned only after SetUnmodifiedState has run with every
                // collection attached. The caller therefore receives it in its loaded state, and
                // later edits can be told apart from that state.
                return provider;
                } catch (Exception cause) {
                    // Read failures are wrapped directly, without going through
                    // DatabaseExceptionHandler as the write paths below do.
                    throw new GetProviderFailedException(cause);
                } finally {
                    conn.Close();
                }
        }

        /// <summary>
        /// Inserts a provider with its group permissions and pipelines in one transaction and
        /// returns the new provider key. Validate runs before BeginTransaction, so invalid input
        /// throws its own exception without touching the database or reaching the catch block.
        /// </summary>
        public int Add(Provider provider){
            //validate this object and its nested object
            provider.Validate();

            //prepare transaction
            OleDbTransaction tx = TransactionManager.Instance.BeginTransaction();
            // The connection is captured before the try because an OleDbTransaction no longer
            // reports its connection once it has been committed or rolled back, and the finally
            // block still has to close it.
            OleDbConnection conn = tx.Connection;
            try {
                //add provider to the database
                ProviderHelper.Add(provider, tx);

                //get its pk
                int providerId;
                // The new key is read back by provider name inside the same transaction. This
                // relies on the name identifying exactly one provider row.
                Management.DataAccess.Providers providers = new Management.DataAccess.Providers(tx);
                providers.GetPrimaryKey(provider.name, out providerId);

                //add for each group permission, set foreign key to the available PK
                AddGroupPermissions(providerId, provider.allowedGroups, tx);

                //add for each pipeline set foreign key to the available PK
                AddPipelines(providerId, provider.pipelines, tx);

                //commit all
                tx.Commit();
                // Reached only after Commit succeeds. The child rows above needed this key first,
                // because each is stamped with it as a foreign key.
                return providerId;
            } catch (Exception cause) {
                // Rollback comes first, so nothing from this attempt persists. Only then can the
                // handler replace the exception with a more specific one.
                tx.Rollback();

                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new AddProviderFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        /// <summary>
        /// Writes an existing provider, identified by its own providerId rather than by a lookup,
        /// together with its group permissions and pipelines in one transaction. It follows the
        /// same order as Add: validate, capture the connection, then roll back before translating
        /// errors.
        /// </summary>
        public void Update(Provider provider){
            //validate this object and its nested object
            provider.Validate();

            //prepare transaction
            OleDbTransaction tx = TransactionManager.Instance.BeginTransaction();
            OleDbConnection conn = tx.Connection;
            try {
                //add provider to the database
                ProviderHelper.Update(provider, tx);

                //add for each group permission, set foreign key to the available PK
                UpdateGroupPermissions(provider.providerId, provider.allowedGroups, tx);

                //add for each pipeline set foreign key to the available PK
                UpdatePipelines(provider.providerId, provider.pipelines, tx);

                //commit all
                tx.Commit();
            } catch (Exception cause) {
                tx.Rollback();

                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new UpdateProviderFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        /// <summary>
        /// Runs a single delete on a plain connection with no transaction, so the catch block has
        /// nothing to roll back.
        /// </summary>
        public void Delete(int providerId) {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                //delete provider from the database
                Management.DataAccess.Providers providers = new Management.DataAccess.Providers(conn);
                providers.Delete(providerId);

                //dependent objects will be delete automatically
                //because of the application created referential integrity constraints
            } catch (Exception cause) {

                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new DeleteProviderFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        #region helpers

        /// <summary>
        /// Reads the provider's access rows and converts them in one step. Get fills in the display
        /// names afterwards.
        /// </summary>
        private GroupPermission[] GetGroupPermissions(int providerId, OleDbConnection conn) {
            ProviderAccess pa = new ProviderAccess(conn);
            ProviderAccessData[] pad = pa.GetListBy__provider_id(providerId);
            GroupPermission[] gps = GroupPermissionHelper.CreateBusinessObjectArray(pad);
            return gps;
        }

        private NetTransport[] GetTransports(int providerId, OleDbConnection conn) {
            NetTransports bcts = new NetTransports(conn);
            NetTransportsData[] bctsd = bcts.GetListBy__provider_id(providerId);
            NetTransport[] nts = NetTransportHelper.CreateBusinessObjectArray(bctsd);
            return nts;
        }

        /// <summary>
        /// Each pipeline is completed with its modules before the array is returned. This costs one
        /// module query per pipeline after the pipeline query.
        /// </summary>
        private ProviderPipeline[] GetPipelines(int providerId, OleDbConnection conn) {
            Pipelines ps = new Pipelines(conn);
            PipelinesData[] psd = ps.GetListBy__provider_id(providerId);
            ProviderPipeline[] prpls = ProviderPipelineHelper.CreateBusinessObjectArray(psd);
            foreach (ProviderPipeline pipeline in prpls) {
                FillModules(pipeline, conn);
            }
            return prpls;
        }

        /// <summary>
        /// Turns each module row into its typed business object according to module_type and
        /// attaches it to the pipeline in the order the rows are returned. For example, a row with
        /// module_type "METER" goes to GetMeteringModule, which reads the meter settings by
        /// module_id. A type not listed in the switch leaves pm null, so that row is skipped
        /// without error.
        /// </summary>
        private void FillModules(ProviderPipeline pipeline, OleDbConnection conn) {
            Modules ms = new Modules(conn);
            ModulesData[] msd = ms.GetListBy__pipeline_id(pipeline.pipelineId);
            ProviderModule pm;
            foreach (ModulesData mdata in msd) {
                //decide what type of module and fetch it
                pm = null;
        
                switch (mdata.module_type) {
                    case "AUTHENTIC": pm = GetAuthenticationModule(mdata, conn); break;
                    case "AUTHORIZE": pm = GetAuthorizationModule(mdata); break;
                    case "LICENSE": pm = GetLicensingModule(mdata, conn); break;
                    case "METER": pm = GetMeteringModule(mdata, conn); break;
                    case "RTSPHND": pm = GetRtspHandlerModule(mdata); break;
                    case "HTTPHND": pm = GetHttpHandlerModule(mdata); break;
                    case "CUSTOM": pm = GetCustomProviderModule(mdata); break;           
               }

                //connect up
                if (pm != null) {
                    pipeline.AddProviderModule(pm);
                }
            }        
        }

        /// <summary>
        /// Authentication modules need two more queries keyed by module_id, one for settings and
        /// one for methods. When no settings row exists, a default AuthenticationModulesData is
        /// used, so the module is still built from the shared module row. When several exist, only
        /// the first is used.
        /// </summary>
        private AuthenticationModule GetAuthenticationModule(ModulesData moduleData, OleDbConnection conn) {
            AuthenticationModules ams = new AuthenticationModules(conn);
            AuthenticationMethods ms = new AuthenticationMethods(conn);
            //instantiate module using the module_id
            AuthenticationModulesData[] amds = ams.GetListBy__module_id(moduleData.module_id);
            AuthenticationModulesData amd;
            if (amds == null || amds.Length == 0) {
                amd = new AuthenticationModulesData();
            } else {
                amd = amds[0];
            }
            AuthenticationModule m = AuthenticationModuleHelper.CreateBusinessObject(amd, moduleData);
            //fetch its methods
            AuthenticationMethodsData[] mds = ms.GetListBy__module_id(moduleData.module_id);
            m.authMethods = AuthenticationMethodHelper.CreateBusinessObjectArray(mds);
            return m;
        }

        /// <summary>
        /// This getter and the RtspHandler, HttpHandler and CustomProvider getters below build
        /// their module from the shared module row alone, so they take no connection.
        /// </summary>
        private AuthorizationModule GetAuthorizationModule(ModulesData moduleData) {
           return AuthorizationModuleHelper.CreateBusinessObject(moduleData);
        }

        /// <summary>
        /// Uses the same fallback as the authentication case: a missing license row yields a
        /// default LicenseModulesData, and only the first of several rows is used.
        /// </summary>
        private LicensingModule GetLicensingModule(ModulesData moduleData, OleDbConnection conn) {
            LicenseModules a_LicenseModules = new LicenseModules(conn);
            LicenseModulesData[] a_LicenseModulesDataArray = a_LicenseModules.GetListBy__module_id(moduleData.module_id);
            LicenseModulesData a_LicenseModulesData;
            if (a_LicenseModulesDataArray == null || a_LicenseModulesDataArray.Length == 0) {
                a_LicenseModulesData = new LicenseModulesData();
            } else {
                a_LicenseModulesData = a_LicenseModulesDataArray[0];
            }
            return LicensingModuleHelper.CreateBusinessObject(a_LicenseModulesData, moduleData);
        }

        /// <summary>
        /// Metering follows the same first-row-or-default rule against the meter table.
        /// </summary>
        private MeteringModule GetMeteringModule(ModulesData moduleData, OleDbConnection conn) {
            MeterModules a_MeterModules = new MeterModules(conn);
            MeterModulesData[] a_MeterModulesDataArray = a_MeterModules.GetListBy__module_id(moduleData.module_id);
            MeterModulesData a_MeterModulesData;
            if (a_MeterModulesDataArray == null || a_MeterModulesDataArray.Length == 0) {
                a_MeterModulesData = new MeterModulesData();
            } else {
                a_MeterModulesData = a_MeterModulesDataArray[0];
            }
            return MeteringModuleHelper.CreateBusinessObject(a_MeterModulesData, moduleData);
        }

        private RtspHandlerModule GetRtspHandlerModule(ModulesData moduleData) {
            return RtspHandlerModuleHelper.CreateBusinessObject(moduleData);
        }

        private HttpHandlerModule GetHttpHandlerModule(ModulesData moduleData) {
            return HttpHandlerModuleHelper.CreateBusinessObject(moduleData);
        }

        private CustomProviderModule GetCustomProviderModule(ModulesData moduleData) {
            return CustomProviderModuleHelper.CreateBusinessObject(moduleData);
        }


        /// <summary>
        /// Inserts only entries not marked deleted, each first stamped with the new provider key. A
        /// null array means there is nothing to add.
        /// </summary>
        private void AddGroupPermissions(int providerId, GroupPermission[] perms, OleDbTransaction trans) {
            if (perms == null)
                return;

            foreach (GroupPermission groupperm in perms) {
                if (!groupperm.isDeleted()) {
                    groupperm.providerId = providerId;
                    GroupPermissionHelper.Add(groupperm, trans);
                }
            }
        }

        private void AddTransports(int providerId, NetTransport[] transports, OleDbTransaction trans) {
            if (transports == null)
                return;

            foreach (NetTransport transport in transports) {
                if (!transport.isDeleted()) {
                    transport.providerId = providerId;
                    NetTransportHelper.Add(transport, trans);
                }
            }
        }

        /// <summary>
        /// For each live pipeline, inserts the row, reads its generated key back by type and
        /// provider, then stamps every live module with that key before the visitor inserts it. The
        /// lookup by pipelineType relies on each pipeline type appearing once per provider.
        /// </summary>
        private void AddPipelines(int providerId, ProviderPipeline[] pipelines, OleDbTransaction trans) {
            if (pipelines == null)
                return;

            // One Pipelines accessor, bound to the transaction, serves every key lookup in the
            // loop.
            Pipelines pl = new Pipelines(trans);

            //Add the pipelines
            foreach (ProviderPipeline pipeline in pipelines) {
                if (!pipeline.isDeleted()) {
                    pipeline.providerId = providerId;
                    ProviderPipelineHelper.Add(pipeline, trans);

                    //get its pk
                    int pipelineId;
                    pl.GetPrimaryKey(pipeline.pipelineType, pipeline.providerId, out pipelineId);

                    //Add its modules
                    AddProviderModuleVisitor addpmv = new AddProviderModuleVisitor(trans);
                    foreach (ProviderModule module in pipeline.modules) {
                        if (!module.isDeleted()) {
                            // Set before Accept, so the module carries its new pipeline's key when
                            // the visitor adds it.
                            module.pipelineId = pipelineId;
                            module.Accept(addpmv);
                        }
                    }

                    //accept of each module visits and delegates back to the
                    //visitor so that it can run the appropriate method.
                    //Here, an "Add" method should be run for each.
                }
            }
        }

        /// <summary>
        /// Stamps the provider key only on entries that are new or changed and not deleted. Every
        /// entry, including unmodified and deleted ones, is still passed to HandleUpdate along with
        /// its state.
        /// </summary>
        private void UpdateGroupPermissions(int providerId, GroupPermission[] perms, OleDbTransaction trans) {
            if (perms == null)
                return;

            foreach (GroupPermission groupperm in perms) {
                //If this group perm is not marked deleted, then it has been updated or added
                //so set its BpcId field prior to making call
                if (!groupperm.isUnmodified() && !groupperm.isDeleted()) {
                    groupperm.providerId = providerId;
                }
                GroupPermissionHelper.HandleUpdate(groupperm, trans);
            }
        }

        private void UpdateTransports(int providerId, NetTransport[] transports, OleDbTransaction trans) {
            if (transports == null)
                return;

            foreach (NetTransport transport in transports) {
                //If this transport is not marked deleted, then it has been updated or added
                //so set its BpcId field prior to making call
                if (!transport.isUnmodified() && !transport.isDeleted()) {
                    transport.providerId = providerId;
                }

                NetTransportHelper.HandleUpdate(transport, trans);
            }
        }

        /// <summary>
        /// Pipelines are not compared: every stored pipeline of the provider is deleted, and the
        /// current non-deleted ones are inserted afresh, with their keys read back again. With a
        /// null array, the provider ends up with no pipelines.
        /// </summary>
        private void UpdatePipelines(int providerId, ProviderPipeline[] pipelines, OleDbTransaction trans) {
            //We simply delete the pipelinedata table entries in the database,
            //then add the pipelines again.
            Pipelines pl = new Pipelines(trans);
            PipelinesData[] pld = pl.GetListBy__provider_id(providerId);
            if (pld != null) {
                foreach (PipelinesData pipeline in pld) {
                    pl.Delete(pipeline.pipeline_id);
                }
            }

            if (pipelines != null) {
                AddPipelines(providerId, pipelines, trans);
            }
        }
        #endregion
    }
}
