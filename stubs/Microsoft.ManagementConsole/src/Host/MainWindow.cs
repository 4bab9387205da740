// Stand-in for the MMC 3.0 host window: the scope tree, the result pane of the selected scope node's
// default view (list view, form view or start page) and the actions pane with the node's or the
// selection's actions and standard verbs (also as context menus). It creates the snap-in, calls
// OnInitialize, then OnLoadCustomData from the console file or OnShowInitializationWizard, and
// writes OnSaveCustomData to the console file on close.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Host
{
    internal sealed class MainWindow : Form, IConsoleHost
    {
        private readonly Type m_snapInType;
        private readonly string m_consoleFile;
        private SnapIn m_snapIn;

        private readonly TreeView m_tree = new TreeView();
        private readonly Panel m_resultPane = new Panel();
        private readonly FlowLayoutPanel m_actionsPane = new FlowLayoutPanel();
        private readonly ToolStripStatusLabel m_status = new ToolStripStatusLabel();
        private readonly ImageList m_smallImages = new ImageList();
        private readonly ContextMenuStrip m_treeMenu = new ContextMenuStrip();
        private readonly ContextMenuStrip m_listMenu = new ContextMenuStrip();

        private readonly Dictionary<ScopeNode, TreeNode> m_treeNodes = new Dictionary<ScopeNode, TreeNode>();
        private readonly HashSet<ScopeNode> m_expanded = new HashSet<ScopeNode>();
        private readonly HashSet<ScopeNode> m_fromLoad = new HashSet<ScopeNode>();
        private readonly Dictionary<ScopeNode, View> m_views = new Dictionary<ScopeNode, View>();

        private ScopeNode m_current;
        private View m_view;
        private ListView m_list;
        private bool m_actionsPending, m_selectionPending, m_imagesPending, m_listPending;
        private Node m_renaming;
        private bool m_started;

        public int ExitCode { get; private set; }

        public MainWindow(Type snapInType, string consoleFile)
        {
            m_snapInType = snapInType;
            m_consoleFile = consoleFile;

            Text = "Console";
            ClientSize = new Size(1100, 700);
            m_smallImages.ColorDepth = ColorDepth.Depth32Bit;
            m_smallImages.ImageSize = new Size(16, 16);

            m_tree.Dock = DockStyle.Fill;
            m_tree.HideSelection = false;
            m_tree.ImageList = m_smallImages;
            m_tree.ContextMenuStrip = m_treeMenu;
            m_tree.BeforeExpand += Tree_BeforeExpand;
            m_tree.AfterSelect += Tree_AfterSelect;
            m_tree.AfterLabelEdit += Tree_AfterLabelEdit;
            m_treeMenu.Opening += delegate(object s, System.ComponentModel.CancelEventArgs e)
            {
                // The menu is for the node under the mouse, which becomes the selected node.
                TreeNode hit = m_tree.GetNodeAt(m_tree.PointToClient(Cursor.Position));
                if (hit != null && hit != m_tree.SelectedNode) m_tree.SelectedNode = hit;
                if (m_current != null) Run(m_current.RaiseActionsActivated);
                // The menu holds only the node's actions and enabled standard verbs, and it is
                // cancelled when it would be empty. MMC also adds items of its own, such as New
                // Window from Here and Help.
                e.Cancel = m_current == null || !FillMenu(m_treeMenu.Items, Entries(m_current, null));
            };
            m_listMenu.Opening += delegate(object s, System.ComponentModel.CancelEventArgs e)
            {
                ApplySelection();
                e.Cancel = !FillMenu(m_listMenu.Items, SelectionEntries(true));
            };

            m_resultPane.Dock = DockStyle.Fill;

            m_actionsPane.Dock = DockStyle.Fill;
            m_actionsPane.FlowDirection = FlowDirection.TopDown;
            m_actionsPane.WrapContents = false;
            m_actionsPane.AutoScroll = true;
            m_actionsPane.BackColor = SystemColors.Window;

            SplitContainer right = new SplitContainer();
            right.Dock = DockStyle.Fill;
            right.Panel1.Controls.Add(m_resultPane);
            right.Panel2.Controls.Add(m_actionsPane);

            SplitContainer outer = new SplitContainer();
            outer.Dock = DockStyle.Fill;
            outer.Panel1.Controls.Add(m_tree);
            outer.Panel2.Controls.Add(right);

            StatusStrip statusBar = new StatusStrip();
            statusBar.Items.Add(m_status);

            // MMC's File menu: the console file is written on Save and on close.
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            // Only Save and Exit are offered here. MMC's File menu also opens consoles and adds or
            // removes snap-ins.
            file.DropDownItems.Add("Save", null, delegate { Save(m_consoleFile ?? AskFile()); });
            file.DropDownItems.Add("Exit", null, delegate { Close(); });
            menu.Items.Add(file);

            Controls.Add(outer);
            Controls.Add(statusBar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            Load += delegate
            {
                outer.SplitterDistance = 260;
                right.SplitterDistance = right.Width - 240;
                Post(StartSnapIn);
            };
        }

        public Control UI { get { return this; } }

        // ---------------------------------------------------------------- start and close

        private void StartSnapIn()
        {
            SnapInBase.Host = this;
            m_snapIn = (SnapIn)Activator.CreateInstance(m_snapInType, true);
            SnapInSettingsAttribute settings = (SnapInSettingsAttribute)m_snapInType.GetCustomAttributes(typeof(SnapInSettingsAttribute), false)[0];
            Text = (settings.DisplayName ?? m_snapInType.Name) + (m_consoleFile != null ? " - " + Path.GetFileName(m_consoleFile) : "");

            m_snapIn.DoInitialize();
            SyncImages();
            RebuildTree();

            if (m_consoleFile != null && File.Exists(m_consoleFile))
            {
                m_snapIn.DoLoadCustomData(new AsyncStatus(), File.ReadAllBytes(m_consoleFile));
                MarkLoaded(m_snapIn.RootNode);
            }
            else if (!ShowInitializationWizard())
            {
                // MMC does not add a snap-in whose initialization wizard was cancelled.
                ExitCode = 1;
                Close();
                return;
            }

            m_started = true;
            if (m_snapIn.RootNode != null)
            {
                TreeNode root = m_treeNodes[m_snapIn.RootNode];
                root.Expand();
                m_tree.SelectedNode = root;
            }
        }

        /// <summary>A wizard that fails is shown as an error and the snap-in stays (its root still works).</summary>
        private bool ShowInitializationWizard()
        {
            bool added = true;
            Run(delegate { added = m_snapIn.DoShowInitializationWizard(); });
            return added;
        }

        private void MarkLoaded(ScopeNode node)
        {
            foreach (ScopeNode child in node.Children)
            {
                m_fromLoad.Add(child);
                MarkLoaded(child);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!m_started) return;   // a snap-in that did not start has nothing to save
            string file = m_consoleFile;
            if (file == null && m_snapIn.IsModified
                && MessageBox.Show(this, "Save the console settings to a file?", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                file = AskFile();
            Save(file);
            foreach (View v in m_views.Values) Run(delegate { v.DoShutdown(new SyncStatus()); });
            m_views.Clear();
        }

        private string AskFile()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Console files (*.msc)|*.msc|All files|*.*";
            return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
        }

        /// <summary>Writes the snap-in's OnSaveCustomData to the console file.</summary>
        private void Save(string file)
        {
            if (file == null || !m_started) return;
            Run(delegate
            {
                byte[] data = m_snapIn.DoSaveCustomData(new SyncStatus());
                File.WriteAllBytes(file, data ?? new byte[0]);
                m_snapIn.IsModified = false;
            });
        }

        public void ShowError(Exception ex)
        {
            ShowError(this, ex);
        }

        internal static void ShowError(IWin32Window owner, Exception ex)
        {
            if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            System.Console.Error.WriteLine(ex);
            MessageBox.Show(owner, ex.GetType().Name + ": " + ex.Message, "Snap-in error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Runs a snap-in callback; an exception it lets out is shown, as MMC does.</summary>
        private void Run(MethodInvoker call)
        {
            try { call(); }
            catch (Exception ex) { ShowError(this, ex); }
        }

        // ---------------------------------------------------------------- images

        public void ImagesChanged()
        {
            if (m_imagesPending) return;
            m_imagesPending = true;
            Post(delegate { m_imagesPending = false; SyncImages(); });
        }

        private void SyncImages()
        {
            if (m_snapIn == null) return;
            foreach (Image img in m_snapIn.SmallImages.ToArrayFrom(m_smallImages.Images.Count))
                m_smallImages.Images.Add(img);
            m_tree.Invalidate();
            if (m_list != null) m_list.Invalidate();
        }

        private static int Image(int index) { return index < 0 ? 0 : index; }

        // ---------------------------------------------------------------- the scope tree

        private void RebuildTree()
        {
            m_tree.BeginUpdate();
            m_tree.Nodes.Clear();
            m_treeNodes.Clear();
            if (m_snapIn.RootNode != null) m_tree.Nodes.Add(MakeTreeNode(m_snapIn.RootNode));
            m_tree.EndUpdate();
        }

        private TreeNode MakeTreeNode(ScopeNode node)
        {
            TreeNode tn = new TreeNode();
            tn.Tag = node;
            m_treeNodes[node] = tn;
            UpdateTreeNode(tn, node);
            FillTreeChildren(tn, node);
            return tn;
        }

        private static void UpdateTreeNode(TreeNode tn, ScopeNode node)
        {
            tn.Text = node.DisplayName ?? "";
            tn.ImageIndex = Image(node.ImageIndex);
            tn.SelectedImageIndex = Image(node.SelectedImageIndex >= 0 ? node.SelectedImageIndex : node.ImageIndex);
        }

        /// <summary>
        /// Shows the node's children in order, keeping the tree nodes of those still there; a node
        /// not yet expanded gets a "+" unless it hides it.
        /// </summary>
        private void FillTreeChildren(TreeNode tn, ScopeNode node)
        {
            for (int i = tn.Nodes.Count - 1; i >= 0; i--)
            {
                ScopeNode s = tn.Nodes[i].Tag as ScopeNode;
                if (s != null && node.Children.Contains(s)) continue;
                if (s != null) Forget(s, tn.Nodes[i]);
                tn.Nodes.RemoveAt(i);
            }
            for (int i = 0; i < node.Children.Count; i++)
            {
                ScopeNode child = node.Children[i];
                if (i < tn.Nodes.Count && tn.Nodes[i].Tag == child) continue;
                TreeNode ctn;
                if (m_treeNodes.TryGetValue(child, out ctn) && ctn.Parent == tn) tn.Nodes.Remove(ctn);
                else ctn = MakeTreeNode(child);
                tn.Nodes.Insert(i, ctn);
            }
            if (node.Children.Count == 0 && !m_expanded.Contains(node) && !node.HideExpandIcon)
                tn.Nodes.Add(new TreeNode("..."));
        }

        private void Forget(ScopeNode node, TreeNode tn)
        {
            TreeNode mapped;
            if (!m_treeNodes.TryGetValue(node, out mapped) || mapped != tn) return;
            foreach (TreeNode child in tn.Nodes)
                if (child.Tag is ScopeNode) Forget((ScopeNode)child.Tag, child);
            m_treeNodes.Remove(node);
            View v;
            if (m_views.TryGetValue(node, out v))
            {
                m_views.Remove(node);
                Run(delegate { v.DoShutdown(new SyncStatus()); });
            }
        }

        public void ScopeNodeChanged(ScopeNode node)
        {
            if (InvokeRequired) { Post(delegate { ScopeNodeChanged(node); }); return; }
            TreeNode tn;
            if (m_treeNodes.TryGetValue(node, out tn)) UpdateTreeNode(tn, node);
            if (node == m_current) ActionsChanged();
            if (m_list != null)
            {
                foreach (ListViewItem item in m_list.Items)
                    if (item.Tag == node) UpdateItem(item, node);
            }
        }

        public void ChildrenChanged(ScopeNode parent)
        {
            if (InvokeRequired) { Post(delegate { ChildrenChanged(parent); }); return; }
            if (m_snapIn == null) return;
            if (parent == null) { RebuildTree(); return; }
            TreeNode tn;
            if (!m_treeNodes.TryGetValue(parent, out tn)) return;
            bool wasEmpty = tn.Nodes.Count == 0 || tn.Nodes[0].Tag == null;
            m_tree.BeginUpdate();
            FillTreeChildren(tn, parent);
            m_tree.EndUpdate();
            // Children arriving under a node the user has opened are shown.
            if (wasEmpty && m_expanded.Contains(parent) && parent.Children.Count > 0) tn.Expand();
            if (m_current != null && !m_treeNodes.ContainsKey(m_current))
                m_tree.SelectedNode = tn;   // the selected node went away
            else if (parent == m_current && m_list != null) ListChanged();
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            ScopeNode node = e.Node.Tag as ScopeNode;
            if (node != null && !EnsureExpanded(node)) e.Cancel = node.Children.Count == 0;
        }

        /// <summary>
        /// The first time a node is opened or selected its children are asked for: OnExpandFromLoad
        /// for a node that came from the console file, else OnExpand. False: not expanded (a
        /// node from the file that refused), so the next time OnExpand is called.
        /// </summary>
        private bool EnsureExpanded(ScopeNode node)
        {
            if (m_expanded.Contains(node)) return true;
            m_expanded.Add(node);
            bool done = true;
            if (m_fromLoad.Remove(node))
            {
                done = false;
                Run(delegate { done = node.DoExpandFromLoad(new SyncStatus()); });
                if (!done) m_expanded.Remove(node);
            }
            else
            {
                Run(delegate { node.DoExpand(new AsyncStatus()); });
            }
            TreeNode tn;
            if (m_treeNodes.TryGetValue(node, out tn)) FillTreeChildren(tn, node);
            return done;
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowScopeNode(e.Node.Tag as ScopeNode, false);
        }

        public void SelectScopeNode(View from, ScopeNode node)
        {
            // Asked from inside a snap-in callback: done once that callback has returned.
            Post(delegate
            {
                TreeNode tn;
                if (!m_treeNodes.TryGetValue(node, out tn)) return;
                if (from != m_view && node == from.ScopeNode)
                {
                    // A hidden view asking for its own node: it is made anew when next shown.
                    View cached;
                    if (m_views.TryGetValue(node, out cached) && cached == from)
                    {
                        m_views.Remove(node);
                        Run(delegate { from.DoShutdown(new SyncStatus()); });
                    }
                }
                else if (node == m_current) ShowScopeNode(node, true);
                else m_tree.SelectedNode = tn;
            });
        }

        // ---------------------------------------------------------------- the result pane

        /// <summary>Shows the node's default view; anew (after OnShutdown) when asked to renew it.</summary>
        private void ShowScopeNode(ScopeNode node, bool renew)
        {
            m_current = node;
            m_view = null;
            m_list = null;
            List<Control> old = new List<Control>();
            foreach (Control c in m_resultPane.Controls) old.Add(c);
            m_resultPane.Controls.Clear();
            foreach (Control c in old) if (!(c.Tag is FormView)) c.Dispose();
            if (node == null) { ActionsChanged(); return; }
            EnsureExpanded(node);
            if (node != m_current) return;  // expanding it changed the selection
            Run(node.RaiseActionsActivated);

            View view;
            if (m_views.TryGetValue(node, out view) && renew)
            {
                m_views.Remove(node);
                Run(delegate { view.DoShutdown(new SyncStatus()); });
                view = null;
            }

            if (node.ViewDescriptions.Count > 0)
            {
                int index = node.ViewDescriptions.DefaultIndex;
                if (index < 0 || index >= node.ViewDescriptions.Count) index = 0;
                ViewDescription desc = node.ViewDescriptions[index];
                if (desc is HtmlViewDescription) ShowHtml((HtmlViewDescription)desc);
                else if (view != null) ShowExisting(view);
                else Run(delegate { CreateView(node, desc); });
            }
            ActionsChanged();
        }

        private void CreateView(ScopeNode node, ViewDescription desc)
        {
            MmcListViewDescription lvd = desc as MmcListViewDescription;
            FormViewDescription fvd = desc as FormViewDescription;
            if (lvd != null)
            {
                MmcListView view = (MmcListView)Activator.CreateInstance(lvd.ViewType, true);
                view.Attach(m_snapIn, node, desc);
                m_views[node] = view;
                m_view = view;
                MakeList(lvd.Options);
                view.DoInitialize(new AsyncStatus());
                if (m_view == view) FillList();
                view.DoShow();
            }
            else if (fvd != null)
            {
                FormView view = (FormView)Activator.CreateInstance(fvd.ViewType, true);
                view.Attach(m_snapIn, node, desc);
                Control control = (Control)Activator.CreateInstance(fvd.ControlType, true);
                control.Dock = DockStyle.Fill;
                view.Control = control;
                control.Tag = view;
                m_views[node] = view;
                m_view = view;
                m_resultPane.Controls.Add(control);
                IFormViewControl fvc = control as IFormViewControl;
                if (fvc != null) fvc.Initialize(view);
                view.DoInitialize(new AsyncStatus());
                view.DoShow();
            }
        }

        private void ShowExisting(View view)
        {
            m_view = view;
            MmcListView lv = view as MmcListView;
            if (lv != null)
            {
                MakeList(((MmcListViewDescription)view.ViewDescription).Options);
                FillList();
            }
            else if (view is FormView && ((FormView)view).Control != null)
            {
                m_resultPane.Controls.Add(((FormView)view).Control);
            }
            Run(view.DoShow);
        }

        /// <summary>
        /// MMC shows an HTML view in an embedded web browser, but here it becomes text in a
        /// read-only box. A local file that exists is reduced by HtmlToText. Any other URL, or a
        /// file that fails to read, shows only the address under the display name.
        /// </summary>
        private void ShowHtml(HtmlViewDescription desc)
        {
            TextBox text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Vertical;
            text.Dock = DockStyle.Fill;
            text.BackColor = SystemColors.Window;
            string body = desc.Url != null ? desc.Url.ToString() : "";
            try
            {
                if (desc.Url != null && desc.Url.IsFile && File.Exists(desc.Url.LocalPath))
                    body = HtmlToText(File.ReadAllText(desc.Url.LocalPath));
            }
            catch (IOException) { }
            text.Text = (desc.DisplayName ?? "") + Environment.NewLine + Environment.NewLine + body;
            text.Select(0, 0);
            m_resultPane.Controls.Add(text);
        }

        /// <summary>The start page as plain text: the tags dropped, block ends turned into line breaks.</summary>
        private static string HtmlToText(string html)
        {
            string s = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<(br|/p|/h\d|/li|/tr|/div|/title)[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            s = System.Net.WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @"[ \t]+", " ");
            s = Regex.Replace(s, @"\s*\n\s*", "\n").Trim();
            return s.Replace("\n", Environment.NewLine);
        }

        private void MakeList(MmcListViewOptions options)
        {
            ListView list = new ListView();
            list.Dock = DockStyle.Fill;
            list.View = System.Windows.Forms.View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = (options & MmcListViewOptions.SingleSelect) == 0;
            list.SmallImageList = m_smallImages;
            list.ContextMenuStrip = m_listMenu;
            list.SelectedIndexChanged += List_SelectedIndexChanged;
            list.AfterLabelEdit += List_AfterLabelEdit;
            list.DoubleClick += List_DoubleClick;
            list.Tag = options;
            m_list = list;
            m_resultPane.Controls.Add(list);
        }

        /// <summary>One refill for a burst of changes (e.g. nodes added one by one).</summary>
        private void ListChanged()
        {
            if (m_listPending) return;
            m_listPending = true;
            Post(delegate { if (m_listPending) FillList(); });
        }

        /// <summary>The list: the scope node's children (unless excluded), then the view's result nodes.</summary>
        private void FillList()
        {
            m_listPending = false;
            MmcListView view = m_view as MmcListView;
            if (m_list == null || view == null) return;
            HashSet<Node> selected = new HashSet<Node>();
            foreach (ListViewItem item in m_list.SelectedItems) selected.Add((Node)item.Tag);

            m_list.BeginUpdate();
            m_list.Columns.Clear();
            foreach (MmcListViewColumn col in view.Columns) m_list.Columns.Add(col.Title, col.GetWidth());
            m_list.Items.Clear();
            List<Node> nodes = new List<Node>();
            if ((((MmcListViewOptions)m_list.Tag) & MmcListViewOptions.ExcludeScopeNodes) == 0)
                foreach (ScopeNode child in view.ScopeNode.Children) nodes.Add(child);
            foreach (ResultNode rn in view.ResultNodes) nodes.Add(rn);
            foreach (Node n in nodes)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = n;
                UpdateItem(item, n);
                m_list.Items.Add(item);
                if (selected.Contains(n)) item.Selected = true;
            }
            m_list.EndUpdate();
            SelectionMaybeChanged();
        }

        private void UpdateItem(ListViewItem item, Node n)
        {
            item.Text = n.DisplayName ?? "";
            item.ImageIndex = Image(n.ImageIndex);
            int columns = Math.Max(1, m_list.Columns.Count);
            while (item.SubItems.Count > 1) item.SubItems.RemoveAt(1);
            for (int i = 0; i < n.SubItemDisplayNames.Count && i + 1 < columns; i++)
                item.SubItems.Add(n.SubItemDisplayNames[i] ?? "");
        }

        public void ResultNodesChanged(MmcListView view)
        {
            if (InvokeRequired) { Post(delegate { ResultNodesChanged(view); }); return; }
            if (view == m_view) ListChanged();
        }

        public void ResultNodeChanged(ResultNode node)
        {
            if (InvokeRequired) { Post(delegate { ResultNodeChanged(node); }); return; }
            if (m_list == null) return;
            foreach (ListViewItem item in m_list.Items)
                if (item.Tag == node) UpdateItem(item, node);
            MmcListView view = m_view as MmcListView;
            if (view != null && view.SelectedNodes.Contains(node)) ActionsChanged();
        }

        public void SelectResultNode(ResultNode node, bool selected)
        {
            if (InvokeRequired) { Post(delegate { SelectResultNode(node, selected); }); return; }
            if (m_list == null) return;
            if (m_listPending) FillList();
            foreach (ListViewItem item in m_list.Items)
            {
                if (item.Tag == node)
                {
                    item.Selected = selected;
                    if (selected) { item.Focused = true; item.EnsureVisible(); }
                }
            }
        }

        private void List_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectionMaybeChanged();
        }

        /// <summary>One OnSelectionChanged for a burst of item changes.</summary>
        private void SelectionMaybeChanged()
        {
            if (m_selectionPending) return;
            m_selectionPending = true;
            Post(ApplySelection);
        }

        /// <summary>The list's selected items become the view's SelectedNodes; OnSelectionChanged follows.</summary>
        private void ApplySelection()
        {
            m_selectionPending = false;
            if (m_listPending) return;  // the refill applies the selection again
            MmcListView view = m_view as MmcListView;
            if (view == null || m_list == null) return;
            List<Node> nodes = new List<Node>();
            foreach (ListViewItem item in m_list.SelectedItems) nodes.Add((Node)item.Tag);
            bool same = nodes.Count == view.SelectedNodes.Count;
            for (int i = 0; same && i < nodes.Count; i++) same = nodes[i] == view.SelectedNodes[i];
            if (same) return;
            view.SetSelection(nodes);
            Run(delegate { view.DoSelectionChanged(new SyncStatus()); });
            ScopeNode single = SingleScopeSelection();
            if (single != null) Run(single.RaiseActionsActivated);
            ActionsChanged();
        }

        /// <summary>A single scope node selected in the list offers its own actions and verbs.</summary>
        private ScopeNode SingleScopeSelection()
        {
            MmcListView view = m_view as MmcListView;
            if (view == null || view.SelectedNodes.Count != 1) return null;
            return view.SelectedNodes[0] as ScopeNode;
        }

        private void List_DoubleClick(object sender, EventArgs e)
        {
            ScopeNode single = SingleScopeSelection();
            MmcListView view = m_view as MmcListView;
            TreeNode tn;
            if (single != null && m_treeNodes.TryGetValue(single, out tn)) m_tree.SelectedNode = tn;
            else if (view != null && view.SelectedNodes.Count > 0 && (view.SelectionData.EnabledStandardVerbs & StandardVerbs.Properties) != 0)
                DoVerb(StandardVerbs.Properties, null, view);
        }

        // ---------------------------------------------------------------- actions and verbs

        public void ActionsChanged()
        {
            if (m_actionsPending) return;
            m_actionsPending = true;
            Post(delegate { m_actionsPending = false; FillActionsPane(); });
        }

        /// <summary>One line of the actions pane or a context menu; Run null is a separator.</summary>
        private sealed class Entry
        {
            public string Text, Tip;
            public bool Enabled = true;
            public MethodInvoker Run;
        }

        private void FillActionsPane()
        {
            m_actionsPane.SuspendLayout();
            List<Control> old = new List<Control>();
            foreach (Control c in m_actionsPane.Controls) old.Add(c);
            m_actionsPane.Controls.Clear();
            foreach (Control c in old) c.Dispose();
            if (m_current != null)
            {
                AddHeader(m_current.DisplayName);
                AddLinks(Entries(m_current, null));
            }
            MmcListView view = m_view as MmcListView;
            if (view != null && view.SelectedNodes.Count > 0)
            {
                AddHeader(view.SelectedNodes.Count == 1 ? view.SelectedNodes[0].DisplayName : view.SelectedNodes.Count + " items selected");
                AddLinks(SelectionEntries(false));
            }
            m_actionsPane.ResumeLayout();
        }

        private void AddHeader(string text)
        {
            Label l = new Label();
            l.Text = text ?? "";
            l.AutoSize = false;
            l.Width = 215;
            l.Height = 22;
            l.TextAlign = ContentAlignment.MiddleLeft;
            l.Font = new Font(Font, FontStyle.Bold);
            l.BackColor = SystemColors.ControlLight;
            l.Margin = new Padding(3, 8, 3, 2);
            m_actionsPane.Controls.Add(l);
        }

        private void AddLinks(List<Entry> entries)
        {
            foreach (Entry en in entries)
            {
                if (en.Run == null)
                {
                    Label sep = new Label();
                    sep.AutoSize = false;
                    sep.Height = 2;
                    sep.Width = 200;
                    sep.BorderStyle = BorderStyle.Fixed3D;
                    sep.Margin = new Padding(12, 3, 3, 3);
                    m_actionsPane.Controls.Add(sep);
                    continue;
                }
                MethodInvoker run = en.Run;
                // Actions appear as plain text links without their ImageIndex images, which MMC's
                // actions pane shows beside each action.
                LinkLabel link = new LinkLabel();
                link.Text = en.Text;
                link.AutoSize = true;
                link.Enabled = en.Enabled;
                link.Margin = new Padding(12, 2, 3, 2);
                link.LinkClicked += delegate { run(); };
                m_actionsPane.Controls.Add(link);
            }
        }

        private static bool FillMenu(ToolStripItemCollection items, List<Entry> entries)
        {
            items.Clear();
            foreach (Entry en in entries)
            {
                if (en.Run == null) { items.Add(new ToolStripSeparator()); continue; }
                MethodInvoker run = en.Run;
                ToolStripMenuItem mi = new ToolStripMenuItem(en.Text);
                mi.ToolTipText = en.Tip;
                mi.Enabled = en.Enabled;
                mi.Click += delegate { run(); };
                items.Add(mi);
            }
            return items.Count > 0;
        }

        /// <summary>
        /// The list's selection: a single scope node offers its own actions and verbs, anything
        /// else the view's SelectionData.
        /// </summary>
        private List<Entry> SelectionEntries(bool raiseActivated)
        {
            MmcListView view = m_view as MmcListView;
            if (view == null || view.SelectedNodes.Count == 0) return new List<Entry>();
            ScopeNode single = SingleScopeSelection();
            if (single == null) return Entries(null, view);
            if (raiseActivated) Run(single.RaiseActionsActivated);
            return Entries(single, null);
        }

        /// <summary>
        /// The actions then the enabled verbs of a scope node (node != null) or of a view's
        /// selection; a click goes back to the node or the view.
        /// </summary>
        private List<Entry> Entries(ScopeNode node, MmcListView view)
        {
            List<Entry> entries = new List<Entry>();
            ActionsPaneItemCollection actions = node != null ? node.ActionsPaneItems : view.SelectionData.ActionsPaneItems;
            StandardVerbs verbs = node != null ? node.EnabledStandardVerbs : view.SelectionData.EnabledStandardVerbs;
            foreach (ActionsPaneItem a in actions)
            {
                if (a is ActionSeparator) { entries.Add(new Entry()); continue; }
                SyncAction action = a as SyncAction;
                if (action == null) continue;
                Entry en = new Entry();
                en.Text = action.DisplayName;
                en.Tip = action.Description;
                en.Enabled = action.Enabled;
                en.Run = delegate { DoAction(action, node, view); };
                entries.Add(en);
            }
            bool first = true;
            foreach (StandardVerbs verb in new StandardVerbs[] { StandardVerbs.Refresh, StandardVerbs.Rename, StandardVerbs.Delete, StandardVerbs.Properties })
            {
                if ((verbs & verb) == 0) continue;
                if (first && entries.Count > 0) entries.Add(new Entry());
                first = false;
                StandardVerbs v = verb;
                Entry en = new Entry();
                en.Text = verb.ToString();
                en.Run = delegate { DoVerb(v, node, view); };
                entries.Add(en);
            }
            return entries;
        }

        private void DoAction(SyncAction action, ScopeNode node, MmcListView view)
        {
            ShowStatus("");
            if (node != null) Run(delegate { node.DoSyncAction(action, new SyncStatus()); });
            else Run(delegate { view.DoSyncSelectionAction(action, new SyncStatus()); });
            ActionsChanged();
        }

        private void DoVerb(StandardVerbs verb, ScopeNode node, MmcListView view)
        {
            ShowStatus("");
            switch (verb)
            {
                case StandardVerbs.Refresh:
                    if (node != null) Run(delegate { node.DoRefresh(new AsyncStatus()); });
                    else Run(delegate { view.DoRefresh(new AsyncStatus()); });
                    break;
                case StandardVerbs.Delete:
                    if (node != null) Run(delegate { node.DoDelete(new SyncStatus()); });
                    else Run(delegate { view.DoDelete(new SyncStatus()); });
                    break;
                case StandardVerbs.Rename:
                    StartRename(node, view);
                    break;
                case StandardVerbs.Properties:
                    PropertyPageCollection pages = new PropertyPageCollection();
                    string title = node != null ? node.DisplayName
                        : (view.SelectedNodes.Count == 1 ? view.SelectedNodes[0].DisplayName : view.SelectedNodes.Count + " items");
                    if (node != null) Run(delegate { node.DoAddPropertyPages(pages); });
                    else Run(delegate { view.DoAddPropertyPages(pages); });
                    if (pages.Count > 0) Run(delegate { PropertySheetForm.Show(this, title + " Properties", pages); });
                    break;
            }
            ActionsChanged();
        }

        /// <summary>Rename edits the label in place; the text goes to OnRename, which sets the name.</summary>
        private void StartRename(ScopeNode node, MmcListView view)
        {
            Node target = node != null ? (Node)node : (view.SelectedNodes.Count > 0 ? view.SelectedNodes[0] : null);
            if (target == null) return;
            m_renaming = target;
            if (m_list != null)
            {
                foreach (ListViewItem item in m_list.Items)
                {
                    if (item.Tag == target) { m_list.LabelEdit = true; item.BeginEdit(); return; }
                }
            }
            TreeNode tn;
            if (node != null && m_treeNodes.TryGetValue(node, out tn)) { m_tree.LabelEdit = true; tn.BeginEdit(); }
        }

        private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true;
            m_tree.LabelEdit = false;
            ScopeNode node = e.Node.Tag as ScopeNode;
            if (e.Label != null && node != null && node == m_renaming) Rename(node, null, e.Label);
        }

        private void List_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            e.CancelEdit = true;
            m_list.LabelEdit = false;
            Node target = (Node)m_list.Items[e.Item].Tag;
            if (e.Label == null || target != m_renaming) return;
            if (target is ScopeNode) Rename((ScopeNode)target, null, e.Label);
            else Rename(null, m_view as MmcListView, e.Label);
        }

        private void Rename(ScopeNode node, MmcListView view, string text)
        {
            m_renaming = null;
            Post(delegate
            {
                if (node != null) Run(delegate { node.DoRename(text, new SyncStatus()); });
                else if (view != null) Run(delegate { view.DoRename(text, new SyncStatus()); });
            });
        }

        // ---------------------------------------------------------------- status and threads

        public void ShowStatus(string text)
        {
            if (InvokeRequired) { Post(delegate { ShowStatus(text); }); return; }
            m_status.Text = text ?? "";
        }

        /// <summary>Runs the call later on the UI thread (an exception it lets out is shown).</summary>
        private void Post(MethodInvoker call)
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke(new MethodInvoker(delegate { Run(call); }));
        }
    }
}
