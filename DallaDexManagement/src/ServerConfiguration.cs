namespace DallaDex.Management {

    using System;
    using System.Data.OleDb;
    using DallaDex.Management.BusinessObjects;
    using DallaDex.Management.DataAccess;

    public class ServerConfiguration: MarshalByRefObject, IServerConfiguration {
        public ServerConfiguration() {
        }

        /// <summary>
        /// Returns null rather than an empty array when the data layer yields no rows.
        /// </summary>
        public Code[] GetCodeList() {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                //Since start up of the Server Management UI require that we check the status of the 
                //environment, including whether there is a licensing issue.   To do this we are going
                //to use the code lookup table.  Since this is a key lookup table, it should be populated
                //regardless of the status of the licensing information.
                Codes c = new Codes(conn);
                CodesData[] cd = c.GetList();
                if (cd == null)
                    return null;

                Code[] cdRet = CodeHelper.CreateBusinessObjectArray(cd);
                return cdRet;
            } catch (Exception cause) {
                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new GetCodeListFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        public DataSourceSummary[] GetDataSourceList() {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                DataSources ds = new DataSources(conn);
                DataSourcesData[] dsd = ds.GetList();

                //It is OK that this is null, if it is this is a new install
                if (dsd == null)
                    return null;

                DataSourceSummary[] dssRet = DataSourceSummaryHelper.CreateBusinessObjectArray(dsd);
                return dssRet;
            } catch (Exception cause) {
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new GetDataSourceListFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        public DataSource GetDataSource(int dataSourceId) {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                DataSources ds = new DataSources(conn);
                DataSourcesData dsd = ds.Get(dataSourceId);

                // A missing id gives null, not an exception.
                if (dsd == null)
                    return null;

                //decrypt password
                dsd.password = AccountQueries.DecryptPassword(dsd.password);                
                
                DataSource dsRet = DataSourceHelper.CreateBusinessObject(dsd);
                return dsRet;
            } catch (Exception cause) {
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new GetDataSourceFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        public int AddDataSource(DataSource dataSource) {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                DataSources ds = new DataSources(conn);
                DataSourcesData dsd = DataSourceHelper.CreateDataStruct(dataSource);
                //encrypt password
                dsd.password = AccountQueries.EncryptPassword(dsd.password);
                int dataSourceId; 
                ds.Add(dsd, out dataSourceId);

                return dataSourceId;

            } catch (Exception cause) {
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new GetDataSourceFailedException(cause);
            } finally {
                conn.Close();
            }
        }

        public void UpdateDataSource(DataSource dataSource) {
            //validate this object and its nested object
            dataSource.Validate();

            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            string plainPassword = dataSource.password;
            try {
                //encrypt password
                dataSource.password = AccountQueries.EncryptPassword(dataSource.password);
                //update the data source
                DataSourceHelper.Update(dataSource, conn);

            } catch (Exception cause) {
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new UpdateDataSourceFailedException(cause);
            } finally {
                dataSource.password = plainPassword;
                conn.Close();
            }
        }

        public void DeleteDataSource(int dataSourceId) {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                DataSourceHelper.Delete(dataSourceId, conn);

            } catch (Exception cause) {
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new DeleteDataSourceFailedException(cause);
            } finally {
                conn.Close();
            }
        }
    }
}
