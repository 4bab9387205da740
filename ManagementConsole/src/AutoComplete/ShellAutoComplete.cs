using System;
using System.Windows.Forms;

namespace ManagementConsole.AutoComplete
{
    /// <summary>
    /// Turns on auto-completion for a combo box. The shell's IAutoComplete2 object is not there
    /// under Mono, so the combo box's own AutoCompleteMode and AutoCompleteSource do the work.
    /// </summary>
    public sealed class ShellAutoComplete
    {
        /// <summary>
        /// Completion options, in the order of the shell's ACO_* flags
        /// </summary>
        [Flags]
        public enum AutoCompleteOptions
        {
            None = 0x0,
            AutoSuggest = 0x1
        }

        private ShellAutoComplete() { }

        /// <summary>
        /// The combo box completes from its own items; no other source list is read.
        /// </summary>
        public static void EnableAutoComplete(ComboBox combo, object source, AutoCompleteOptions options)
        {
            combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            if ((options & AutoCompleteOptions.AutoSuggest) != 0)
                combo.AutoCompleteMode = AutoCompleteMode.Suggest;
            else
                combo.AutoCompleteMode = AutoCompleteMode.None;
        }
    }
}
