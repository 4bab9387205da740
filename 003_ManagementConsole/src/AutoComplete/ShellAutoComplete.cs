using System;
using System.Collections;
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
            AutoSuggest = 0x1,
            AutoAppend = 0x2
        }

        private ShellAutoComplete() { }

        /// <summary>
        /// A null source completes from the combo box's own items; otherwise the strings of the
        /// given list are offered.
        /// </summary>
        public static void EnableAutoComplete(ComboBox combo, object source, AutoCompleteOptions options)
        {
            if (source == null)
            {
                combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            }
            else
            {
                AutoCompleteStringCollection strings = new AutoCompleteStringCollection();
                foreach (object item in (IEnumerable)source)
                {
                    strings.Add(item.ToString());
                }
                combo.AutoCompleteCustomSource = strings;
                combo.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }

            bool suggest = (options & AutoCompleteOptions.AutoSuggest) != 0;
            bool append = (options & AutoCompleteOptions.AutoAppend) != 0;
            if (suggest && append)
                combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            else if (suggest)
                combo.AutoCompleteMode = AutoCompleteMode.Suggest;
            else if (append)
                combo.AutoCompleteMode = AutoCompleteMode.Append;
            else
                combo.AutoCompleteMode = AutoCompleteMode.None;
        }
    }
}
