/*
 * Runs a four-page wizard that imports a set of applications together with the new packages they
 * rely on. The constructor keeps the session, the application selection and a table of new
 * packages, then fills the page list. On submit, properties are pushed into the selection, every
 * new package is added first and the first package failure ends the import with a single message.
 * Apps still holding packageId 0 then take the id of their matching new package, and each app is
 * added in turn, asking the user whether to go on after any failure.
 */
using System;
using System.Collections;
using DallaDex.Management.BusinessObjects;
using System.Windows.Forms;
using System.Drawing;

namespace ManagementConsole.Applications.MultipleApps
{
	/// <summary>
	/// Summary description for fmImportWizard.
	/// </summary>
	public class fmImportWizard : Wizard
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Values are ManagedPackage objects; keys are looked up with each app's packageGuid when
        /// package ids are resolved.
        /// </summary>
        protected System.Collections.Hashtable m_newPackages;

		public fmImportWizard( ManagementSession session, ApplicationSelection appSelection, System.Collections.Hashtable newPackages)
		{
			InitializeComponent();
			
			this.m_session		= session;
			this.m_busobj		= appSelection;
			this.m_newPackages  = newPackages;

			// Prepare the pages of this wizard.
			PageControl pg;
			
			pg = new pgWizGeneral();
			this.m_alPages.Add(pg);

			pg = new pgShortcuts();
			this.m_alPages.Add(pg);

			pg = new pgAccessPermissions();
			this.m_alPages.Add(pg);

			pg = new pgSummary();
			this.m_alPages.Add(pg);
		}

		/// <summary>
		/// The summary page receives a two-element array, the selection at index 0 and the
		/// new-package table at index 1; every other page gets the base class's initialisation.
		/// </summary>
		protected override void InitPage(PageControl page)
		{
			if( page is pgSummary )
			{
				object[] objToPass = new object[2];
                objToPass[0] = m_busobj;
                objToPass[1] = m_newPackages;
				page.Init( this.m_session, objToPass, this.m_errorProvider );
			}
			else
			{
				base.InitPage(page);
			}
		}

