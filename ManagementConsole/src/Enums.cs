using System;

namespace ManagementConsole
{
    /// <summary>
    /// Period covered by a report
    /// </summary>
    public enum ReportPeriod
    {
        /// <summary>
        /// Explicit values keep the numbers stable if they are stored or sent.
        /// </summary>
        Daily = 0,
        Weekly = 1,
        Monthly = 2
    }

    /// <summary>
    /// Kinds of reports
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Values 0 to 6 are explicit so reordering cannot change what is stored.
        /// </summary>
        ApplicationUtilization = 0,
        LicenseCompliance = 1,
        SoftwareAudit = 2,
        SystemUtilization = 3,
        UserGroupActivity = 4,
        SystemError = 5,
        ApplicationConfiguration = 6
    }

    /// <summary>
    /// Indexes into the console image list
    /// </summary>
    public enum DallaDexImageIndex
    {
        /// <summary>
        /// Each value is a position in the image list, so the order of images must match these
        /// numbers.
        /// </summary>
        AccountAuthority = 0,
        Application = 1,
        ApplicationDisabled = 2,
        ApplicationContainer = 3,
        GenericServer = 4,
        LicenseConcurrent = 5,
        LicenseConcurrentDisabled = 6,
        LicenseContainer = 7,
        LicenseGroup = 8,
        LicenseNamed = 9,
        LicenseNamedDisabled = 10,
        LicenseSite = 11,
        LicenseSiteDisabled = 12,
        LicenseUnlimited = 13,
        LicenseUnlimitedDisabled = 14,
        ProviderPolicy = 15,
        ProviderPolicyDisabled = 16,
        ProviderPolicyContainer = 17,
        Root = 18,
        ServerContainer = 19,
        ServerGroup = 20,
        ServerGroupDisabled = 21,
        DallaDexServer = 22,
        DallaDexSystem = 23,
        TerminalServer = 24,
        WebServer = 25,
        Report = 26,
        ReportContainer = 27,
        Administrators = 28,
        ApplicationGroup = 29,
        FileType = 30,
        FTAContainer = 31,
        Package = 32,
        Packages = 33,
        Version = 34
    }

    /// <summary>
    /// State of a value shown for one or more selected objects
    /// </summary>
    public enum ValueState
    {
        /// <summary>
        /// Negative values mark non-boolean states, so they cannot clash with BooleanTrue or
        /// BooleanFalse.
        /// </summary>
        Uninitialized = -2,
        BooleanTrue = 1,
        BooleanFalse = 0,
        Mixed = -1,
        /// <summary>
        /// int.MinValue is used as a null reference id, outside the other states.
        /// </summary>
        RefIdNull = int.MinValue
    }

    /// <summary>
    /// Pixel sizes of the images GetDallaDexImage scales to
    /// </summary>
    public sealed class DallaDexImageSize
    {
        public const int Small = 16;
        public const int Large = 48;

        private DallaDexImageSize() { }
    }

    /// <summary>
    /// Image indexes of packages, license groups, providers and servers in the console image list
    /// </summary>
    public enum ICON_INDEX
    {
        PACKAGE = (int)DallaDexImageIndex.Package,
        PACKAGES = (int)DallaDexImageIndex.Packages,
        LICENSE_GROUP = (int)DallaDexImageIndex.LicenseGroup,
        LICENSE_GROUPS = (int)DallaDexImageIndex.LicenseContainer,
        PROVIDER = (int)DallaDexImageIndex.ProviderPolicy,
        NAMED_LICENSE_ENABLED = (int)DallaDexImageIndex.LicenseNamed,
        NAMED_LICENSE_DISABLED = (int)DallaDexImageIndex.LicenseNamedDisabled,
        SERVER = (int)DallaDexImageIndex.DallaDexServer
    }

    /// <summary>
    /// Image indexes of server and server group nodes in the console image list
    /// </summary>
    public enum ResourceIcons
    {
        SERVER = (int)DallaDexImageIndex.DallaDexServer,
        SERVER_GROUP = (int)DallaDexImageIndex.ServerContainer,
        SERVER_GROUP_ENABLED = (int)DallaDexImageIndex.ServerGroup,
        SERVER_GROUP_DISABLED = (int)DallaDexImageIndex.ServerGroupDisabled
    }

    /// <summary>
    /// Display values of a connection node
    /// </summary>
    public sealed class ConnectionNodeResourceStrings
    {
        /// <summary>
        /// Image index of a connection node
        /// </summary>
        public enum ConnectionStateImageIndex
        {
            CONNECTED = (int)DallaDexImageIndex.DallaDexSystem
        }

        private ConnectionNodeResourceStrings() { }
    }
}

namespace ManagementConsole.Reports
{
    /// <summary>
    /// What a system utilization report counts (ReportInfo.measurement)
    /// </summary>
    public sealed class ReportMeasurement
    {
        public const int Sessions = 0;
        public const int ConcurrentUsers = 1;

        private ReportMeasurement() { }
    }
}
