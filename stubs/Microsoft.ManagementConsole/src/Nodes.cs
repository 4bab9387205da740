// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): scope nodes, result nodes and
// their collections. Changes are passed on to the stand-in host window (src/Host) when one runs.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    public abstract class Node
    {
        internal NamespaceSnapInBase m_snapIn;
        private string m_displayName = "";
        private int m_imageIndex = -1;
        private int m_selectedImageIndex = -1;
        private StandardVerbs m_verbs = StandardVerbs.None;
        private readonly ActionsPaneItemCollection m_actions;
        private readonly NodeSubItemDisplayNameCollection m_subItems;

        protected Node()
        {
            m_actions = new ActionsPaneItemCollection();
            m_subItems = new NodeSubItemDisplayNameCollection(this);
        }

        public virtual NamespaceSnapInBase SnapIn
        {
            get { return m_snapIn ?? SnapInBase.Current as NamespaceSnapInBase; }
        }

        public string DisplayName
        {
            get { return m_displayName; }
            set { m_displayName = value; NotifyChanged(); }
        }

        public int ImageIndex
        {
            get { return m_imageIndex; }
            set { m_imageIndex = value; NotifyChanged(); }
        }

        public int SelectedImageIndex
        {
            get { return m_selectedImageIndex; }
            set { m_selectedImageIndex = value; NotifyChanged(); }
        }

        public StandardVerbs EnabledStandardVerbs
        {
            get { return m_verbs; }
            set { m_verbs = value; if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged(); }
        }

        public ActionsPaneItemCollection ActionsPaneItems { get { return m_actions; } }

        public NodeSubItemDisplayNameCollection SubItemDisplayNames { get { return m_subItems; } }

        internal abstract void NotifyChanged();

        protected virtual void OnSyncAction(SyncAction action, SyncStatus status) { }
        protected virtual void OnDelete(SyncStatus status) { }
        protected virtual void OnRename(string newText, SyncStatus status) { }
        protected virtual void OnRefresh(AsyncStatus status) { }
        protected virtual void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) { }

        internal void DoSyncAction(SyncAction action, SyncStatus status) { OnSyncAction(action, status); }
        internal void DoDelete(SyncStatus status) { OnDelete(status); }
        internal void DoRename(string newText, SyncStatus status) { OnRename(newText, status); }
        internal void DoRefresh(AsyncStatus status) { OnRefresh(status); }
        internal void DoAddPropertyPages(PropertyPageCollection pages) { OnAddPropertyPages(pages); }
    }

    public class ScopeNode : Node
    {
        private readonly ScopeNodeCollection m_children;
        private readonly ViewDescriptionCollection m_views = new ViewDescriptionCollection();
        internal ScopeNode m_parent;

        public ScopeNode() : this(false) { }

        public ScopeNode(bool hideExpandIcon)
        {
            HideExpandIcon = hideExpandIcon;
            m_children = new ScopeNodeCollection(this);
        }

        public bool HideExpandIcon { get; set; }

        public ScopeNodeCollection Children { get { return m_children; } }

        public ScopeNode Parent { get { return m_parent; } }

        public ViewDescriptionCollection ViewDescriptions { get { return m_views; } }

        public override NamespaceSnapInBase SnapIn
        {
            get
            {
                ScopeNode n = this;
                while (n.m_parent != null) n = n.m_parent;
                return n.m_snapIn ?? SnapInBase.Current as NamespaceSnapInBase;
            }
        }

        /// <summary>Raised when the node's actions are about to be shown (actions pane, context menu).</summary>
        public event EventHandler ActionsActivated;

        protected virtual void OnExpand(AsyncStatus status) { }
        protected virtual bool OnExpandFromLoad(SyncStatus status) { return false; }

        internal void DoExpand(AsyncStatus status) { OnExpand(status); }
        internal bool DoExpandFromLoad(SyncStatus status) { return OnExpandFromLoad(status); }
        internal void RaiseActionsActivated()
        {
            EventHandler h = ActionsActivated;
            if (h != null) h(this, EventArgs.Empty);
        }

        internal override void NotifyChanged()
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ScopeNodeChanged(this);
        }
    }

    public class ResultNode : Node
    {
        internal MmcListView m_view;

        public override NamespaceSnapInBase SnapIn
        {
            get { return m_snapIn ?? (m_view != null ? m_view.SnapIn : SnapInBase.Current as NamespaceSnapInBase); }
        }

        /// <summary>Asks the console to select (or deselect) this node in its list.</summary>
        public void SendSelectionRequest(bool selected)
        {
            if (SnapInBase.Host != null) SnapInBase.Host.SelectResultNode(this, selected);
        }

        internal override void NotifyChanged()
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ResultNodeChanged(this);
        }
    }

    public class ScopeNodeCollection : Collection<ScopeNode>
    {
        private readonly ScopeNode m_owner;

        /// <summary>A free-standing list of scope nodes: adding a node here doesn't change its Parent.</summary>
        public ScopeNodeCollection() { }

        internal ScopeNodeCollection(ScopeNode owner) { m_owner = owner; }

        protected override void InsertItem(int index, ScopeNode item)
        {
            if (m_owner != null) item.m_parent = m_owner;
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, ScopeNode item)
        {
            if (m_owner != null) { this[index].m_parent = null; item.m_parent = m_owner; }
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            if (m_owner != null) this[index].m_parent = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            if (m_owner != null) foreach (ScopeNode n in this) n.m_parent = null;
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            if (m_owner != null && SnapInBase.Host != null) SnapInBase.Host.ChildrenChanged(m_owner);
        }
    }

    public class ResultNodeCollection : Collection<ResultNode>
    {
        private readonly MmcListView m_view;

        internal ResultNodeCollection(MmcListView view) { m_view = view; }

        public void AddRange(ResultNode[] nodes)
        {
            foreach (ResultNode n in nodes) Items.Add(Attach(n));
            Changed();
        }

        protected override void InsertItem(int index, ResultNode item)
        {
            base.InsertItem(index, Attach(item));
            Changed();
        }

        protected override void SetItem(int index, ResultNode item)
        {
            base.SetItem(index, Attach(item));
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private ResultNode Attach(ResultNode n)
        {
            n.m_view = m_view;
            return n;
        }

        private void Changed()
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ResultNodesChanged(m_view);
        }
    }

    /// <summary>The texts of a node's columns after the first (the first is DisplayName).</summary>
    public class NodeSubItemDisplayNameCollection : Collection<string>
    {
        private readonly Node m_owner;

        internal NodeSubItemDisplayNameCollection(Node owner) { m_owner = owner; }

        protected override void InsertItem(int index, string item) { base.InsertItem(index, item); m_owner.NotifyChanged(); }
        protected override void SetItem(int index, string item) { base.SetItem(index, item); m_owner.NotifyChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_owner.NotifyChanged(); }
        protected override void ClearItems() { base.ClearItems(); m_owner.NotifyChanged(); }
    }
}
