/*
 * ReportInfo holds the settings of one report: type, period, application, server or server group,
 * user or group location, time range and measurement. Most setters pass the new value and the
 * private field's name to ConstraintAttribute.CheckFieldValue, which checks it against that
 * field's constraint attributes. NewReportNode turns the settings into the report node class for
 * the chosen type. Custom serialization writes a fixed set of fields, and the deserialization
 * constructor reads them back. It also accepts data in which isServerGroup is a boolean or
 * measurement is missing. listOfUsers, appIDs and the resolved account are never serialized.
 */
namespace ManagementConsole
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using System.Security.Principal;
    using Common.Constraints;
    using DallaDex.Management.BusinessObjects;
    using Microsoft.ManagementConsole.Advanced;

    /// <summary>
    /// ReportInfo
    /// </summary>
    [Serializable]
    public class ReportInfo: ISerializable
    {
        /// <summary>
        /// Setters name these fields as strings when checking constraints, so renaming a field
        /// means updating that string as well.
        /// </summary>
        [RequiredConstraint()]
        private string m_name;

        [RequiredConstraint]
        private ReportType m_type;
        private ReportPeriod m_period;
        private int m_appId;
        /// <summary>
        /// Selector held as an int: 0 makes serverId apply, 1 makes serverGroupId apply, and any
        /// other value makes both getters return int.MinValue.
        /// </summary>
        private int m_isServerGroup;
        private int m_serverId;
        private int m_serverGroupId;
        /// <summary>
        /// In NewReportNode, a SystemUtilization report uses 0 for the by-session node and 1 for
        /// the by-user node.
        /// </summary>
        private int m_measurement;
        private bool m_isUserGroup;
        private string m_userOrGroupLocation;
        /// <summary>
        /// The listOfUsers setter checks this field's constraints, including the 254-character
        /// limit.
        /// </summary>
        [StringMaxLengthConstraint(254), NonSerialized] //not serialized, this is for report only
        private string m_listOfUsers;
        [NonSerialized] private string m_appIDs;
        private DateTime m_startTime;
	    private DateTime m_endTime;
        /// <summary>
        /// Not serialized, so after deserialization it stays null until it is set again.
        /// </summary>
        [NonSerialized] internal AccountObject m_userOrGroup;

        /// <summary>
        /// Leaves every field at its default; name and type carry RequiredConstraint, but nothing
        /// here sets them.
        /// </summary>
        public ReportInfo() 
        {

        }

        public string name
        {
            get { return m_name; }
            set
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_name", value);
                m_name = value;
            }
        }
        public ReportType type
        {
            get { return m_type; } 
            set { 

                ConstraintAttribute.CheckFieldValue(GetType(), "m_type", value);
                m_type = value; 
            }
        }
        public ReportPeriod period
        {
            get 
            {return m_period; } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_period", value);
                m_period = value; 
            }
        }
        public int appId
        {
            get 
            {return m_appId; } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_appId", value);
                m_appId = value; 
            }
        }
        public int isServerGroup
        {
            get 
            {return m_isServerGroup; } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_isServerGroup", value);
                m_isServerGroup = value; 
            }
        }
        
        /// <returns>int.MinValue if not applicable (isServerGroup != 0)</returns>
        public int serverId
        {
            get 
            {
                // Example: with isServerGroup 1 and m_serverId 7 this returns int.MinValue, yet
                // GetObjectData still writes the stored 7.
                if(isServerGroup == 0)
                    return m_serverId; 
                else
                    return int.MinValue;
            } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_serverId", value);
                m_serverId = value; 
            }
        }
        
        /// <returns>int.MinValue if not applicable (isServerGroup != 1)</returns>
        public int serverGroupId
        {
            get 
            {
                if(isServerGroup == 1)
                    return m_serverGroupId; 
                else
                    return int.MinValue;
            } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_serverGroupId", value);
                m_serverGroupId = value; 
            }
        }
        public int measurement
        {
            get 
            {
                return m_measurement;
            } 
            set 
            {
                ConstraintAttribute.CheckFieldValue(GetType(), "m_measurement", value);
                m_measurement = value; 
            }
        }
        public bool isUserGroup
        {
            get 
            {return m_isUserGroup; } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_isUserGroup", value);
                m_isUserGroup = value; 
            }
        }
        public string userOrGroupLocation
        {
            get 
            {return m_userOrGroupLocation; } 
            set 
            {   
                ConstraintAttribute.CheckFieldValue(GetType(), "m_userOrGroupLocation", value);
                m_userOrGroupLocation = value;
                // Changing the location discards any list of users, so listOfUsers has to be set
                // after userOrGroupLocation, not before.
                m_listOfUsers = null;
            }
        }
        public string listOfUsers
        {
            get 
            {return m_listOfUsers; } 
            set 
            {   ConstraintAttribute.CheckFieldValue(GetType(), "m_listOfUsers", value);
                m_listOfUsers = value; 
            }
        }
        public string appIDs
        {
            get { return m_appIDs; } 
            // No constraint check here, unlike the setters above.
            set { m_appIDs = value; }
        }
        public DateTime startTime
        {
            get 
            { return m_startTime; } 
            set 
            { m_startTime = value; }
        }
        public DateTime endTime
        {
            get { return m_endTime; } 
            set { m_endTime = value; }
        }                           


        public NodeReport NewReportNode
        {
            get {
                // Checks run in order and the first match wins. A SystemUtilization report whose
                // measurement is neither 0 nor 1, or any type not listed, yields null, so callers
                // must handle a null node.
                if(type == ReportType.ApplicationUtilization)
                    return new NodeReportAppUtil(this);
                    
                if(type == ReportType.LicenseCompliance)
                    return new NodeReportLicenseCompliance(this);
                    
                if(type == ReportType.UserGroupActivity)
                    return new NodeReportUserGroupActivity(this);

                if(type == ReportType.SoftwareAudit)
                    return new NodeReportSoftwareAudit(this);

                if(type == ReportType.SystemUtilization && measurement == Reports.ReportMeasurement.Sessions)
                    return new NodeReportSysUtilBySession(this);

                if(type == ReportType.SystemUtilization && measurement == Reports.ReportMeasurement.ConcurrentUsers)
                    return new NodeReportSysUtilByUser(this);
                
                if(type == ReportType.SystemError)
                    return new NodeReportSystemErrors(this);

                if(type == ReportType.ApplicationConfiguration)
                    return new NodeReportAppConfig(this);
                
                return null;
            }
        }

        #region ISerializable Members
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes every field except listOfUsers, appIDs and m_userOrGroup; each key must match
            // the name the deserialization constructor reads.
            info.AddValue("m_name", m_name);
            info.AddValue("m_appId", m_appId);
            info.AddValue("m_isServerGroup", m_isServerGroup);
            // Raw fields are stored instead of the getters, so both ids survive whatever the value
            // of isServerGroup.
            info.AddValue("m_serverId", m_serverId);
            info.AddValue("m_serverGroupId", m_serverGroupId);
            info.AddValue("m_isUserGroup", m_isUserGroup);
            info.AddValue("m_userOrGroupLocation", m_userOrGroupLocation);
            info.AddValue("m_startTime", m_startTime);
            info.AddValue("m_endTime", m_endTime);
            info.AddValue("m_type", m_type);
            info.AddValue("m_period", m_period);
            info.AddValue("m_measurement", m_measurement);
        }

        /// <summary>
        /// The formatter calls this constructor instead of the public one, so the setters and their
        /// constraint checks do not run during deserialization.
        /// </summary>
        public ReportInfo(SerializationInfo info, StreamingContext context)
        {
            m_name = info.GetString("m_name");
            m_appId = info.GetInt32("m_appId");
            // If the stored value cannot be read as an int, it is read again as a boolean and
            // mapped so that true gives 1 and false gives 0.
            try
            {
                m_isServerGroup = info.GetInt32("m_isServerGroup");
            }
            catch(Exception)
            {
                m_isServerGroup = (info.GetBoolean("m_isServerGroup")?1:0);
            }
            m_serverId = info.GetInt32("m_serverId");
            m_serverGroupId = info.GetInt32("m_serverGroupId");
            m_isUserGroup = info.GetBoolean("m_isUserGroup");
            m_userOrGroupLocation = info.GetString("m_userOrGroupLocation");
            m_startTime = info.GetDateTime("m_startTime");
            m_endTime = info.GetDateTime("m_endTime");
            // The enums come back through GetValue with their types and are then cast, the same
            // way GetObjectData added them.
            m_type = (ReportType)info.GetValue("m_type", typeof(ReportType));
            m_period = (ReportPeriod)info.GetValue("m_period", typeof(ReportPeriod));
            
            //Optional fields
            try
            {
                // measurement may be missing; the exception is swallowed and the field stays 0,
                // which selects the by-session node for SystemUtilization reports.
                m_measurement = info.GetInt32("m_measurement");
            }
            catch(Exception)
            {
                //ignore if not present
            }
        }
        #endregion
    }
}
