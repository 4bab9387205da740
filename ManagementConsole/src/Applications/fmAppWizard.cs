/*
 * Runs the New Application wizard for a ManagedApp and, when a package object is supplied, imports
 * that package before the app is saved. Each constructor builds the page list in a fixed order.
 * The constructor without a package includes a package selector page. The one taking a
 * ManagedPackage leaves that page out and keeps the package in m_newPackage. On finish,
 * SubmitChanges calls SubmitPackageChanges first when m_newPackage is set, links the app to the
 * imported package, and only then calls AddManagedApp; every import failure is shown to the user
 * and returns false, so no app is added.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;

namespace ManagementConsole.Applications
{
public class fmAppWizard : ManagementConsole.Wizard
   {
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Package to import before the app is added; only the three-argument constructor sets it,
      /// and when it is null SubmitChanges skips the import entirely.
      /// </summary>
      private DallaDex.Management.BusinessObjects.ManagedPackage m_newPackage;

      public fmAppWizard(ManagementSession session,
                         object busobj)
      {
         InitializeComponent();
         m_session = session;
         m_busobj = busobj;
#pragma warning disable 168, 219
         // The cast throws InvalidCastException unless busobj is a ManagedApp or null, so both
         // constructors require an app object.
         DallaDex.Management.BusinessObjects.ManagedApp Myapp = (DallaDex.Management.BusinessObjects.ManagedApp)busobj;
#pragma warning restore 168, 219
         // For a blank app, we need to use a package
         PageControl pg = new pgWizGeneral();
         this.AddPage(pg);

         // The package selector and shortcut pages go straight into m_alPages instead of through
         // AddPage, unlike the other pages.
         pg = new pgPackageSelector(session, busobj);
         m_alPages.Add(pg);

         pg = new pgShortcuts();
         m_alPages.Add(pg);

         pg = new pgFileAssociations();
         this.AddPage(pg);

         pg = new pgAccessPermissions(true);
         this.AddPage(pg);

         pg = new pgSummary();
         this.AddPage(pg);
      }

      public fmAppWizard(ManagementSession session,
                         object busobj,
                         ManagedPackage newPackage)
      {
         InitializeComponent();
         m_session = session;
         m_busobj = busobj;
         m_newPackage = newPackage;
#pragma warning disable 168, 219
         DallaDex.Management.BusinessObjects.ManagedApp Myapp2 = (DallaDex.Management.BusinessObjects.ManagedApp)busobj;
#pragma warning restore 168, 219

         // No package selector page here, since the package to use is already supplied.
         PageControl pg = new pgWizGeneral();
         this.AddPage(pg);

         pg = new pgShortcuts();
         m_alPages.Add(pg);

         pg = new pgFileAssociations();
         this.AddPage(pg);

         pg = new pgAccessPermissions(true);
         this.AddPage(pg);

         pg = new pgSummary();
         this.AddPage(pg);
      }

      protected bool SubmitPackageChanges()
      {
         try
         {
            // If this call throws, packageId below is never assigned and the app keeps its
            // previous package id.
            m_session.AddManagedPackage(m_newPackage);

            DallaDex.Management.BusinessObjects.ManagedApp app = (DallaDex.Management.BusinessObjects.ManagedApp)m_busobj;
            // package_id is read after the add, so the app takes whatever id the package holds
            // once AddManagedPackage has returned.
            app.packageId = m_newPackage.package_id;
         }
         catch (DallaDex.Management.DuplicatePackageNameException)
         {
            MCException e = new MCException(MCErrorCodes.PackageImportDupName);
            e.formatObjects.Add(m_newPackage.name1);
            MessageManager.DisplayError(e);

            return false;
         }
         catch (DallaDex.Management.DatabaseException e)
         {
            // A duplicate package file (0xBD20) is answered with the PackageDupSFT message, whose arguments are the new
            // package name, its first version's belvofenFile, then the existing package name and
            // version number.
            if (e.shortError == DallaDex.MessageConvert.ErrorCodes.AM_DBE_DUPLICATE_PACKAGEVERSION_SFT)
            {
               MCException mce = new MCException(MCErrorCodes.PackageDupSFT);
               mce.formatObjects.Add(m_newPackage.name1);
               mce.formatObjects.Add(m_newPackage.versions[0].belvofenFile);
               ManagedPackage p = null;
               PackageVersions pv = null;
               // Looks up which existing package and version already hold that file; if the lookup
               // fails both slots get placeholder text, and if it succeeds with a null package or
               // version that argument is simply left out.
               if ( !m_session.SYREVANFileToPackageAndVersion
                          (m_newPackage.versions[0].belvofenFile, ref p, ref pv))
               {
                  mce.formatObjects.Add("????");
                  mce.formatObjects.Add("????");
               }
               else
               {
                  if (p != null)
                  {
                     mce.formatObjects.Add(p.name1);
                  }
                  if (pv != null)
                  {
                     mce.formatObjects.Add(pv.versionNumber.ToString());
                  }
               }

               MessageManager.DisplayError(mce);
               return false;
            }
            else if ( e.shortError == DallaDex.MessageConvert.ErrorCodes.SG_DBE_PACKAGE_GUID_OTHER_TO_BE_RESTORED)
            {
               // New package's GUID is not unique.  Find package with conflicting
               // GUID so we can inform User of problem.
               MCException mce = new MCException(e, m_session.urlPrefix);
               mce.formatObjects.Add(m_newPackage.name1);
               // A failure in the GUID lookup must not replace the original error, so any
               // exception here only puts a placeholder where the conflicting package name would
               // go.
               try {
                  ManagedPackage myPackage = m_session.GetManagedPackageFromGUID(
                                                                       m_newPackage.packageGUID);
                  if ( null != myPackage )
                  {
                     mce.formatObjects.Add(myPackage.name1);
                  }
                  else
                  {
                     mce.formatObjects.Add("?????");
                  }
               }
               catch (System.Exception )
               {
                  mce.formatObjects.Add("?????");
               }

               // This branch and the ones after it log the error before showing it, while the
               // duplicate-name and PackageDupSFT branches only display it.
               ManagementSession.LogException(mce, m_session.urlPrefix);
               MessageManager.DisplayError(mce.localizedMessage);
               return false;
            }
            else
            {
               MCException mce = new MCException(e, m_session.urlPrefix);
               ManagementSession.LogException(mce, m_session.urlPrefix);
               MessageManager.DisplayError(mce.localizedMessage);
               return false;
            }
         }
         catch (MCException mce)
         {
            // Wraps the caught message's localized text as the third argument of a
            // PackageImportError message naming the package and its first version's file.
            MCException mce2 = new MCException(MCErrorCodes.PackageImportError);
            mce2.formatObjects.Add(m_newPackage.name1);
            mce2.formatObjects.Add(m_newPackage.versions[0].belvofenFile);
            mce2.formatObjects.Add(mce.localizedMessage);
            ManagementSession.LogException(mce2, m_session.urlPrefix);
            MessageManager.DisplayError(mce2.localizedMessage);
            return false;
         }
         catch (System.Exception e)
         {
            // Same message as above, but with the full text from ToString, which includes the
            // exception type and stack trace.
            MCException mce = new MCException(MCErrorCodes.PackageImportError);
            mce.formatObjects.Add(m_newPackage.name1);
            mce.formatObjects.Add(m_newPackage.versions[0].belvofenFile);
            mce.formatObjects.Add(e.ToString());
            ManagementSession.LogException(mce, m_session.urlPrefix);
            MessageManager.DisplayError(mce.localizedMessage);
            return false;
         }
         return true;
      }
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

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // fmAppWizard
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(496, 361);
         this.Name = "fmAppWizard";
         this.Text = "New Application Wizard";
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// This function handles the submission page
      /// for the Wizard.
      /// </summary>
      protected override bool SubmitChanges()
      {
         // A failed import returns false before AddManagedApp runs, so the app is never added
         // without its supplied package.
         if (m_newPackage != null)
         {
            bool ret = SubmitPackageChanges();
            if ( ! ret )
            {
               return false;
            }
         }

         DallaDex.Management.BusinessObjects.ManagedApp app = (DallaDex.Management.BusinessObjects.ManagedApp)m_busobj;
         return m_session.AddManagedApp(app);
      }
   }

}
