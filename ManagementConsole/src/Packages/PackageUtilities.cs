/*
 * Reads package and version identity from SFT files and turns it into ManagedPackage objects.
 * OSDFileNameToPackageVersion finds the SFT next to the OSD file and parses it.
 * ManagedAppToImportPackage uses that result to link an app to an existing package version.
 * Failing that, it builds a new package through InitializeCreatePackage and names it with
 * SFTFileNameToPackageName. Parse failures and mismatches surface as MCException with error codes
 * and format arguments.
 */
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management;

namespace ManagementConsole.Packages
{
    /// <summary>
    /// Summary description for PackageUtilities.
    /// </summary>
    public class PackageUtilities
    {

        public static void OSDFileNameToPackageVersion(String szOSDFile, String szSFTFile,
            ref String szGUIDOut, ref int nVersionNumberOut, ref String szVersionGUIDOut,
            ref string szVerHistoryOut, ref string szVerHistoryNumbersOut)
        {

            ParseSFTWrapper.PackageUtils pkgUtil =
                new ParseSFTWrapper.PackageUtils();
			//Assumption: *.osd and *.sft file are in the same directory.
			int nDirSeparatorPos=szOSDFile.LastIndexOfAny(new char[] { '\\', '/' });
			string szDirName="";
			// With no separator in the OSD path the directory stays empty, so the parsed path
			// becomes "\" followed by the file name.
			if(nDirSeparatorPos != -1)
			{
				szDirName=szOSDFile.Substring(0, nDirSeparatorPos);
			}

			int nPos1 = szSFTFile.LastIndexOf("/");
			int nPos2 = szSFTFile.LastIndexOf("\\");					
			int nFileNamePos;
			// Whichever separator occurs later marks where the file name starts. Example:
			// "a\b/c.sft" has "/" at 3 and "\" at 1, so the name starts at 4 and is "c.sft".
			if(nPos1==-1 && nPos2==-1)
			{
				//File only.
				nFileNamePos=0;
			}
			else if(nPos1 > nPos2)
			{
				nFileNamePos = nPos1 + 1;
			}
			else
			{
				nFileNamePos = nPos2 + 1;
			}
			string szFileName=szSFTFile.Substring(nFileNamePos);
			string szPathForOSD=szDirName + "\\" + szFileName;

            szGUIDOut = "";
            nVersionNumberOut = 0;
            szVersionGUIDOut = "";
            szVerHistoryOut = "";
            szVerHistoryNumbersOut = "";
            int nRes = pkgUtil.ParseSFT(szPathForOSD,
                ref szGUIDOut, ref nVersionNumberOut,
                ref szVersionGUIDOut, ref szVerHistoryOut, ref szVerHistoryNumbersOut);

            // Only -1 and -2 count as failures; any other return code falls through with the
            // outputs as ParseSFT set them.
            if (nRes == -1)
            {
                throw new MCException(MCErrorCodes.SFTNotFound);
            }
            else if (nRes == -2)
            {
                throw new MCException(MCErrorCodes.SFTInvalid);
            }

        }

        /// <summary>
        /// Strips the directory, drops everything from the last dot and appends "_Package".
        /// Example: "pkgs/Word.v2.sft" gives "Word.v2_Package"; a name without a dot keeps its full
        /// text.
        /// </summary>
        public static String SFTFileNameToPackageName(String szSFTFileName)
        {
            int nPos1 = szSFTFileName.LastIndexOf("/");
            int nPos2 = szSFTFileName.LastIndexOf("\\");
            int nFileNamePos;
            if (nPos1 == -1 && nPos2 == -1)
            {
                //File only.
                nFileNamePos = 0;
            }
            else if (nPos1 > nPos2)
            {
                nFileNamePos = nPos1 + 1;
            }
            else
            {
                nFileNamePos = nPos2 + 1;
            }
            string szFile = szSFTFileName.Substring(nFileNamePos);
            int nLastDot = szFile.LastIndexOf(".");
            if (nLastDot < 0)
            {
                nLastDot = szFile.Length;
            }
            string szFileWithNoExt = szFile.Substring(0, nLastDot);

            return szFileWithNoExt + "_Package";
        }


