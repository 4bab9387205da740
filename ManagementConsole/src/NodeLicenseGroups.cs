/*
 * Top scope node that lists license groups; on expand or refresh it clears its children and adds
 * one NodeLicenseGroup per summary the session returns. Each of its three actions starts the
 * license wizard with a new license of one type plus a new, empty LicenseGroup. This differs from
 * NodeLicenseGroup, which passes an existing group id. After an OK result the whole child list is
 * rebuilt through OnRefresh rather than inserting a single node.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
	[GuidAttribute("6B132CB0-69D5-4120-9A9C-DBC54CCE5A55")]
	public class NodeLicenseGroups : ScopeItemNode
	{
		public NodeLicenseGroups() 
		{
			this.DisplayName = MCResourceManager.TheManager.GetString ( "application_licenses" );
			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.LICENSE_GROUPS;
			this.SelectedImageIndex = (int)ManagementConsole.ICON_INDEX.LICENSE_GROUPS;
			// Only Refresh is enabled, so the group list itself offers no rename, delete or
			// properties.
			this.EnabledStandardVerbs = StandardVerbs.Refresh;

			String actionName = MCResourceManager.TheManager.GetString ( "new_unlimited_license" );
			String actionDesc = MCResourceManager.TheManager.GetString ("create_unlimited_license");
			// Each Tag must match a case in OnSyncAction below.
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewUnlimitedLicense"  ) );

			actionName = MCResourceManager.TheManager.GetString ( "new_concurrent_license" );
			actionDesc = MCResourceManager.TheManager.GetString ("create_concurrent_license");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewConcurrentLicense"  ) );

			actionName = MCResourceManager.TheManager.GetString ( "new_named_license" );
			actionDesc = MCResourceManager.TheManager.GetString ("create_named_license");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewNamedLicense"  ) );

		}

		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			switch ( (string) action.Tag)
			{
				case "NewUnlimitedLicense": NewUnlimitedLicense(); break;
				case "NewConcurrentLicense":  NewConcurrentLicense(); break;
				case "NewNamedLicense":  NewNamedLicense(); break;
			}
		}

		/// <summary>
		/// The summaries are fetched before Clear, so a fetch that throws leaves the old children
		/// in place. Hashtable enumeration order is unspecified, so groups are added in no
		/// guaranteed order. A null table leaves the list empty.
		/// </summary>
		protected override void OnRefresh( AsyncStatus status )
		{
			try
			{
				// retrieve the list form the DB
				Hashtable licenseGroups = this.Session.GetLicenseGroupSummaryList ( false );

				// clear children
				this.Children.Clear ();

				// add license groups
				if ( null != licenseGroups )
				{
					LicenseGroupSummary licenseGroupSummary;
					NodeLicenseGroup licenseGroup;

					foreach ( DictionaryEntry entry in licenseGroups ) 
					{
						// Only the entry's value, the summary, is used; the key is ignored.
						licenseGroupSummary = entry.Value as LicenseGroupSummary;
						licenseGroup = new NodeLicenseGroup ( licenseGroupSummary );
						this.Children.Add ( licenseGroup );
					}
				}
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( this.SnapIn.Console, new MCException ( ex ) ); 
			}
		}

		/// <summary>
		/// Passes a new, empty LicenseGroup to the wizard alongside the license; the license gets
		/// no licGroupId here.
		/// </summary>
		protected void NewUnlimitedLicense()
		{
			try
			{
				LicenseGroup licenseGroup = new LicenseGroup ();

				License license = new License();
				license.licType = "UNLIMITED";

				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, licenseGroup );
	
				if ( DialogResult.OK == this.SnapIn.Console.ShowDialog ( wiz ) )
				{
					// OnRefresh never reads its status argument, so null is accepted, and the full
					// rebuild brings in the new entry.
					OnRefresh ( null );
				}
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
		/// Same flow as NewUnlimitedLicense with the CONCURRENT type.
		/// </summary>
		protected void NewConcurrentLicense()
		{
			try
			{
				LicenseGroup licenseGroup = new LicenseGroup ();

				License license = new License();
				license.licType = "CONCURRENT";

				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, licenseGroup );
	
				if ( DialogResult.OK == this.SnapIn.Console.ShowDialog ( wiz ) )
				{
					OnRefresh ( null );
				}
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
		/// Same flow as NewUnlimitedLicense with the NAMED type.
		/// </summary>
		protected void NewNamedLicense()
		{
			try
			{
				LicenseGroup licenseGroup = new LicenseGroup ();

				License license = new License();
				license.licType = "NAMED";

				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, licenseGroup );
				if ( DialogResult.OK == this.SnapIn.Console.ShowDialog ( wiz ) )
				{
					OnRefresh ( null );
				}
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
		/// Each expand rebuilds the children from the server.
		/// </summary>
		protected override void OnExpand(Microsoft.ManagementConsole.AsyncStatus status)
		{
			OnRefresh(status);
		}
	}
}
