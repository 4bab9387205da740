/*
 * Holds shared pieces for the console's property pages: a typed list of page controls, the
 * contract that custom field controls implement, and the numeric error codes the console reports.
 * A custom control receives its session and business object through Init. It exposes Validate and
 * IsNull for checking its value, and raises ValueChanged for whoever hosts it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole {
    /// <summary>
    /// List of PageControls
    /// </summary>
    public class PageControlList : System.Collections.ArrayList
    {
        /// <summary>
        /// Hides the base indexer with a get-only one that casts to PageControl, so writing through
        /// this type needs the base ArrayList indexer, and reading an item that was added as
        /// another type throws InvalidCastException.
        /// </summary>
        public PageControl this[int index]
        {
            get { return (PageControl)base[index]; }
        }
    }

    /// <summary>
    /// Interface for user defined controls
    /// </summary>
    public interface ICustomControl
    {
        /// <summary>
        /// The business object arrives as a plain Object, so each implementation casts it to the
        /// type it edits.
        /// </summary>
        void Init(ManagementSession session, Object busobj);

        /// <summary>
        /// Validate the data
        /// </summary>
        void Validate();
        
        bool IsNull();

        /// <summary>
        /// Uses the plain EventHandler signature, so handlers receive no new value and must read it
        /// back from the control.
        /// </summary>
        event EventHandler ValueChanged;
    }

    /// <summary>
    /// Management console error codes
    /// </summary>
    public enum MCErrorCodes: uint
    {
        /// <summary>
        /// UnknownError
        /// </summary>
        UnknownError = 51200,
        /// <summary>
        /// InvalidUserOrPassword
        /// </summary>
        InvalidUserOrPassword = 51201,
        /// <summary>
        /// UnableToConnect
        /// </summary>
        UnableToConnect = 51202,
        /// <summary>
        /// Unauthorized
        /// </summary>
        Unauthorized = 51203,
        /// <summary>
        /// SecureChannelFailure
        /// </summary>
        SecureChannelFailure = 51204,
        /// <summary>
        /// Timeout
        /// </summary>
        Timeout = 51205,
        /// <summary>
        /// TrustFailure
        /// </summary>
        TrustFailure = 51206,
        /// <summary>
        /// NameResolutionFailure
        /// </summary>
        NameResolutionFailure = 51207,
        /// <summary>
        /// RemotingError
        /// </summary>
        RemotingError = 51208,
        /// <summary>
        /// HTTPError
        /// </summary>
        HTTPError = 51209,
        /// <summary>
        /// The codes run consecutively from 51200 to 51243 with no gaps or repeats, so a new code
        /// should take the next unused number to stay unique.
        /// </summary>
        ADObjectNotFound  = 51210,

        CantDeleteAssociatedLicenseGroup = 51211,
        CantDeleteAssociatedServerGroup = 51212,
        CantUpdateProviderPolicyName = 51213,
        CantUpdateApplicationNameVersion = 51214,
        CantUpdateApplicationExtension = 51215,
        CantUpdateLicenseGroupName = 51216,
        CantUpdateLicenseDecription = 51217,
        CantUpdateServerGroupName = 51218,
        CantUpdateServerName = 51219,
        CantUpdateApplicationLGAssociation = 51220,
        CantUpdateApplicationSGAssociation = 51221,
        CantUpdateServerGroupSQLLogging = 51222,
        CantUpdateServerGroupProviderAssociation = 51223,
        CantUpdateUserLicenseExpirationDate = 51224,
        CantUpdateApplicationLGMustBeSameForPackage = 51225,
        CantDeleteAssociatedProvider = 51226,
        HttpMethodNotAllowed = 51227,
        CannotDeleteLastAdminGroup = 51228,
        ImportOSDFailed = 51229,
        SFTNotFound = 51230,
        SFTInvalid = 51231,
        CantUpdatePackageDuplicateName = 51232,
        CantImportPackageVersionNotFound = 51233,
        DuplicateAction = 51234,
        DuplicateDefaultAction = 51235,
        SerializationException = 51236,
        CantImportPackageGUIDMismatch = 51237,
        PackageGUIDMismatch = 51238,
        PackageImportDupName = 51239,
        PackageDupSFT = 51240,
        PackageImportError = 51241,
        ShortcutEditDupLocation = 51242,
        OSDorSPRJFileOnly  = 51243
    }
}
