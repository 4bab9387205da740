using System;

using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
    /// <summary>
    /// This subclass of AccountObject represents an end-user account.
    /// </summary>
    [Serializable()]
    public class UserAccount : AccountObject
    {
        /// <summary>
        /// Adds no members; all account data comes from AccountObject.
        /// </summary>
        public UserAccount() {}
    }	// UserAccount
}
