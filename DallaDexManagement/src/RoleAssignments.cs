namespace DallaDex.Management {
    using System;
    using System.Data.OleDb;
    using DallaDex.Management.BusinessObjects;
    using DallaDex.Management.DataAccess;

    public class RoleAssignments: MarshalByRefObject, IRoleAssignments {
        public RoleAssignments(){
        }

        /// <summary>
        /// Always returns 0 rather than a new key, so callers cannot get the id of the added
        /// assignment from this.
        /// </summary>
        public int Add(RoleAssignment role) {
            //validate this object and its nested objects
            role.Validate();

            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                RoleAssignmentHelper.Add(role, conn);
                return 0;
            } catch (Exception cause) {

                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);

                //if no error found throw generic exception
                throw new AddRoleAssignmentFailed(cause);
            } finally {
                conn.Close();
            }           
        }

        /// <summary>
        /// A single delete on one connection with no transaction.
        /// </summary>
        public void Delete(int id) {
            //Get a connection to use.
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                DataAccess.RoleAssignments roleAssign = new DataAccess.RoleAssignments(conn);
                roleAssign.Delete(id);
            } catch (Exception cause) {
                //Search for a corresponding error message
                DatabaseExceptionHandler.HandleDatabaseException(cause);
                //if no error found throw generic exception
                throw new DeleteRoleAssignmentFailed(cause);
            } finally {
                conn.Close();
            }
        }

        public RoleAssignment[] GetList() {
            OleDbConnection conn = TransactionManager.Instance.GetConnection();
            try {
                RoleAssignment[] roleList = RoleAssignmentHelper.GetList(conn);
                //Again, we are updating our group principal list on each role retrieval
                //to make clear what mapping we need to determine how to update after
                //each change to the roles.
                DallaDexPrincipal.GetRoleGroupMapping();

                return roleList;
            } catch (Exception cause) {
                throw new GetRoleAssignmentListFailed(cause);
            } finally {
                conn.Close();
            }
        }
    }
}
