using System;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
	/// <summary>
	/// The list view for all domains in this scope item
	/// </summary>
	public class ViewDomainList : ListViewBase
	{
		public ViewDomainList()
		{
		}

		// load all instances into the view
		protected override void OnInitialize(AsyncStatus status)
		{
			base.OnInitialize(status);
		}

		protected override void OnSelectionChanged(SyncStatus status)
		{
			((ActionsPaneItemCollection)SelectionData.ActionsPaneItems).Clear();

			// case 0: no item is selected -> use the persistent list view
			if (SelectedNodes.Count == 0)
			{
				SelectionData.Clear();
				return;
			}

			// create and auto-fill the sharedselection data structure
			bool fMulti = SelectedNodes.Count > 1;
			// Results of another type give a null here, and reading HaveProperties on it would
			// throw.
			SelectionData.Update(this.SelectedNodes, fMulti, null, null);

			// case one item is selected -> use the nodes selection object
			NodeAccountAuthority n;
			n = this.SelectedNodes[0] as NodeAccountAuthority;
			// Properties is enabled only when the first selected authority has some; other verbs
			// stay off.
			if (n != null && n.HaveProperties)
				SelectionData.EnabledStandardVerbs = StandardVerbs.Properties;
		}

		protected override string[] GetColumnHeaders()
		{
			return MCResourceManager.TheManager.GetAccountAuthorityColumnHeaders();
		}

		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
		{
			try
			{
				// pass ONLY if this is single-selected
				if (SelectedNodes.Count == 1)
				{
					NodeAccountAuthority sel;
					sel = SelectedNodes[0] as NodeAccountAuthority;
					sel.OnAddPropertyPages(propertyPageCollection);
				}
			}
			catch (MCException mce)
			{
				MessageManager.DisplayError(SnapIn.Console, mce);
			}
			catch (Exception ex)
			{
				MessageManager.DisplayError(SnapIn.Console, new MCException(ex));
			}
		}

		/// <summary>
		/// Any change from the scope node reloads the whole list.
		/// </summary>
		protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
		{
			RefreshView();
		}
	}
}
