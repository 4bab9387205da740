/*
 * Shows errors, warnings, information and yes/no questions under one caption taken from the string
 * table. Most kinds come in two forms: one calls MessageBox directly, the other passes
 * MessageBoxParameters to an MMC console's ShowDialog. The MCException overloads may log and then
 * show localizedMessage, and PostError queues an error onto the snap-in's thread.
 */
using System;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;

namespace ManagementConsole
{
	/// <summary>
	/// Handles all the messages.
	/// </summary>
	public class MessageManager
	{
        /// <summary>
        /// Read once, when the class is first used, which also creates the shared
        /// MCResourceManager; a missing key leaves the caption null.
        /// </summary>
        private static string m_title = MCResourceManager.TheManager.GetString("syrevan_mc");
        public static SnapIn m_snapin = null;

		public MessageManager()
		{
		}

		public static void DisplayError(string message)
		{
            MessageBox.Show(message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

        /// <summary>
        /// Goes through the MMC console's ShowDialog instead of a free-standing MessageBox.
        /// </summary>
        public static void DisplayError(Microsoft.ManagementConsole.Advanced.Console console, string message)
        {
            MessageBoxParameters messageBoxParams = new MessageBoxParameters();
            messageBoxParams.Caption = m_title;
            messageBoxParams.Buttons = MessageBoxButtons.OK;
            messageBoxParams.Icon = MessageBoxIcon.Error;
            messageBoxParams.Text = message;
            console.ShowDialog(messageBoxParams);
        }

        public static void DisplayError(MCException ex)
        {
            // Only exceptions without a source URL are logged here; those with one are shown but
            // not logged by this method.
            if (ex.sourceUrl == null || ex.sourceUrl.Length == 0)
            {
                ManagementSession.LogException(ex, "");
            }

            DisplayError(ex.localizedMessage);
        }

        public static void DisplayError(Microsoft.ManagementConsole.Advanced.Console console, MCException ex)
        {
            if (ex.sourceUrl == null || ex.sourceUrl.Length == 0)
            {
                ManagementSession.LogException(ex, "");
            }

            DisplayError(console, ex.localizedMessage);
        }

        private delegate void ErrorDelegate(string msg);
        /// <summary>
        /// ex must be an MCException: the as-cast gives null for anything else, and
        /// localizedMessage is then read on null.
        /// </summary>
        public static void PostError(System.Exception ex)
        {
            MCException mce = ex as MCException;
            string message = mce.localizedMessage;
            // BeginInvoke queues DisplayError for the snap-in's thread and returns without
            // waiting; TheSnapIn must already be set.
            ManagementSnapIn.TheSnapIn.BeginInvoke(new ErrorDelegate(MessageManager.DisplayError), message);
        }

		public static void DisplayWarning(string message)
		{
            MessageBox.Show(message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

        public static void DisplayWarning(Microsoft.ManagementConsole.Advanced.Console console, string message)
        {
            MessageBoxParameters messageBoxParams = new MessageBoxParameters();
            messageBoxParams.Caption = m_title;
            messageBoxParams.Buttons = MessageBoxButtons.OK;
            messageBoxParams.Icon = MessageBoxIcon.Warning;
            messageBoxParams.Text = message;
            console.ShowDialog(messageBoxParams);
        }

		public static void DisplayInformation(string message)
		{
			MessageBox.Show(message, m_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

        public static void DisplayInformation(Microsoft.ManagementConsole.Advanced.Console console, string message)
        {
            MessageBoxParameters messageBoxParams = new MessageBoxParameters();
            messageBoxParams.Caption = m_title;
            messageBoxParams.Buttons = MessageBoxButtons.OK;
            messageBoxParams.Icon = MessageBoxIcon.Information;
            messageBoxParams.Text = message;
            console.ShowDialog(messageBoxParams);
        }

		public static bool Confirm(string message)
		{
            DialogResult result = MessageBox.Show(message, m_title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			// Only Yes gives true; No gives false.
			return result == DialogResult.Yes;
		}

        public static bool Confirm(Microsoft.ManagementConsole.Advanced.Console console, string message)
        {
            MessageBoxParameters messageBoxParams = new MessageBoxParameters();
            messageBoxParams.Caption = m_title;
            messageBoxParams.Buttons = MessageBoxButtons.YesNo;
            messageBoxParams.Icon = MessageBoxIcon.Warning;
            messageBoxParams.Text = message;
            DialogResult result = console.ShowDialog(messageBoxParams);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// resource_name is a string table key; a missing key falls back to the generic English
        /// question.
        /// </summary>
        public static bool ConfirmDelete(Microsoft.ManagementConsole.Advanced.Console console, string resource_name)
        {
            string message = MCResourceManager.TheManager.GetString(resource_name);
            if (message == null)
            {
                message = "Are you sure you want to delete the item?";
            }

            return Confirm(console, message);
        }

		public static bool ConfirmCancelChanges()
		{
			// Fixed English text, not taken from the string table.
			string message = "Are you sure you want to discard the changes?";
			return Confirm(message);
		}

        public static bool ConfirmCancelChanges(Microsoft.ManagementConsole.Advanced.Console console)
        {
            string message = "Are you sure you want to discard the changes?";
            return Confirm(console, message);
        }

	}
}
