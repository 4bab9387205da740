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
}
