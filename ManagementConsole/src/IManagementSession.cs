/*
 * Declares the internal contract the console uses for directory account lookups and for managing
 * administrator role assignments. Directory browsing goes one container at a time: GetGroups and
 * GetUsers each return a parent's child containers alongside its groups or users through out
 * arrays, so a caller descends the tree by calling them again on each returned container.
 */
using System;
using System.Collections;
using System.Security.Authentication;
using System.Runtime.Remoting;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
    /// <summary>
    /// ManagementSession encapsulates all management operations. 
    /// All front ends to the management framework should use the 
    /// management session for its data operations.
    /// </summary>
    internal interface IManagementSession
    {
           
            #region AD/NT Domain Objects

            /// <summary>
            /// Returns an untyped Hashtable, so callers cast its keys and values themselves.
            /// </summary>
            Hashtable                   GetDomainList(bool bRefresh);

            void                        GetGroups(
                                            AccountContainer        parent,
                                            out AccountContainer [] subContainers,
                                            out AccountGroup     [] groups);
            void                        GetUsers(
                                            AccountContainer         parent,
                                            out AccountContainer  [] subContainers,
                                            out UserAccount      [] users);
            UserAccount                 SearchUser(
                                            AccountContainer        parent,
                                            string                  userName);
            AccountGroup                 SearchGroup(
                                            AccountContainer        parent,
                                            string                  groupName);
            string                      toShortDomainName(String dom_name);

            #endregion

            #region Administrators

            /// <summary>
            /// Like GetDomainList, this takes a refresh flag and returns an untyped Hashtable that
            /// callers must cast.
            /// </summary>
            Hashtable                   GetAdministratorList(bool bRefresh);

            /// <summary>
            /// Removal takes the numeric id of an existing entry, while AddAdministrator takes a
            /// whole RoleAssignment; both report the outcome through their bool result.
            /// </summary>
            bool                        DeleteAdministrator(int id);

            bool                        AddAdministrator(RoleAssignment r);
            #endregion

    }
}
