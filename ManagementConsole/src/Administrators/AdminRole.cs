/*
 * Role assignment for an administrator, fixed to the role "ADMIN", that adds a display name and
 * SAM name to the inherited role data.
 */
using System;
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Administrators {
    [Serializable]
    class AdminRole : RoleAssignment {
        protected string m_displayName;
        protected string m_samName;
        public AdminRole() {
            this.role = "ADMIN";
        }

        /// <summary>
        /// Builds a new RoleAssignment with only role, domainId, groupRef and id copied, so
        /// displayName and samName are left out of the result.
        /// </summary>
        public RoleAssignment baseObject {
            get {
                RoleAssignment ra = new RoleAssignment();
                ra.role = this.role;
                ra.domainId = this.domainId;
                ra.groupRef = this.groupRef;
                ra.id = this.id;
                return ra;
            }
        }

        public string displayName {
            get {
                return m_displayName;
            }
            set {
                m_displayName = value;
            }
        }

        public string samName {
            get {
                return m_samName;
            }
            set {
                m_samName = value;
            }
        }
    }
}
