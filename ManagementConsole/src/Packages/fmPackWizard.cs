/*
 * Runs the new-package wizard over a ManagedPackage supplied by the caller. The constructor gives
 * the package one empty version slot and adds the three pages in order. It also gathers the
 * distinct content root paths of every server in every server group. On finish, SubmitChanges
 * checks and parses the SFT path held by the relative-path page, rebuilds the package's version
 * from the parsed identity and adds the package through the session. Server errors become logged
 * MCExceptions with format arguments.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Summary description for fmPackWizard.
	/// </summary>
	public class fmPackWizard : Wizard
	{
		private System.ComponentModel.IContainer components;
        private pgPackWizard page;

        private pgSFTRelativePath relPathPage;
        private pgPckSummary pgSummary;
        private bool m_bManualPath;
		/// <summary>
		/// busobj must be a ManagedPackage, or the cast throws. Its versions array is replaced by
		/// one empty entry, which SubmitChanges later reads back as versions[0].
		/// </summary>
		public fmPackWizard(ManagementSession session,
			object busobj)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_session = session;
			m_busobj = busobj;
			DallaDex.Management.BusinessObjects.ManagedPackage package=
				(DallaDex.Management.BusinessObjects.ManagedPackage)busobj;
			package.versions=new DallaDex.Management.BusinessObjects.PackageVersions[1];
			package.versions[0]=new DallaDex.Management.BusinessObjects.PackageVersions();
            
            // The relative-path page is built first because pgPackWizard takes it as a constructor
            // argument.
            relPathPage=new pgSFTRelativePath(session);
			page=new pgPackWizard(relPathPage);
			
			this.AddPage(page);
            
            this.AddPage(relPathPage);

			pgSummary = new pgPckSummary();
            this.AddPage(pgSummary);
            
            // Null server group summaries, groups and servers are skipped, and a root path shared
            // by several servers is added only once.
            Hashtable serverGroupSummaryList = session.GetServerGroupSummaryList(false);
            ArrayList myList = new ArrayList(serverGroupSummaryList.Values);

            foreach (DallaDex.Management.BusinessObjects.ServerGroupSummary serverGroupSummary in myList)
            {

                if (serverGroupSummary != null)
                {
                    DallaDex.Management.BusinessObjects.ServerGroup serverGroup =
                       session.GetServerGroup(serverGroupSummary.serverGroupId);

                    if (serverGroup != null)
                    {
                        foreach (DallaDex.Management.BusinessObjects.ServerSummary serverSummary in serverGroup.servers)
                        {
                            if ((serverSummary != null) &&
                                (this.contentRootList.Contains(serverSummary.rootPath)
                                == false))
                            {
                                contentRootList.Add(serverSummary.rootPath);
                            }
                        }
                    }
                }
            }
		}
        /// <summary>
        /// Field initializers run before the constructor body, so the list exists when the
        /// constructor fills it.
        /// </summary>
        ArrayList contentRootList = new ArrayList();


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override bool SubmitChanges()
		{
            string szErrorString;
            // A path that File.Exists reports as absent or inaccessible shows a message and
            // returns false instead of throwing.
            if (System.IO.File.Exists(this.relPathPage.m_mcSFTPath) == false)
            {
                szErrorString = this.relPathPage.m_mcSFTPath;
                szErrorString += " could not be opened.\n";
                szErrorString += "Please verify the file name and access permissions.";

                MessageManager.DisplayError(szErrorString);
            
                return false;
            }

			ParseSFTWrapper.PackageUtils pkgUtil=
				new ParseSFTWrapper.PackageUtils();
			
			String szPackageGUID="";
			int nVersionNumber=0;
			string szVersionGUID="";
			string szVerHist="";
			string szVerHistNum="";
			int nRes=pkgUtil.ParseSFT(relPathPage.m_mcSFTPath,
				ref szPackageGUID, ref nVersionNumber, 
				ref szVersionGUID, ref szVerHist, ref szVerHistNum);
			// These MCExceptions are thrown before the try block, so they propagate without being
			// logged here.
			if(nRes==-1)
			{
                throw new MCException(MCErrorCodes.SFTNotFound);
			}
			else if(nRes== -2)
			{
                throw new MCException(MCErrorCodes.SFTInvalid);
			}

			DallaDex.Management.BusinessObjects.ManagedPackage newPackage=
				(DallaDex.Management.BusinessObjects.ManagedPackage) m_busobj;
			// The entry is kept before versions is replaced because its belvofenFile is the path
			// stored on the rebuilt version, while the file parsed above is the relative-path
			// page's path.
			DallaDex.Management.BusinessObjects.PackageVersions sftVersion=
				newPackage.versions[0];
			newPackage.versions=null;
			PackageUtilities.InitializeCreatePackage(newPackage, 
				sftVersion.belvofenFile,
				szPackageGUID, nVersionNumber, szVersionGUID, szVerHist, szVerHistNum);
			
			try
			{
				return m_session.AddManagedPackage(newPackage);
			}
			catch(DallaDex.Management.DuplicatePackageNameException dupnmExcep)
			{
                MCException ex = new MCException(dupnmExcep, this.m_session.urlPrefix);
				ex.formatObjects.Add(newPackage.name1);
				ManagementSession.LogException(ex, this.m_session.urlPrefix);
				throw ex;
			}
			catch(DallaDex.Management.DatabaseException dbExcep)
			{
				MCException newEx=new MCException(dbExcep, this.m_session.urlPrefix);
				// Format arguments for a duplicate SFT are the SFT path, then the owning package's
				// name and version number when the session resolves them. Two empty strings keep
				// the argument count when it cannot.
				if(dbExcep.shortError == DallaDex.MessageConvert.ErrorCodes.AM_DBE_DUPLICATE_PACKAGEVERSION_SFT)
				{
					newEx.formatObjects.Add(sftVersion.belvofenFile);

					DallaDex.Management.BusinessObjects.ManagedPackage pkg=null;
					DallaDex.Management.BusinessObjects.PackageVersions ver=null;

					// versions[0] here is the entry built by InitializeCreatePackage, whose
					// belvofenFile equals sftVersion's.
					if (this.m_session.SYREVANFileToPackageAndVersion(newPackage.versions[0].belvofenFile, ref pkg, ref ver) == true)
					{
						if (pkg != null)
							newEx.formatObjects.Add(pkg.name1);
						if (ver != null)
							newEx.formatObjects.Add(ver.versionNumber.ToString());
					}
					else
					{
						newEx.formatObjects.Add("");
						newEx.formatObjects.Add("");
					}
				}
                // The second argument is the name of the package already holding this GUID, or
                // "?????" when the lookup returns null or throws.
                if (dbExcep.shortError == DallaDex.MessageConvert.ErrorCodes.SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED)
                {
                    newEx.formatObjects.Add(newPackage.name1);
                    try
                    {
                        DallaDex.Management.BusinessObjects.ManagedPackage p =
                            this.m_session.GetManagedPackageFromGUID(
                                newPackage.packageGUID);
                        if (p != null)
                        {
                            newEx.formatObjects.Add(p.name1);
                        }
                        else
                        {
                            newEx.formatObjects.Add("?????");
                        }
                    }
                    catch (System.Exception)
                    {
                        newEx.formatObjects.Add("?????");
                    }
                }
				ManagementSession.LogException(newEx, this.m_session.urlPrefix);
				throw newEx;
			}
			catch(Exception e)
			{
				MCException newEx=new MCException(e, this.m_session.urlPrefix);
				ManagementSession.LogException(newEx, this.m_session.urlPrefix);
				throw newEx;
			}

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "fmPackWizard";
			this.Text = "New Package Wizard";

		}
		#endregion
	}
}
