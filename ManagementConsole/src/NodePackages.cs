/*
 * Top scope node for packages; expanding or refreshing it rebuilds one NodePackage child per
 * package summary from the session. The import action runs fmPackWizard on a new ManagedPackage
 * and then refreshes. GetChildResultNodes builds a second, separate set of NodePackage objects
 * from the same summary list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodePackages : ScopeItemNode
	{
		public NodePackages ()
		{
			this.DisplayName = MCResourceManager.TheManager.GetString ( "packages" );
			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.PACKAGES;
			this.SelectedImageIndex = (int)ManagementConsole.ICON_INDEX.PACKAGES;
			this.EnabledStandardVerbs = StandardVerbs.Refresh;

			String actionName = MCResourceManager.TheManager.GetString ( "pck_import_sft_file" );
			String actionDesc = MCResourceManager.TheManager.GetString ("pck_import_sft_file_status");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewPackage" ) );
		}


		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch ( (string) action.Tag)
			{
				case "NewPackage": NewPackage(); break;
			}
		}

		/// <summary>
		/// The wizard is disposed before its result is checked. Only Cancel skips the refresh, so
		/// any other result, OK included, rebuilds the children.
		/// </summary>
		protected void NewPackage()
		{
			try
			{				
				// create a new package
				ManagedPackage oNewPackage = new ManagedPackage ();

				// display a dialog to fill out wizard
				Wizard wiz = new ManagementConsole.Packages.fmPackWizard ( this.Session, oNewPackage );
				DialogResult result = this.SnapIn.Console.ShowDialog ( wiz );

				// dispose window
				wiz.Dispose();

				// if operation was canceled, do nothing
				if ( result == DialogResult.Cancel ) return;
		
				// refresh the results pane
				OnRefresh ( null );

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
		/// Fetching happens before Clear, so a failed fetch keeps the existing children. Entry
		/// order follows Hashtable enumeration, which is not sorted.
		/// </summary>
		protected override void OnRefresh( AsyncStatus status )
		{
			try
			{
				// retrieve the list form the DB
				Hashtable oList = this.Session.GetPackageSummaryList ( false );

				// clear children
				this.Children.Clear ();

				// add each package to child collection
				if ( null != oList )
				{
					ManagedPackageSummary oPackage;
					NodePackage oNode;

					foreach ( DictionaryEntry oEntry in oList ) 
					{
						oPackage = oEntry.Value as ManagedPackageSummary;
						oNode = new NodePackage ( oPackage );
						this.Children.Add ( oNode );
					}
				}
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( this.SnapIn.Console, new MCException ( ex ) ); 
			}
		}

		protected override void OnExpand(AsyncStatus status)
		{
			OnRefresh(status);
		}

		/// <summary>
		/// Fetches the list again instead of reusing Children, so the nodes returned are new
		/// objects apart from the scope children. On error the nodes collected so far are returned.
		/// </summary>
		public override ResultItemNode[] GetChildResultNodes()
		{
			// create array list
			ArrayList oList = new ArrayList ();

			try
			{
				// retrieve the list form the DB
				Hashtable packages = this.Session.GetPackageSummaryList ( false );
				if ( null != packages )
				{
					NodePackage oNode ;

					foreach ( DictionaryEntry oEntry in packages ) 
					{
						oNode = new NodePackage ( oEntry.Value as ManagedPackageSummary );			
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

			return (ResultItemNode[]) oList.ToArray(typeof(NodePackage));
		}
	}
}
