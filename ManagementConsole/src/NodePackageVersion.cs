/*
 * Result-pane row for one package version. Its display name is the version number, followed in
 * order by sub-items for the file, the date added and the version GUID. Property pages and delete
 * go through the session, keyed by the version's package id and version number.
 */
using System;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
	public class NodePackageVersion : ResultItemNode
	{	

		private PackageVersions m_packageVersion = null;
		private Guid m_packageGuid;

		public NodePackageVersion ( NodePackage parent, PackageVersions packageVersion, Guid packageGuidIn )
			: base ( parent )
		{
			m_packageVersion = packageVersion;
			m_packageGuid = packageGuidIn;

			this.DisplayName = packageVersion.versionNumber.ToString();

			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.PACKAGE;

			ResultItemNode.AddSubItemDisplayName(this, packageVersion.belvofenFile); 
			ResultItemNode.AddSubItemDisplayName(this, packageVersion.date_added.ToString()); 
			// Guid.Empty is shown as an empty string; either branch adds a third sub-item, so
			// every row has the same count.
			if ( packageVersion.versionGUID.Equals ( Guid.Empty ) ) ResultItemNode.AddSubItemDisplayName(this, ""); 
			else ResultItemNode.AddSubItemDisplayName(this, packageVersion.versionGUID.ToString() ); 
		}

		public void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
			PropertyDataMgr dataMgr = new ManagementConsole.Packages.PckVersionPropertyDataMgr ( this.Session, m_packageVersion.packageID, m_packageVersion.versionNumber );
			dataMgr.Changed += new ScopeItemNode.ChangedDelegate(OnPropertyChange);
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr, new ManagementConsole.Packages.pgPckVersionProperty ( m_packageVersion ) ) );
		}

		/// <summary>
		/// After confirmation, deletes by package id and version number, then asks the parent
		/// package node to raise a Remove change for this row. Declining returns with nothing done.
		/// </summary>
		public void OnDelete() 
		{		
			if ( ! MessageManager.Confirm ( this.SnapIn.Console, "An active client may be using this version.\n\nDeleting it can cause application failures.\n\nPlease ensure that version is no longer in use before you delete it.\n\nAre you sure you wish to delete the selected version?" ) )
				return;

			try
			{
				this.Session.DeletePackageVersion ( m_packageVersion.packageID, m_packageVersion.versionNumber ); 
				NodePackage parentNode = this.ParentNode as NodePackage;
				parentNode.RaiseOnChange ( "Remove", this );
			}
			catch ( MCException ex ) 
			{
				MessageManager.DisplayError ( SnapIn.Console, ex );
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( SnapIn.Console, new MCException ( ex ) );
			}
		}
	}
}
