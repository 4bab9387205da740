// Stand-in for the MMC 3.0 property sheet: the pages a node or view added in OnAddPropertyPages as
// tabs of a modal dialog. Entering a tab calls OnSetActive, leaving it OnKillActive (false keeps
// the tab); Apply and OK call OnApply / OnOK on every page shown so far (false keeps the sheet
// open), Cancel calls OnCancel. Apply is enabled while a page is Dirty.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Host
{
    internal sealed class PropertySheetForm : Form
    {
        private readonly List<PropertyPage> m_pages = new List<PropertyPage>();
        private readonly List<PropertyPage> m_shown = new List<PropertyPage>();
        private readonly TabControl m_tabs = new TabControl();
        private readonly Button m_apply = new Button();
        private PropertyPage m_active;
        private bool m_closing;

        public static void Show(IWin32Window owner, string title, PropertyPageCollection pages)
        {
            using (PropertySheetForm form = new PropertySheetForm(title, pages))
                form.ShowDialog(owner);
        }

        private PropertySheetForm(string title, PropertyPageCollection pages)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            PropertySheet sheet = new PropertySheet();
            sheet.m_form = this;
            sheet.DirtyChanged = UpdateApply;

            Size pageSize = new Size(360, 300);
            foreach (PropertyPage page in pages)
            {
                m_pages.Add(page);
                page.ParentSheet = sheet;
                TabPage tab = new TabPage(page.Title ?? "");
                tab.Tag = page;
                tab.AutoScroll = true;
                if (page.Control != null)
                {
                    page.Control.Location = new Point(0, 0);
                    pageSize.Width = Math.Max(pageSize.Width, page.Control.Width);
                    pageSize.Height = Math.Max(pageSize.Height, page.Control.Height);
                    tab.Controls.Add(page.Control);
                }
                m_tabs.TabPages.Add(tab);
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.Click += delegate { Finish(); };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Click += delegate { Cancel(); };
            m_apply.Text = "Apply";
            m_apply.Enabled = false;
            m_apply.Click += delegate { Apply(); };

            m_tabs.Location = new Point(8, 8);
            m_tabs.Size = new Size(pageSize.Width + 16, pageSize.Height + 36);
            ClientSize = new Size(m_tabs.Width + 16, m_tabs.Height + 52);
            int x = ClientSize.Width - 8;
            foreach (Button b in new Button[] { m_apply, cancel, ok })
            {
                b.Size = new Size(80, 26);
                x -= b.Width;
                b.Location = new Point(x, ClientSize.Height - 36);
                x -= 8;
                Controls.Add(b);
            }
            Controls.Add(m_tabs);
            AcceptButton = ok;
            CancelButton = cancel;

            m_tabs.Deselecting += delegate(object s, TabControlCancelEventArgs e)
            {
                if (m_active != null && !Call(m_active.DoKillActive)) e.Cancel = true;
            };
            m_tabs.Selected += delegate { Activate(m_tabs.SelectedTab); };
            Shown += delegate { Activate(m_tabs.SelectedTab); };
            FormClosing += delegate(object s, FormClosingEventArgs e)
            {
                if (!m_closing) { m_closing = true; foreach (PropertyPage p in m_shown) Call(p.DoCancel); }
            };
        }

        private void Activate(TabPage tab)
        {
            PropertyPage page = tab != null ? tab.Tag as PropertyPage : null;
            if (page == null || page == m_active) return;
            m_active = page;
            if (!m_shown.Contains(page)) m_shown.Add(page);
            Call(page.DoSetActive);
            UpdateApply();
        }

        private void UpdateApply()
        {
            bool dirty = false;
            foreach (PropertyPage p in m_pages) dirty |= p.Dirty;
            m_apply.Enabled = dirty;
        }

        private bool Apply()
        {
            if (m_active != null && !Call(m_active.DoKillActive)) return false;
            foreach (PropertyPage p in m_shown)
            {
                if (!Call(p.DoApply)) return false;
            }
            UpdateApply();
            return true;
        }

        private void Finish()
        {
            if (m_active != null && !Call(m_active.DoKillActive)) return;
            foreach (PropertyPage p in m_shown)
            {
                if (!Call(p.DoOK)) return;
            }
            m_closing = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel()
        {
            m_closing = true;
            foreach (PropertyPage p in m_shown) Call(p.DoCancel);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private bool Call(Func<bool> call)
        {
            try { return call(); }
            catch (Exception ex) { MainWindow.ShowError(this, ex); return false; }
        }

        private void Call(MethodInvoker call)
        {
            try { call(); }
            catch (Exception ex) { MainWindow.ShowError(this, ex); }
        }
    }
}
