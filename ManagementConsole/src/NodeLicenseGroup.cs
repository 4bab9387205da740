/*
 * Shows one license group as a console scope node whose result pane lists the group's licenses.
 * The constructor adds three actions in a fixed order: unlimited at index 0, concurrent at 1 and
 * named at 2. UpdateMenuItems and the three New methods reach those actions by index, so that
 * order must not change. UpdateMenuItems, OnRename and GetChildResultNodes fetch the group again
 * from the session by its stored id; the summary passed in supplies only the display name and that
 * id. Most methods wrap their server calls in try blocks that show errors through MessageManager.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
	public class NodeLicenseGroup : ScopeItemNode
	{
		/// <summary>
		/// Only two things are read from this summary: its name, once in the constructor, and
		/// licGroupId, which keys every later session call.
		/// </summary>
		private LicenseGroupSummary		m_licenseGroup = null;

		public NodeLicenseGroup(LicenseGroupSummary licenseGroup) :
			base ( true )
		{
			m_licenseGroup = licenseGroup;
			
			this.DisplayName = licenseGroup.name;
			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.LICENSE_GROUP;
			this.SelectedImageIndex = (int)ManagementConsole.ICON_INDEX.LICENSE_GROUP;
			// These verbs lead the console to call OnDelete, OnRename and OnAddPropertyPages
			// below.
			this.EnabledStandardVerbs = StandardVerbs.Delete | StandardVerbs.Rename | 
										StandardVerbs.Properties;

			String actionName = MCResourceManager.TheManager.GetString ( "new_unlimited_license" );
			String actionDesc = MCResourceManager.TheManager.GetString ("create_unlimited_license");
			// The last argument is the Tag that OnSyncAction switches on, so it must match one of
			// the case labels there.
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewUnlimitedLicense" ) );

			actionName = MCResourceManager.TheManager.GetString ( "new_concurrent_license" );
			actionDesc = MCResourceManager.TheManager.GetString ("create_concurrent_license");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewConcurrentLicense"  ) );

			actionName = MCResourceManager.TheManager.GetString ( "new_named_license" );
			actionDesc = MCResourceManager.TheManager.GetString ("create_named_license");
			this.ActionsPaneItems.Add ( new SyncAction ( actionName, actionDesc, -1, "NewNamedLicense"  ) );

			// Each time the actions pane is activated, the enabled state of the three actions is
			// worked out again from the server.
			this.ActionsActivated +=new EventHandler(NodeLicenseGroup_ActionsActivated);
		
			MmcListViewDescription lvDesc = new MmcListViewDescription();
			lvDesc.DisplayName = this.DisplayName;
			lvDesc.ViewType = typeof ( ViewLicenseList );
			// The list view excludes scope nodes, so only the license result nodes appear; index 0
			// makes this single view the default.
			lvDesc.Options =  MmcListViewOptions.SingleSelect | MmcListViewOptions.ExcludeScopeNodes;
			this.ViewDescriptions.Add ( lvDesc );
			this.ViewDescriptions.DefaultIndex = 0;	
		}

		private void NodeLicenseGroup_ActionsActivated(object sender, EventArgs e)
		{
			UpdateMenuItems();
		}

		/// <summary>
		/// Enables the unlimited action only when the group holds no license at all, and enables
		/// concurrent and named unless an unlimited license is present. Example: [CONCURRENT,
		/// NAMED] turns unlimited off and leaves the other two on. [CONCURRENT, UNLIMITED] turns
		/// all three off, and the loop stops at the UNLIMITED entry. A null or empty array leaves
		/// all three enabled.
		/// </summary>
		public void UpdateMenuItems()
		{
			try
			{
				bool newUnlimited = true;
				bool newTokenBased = true;

				LicenseGroup licenseGroup = this.Session.GetLicenseGroup ( this.m_licenseGroup.licGroupId );
				LicenseSummary[] lics = licenseGroup.licenses;
				if ( null != lics )
				{
					foreach ( LicenseSummary lic in lics )
					{
						// Any existing license rules out adding an unlimited one.
						newUnlimited = false;
						if ( lic.licType.Equals ( "UNLIMITED" ) )
						{
							newTokenBased = false;
							// Once an unlimited license is found both flags are final, so the
							// remaining entries need no scan.
							break;
						}
					}
				}

				// Indexes follow the constructor's add order: 0 unlimited, 1 concurrent, 2 named.
				SyncAction unlimitedAction = this.ActionsPaneItems[0] as SyncAction;
				unlimitedAction.Enabled = newUnlimited;
				unlimitedAction = this.ActionsPaneItems[1] as SyncAction;
				unlimitedAction.Enabled = newTokenBased;
				unlimitedAction = this.ActionsPaneItems[2] as SyncAction;
				unlimitedAction.Enabled = newTokenBased;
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


		protected override void OnRename(string newName, SyncStatus status)
		{
			// A blank name ends the rename with nothing changed.
			if ( ManagementSession.IsBlankName ( newName ) ) return;

			LicenseGroup licenseGroup = this.Session.GetLicenseGroup ( this.m_licenseGroup.licGroupId );

			if ( null != licenseGroup )
				licenseGroup.name = newName;

			try
			{
				// The node's display name changes only when the server reports success; a false
				// result keeps the old name.
				if ( false == this.Session.ModifyLicenseGroup ( licenseGroup ) ) return;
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
		/// The server delete runs first, and the node is removed from its parent only if that call
		/// returns without throwing.
		/// </summary>
		protected override void OnDelete(SyncStatus status) 
		{
			try
			{
				this.Session.DeleteLicenseGroup ( this.m_licenseGroup.licGroupId );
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


		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
			try
			{
				// Both pages share one data manager keyed by the group id, so they work on the
				// same group data.
				PropertyDataMgr dataMgr = new ManagementConsole.Licensing.LicenseGroupPropertyDataMgr ( this.Session, this.m_licenseGroup.licGroupId );
				propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr, new ManagementConsole.Licensing.pgPropLicenseGroup () ) );
				propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr, new ManagementConsole.Licensing.pgApplications () ) );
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
		/// Routes by the Tag string set in the constructor; a tag with no matching case does
		/// nothing.
		/// </summary>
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
		/// Builds an unlimited license tied to this group through licGroupId and hands it to the
		/// wizard with null as the third argument. NodeLicenseGroups instead passes a new
		/// LicenseGroup there. On OK the Add change is raised and the concurrent and named actions
		/// are disabled, which matches what UpdateMenuItems would compute.
		/// </summary>
		protected void NewUnlimitedLicense()
		{
			try
			{
				License license = new License();
				license.licType = "UNLIMITED";
				license.licGroupId = m_licenseGroup.licGroupId;
			
				// run wizard
				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, null );
				DialogResult res = this.SnapIn.Console.ShowDialog ( wiz );

				// refresh license view
				if ( res == DialogResult.OK ) 
				{
					this.RaiseOnChange( "Add", license);

					// disable all new license options (because we can't add more licenses to this group)
					SyncAction action = this.ActionsPaneItems[1] as SyncAction;
					action.Enabled = false;
					action = this.ActionsPaneItems[2] as SyncAction;
					action.Enabled = false;
				}
			}
			catch ( MCException ex ) 
			{
				MessageManager.DisplayError ( ex );
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( new MCException ( ex ) );
			}
		}

		/// <summary>
		/// Same flow as NewUnlimitedLicense with the CONCURRENT type; on OK only the unlimited
		/// action is disabled, so concurrent and named stay available.
		/// </summary>
		protected void NewConcurrentLicense()
		{
			try
			{
				License license = new License();
				license.licType = "CONCURRENT";
				license.licGroupId = m_licenseGroup.licGroupId;

				// run wizard
				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, null );
				DialogResult res = this.SnapIn.Console.ShowDialog ( wiz );

				// refresh license view
				if ( res == DialogResult.OK ) 
				{
					this.RaiseOnChange( "Add", license);

					// disable the new unlimited license option (an unlimited license can't be added to this group anymore)
					SyncAction action = this.ActionsPaneItems[0] as SyncAction;
					action.Enabled = false;
				}
			}
			catch ( MCException ex ) 
			{
				MessageManager.DisplayError ( ex );
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( new MCException ( ex ) );
			}
		}

		/// <summary>
		/// Same flow as NewConcurrentLicense with the NAMED type.
		/// </summary>
		protected void NewNamedLicense()
		{
			try
			{
				License license = new License();
				license.licType = "NAMED";
				license.licGroupId = m_licenseGroup.licGroupId;

				// run wizard
				Wizard wiz = new ManagementConsole.Licensing.fmLicenseWizard ( this.Session, license, null );
				DialogResult res = this.SnapIn.Console.ShowDialog ( wiz );

				// refresh license view
				if ( res == DialogResult.OK ) 
				{
					this.RaiseOnChange( "Add", license);

					// disable the new unlimited license option (an unlimited license can't be added to this group anymore)
					SyncAction action = this.ActionsPaneItems[0] as SyncAction;
					action.Enabled = false;
				}
			}
			catch ( MCException ex ) 
			{
				MessageManager.DisplayError ( ex );
			}
			catch ( Exception ex ) 
			{
				MessageManager.DisplayError ( new MCException ( ex ) );
			}
		}

		
		/// <summary>
		/// Fetches the group again and turns each license summary into the node class for its type:
		/// NAMED, UNLIMITED or CONCURRENT. If the fetch or a node constructor throws, the error is
		/// shown and whatever was collected so far is returned, possibly an empty array.
		/// </summary>
		public override ResultItemNode[] GetChildResultNodes()
		{
			// create array list
			ArrayList licenses = new ArrayList ();

			try
			{
				// get license group 
				LicenseGroup licenseGroup = this.Session.GetLicenseGroup ( this.m_licenseGroup.licGroupId );

				LicenseSummary[] licSummaries = licenseGroup.licenses;
				if ( null != licSummaries )
				{
					NodeLicense licenseNode;

					foreach ( LicenseSummary licSummary in licSummaries ) 
					{
						licenseNode = null;

						if ( licSummary.licType.Equals ( "NAMED" ) )
						{
							licenseNode = new NodeNamedLicense ( this, licSummary );
						}
						else if ( licSummary.licType.Equals ( "UNLIMITED" ) )
						{
							licenseNode = new NodeUnlimitedLicense ( this, licSummary );
						}
						else if ( licSummary.licType.Equals ( "CONCURRENT" ) )
						{
							licenseNode = new NodeConcurrentLicense ( this, licSummary );
						}

						licenses.Add ( licenseNode );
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

			// ToArray with a type argument builds a NodeLicense[] rather than an object[], which
			// the cast needs; an object[] could not be cast to ResultItemNode[].
			return (ResultItemNode[]) licenses.ToArray(typeof(NodeLicense));
		}


		/// <summary>
		/// Adds no child scope nodes, so a group's contents appear only as result nodes.
		/// </summary>
		protected override void OnExpand(AsyncStatus status)
		{
		}
	}
}