        /// <summary>
        /// Adds each value of m_newPackages through the session and returns false at the first
        /// failure, once its message has been shown. Catch clauses run from most specific to the
        /// general Exception, so their order matters.
        /// </summary>
        protected bool SubmitPackageChanges()
        {
            ApplicationSelection appSelection = (ApplicationSelection)m_busobj;

			foreach( ManagedPackage pkg in m_newPackages.Values )
			{
				try
				{
					// Add new package.
					m_session.AddManagedPackage(pkg);
				}
				catch( DallaDex.Management.DuplicatePackageNameException )
				{
					// duplicate name
					MCException newEx = new MCException( MCErrorCodes.PackageImportDupName );

					// The failing package's name is the message's only format argument.
					newEx.formatObjects.Add( pkg.name1 );

					MessageManager.DisplayError(newEx);
					return false;
				}
				catch( DallaDex.Management.DatabaseException dbe )
				{
					// duplicate SFT?
					if( dbe.shortError == DallaDex.MessageConvert.ErrorCodes.AM_DBE_DUPLICATE_PACKAGEVERSION_SFT )
					{
						MCException newEx = new MCException( MCErrorCodes.PackageDupSFT );
						
						newEx.formatObjects.Add( pkg.name1 );
						// Only the first version's file is reported.
						newEx.formatObjects.Add( pkg.versions[0].belvofenFile );

						ManagedPackage dupPkg      = null;
						PackageVersions dupVer = null;

						// The session looks up which package and version already own this file;
						// any found names follow the package name and file in the message.
						if( m_session.SYREVANFileToPackageAndVersion( pkg.versions[0].belvofenFile, ref dupPkg, ref dupVer ) == true )
						{
							if( dupPkg != null )
							{
								newEx.formatObjects.Add( dupPkg.name1 );
							}
							
							if( dupVer != null )
							{
								newEx.formatObjects.Add( dupVer.versionNumber.ToString() );
							}
						}
						else
						{
							newEx.formatObjects.Add( "????" );
							newEx.formatObjects.Add( "????" );
						}

						MessageManager.DisplayError(newEx);
						return false;
					}
					else if( dbe.shortError == DallaDex.MessageConvert.ErrorCodes.SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED )
					{
						// unknown autogest = has client portion of console been upgraded?
						MCException newEx = new MCException( dbe, m_session.urlPrefix );
						// The importing package's name comes first, then the name of the package
						// that already has this GUID, or "?????" when the lookup returns null or
						// throws.
						newEx.formatObjects.Add( pkg.name1 );

						try
						{
							ManagedPackage dupPkg = m_session.GetManagedPackageFromGUID(pkg.packageGUID);
							if( dupPkg != null )
							{
								newEx.formatObjects.Add( dupPkg.name1 );
							}
							else
							{
								newEx.formatObjects.Add( "?????" );
							}
						}
							
						catch( System.Exception )
						{
							newEx.formatObjects.Add( "?????" );
						}
						ManagementSession.LogException(newEx, m_session.urlPrefix);

						MessageManager.DisplayError(newEx.localizedMessage);
						return false;
					}

					// Must be some other database error...
					MCException ex = new MCException(dbe, m_session.urlPrefix);
					ManagementSession.LogException(ex, m_session.urlPrefix);

					MessageManager.DisplayError(ex.localizedMessage);
					return false;
				}
				catch( MCException mce )
				{
					// Session errors are wrapped with the package name, the first version's file
					// and the inner localized message.
					MCException newEx = new MCException( MCErrorCodes.PackageImportError );

					newEx.formatObjects.Add( pkg.name1 );
					newEx.formatObjects.Add( pkg.versions[0].belvofenFile );
					newEx.formatObjects.Add( mce.localizedMessage );

					ManagementSession.LogException(newEx, m_session.urlPrefix);

					MessageManager.DisplayError(newEx.localizedMessage);
					return false;
				}
				catch( System.Exception httpex )
				{
					MCException newEx = new MCException( MCErrorCodes.PackageImportError );

					newEx.formatObjects.Add( pkg.name1 );
					newEx.formatObjects.Add( pkg.versions[0].belvofenFile );
					// Unexpected exceptions carry their full ToString text instead of a localized
					// message.
					newEx.formatObjects.Add( httpex.ToString() );

					ManagementSession.LogException(newEx, m_session.urlPrefix);

					MessageManager.DisplayError(newEx.localizedMessage);
					return false;
				}
			}

			// All packages should now have been added.
			// Before the apps can be added, we have to make sure that the packageId
			// inside each app is resolved.

			foreach (ManagedApp app in appSelection.apps)
			{
				// An id of 0 marks an app whose package is part of this import; its id is read
				// from that package object after the add loop above.
				if (app.packageId == 0)
				{
					// Look up the package id from the new packages hashtable.
					ManagedPackage pkg = (ManagedPackage)m_newPackages[app.packageGuid];
					app.packageId = pkg.package_id;
				}
			}
            return true;
        }


        /// <summary>
        /// Steps run in a fixed order: selection properties are updated, packages are added, then
        /// apps, because apps need the resolved package ids. Every path returns true.
        /// </summary>
        protected override bool SubmitChanges()
        {
            ApplicationSelection appSelection = (ApplicationSelection)m_busobj;
            appSelection.UpdateAppProperties();

            // A false result means an error has already been shown, so no apps are added.
            if( SubmitPackageChanges() == false )
            {
                return true;		// quit wizard.
            }

            // Now apply all the apps.
            foreach (ManagedApp app in appSelection.apps)
            {
                try
                {
                    // The wait cursor is set for each app and reset in finally, even when the add
                    // throws or the user stops the loop.
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    m_session.AddManagedApp(app);
                }
                catch (MCException e)
                {
                    string msg = MCResourceManager.TheManager.GetString("err_msg_import_app");

                    System.Text.StringBuilder buf = new System.Text.StringBuilder();

                    // The resource text is a format string taking app name, OSD file and error
                    // text as arguments 0, 1 and 2.
                    buf.AppendFormat(msg, app.name, app.osdFile, e.localizedMessage);

                    // Answering no stops the loop; apps and packages added earlier stay added.
                    bool isContinue = MessageManager.Confirm(buf.ToString());
                    if (isContinue == false)
                    {
                        break;
                    }
                }
                catch (System.Exception ex)
                {
                    // Non-console exceptions are wrapped so a localized message is available.
                    MCException newEx = new MCException(ex);

                    string msg = MCResourceManager.TheManager.GetString("err_msg_import_app");

                    System.Text.StringBuilder buf = new System.Text.StringBuilder();

                    buf.AppendFormat(msg, app.name, app.osdFile, newEx.localizedMessage);

                    bool isContinue = MessageManager.Confirm(buf.ToString());
                    if (isContinue == false)
                    {
                        break;
                    }
                }
                finally
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            return true;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "fmImportWizard";
			this.Text = "Import Applications";

		}
		#endregion
	}
}
