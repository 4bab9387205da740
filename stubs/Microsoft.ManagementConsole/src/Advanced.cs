// Stand-in for the MMC 3.0 managed API (Microsoft.ManagementConsole.Advanced): the console the
// snap-in shows its dialogs through, message-box parameters and the shared-data type of
// SelectionData.Update. Dialogs are shown modally over the stand-in host's main window.
using System;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Advanced
{
    public sealed class Console
    {
        internal Console() { }

        private static IWin32Window Owner
        {
            get { return SnapInBase.Host != null ? SnapInBase.Host.UI : null; }
        }

        public DialogResult ShowDialog(Form form)
        {
            return Owner != null ? form.ShowDialog(Owner) : form.ShowDialog();
        }

        public DialogResult ShowDialog(CommonDialog dialog)
        {
            return Owner != null ? dialog.ShowDialog(Owner) : dialog.ShowDialog();
        }

        public DialogResult ShowDialog(MessageBoxParameters parameters)
        {
            return ShowMessageBox(Owner, parameters);
        }

        internal static DialogResult ShowMessageBox(IWin32Window owner, MessageBoxParameters p)
        {
            if (owner != null)
                return MessageBox.Show(owner, p.Text, p.Caption, p.Buttons, p.Icon);
            return MessageBox.Show(p.Text, p.Caption, p.Buttons, p.Icon);
        }
    }

    public sealed class MessageBoxParameters
    {
        public MessageBoxParameters()
        {
            Caption = "";
            Text = "";
            Buttons = MessageBoxButtons.OK;
            Icon = MessageBoxIcon.None;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        public MessageBoxButtons Buttons { get; set; }
        public MessageBoxIcon Icon { get; set; }
    }

    /// <summary>Data shared with extension snap-ins; none are loaded here, so it carries nothing.</summary>
    public sealed class WritableSharedData
    {
    }
}
