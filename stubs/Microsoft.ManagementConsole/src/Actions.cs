// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): actions-pane items, their
// collection and the standard verbs. The stand-in host (src/Host) shows them in its actions pane
// and context menus and routes a click back to the node or view.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    public abstract class ActionsPaneItem
    {
        public object Tag { get; set; }
    }

    public sealed class ActionSeparator : ActionsPaneItem
    {
    }

    public abstract class ActionBase : ActionsPaneItem
    {
        private bool m_enabled = true;

        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int ImageIndex { get; set; }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged(); }
        }
    }

    /// <summary>An action run on the snap-in thread: OnSyncAction / OnSyncSelectionAction.</summary>
    public class SyncAction : ActionBase
    {
        public SyncAction() { ImageIndex = -1; }

        public SyncAction(string displayName, string description, int imageIndex, object tag)
        {
            DisplayName = displayName;
            Description = description;
            ImageIndex = imageIndex;
            Tag = tag;
        }
    }

    public class ActionsPaneItemCollection : Collection<ActionsPaneItem>
    {
        protected override void InsertItem(int index, ActionsPaneItem item) { base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, ActionsPaneItem item) { base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }

        private static void Changed()
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ActionsChanged();
        }
    }

    [Flags]
    public enum StandardVerbs
    {
        None = 0,
        Delete = 0x4,
        Properties = 0x8,
        Rename = 0x10,
        Refresh = 0x20,
    }
}
