using System;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for ViewPackVersionList.
	/// </summary>
	public class ViewPackVersionList : ListViewBase
	{
		public ViewPackVersionList()
		{
		}

		protected override void OnInitialize(AsyncStatus status)
		{
			base.OnInitialize(status);
			// Set once on load so the verbs are there before the first selection change.
			SelectionData.EnabledStandardVerbs = StandardVerbs.Delete | StandardVerbs.Properties;
		}

		protected override string[] GetColumnHeaders()
		{
			// Setup the location of all column header strings
			return MCResourceManager.TheManager.GetPckVersionColumnHeaders();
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
			SelectionData.Update(this.SelectedNodes, fMulti, null, null);

			// case one item is selected -> use the nodes selection object
			if (!fMulti && SelectedNodes[0] is ResultNode)
			{
				SelectionData.EnabledStandardVerbs |= StandardVerbs.Delete;
				SelectionData.EnabledStandardVerbs |= StandardVerbs.Properties;
			}
		}

		protected override void OnDelete(SyncStatus status)
		{
			if (SelectedNodes.Count == 1)
			{
				NodePackageVersion sel = SelectedNodes[0] as NodePackageVersion;
				sel.OnDelete();
			}
		}

		// choice of properties pages uses some of the dialogs
		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
		{
			try
			{
				// Always uses the first selected item, whatever the size of the selection.
				NodePackageVersion sel = SelectedNodes[0] as NodePackageVersion;
				sel.OnAddPropertyPages(propertyPageCollection);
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
