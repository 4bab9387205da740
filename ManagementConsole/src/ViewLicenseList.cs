using System;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for ViewLicenseList.
	/// </summary>
	public class ViewLicenseList : ListViewBase
	{
		public ViewLicenseList()
		{
		}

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
			SelectionData.Update(this.SelectedNodes, fMulti, null, null);

			// Unlike the other lists, Rename is enabled here as well, for any non-empty selection.
			SelectionData.EnabledStandardVerbs = StandardVerbs.Delete |
				StandardVerbs.Properties | StandardVerbs.Rename;
		}

		protected override string[] GetColumnHeaders()
		{
			// Setup the location of all column header strings
			return MCResourceManager.TheManager.GetLicenseColumnHeaders();
		}

		protected override void OnDelete(SyncStatus status)
		{
			// Delete only acts on a single selection, even though the verb is enabled for more
			// than one.
			if (SelectedNodes.Count == 1)
			{
				NodeLicense sel = SelectedNodes[0] as NodeLicense;
				sel.OnDelete();
			}
		}

		protected override void OnRename(string newText, SyncStatus status)
		{
			// Rename uses the first selected item, which MMC gives as the one being renamed.
			NodeLicense sel = SelectedNodes[0] as NodeLicense;
			sel.OnRename(newText);
		}

		// choice of properties pages uses some of the dialogs
		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
		{
			try
			{
				// properties page is only for a single license
				if (SelectedNodes.Count == 1)
				{
					// properties perform full add
					NodeLicense sel = SelectedNodes[0] as NodeLicense;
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
