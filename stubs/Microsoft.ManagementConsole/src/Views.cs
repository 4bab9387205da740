// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): views of the result pane
// (list view, form view), their descriptions, list columns and the selection data. The stand-in
// host (src/Host) creates the views by ViewType and shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public abstract class View
    {
        private NamespaceSnapInBase m_snapIn;
        private ScopeNode m_scopeNode;
        private ViewDescription m_description;
        private readonly SelectionData m_selectionData = new SelectionData();

        public NamespaceSnapInBase SnapIn { get { return m_snapIn; } }
        public ScopeNode ScopeNode { get { return m_scopeNode; } }
        public ViewDescription ViewDescription { get { return m_description; } }
        public SelectionData SelectionData { get { return m_selectionData; } }

        /// <summary>Asks the console to select the given scope node (the same node shows its view anew).</summary>
        public void SelectScopeNode(ScopeNode node)
        {
            if (SnapInBase.Host != null) SnapInBase.Host.SelectScopeNode(this, node);
        }

        protected virtual void OnInitialize(AsyncStatus status) { }
        protected virtual void OnShutdown(SyncStatus status) { }
        protected virtual void OnShow() { }
        protected virtual void OnSelectionChanged(SyncStatus status) { }
        protected virtual void OnDelete(SyncStatus status) { }
        protected virtual void OnRename(string newText, SyncStatus status) { }
        protected virtual void OnRefresh(AsyncStatus status) { }
        protected virtual void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) { }
        protected virtual void OnSyncSelectionAction(SyncAction action, SyncStatus status) { }

        internal void Attach(NamespaceSnapInBase snapIn, ScopeNode node, ViewDescription description)
        {
            m_snapIn = snapIn;
            m_scopeNode = node;
            m_description = description;
        }
        internal void DoInitialize(AsyncStatus status) { OnInitialize(status); }
        internal void DoShutdown(SyncStatus status) { OnShutdown(status); }
        internal void DoShow() { OnShow(); }
        internal void DoSelectionChanged(SyncStatus status) { OnSelectionChanged(status); }
        internal void DoDelete(SyncStatus status) { OnDelete(status); }
        internal void DoRename(string newText, SyncStatus status) { OnRename(newText, status); }
        internal void DoRefresh(AsyncStatus status) { OnRefresh(status); }
        internal void DoAddPropertyPages(PropertyPageCollection pages) { OnAddPropertyPages(pages); }
        internal void DoSyncSelectionAction(SyncAction action, SyncStatus status) { OnSyncSelectionAction(action, status); }
    }

    public class MmcListView : View
    {
        private readonly ResultNodeCollection m_resultNodes;
        private readonly MmcListViewColumnCollection m_columns = new MmcListViewColumnCollection();
        private readonly SelectedNodeCollection m_selected = new SelectedNodeCollection();

        public MmcListView()
        {
            m_resultNodes = new ResultNodeCollection(this);
            m_columns.Add(new MmcListViewColumn("Name", 200));
        }

        public ResultNodeCollection ResultNodes { get { return m_resultNodes; } }
        public MmcListViewColumnCollection Columns { get { return m_columns; } }
        public SelectedNodeCollection SelectedNodes { get { return m_selected; } }

        internal void SetSelection(IList<Node> nodes) { m_selected.Set(nodes); }
    }

    public class FormView : View
    {
        public Control Control { get; internal set; }
    }

    /// <summary>Implemented by the control of a form view; called once the control is created.</summary>
    public interface IFormViewControl
    {
        void Initialize(FormView view);
    }

    public abstract class ViewDescription
    {
        public string DisplayName { get; set; }
    }

    public class MmcListViewDescription : ViewDescription
    {
        public Type ViewType { get; set; }
        public MmcListViewOptions Options { get; set; }
    }

    public class FormViewDescription : ViewDescription
    {
        public Type ViewType { get; set; }
        public Type ControlType { get; set; }
    }

    public class HtmlViewDescription : ViewDescription
    {
        public Uri Url { get; set; }
    }

    public class ViewDescriptionCollection : Collection<ViewDescription>
    {
        public int DefaultIndex { get; set; }
    }

    [Flags]
    public enum MmcListViewOptions
    {
        None = 0,
        SingleSelect = 0x1,
        ExcludeScopeNodes = 0x8,
    }

    public class MmcListViewColumn
    {
        private int m_width;

        public MmcListViewColumn(string title, int width) { Title = title; m_width = width; }

        public string Title { get; set; }
        public int GetWidth() { return m_width; }
        public void SetWidth(int width) { m_width = width; }
    }

    public class MmcListViewColumnCollection : Collection<MmcListViewColumn>
    {
        public void AddRange(MmcListViewColumn[] columns)
        {
            foreach (MmcListViewColumn c in columns) Add(c);
        }
    }

    /// <summary>The nodes selected in a list view, in list order; set by the console.</summary>
    public class SelectedNodeCollection : IEnumerable
    {
        private readonly List<Node> m_nodes = new List<Node>();

        public int Count { get { return m_nodes.Count; } }
        public Node this[int index] { get { return m_nodes[index]; } }
        public bool Contains(Node node) { return m_nodes.Contains(node); }
        public void CopyTo(Node[] array, int index) { m_nodes.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return m_nodes.ToArray().GetEnumerator(); }

        internal void Set(IList<Node> nodes)
        {
            m_nodes.Clear();
            m_nodes.AddRange(nodes);
        }
    }

    /// <summary>
    /// What the console offers for the current selection of a view: the standard verbs and the
    /// actions the view sets for it.
    /// </summary>
    public sealed class SelectionData
    {
        private readonly ActionsPaneItemCollection m_actions = new ActionsPaneItemCollection();
        private StandardVerbs m_verbs = StandardVerbs.None;

        internal SelectionData() { }

        public ActionsPaneItemCollection ActionsPaneItems { get { return m_actions; } }

        public StandardVerbs EnabledStandardVerbs
        {
            get { return m_verbs; }
            set { m_verbs = value; if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged(); }
        }

        /// <summary>
        /// This stub ignores all four arguments and only tells the host that the actions changed,
        /// unlike the MMC class, which records the selection object, the multi-selection flag, the
        /// node types and the shared data for the console.
        /// </summary>
        public void Update(object selectionObject, bool multiSelection, Guid[] nodeTypes, Advanced.WritableSharedData sharedData)
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged();
        }

        /// <summary>Nothing is selected: no selection object and no selection actions.</summary>
        public void Clear()
        {
            m_actions.Clear();
            if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged();
        }
    }
}
