/*
 * Result-pane row for one provider, keyed by provider id. The constructor reads the provider
 * summary from the session to get the name, so a session must be reachable when the row is built.
 * Properties, rename and delete all use the id against the session.
 */
using System;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;


namespace ManagementConsole
{
	public class NodeProvider : ResultItemNode
	{
		private int m_providerId = -1;

		public NodeProvider ( NodeProviders parent, int providerId ) :
			base ( parent )
		{
			m_providerId = providerId;

			ProviderSummary provSummary = this.Session.GetProviderSummary ( providerId );

			this.DisplayName = provSummary.name;
			this.ImageIndex = (int)ManagementConsole.ICON_INDEX.PROVIDER;
		}

	
		/// <summary>
		/// Three pages share one data manager whose Changed event goes to OnPropertyChange; the
		/// flag on the general page is set before that page is added.
		/// </summary>
		public void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) 
		{
			// create data mgr
			PropertyDataMgr dataMgr = new ManagementConsole.Providers.ProviderPropertyDataMgr ( this.Session, m_providerId );
			dataMgr.Changed += new ScopeItemNode.ChangedDelegate(OnPropertyChange);

			ManagementConsole.Providers.pgPropGeneral pg = new ManagementConsole.Providers.pgPropGeneral();
			pg.m_DonotConfirmNoAutoDCRefresh = true;

			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr,  pg ) );
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr,  new ManagementConsole.Providers.pgGroupAssignment () ) );
			propertyPageCollection.Add ( new PropertyPageWrapper ( dataMgr,  new ManagementConsole.Providers.pgPropPipeline () ) );
		}

	
		/// <summary>
		/// Blank names are ignored; DisplayName changes only if ModifyProvider does not throw.
		/// </summary>
		public void OnRename(string newName)
		{
			// check if the new name is valid
			if ( ManagementSession.IsBlankName ( newName ) ) return;

			try
			{
				// retrieve the provider
				Provider provider = this.Session.GetProvider ( m_providerId );
				if ( null != provider ) provider.name = newName;

				// save to server
				this.Session.ModifyProvider ( provider );		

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
		/// Confirms with the resource key shown, deletes on the server, then asks the parent
		/// providers node to raise a Remove change for this row.
		/// </summary>
		public void OnDelete() 
		{
			if ( ! MessageManager.ConfirmDelete ( this.SnapIn.Console, "confirm_del_provider_policy" ) )
				return;

			try
			{
				this.Session.DeleteProvider ( m_providerId ); 
				NodeProviders parentNode = this.ParentNode as NodeProviders;
				parentNode.RaiseOnChange ( "Remove", this );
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
	}
}
