// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): property pages, the page
// collection a node or view fills in OnAddPropertyPages, and the sheet. The stand-in host
// (src/Host/PropertySheetForm.cs) shows the pages as tabs with OK, Cancel and Apply.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public class PropertyPage
    {
        private bool m_dirty;

        public Control Control { get; set; }
        public string Title { get; set; }
        public PropertySheet ParentSheet { get; internal set; }

        /// <summary>Set when the page has changes; the sheet enables Apply.</summary>
        public bool Dirty
        {
            get { return m_dirty; }
            set { m_dirty = value; if (ParentSheet != null) ParentSheet.OnDirtyChanged(); }
        }

        protected virtual void OnSetActive() { }
        protected virtual bool OnKillActive() { return true; }
        protected virtual bool OnApply() { return true; }
        protected virtual bool OnOK() { return OnApply(); }
        protected virtual void OnCancel() { }

        internal void DoSetActive() { OnSetActive(); }
        internal bool DoKillActive() { return OnKillActive(); }
        internal bool DoApply() { return OnApply(); }
        internal bool DoOK() { return OnOK(); }
        internal void DoCancel() { OnCancel(); }
    }

    public class PropertyPageCollection : Collection<PropertyPage>
    {
        internal PropertyPageCollection() { }
    }

    public sealed class PropertySheet
    {
        internal Form m_form;
        internal Action DirtyChanged;

        internal PropertySheet() { }

        public DialogResult ShowDialog(Advanced.MessageBoxParameters parameters)
        {
            return Advanced.Console.ShowMessageBox(m_form, parameters);
        }

        internal void OnDirtyChanged()
        {
            if (DirtyChanged != null) DirtyChanged();
        }
    }
}
