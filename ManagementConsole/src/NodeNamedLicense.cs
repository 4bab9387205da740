/*
 * Result node for a NAMED license in a license group, supplying the named-license icons and
 * property pages.
 */
using System;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeNamedLicense : NodeLicense
	{
		public NodeNamedLicense ( NodeLicenseGroup parent,  LicenseSummary lic ) :  base ( parent, lic )
		{
			// This check runs after the base constructor, so a summary of another type throws only
			// once base setup is done.
			if ( lic.licType != "NAMED" )
				throw new Exception ( "Invalid license data" );
		}

		protected override void SetIcons ( bool enabled )
		{
			if ( enabled ) this.ImageIndex = (int)ManagementConsole.ICON_INDEX.NAMED_LICENSE_ENABLED;
			else this.ImageIndex = (int)ManagementConsole.ICON_INDEX.NAMED_LICENSE_DISABLED;
			return;
		}

		/// <summary>
		/// Loads the full license by id. Both pages share one data manager whose Changed event is
		/// wired to OnPropertyChange, so edits made on either page reach this node.
		/// </summary>
		public override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
			// retrieve license
			License license = this.Session.GetLicense ( m_licSummary.licId );

			PropertyDataMgr dataMgr = new ManagementConsole.Licensing.LicensePropertyDataMgr ( this.Session, license);
			dataMgr.Changed += new ScopeItemNode.ChangedDelegate(OnPropertyChange);

			// add pages
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr, new ManagementConsole.Licensing.pgPropNamed () ) );
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr, new ManagementConsole.Licensing.pgNamedUsers () ) );
		}
	}
}
