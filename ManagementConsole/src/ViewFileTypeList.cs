using System;
using Microsoft.ManagementConsole;
using ManagementConsole.FileTypes;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole
{
	/// <summary>
	/// Summary description for ViewFileTypeList.
	/// </summary>
	public class ViewFileTypeList : ListViewBase
	{
		public ViewFileTypeList()
		{
		}

		/// <summary>
		/// The base refresh rebuilds the result nodes, so their icons must be loaded again
		/// afterwards.
		/// </summary>
		public override void RefreshView()
		{
			base.RefreshView();

			// explicitly refresh the icons too
			for (int i = this.ResultNodes.Count,
				     j = 0;
			     j < i;

			     j++)
			{
				NodeFileType result = this.ResultNodes[j] as NodeFileType;
				result.UpdateIcons(false);
			}
		}

		public void RefreshViewIcons()
		{
			// explicitly refresh the icons only
			for (int i = this.ResultNodes.Count,
				     j = 0;
			     j < i;

			     j++)
			{
				NodeFileType result = this.ResultNodes[j] as NodeFileType;
				result.UpdateIcons(false);
			}
		}

		// make sure we have the latest file associations on access
		protected override void OnShow()
		{
			// Reloads only when the session reports the cached file associations as stale.
			if (Session.FileAssociationCacheExpired)
			{
				RefreshView();
			}
		}

		protected override void OnInitialize(AsyncStatus status)
		{
			// call base to load the nodes
			base.OnInitialize(status);

			for (int i = this.ResultNodes.Count,
				     j = 0;
			     j < i;

			     j++)
			{
				// return a detailed status message
				status.ReportProgress(j+1, this.ResultNodes.Count, "Loading icons...");

				NodeFileType result = this.ResultNodes[j] as NodeFileType;
				result.UpdateIcons(false);
			}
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

			// always delete on multiselects or others
			if (true)
			{
				// Delete and Properties are enabled for any non-empty selection, though OnDelete
				// and property pages act only on a single file type.
				SelectionData.EnabledStandardVerbs = StandardVerbs.Delete | StandardVerbs.Properties;
				return;
			}
		}
		protected override string[] GetColumnHeaders()
		{
			string[] columnHeaders = new string[]{"Extension", "File Type"};
			return columnHeaders;
		}

		protected override void OnDelete(SyncStatus status)
		{
			// A multiple selection is ignored, so delete only works on one item at a time.
			if (SelectedNodes.Count == 1)
			{
				NodeFileType sel = SelectedNodes[0] as NodeFileType;
				sel.OnDelete();
			}
		}

		// choice of properties pages uses some of the dialogs
		protected override void OnAddPropertyPages(PropertyPageCollection propertyPageCollection)
		{
			try
			{
				// properties page is only for a single file type
				if (SelectedNodes.Count == 1)
				{
					// properties perform full add
					NodeFileType sel = SelectedNodes[0] as NodeFileType;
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

		protected override void OnViewChange(object sender, ScopeItemNode.ChangedEventArgs e)
		{
			NodeFileType result = null;

			// The event type strings must match what the scope node sends; others are ignored.
			switch (e.Type)
			{
				case "Add":
				{
					result = e.Data as NodeFileType;
					ResultNodes.Add(result);
					break;
				}
							
				case "Remove":
				{
					result = e.Data as NodeFileType;
					ResultNodes.Remove(result);
					break;
				}
							
				case "Refresh":
				{
					RefreshView();
					break;
				}
				case "RefreshIcons":
				{
					RefreshViewIcons();
					break;
				}
							
				case "PropertyChange":
				{
					// assuming selections are always index 0 here
					NodeFileType source = this.SelectedNodes[0] as NodeFileType;
					// get current index in the chart
					int sourceindex = this.ResultNodes.IndexOf(source);
					// remove the record
					this.ResultNodes.Remove(source);

					// build a new node from the changed data
					FileAssociationPropertyWrap wrap = e.Data as FileAssociationPropertyWrap;

					FileAssociation fa = new FileAssociation();
					fa.fileTypeName = wrap.name;
					fa.fileTypeId = wrap.id;
					fa.fileExtId = wrap.@extension.id;
					fa.fileExtName = wrap.extName;
					fa.iconPath = wrap.iconPath;
					NodeFileType newRes = new NodeFileType((object)this.ScopeNode as NodeFileTypes , fa);
					
					// replace this node w/ modified data in the same location
					newRes.UpdateIcons(false);
					// The rebuilt node goes back at the old index so the row keeps its place, and
					// is then selected again.
					this.ResultNodes.Insert(sourceindex, newRes);
					newRes.SendSelectionRequest(true);
					break;
				}
				default:
					break;
			}
		}
	}
}
