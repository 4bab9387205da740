// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole): the status objects handed to
// the snap-in's callbacks. Progress and completion texts go to the stand-in host's status bar.
using System;

namespace Microsoft.ManagementConsole
{
    public abstract class Status
    {
        internal Status() { }

        public void ReportProgress(int workProcessed, int totalWork, string statusText)
        {
            Show(totalWork > 0 ? string.Format("{0} ({1}/{2})", statusText, workProcessed, totalWork) : statusText);
        }

        internal static void Show(string text)
        {
            if (SnapInBase.Host != null) SnapInBase.Host.ShowStatus(text);
        }
    }

    public sealed class SyncStatus : Status
    {
        internal SyncStatus() { }
    }

    public sealed class AsyncStatus : Status
    {
        internal AsyncStatus() { }

        public void Complete(string statusText, bool succeeded)
        {
            Show(statusText);
        }
    }
}
