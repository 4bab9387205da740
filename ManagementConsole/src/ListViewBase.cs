/*
 * A base MMC list view that fills its result list with the child result nodes of its ScopeItemNode
 * and reacts when that node raises Changed. OnInitialize builds the columns from GetColumnHeaders,
 * subscribes to Changed, then calls PopulateList. OnShutdown removes the subscription. Subclasses
 * override GetColumnHeaders, PopulateList and OnViewChange. Apart from Session, the members cast
 * ScopeNode directly, so the view's scope node must be a ScopeItemNode.
 */
using System;
using Microsoft.ManagementConsole;

namespace ManagementConsole
{
	public class ListViewBase : MmcListView
	{
        /// <summary>
        /// Refresh just this snapin view to reflect new/updated configurations
        /// linked to any ScopeNode
        /// </summary>
        public virtual void RefreshView()
        {
            // Clear the current result view.
            ResultNodes.Clear();

            // Get the updated list of children of this node based on current
            // configurations
            ResultNode[] resultNodes = ((ScopeItemNode)ScopeNode).GetChildResultNodes();

            // If the list is null or empty, we break out and do not update
            if (resultNodes == null || resultNodes.Length == 0)
            {
                // Because ResultNodes is cleared before this check, a null or empty child list
                // leaves the view empty. PopulateList keeps the old items in that case.
                return;
            }

            foreach (ResultNode resultNode in resultNodes)
                ResultNodes.Add(resultNode);
        }

        /// <summary>
        /// Unlike the other members, this uses an as-cast, so a scope node of any other type yields
        /// a null session instead of an exception.
        /// </summary>
        protected ManagementSession Session
        {
            get
            {
                ScopeItemNode hostNode = ScopeNode as ScopeItemNode;
                if (hostNode == null) return null;

                return hostNode.Session;
            }
        }
        protected override void OnInitialize(AsyncStatus status)
		{
			base.OnInitialize (status);

            // Set up all columns
            string[] colnames = GetColumnHeaders();
            // Returning here also skips subscribing to Changed and populating the list.
            if (colnames == null) return;

            // Column 0 already exists and is reused. For example, headers {"Name","Size"} give
            // Name at width 300 and add Size at width 200.
            Columns[0].Title = colnames[0];
            Columns[0].SetWidth(300);

            // Add the remaining columns
            for (int i = 1; i < colnames.Length; i++)
                Columns.Add(new MmcListViewColumn(colnames[i], 200));

            #region Register this view as a listener of the ScopeNode
            ((ScopeItemNode)ScopeNode).Changed += new ScopeItemNode.ChangedDelegate(OnViewChange);
            #endregion

            // Reports progress as step 1 of 10 before the items are fetched.
            status.ReportProgress(1, 10, "Retrieving list items...");

            PopulateList();

			status.Complete ("Completed.", true);
		}
		/// <summary>
		/// A new delegate instance unsubscribes correctly, because delegate equality compares the
		/// target and the method, so it matches the one added in OnInitialize.
		/// </summary>
		protected override void OnShutdown (SyncStatus status)
		{
            ((ScopeItemNode)ScopeNode).Changed -= 
                new ScopeItemNode.ChangedDelegate(OnViewChange);
		}

        /// <summary>
        /// Whenever this view is observing any ScopeNode for changes and
        /// the ScopeNode is changed, this is triggered. Various views may
        /// respond to any change as required.
        /// 
        /// The default implementation reselects the view's scope node.
        /// </summary>
        /// <param name="sender">The instance that changed</param>
        /// <param name="e">Details of the change</param>
        protected virtual void OnViewChange(
            object sender, ScopeItemNode.ChangedEventArgs e)
        {
            // The sender may not be the real ScopeNode for this view, so we 
            // always use the real one.
            SelectScopeNode(ScopeNode);
        }

        /// <summary>
        /// Implementors should return a list of column names for this
        /// view's column headers
        /// </summary>
        /// <returns></returns>
        protected virtual string[] GetColumnHeaders()
        {
            // The default is a single "Name" column. Subclasses return more names to get more
            // columns.
            return new string[] { "Name" };
        }

        /// <summary>
        /// Populates the list with the child result nodes of the scope node.
        /// </summary>
        protected virtual void PopulateList()
        {
            try
            {
                // An exception thrown in this block, including from the cast, is caught below and
                // reported, so it never leaves PopulateList.
                ScopeItemNode scopeNode = ScopeNode as ScopeItemNode;

                // Clear old items and repopulate the list.
                ResultItemNode[] children = scopeNode.GetChildResultNodes();

                // A null or empty result leaves the existing items in place rather than clearing
                // them.
                if (children != null && children.Length > 0)
                {
                    ResultNodes.Clear();
                    // The cast relies on array covariance, since ResultItemNode[] is passed where
                    // ResultNode[] is expected.
                    ResultNodes.AddRange((ResultNode[])children);
                }
            }
            catch (System.Exception e)
            {
                // The error is wrapped in an MCException and shown on the console. It is not
                // rethrown, so initialization still completes.
                MessageManager.DisplayError(SnapIn.Console, new MCException(e));
            }
        }
	}
}
