/*
 * Reads and updates the single system options record: Get builds a SystemOption from the one
 * record the data layer returns, and Update validates it, converts it back to a record and writes
 * it inside a transaction. Both pass failures to DatabaseExceptionHandler before throwing their
 * own exception, and both close the connection in finally.
 */
namespace DallaDex.Management
{
  using System;
  using System.Data.SqlClient;
  using System.Data.OleDb;

  using DallaDex.Management.DataAccess;
  using DallaDex.Management.BusinessObjects;

  public class SystemOptions : MarshalByRefObject, ISystemOptions
  {
    public SystemOptions()
    {
    }

    public SystemOption Get()
    {
      OleDbConnection conn = TransactionManager.Instance.GetConnection();

      try
      {
        // Call the database access routines to grab data.
        DataAccess.SystemOptions dataObj =
          new DataAccess.SystemOptions(conn);
        DataAccess.SystemOptionsData dataStruct = dataObj.Get();

        SystemOption eventType =
          SystemOptionHelper.CreateBusinessObject(dataStruct);

        return eventType;
      }
      catch (Exception e)
      {
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new GetSystemOptionsFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }

    public void Update(SystemOption option)
    {
      // Validation happens before the transaction is opened.
      option.Validate();

      OleDbTransaction trans =
        TransactionManager.Instance.BeginTransaction();
      OleDbConnection conn = trans.Connection;

      try
      {

        DataAccess.SystemOptions dataObj =
            new DataAccess.SystemOptions(trans);

        DataAccess.SystemOptionsData dataStruct =
          SystemOptionHelper.CreateDataStruct(option);
        dataObj.Update(dataStruct);

        // The rollback in catch undoes the write if conversion or the update fails.
        trans.Commit();
      }
      catch (Exception e)
      {
        trans.Rollback();
        DatabaseExceptionHandler.HandleDatabaseException(e);
        throw new UpdateSystemOptionsFailedException(e);
      }
      finally
      {
        conn.Close();
      }
    }
  }
}
