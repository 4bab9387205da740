/*
 * Builds the "Provider Policies" scope node. The constructor sets the icons, a Refresh verb, a
 * "NewProvider" action and a single-select ViewProviderList list view. Its result children are one
 * NodeProvider per entry in the session's provider list, built anew on each GetChildResultNodes
 * call. The New action runs a wizard over a fresh Provider and announces it with
 * RaiseOnChange("Add"). Refresh reloads the list through the session and then raises "Refresh".
 * Errors are shown through MessageManager instead of being thrown back to the console.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	public class NodeProviders : ScopeItemNode
	{
		public NodeProviders() : base(true/*hasChildren*/)
		{
			DisplayName = "Provider Policies";
			ImageIndex = (int)DallaDexImageIndex.ProviderPolicyContainer;
			SelectedImageIndex = (int)DallaDexImageIndex.ProviderPolicyContainer;
			EnabledStandardVerbs = StandardVerbs.Refresh;

			//
			// Setup Action Pane items
			//
			string newVerb = MCResourceManager.TheManager.GetString("new_provider");
			string newVerbDesc = MCResourceManager.TheManager.GetString("create_provider");

			// The tag "NewProvider" is the string OnSyncAction switches on, so the two must be
			// changed together.
			ActionsPaneItems.Add(new SyncAction(newVerb, newVerbDesc,
				-1,/*no image available*/ "NewProvider"));

			// Setup the list view
			//
			MmcListViewDescription viewListView = new MmcListViewDescription();
			viewListView.DisplayName = DisplayName;
			viewListView.ViewType = typeof(ViewProviderList);
			// ExcludeScopeNodes keeps scope nodes out of this list, so it shows only the result
			// nodes built by GetChildResultNodes.
			viewListView.Options = MmcListViewOptions.SingleSelect|MmcListViewOptions.ExcludeScopeNodes;
			ViewDescriptions.Add(viewListView);
			ViewDescriptions.DefaultIndex = 0;
		}

		#region Actions
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			// Unknown tags fall to the default branch and do nothing.
			switch((string)action.Tag)
			{
				case "NewProvider" :
					NewProviderHandler();
					break;
				default :
					break;
			}
		}
		#endregion Actions

		#region Children management
		public override ResultItemNode[] GetChildResultNodes()
		{
			try {
				Hashtable providers = Session.GetProviderList(false);

				// A null or empty list returns null, which means no result children.
				if (null == providers || providers.Count < 1)
					return null;

				NodeProvider[] children = new NodeProvider[providers.Count];

				int i=0;
				ProviderSummary p;
				// Hashtable enumeration order is unspecified, so children appear in no fixed
				// order; i counts up to providers.Count, the array's size.
				foreach (DictionaryEntry pair in providers)
				{
					p = pair.Value as ProviderSummary;
					children[i++] = new NodeProvider(this, p.providerId);
				}

				return children;
			}
			catch (Exception e)
			{
				// Any failure is shown as an error and falls through to the null return, so the
				// view shows no children.
				MessageManager.DisplayError (SnapIn.Console, new MCException(e));
			}

			return null;
		}
		#endregion Children management

		#region Action Pane handlers
		//
		// Add a new Provider
		//
		protected void NewProviderHandler()
		{
			Provider provNode = new Provider();
			provNode.name = "New Provider Policy";

			Wizard fmWizard = new ManagementConsole.Providers.fmProviderWizard(Session, provNode);

			// Any result other than Cancel counts as accepted; by then the wizard has filled in
			// provNode.
			DialogResult r = SnapIn.Console.ShowDialog(fmWizard);

			if (DialogResult.Cancel == r) 
			{
				fmWizard.Dispose();
				return;
			}

			// Listeners get the new provider object with the "Add" notice; the wizard is disposed
			// on both the cancel path and this one.
			RaiseOnChange("Add", provNode);
			fmWizard.Dispose();
		}

		#endregion Action Pane handlers

		#region MMC Pane Handlers
		protected override void OnRefresh(AsyncStatus status) 
		{
			try
			{
				// Refresh provider list
				Session.GetProviderList(true);
			}
			catch (MCException e)
			{
				MessageManager.DisplayError(SnapIn.Console, e);
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(SnapIn.Console, new MCException(e));
			}

			// Errors from the reload are reported but do not stop the "Refresh" notice or
			// base.OnRefresh.
			RaiseOnChange("Refresh", null);
			base.OnRefresh(status);
		}
		#endregion MMC Pane Handlers
	}
}
