/*
 * Wizard that adds a new version to an existing managed package. The constructor builds a reduced
 * ManagedPackage holding only the package's name, id and GUID plus one blank version, and hands it
 * to the pages. It keeps the full package for comparing version numbers. SubmitChanges parses the
 * SFT file chosen on the relative-path page and rejects a file whose GUID does not match the
 * package. It asks for confirmation when the version is older than every existing one, then fills
 * the blank version and saves it through the session.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	public class fmAddVersion : Wizard
	{
        /// <summary>
        /// Holds the version returned by AddPackageVersion after a submit; before that it is a new
        /// empty object.
        /// </summary>
        public PackageVersions newVersion = new PackageVersions();
        private pgAddVersion startPage ;
        private pgSFTRelativePath relPathPage;
        private pgPckSummary pgSummary;

        /// <summary>
        /// The package as passed in, with all its versions; SubmitChanges reads it only for the
        /// lowest-version check.
        /// </summary>
        private ManagedPackage fullPackage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public fmAddVersion(ManagementSession session, object busobj)
            :
            base()
        {
             InitializeComponent();

            m_session = session;
            fullPackage = (ManagedPackage)busobj;

            ManagedPackage pckobj = new ManagedPackage();
            pckobj.name1 = fullPackage.name1;
            pckobj.package_id = fullPackage.package_id;
            pckobj.packageGUID = fullPackage.packageGUID;


            // The single empty version is the slot that SubmitChanges fills from the parsed file.
            pckobj.versions = new PackageVersions[1];
            pckobj.versions[0] = new PackageVersions();

            m_busobj = pckobj;

            // The path page is created first because the start page takes it as a constructor
            // argument. Pages are added in the order start, path, summary.
            relPathPage = new pgSFTRelativePath(session);
            startPage = new pgAddVersion(relPathPage, pckobj);
            AddPage(startPage);
            AddPage(relPathPage);

            pgSummary = new pgPckSummary();
            AddPage(pgSummary);

        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
        protected override bool SubmitChanges()
        {
            ParseSFTWrapper.PackageUtils util = new ParseSFTWrapper.PackageUtils();

            string strName="";
            int intVer=0;
            string strGUID="";
            string strHistory ="";
            string strNumHist ="";

            // The parse reads the path stored on the relative-path page, and the name, version,
            // GUID and history values come back through the ref arguments.
            int nRes = util.ParseSFT(relPathPage.m_mcSFTPath, ref strName, ref intVer, ref strGUID, ref strHistory, ref strNumHist);
            // A result of -1 means the file was not found and -2 that it could not be parsed, as in
            // fmPackWizard.
            if (nRes == -1)
                throw new MCException(MCErrorCodes.SFTNotFound);
            else if (nRes == -2)
                throw new MCException(MCErrorCodes.SFTInvalid);

            // The parsed name value is read as a GUID and compared with the package GUID. A string
            // that is not in GUID format makes this constructor throw.
            Guid tempGUID = new Guid(strName);

            ManagedPackage pck = (ManagedPackage)m_busobj;

            if(tempGUID!=pck.packageGUID)
            {
                MCException ex = new MCException(MCErrorCodes.PackageGUIDMismatch);
                ex.formatObjects.Add(pck.name1); 
                MessageManager.DisplayError(ex);
                return false;
            }

            int lowestVersion;


            // Scans for the lowest existing version number. For versions 3, 5 and 4 the lowest is
            // 3, so a parsed version 2 asks for confirmation while 3 or more goes straight on.
            // With no existing versions the check is skipped.
            if(fullPackage.versions.Length>0)
            {
                lowestVersion = fullPackage.versions[0].versionNumber;

                for(int i=1; i<fullPackage.versions.Length;i++)
                {
                    if(fullPackage.versions[i].versionNumber<lowestVersion)
                        lowestVersion = fullPackage.versions[i].versionNumber;
                }

                if(intVer<lowestVersion)
                {
                    if(!MessageManager.Confirm(MCResourceManager.TheManager.GetString("confirm_early_version")))
                    return false;
                }
                
            }


            pck.versions[0].versionNumber = intVer ;
            // Empty strings from the parser leave the matching fields of the blank version at
            // their defaults.
            if(strGUID.Length>0)
                pck.versions[0].versionGUID  = new Guid(strGUID);
            if(strHistory.Length>0)
                pck.versions[0].versionHistory = strHistory;
            if(strNumHist.Length>0)
                pck.versions[0].versionNumberHistory = strNumHist;

            newVersion = m_session.AddPackageVersion(pck);
            
            // A null result from the session counts as failure, so the method returns false.
            if (newVersion == null)
                return false;
            return true;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(496, 280);
            this.Name = "fmAddVersion";
            this.Text = "Add Package Version";
        }
        #endregion
    }
}