        /// <summary>
        /// If the SFT's package is already known and has the parsed version, the app is pointed at
        /// it and newPackage is left as passed in. If the package exists without that version, this
        /// throws. Otherwise newPackage is assigned a new, unsaved package.
        /// </summary>
        public static void ManagedAppToImportPackage(
             ManagedApp app, ManagementSession session, 
             ref ManagedPackage newPackage)
        {
            int nVersionNumber = 0;
            String szAppPackageGUIDFromFile = "";
            String szAppVersionGUIDFromFile = "";
            String szAppVerHist = "";
            String szAppVerHistNum = "";
            PackageUtilities.OSDFileNameToPackageVersion(app.osdFile, app.belvofenFile,
                ref szAppPackageGUIDFromFile, ref nVersionNumber, ref szAppVersionGUIDFromFile,
                ref szAppVerHist, ref szAppVerHistNum);

            // The Guid string constructor throws FormatException if the parsed GUID text is empty
            // or malformed.
            System.Guid pkgGU = new System.Guid(szAppPackageGUIDFromFile);

            // The GUID recorded on the app must match the one read from its SFT file; the OSD and
            // SFT names become the error's format arguments.
            if (app.packageGuid != pkgGU)
            {
                MCException ex = new MCException(MCErrorCodes.CantImportPackageGUIDMismatch);
                ex.formatObjects.Add(app.osdFile);
                ex.formatObjects.Add(app.belvofenFile);
                throw ex;
            }

            ManagedPackage foundPackage = null;

            // A lookup that raises MCException is treated like no package found, so a new package
            // is built.
            try
            {
                foundPackage = session.GetManagedPackageFromGUID(pkgGU);
            }
            catch (MCException)
            {

            }

            if (foundPackage != null)
            {

                //foundPackage != null
                PackageVersions existVersion =
                    session.GetPackageVersion(foundPackage.package_id, nVersionNumber);
                if (existVersion != null)
                {
                    // Import the app, no need to create a new package version
                    app.packageId = foundPackage.package_id;
                    app.packageGuid = foundPackage.packageGUID;
                    return;
                }
                else
                {
                    MCException ex = new MCException(MCErrorCodes.CantImportPackageVersionNotFound);
                    ex.formatObjects.Add(nVersionNumber.ToString());
                    ex.formatObjects.Add(app.belvofenFile);
                    ex.formatObjects.Add(foundPackage.name1);
                    throw ex;
                }
            }

            // Create the package.
            newPackage = new ManagedPackage();

            PackageUtilities.InitializeCreatePackage(newPackage,
                app.belvofenFile, szAppPackageGUIDFromFile,
                nVersionNumber, szAppVersionGUIDFromFile, szAppVerHist, szAppVerHistNum);

            newPackage.name1 = PackageUtilities.SFTFileNameToPackageName(app.belvofenFile);

        }

        /// <summary>
        /// Replaces any existing versions with one new version holding the number and SFT path. The
        /// version GUID and both history strings are copied only when szVersionGUID is non-empty;
        /// an invalid GUID string throws FormatException.
        /// </summary>
        public static void InitializeCreatePackage(ManagedPackage package,
            String szSFTFilePath, String szPackageGUID,
            int nVersionNumber, String szVersionGUID, String szVerHistory,
            String szVerHistoryNumbers
            )
        {
            package.packageGUID = new Guid(szPackageGUID);
            PackageVersions version = new PackageVersions();
            version.versionNumber = nVersionNumber;
            version.belvofenFile = szSFTFilePath;
            if (szVersionGUID != null && szVersionGUID.Length > 0)
            {
                version.versionGUID = new Guid(szVersionGUID);
                version.versionHistory = szVerHistory;
                version.versionNumberHistory = szVerHistoryNumbers;
            }
            package.versions = new PackageVersions[1] { version };
        }
    }
}
