/*
 * Scope node for one managed package; its result pane lists the package's versions through
 * ViewPackVersionList. Only the package id is kept, and each operation fetches the package from
 * the session by that id. AddVersion, rename and delete each call the server and report failures
 * through MessageManager. GetChildResultNodes builds one NodePackageVersion per stored version.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
	public class NodePackage : ScopeItemNode
	{
		/// <summary>
		/// Holds -1 until the constructor copies the summary's id, which then keys every session
		/// call.
		/// </summary>
		private int m_packageId = -1;
		public int packageID
		{
			get { return m_packageId; }
		}

		public NodePackage ( ManagedPackageSummary packageSummary )
		{
			m_packageId = packageSummary.package_id;

			this.DisplayName = packageSummary.name;
			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.SERVER;
			this.SelectedImageIndex = (int)ManagementConsole.ICON_INDEX.SERVER;
			// Starts from None and ORs in each verb, giving Refresh, Properties, Rename and
			// Delete.
			this.EnabledStandardVerbs = StandardVerbs.None;
			this.EnabledStandardVerbs |= StandardVerbs.Refresh;
			this.EnabledStandardVerbs |= StandardVerbs.Properties;
			this.EnabledStandardVerbs |= StandardVerbs.Rename;
			this.EnabledStandardVerbs |= StandardVerbs.Delete;

			String actionName = MCResourceManager.TheManager.GetString ( "add_version" );
			String actionDesc = MCResourceManager.TheManager.GetString ("add_version_status");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "AddVersion" ) );
		
			MmcListViewDescription lvDesc = new MmcListViewDescription();
			lvDesc.DisplayName = this.DisplayName;
			lvDesc.ViewType = typeof ( ViewPackVersionList );
			lvDesc.Options =  MmcListViewOptions.SingleSelect | MmcListViewOptions.ExcludeScopeNodes;
			this.ViewDescriptions.Add ( lvDesc );
			this.ViewDescriptions.DefaultIndex = 0;	

		}

		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch ( (string) action.Tag)
			{
				case "AddVersion": AddVersion(); break;
			}
		}

		/// <summary>
		/// Fetches the package, runs fmAddVersion on it and, on OK, raises an Add change that
		/// carries the package. The dialog is disposed once its result has been used.
		/// </summary>
		protected void AddVersion()
		{
			try
			{				
				// retrieve the package 
				ManagedPackage oPackage = this.Session.GetManagedPackage ( this.m_packageId );

				// display a dialog to fill out wizard
				ManagementConsole.Packages.fmAddVersion wiz = new ManagementConsole.Packages.fmAddVersion ( this.Session, oPackage );
				DialogResult result = SnapIn.Console.ShowDialog ( wiz );

				// if version was added, raise a change item message
				if ( result == DialogResult.OK ) 
				{
					this.RaiseOnChange ( "Add", oPackage );
				}

				wiz.Dispose();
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


		/// <summary>
		/// There is no try block here, so a session failure propagates out of this method. The data
		/// manager and the page both work on this package id, and the page also receives the
		/// package fetched here.
		/// </summary>
		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
			// create data mgr
			PropertyDataMgr dataMgr = new ManagementConsole.Packages.PackagePropertyDataMgr ( this.Session, this.m_packageId );

			// retrieve the package
			ManagedPackage managedPackage = this.Session.GetManagedPackage ( this.m_packageId );

			// create private property page
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr,  new ManagementConsole.Packages.pgPackProperty ( managedPackage ) ) );
		}

		/// <summary>
		/// The new name is written to name1 and saved; DisplayName changes only if
		/// ModifyManagedPackage does not throw.
		/// </summary>
		protected override void OnRename(string newName, SyncStatus status)
		{
			// check if the new name is valid
			if ( ManagementSession.IsBlankName ( newName ) ) return;

			try
			{
				// retrieve the package
				ManagedPackage managedPackage = this.Session.GetManagedPackage ( this.m_packageId );
				if ( null != managedPackage ) managedPackage.name1 = newName;

				// save to server
				this.Session.ModifyManagedPackage ( managedPackage );		

				// update displayname
				this.DisplayName = newName;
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
		
		/// <summary>
		/// Asks for confirmation with the resource key shown, and declining leaves both package and
		/// node untouched. After a successful server delete the node is removed from its parent.
		/// </summary>
		protected override void OnDelete(SyncStatus status) 
		{
			if ( ! MessageManager.ConfirmDelete ( this.SnapIn.Console, "confirm_del_server" ) )
				return;

			try
			{
				this.Session.DeleteManagedPackage ( this.m_packageId ); 
				this.Parent.Children.Remove ( this );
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

		/// <summary>
		/// Reads the package's versions array and makes each entry a NodePackageVersion that also
		/// carries the package GUID. On error the nodes collected so far are returned.
		/// </summary>
		public override ResultItemNode[] GetChildResultNodes()
		{
			// create array list
			ArrayList oList = new ArrayList ();

			try
			{
				// get list of versions
				ManagedPackage oPackage = this.Session.GetManagedPackage ( this.m_packageId );

				PackageVersions[] oVersions = oPackage.versions;
				if ( null != oVersions )
				{
					NodePackageVersion oNode ;

					foreach ( PackageVersions oVersion in oVersions ) 
					{
						oNode = new NodePackageVersion ( this, oVersion, oPackage.packageGUID );			
						oList.Add ( oNode );
					}
				}
			}
			catch ( MCException ex ) 
			{
				MessageManager.DisplayError ( this.SnapIn.Console, ex ); 
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( this.SnapIn.Console, new MCException (ex) ); 
			}

			// The typed ToArray gives a NodePackageVersion[], which can be cast to
			// ResultItemNode[] because NodePackageVersion derives from ResultItemNode.
			return (ResultItemNode[]) oList.ToArray(typeof(NodePackageVersion));
		}

		/// <summary>
		/// Expanding the node runs a refresh.
		/// </summary>
		protected override void OnExpand(Microsoft.ManagementConsole.AsyncStatus status)
		{
			OnRefresh(status);
		}
	}
}
