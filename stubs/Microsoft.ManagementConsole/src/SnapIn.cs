// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): the snap-in base classes,
// the snap-in image lists, the registration attributes and the installer. Only the members the
// snap-in calls or overrides; the host (src/Host) plays MMC's part.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    /// <summary>What the host window does when the snap-in's nodes, lists and images change.</summary>
    internal interface IConsoleHost
    {
        Control UI { get; }
        void ScopeNodeChanged(ScopeNode node);
        void ChildrenChanged(ScopeNode parent);
        void ResultNodesChanged(MmcListView view);
        void ResultNodeChanged(ResultNode node);
        void ActionsChanged();
        void SelectScopeNode(View from, ScopeNode node);
        void ShowError(Exception ex);
        void SelectResultNode(ResultNode node, bool selected);
        void ImagesChanged();
        void ShowStatus(string text);
    }

    public abstract class SnapInBase
    {
        internal static IConsoleHost Host;
        internal static SnapInBase Current;

        private Advanced.Console m_console;

        protected SnapInBase()
        {
            Current = this;
            m_console = new Advanced.Console();
        }

        public Advanced.Console Console { get { return m_console; } }

        public bool IsModified { get; set; }

        public object Invoke(Delegate method, params object[] args)
        {
            Control ui = Host != null ? Host.UI : null;
            if (ui != null && ui.IsHandleCreated && ui.InvokeRequired)
                return ui.Invoke(method, args);
            return method.DynamicInvoke(args);
        }

        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            Control ui = Host != null ? Host.UI : null;
            if (ui != null && ui.IsHandleCreated)
                return ui.BeginInvoke(new Func<object>(delegate
                {
                    // Nobody waits for the result: an exception is shown instead of kept.
                    try { return method.DynamicInvoke(args); }
                    catch (Exception ex) { Host.ShowError(ex); return null; }
                }));
            return new DoneResult(method.DynamicInvoke(args));
        }

        protected virtual void OnInitialize() { }
        protected virtual void OnLoadCustomData(AsyncStatus status, byte[] persistenceData) { }
        protected virtual byte[] OnSaveCustomData(SyncStatus status) { return null; }

        internal void DoInitialize() { OnInitialize(); }
        internal void DoLoadCustomData(AsyncStatus status, byte[] data) { OnLoadCustomData(status, data); }
        internal byte[] DoSaveCustomData(SyncStatus status) { return OnSaveCustomData(status); }

        private sealed class DoneResult : IAsyncResult
        {
            private readonly object m_result;
            public DoneResult(object result) { m_result = result; }
            public object AsyncState { get { return m_result; } }
            public System.Threading.WaitHandle AsyncWaitHandle { get { return new System.Threading.ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public abstract class NamespaceSnapInBase : SnapInBase
    {
        private ScopeNode m_root;
        private readonly SnapInImageList m_small = new SnapInImageList();
        private readonly SnapInImageList m_large = new SnapInImageList();

        public ScopeNode RootNode
        {
            get { return m_root; }
            set
            {
                m_root = value;
                if (value != null) value.m_snapIn = this;
                if (Host != null) Host.ChildrenChanged(null);
            }
        }

        public SnapInImageList SmallImages { get { return m_small; } }
        public SnapInImageList LargeImages { get { return m_large; } }
    }

    public abstract class SnapIn : NamespaceSnapInBase
    {
        protected virtual bool OnShowInitializationWizard() { return true; }

        internal bool DoShowInitializationWizard() { return OnShowInitializationWizard(); }
    }

    /// <summary>Images by index; a strip is cut into square images as high as the strip.</summary>
    public sealed class SnapInImageList
    {
        private readonly List<Image> m_images = new List<Image>();

        internal SnapInImageList() { }

        public int Count { get { lock (m_images) return m_images.Count; } }

        public void Add(Image image)
        {
            lock (m_images) m_images.Add(image);
            if (SnapInBase.Host != null) SnapInBase.Host.ImagesChanged();
        }

        public void AddStrip(Image imageStrip)
        {
            int side = imageStrip.Height;
            lock (m_images)
            {
                for (int x = 0; x + side <= imageStrip.Width; x += side)
                {
                    Bitmap one = new Bitmap(side, side);
                    using (Graphics g = Graphics.FromImage(one))
                        g.DrawImage(imageStrip, new Rectangle(0, 0, side, side), new Rectangle(x, 0, side, side), GraphicsUnit.Pixel);
                    m_images.Add(one);
                }
            }
            if (SnapInBase.Host != null) SnapInBase.Host.ImagesChanged();
        }

        internal Image[] ToArrayFrom(int start)
        {
            lock (m_images)
            {
                if (start >= m_images.Count) return new Image[0];
                return m_images.GetRange(start, m_images.Count - start).ToArray();
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        public SnapInSettingsAttribute(string snapInGuid) { Guid = new Guid(snapInGuid); }
        public Guid Guid { get; private set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Vendor { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInAboutAttribute : Attribute
    {
        public SnapInAboutAttribute(string resourceDllName) { ResourceDllName = resourceDllName; }
        public string ResourceDllName { get; private set; }
        public bool ApplicationBaseRelative { get; set; }
        public int DisplayNameId { get; set; }
        public int DescriptionId { get; set; }
        public int VendorId { get; set; }
        public int VersionId { get; set; }
        public int IconId { get; set; }
        public int FolderBitmapsColorMask { get; set; }
        public int LargeFolderBitmapId { get; set; }
        public int SmallFolderBitmapId { get; set; }
        public int SmallFolderSelectedBitmapId { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInHelpTopicAttribute : Attribute
    {
        public SnapInHelpTopicAttribute(string helpTopic) { HelpTopic = helpTopic; }
        public string HelpTopic { get; private set; }
        public bool ApplicationBaseRelative { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SnapInLinkedHelpTopicAttribute : Attribute
    {
        public SnapInLinkedHelpTopicAttribute(string helpTopic) { HelpTopic = helpTopic; }
        public string HelpTopic { get; private set; }
        public bool ApplicationBaseRelative { get; set; }
    }

    /// <summary>Registers a snap-in with MMC under installutil; here the host needs no registration.</summary>
    public class SnapInInstaller : System.Configuration.Install.Installer
    {
    }
}
