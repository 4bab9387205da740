/*
 * Adapts a PageControl to an MMC property page, with a shared PropertyDataMgr doing the data work.
 * When a page with no unsaved edits becomes active, the manager initialises it; when left, the manager
 * validates it. The page's dirty events are mirrored into the sheet's Dirty flag. Apply submits
 * and then reloads, while OK only submits, and any failure is shown in a message box on the parent
 * sheet and makes the call return false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using System.Drawing.Drawing2D;


namespace ManagementConsole
{
	/// <summary>
	/// Wrapper for PageControl subclass to provide MMC PropertyPage interface.
	/// </summary>
	class PropertyPageWrapper : Microsoft.ManagementConsole.PropertyPage
	{
		PropertyDataMgr m_dataMgr;

		public PropertyPageWrapper(PropertyDataMgr dataMgr, PageControl page)
		{
			this.Control = page;
			m_dataMgr = dataMgr;
			m_dataMgr.AddPage(page);
			Title = page.GetShortTitle();
			page.DirtyStateChanged += new EventHandler(page_DirtyStateChanged);
		}

		private void page_DirtyStateChanged(object sender, EventArgs e)
		{
			Dirty = ((PageControl)Control).IsDirty;
		}

		protected override void OnSetActive()
		{
			if (!((PageControl)Control).IsDirty)
				m_dataMgr.InitPage((PageControl)Control);
		}

		protected override bool OnKillActive()
		{
			return m_dataMgr.ValidatePage((PageControl)Control);
		}

		protected override bool OnApply()
		{
			try
			{
				// DoSubmit can fail by returning false, by throwing MCException, or by throwing
				// another exception. Any other exception is wrapped in an MCException so that one
				// display routine handles both kinds.
				if (!m_dataMgr.DoSubmit())
				{
					return false;
				}
			}
			catch (MCException ex)
			{
				// Something went wrong applying the properties.
				DisplayError(ex);
				return false;
			}
			catch (Exception ex)
			{
				// Something went wrong applying the properties.
				DisplayError(new MCException(ex));
				return false;
			}

			try
			{
				// Reload runs only after a successful submit. Its errors are prefixed with a
				// separate resource text, because the changes were already submitted.
				return m_dataMgr.DoReload();
			}
			catch (Exception ex)
			{
				// Something went wrong reloading properties after a successful apply.
				MCException mcEx = new MCException(ex);
				string message = MCResourceManager.TheManager.GetString("reload_error") + "\n\n" + mcEx.localizedMessage;
				DisplayError(message);
				return false;
			}
		}

		protected override bool OnOK()
		{
			try
			{
				// OK submits without reloading afterwards.
				return m_dataMgr.DoSubmit();
			}
			catch (MCException ex)
			{
				// Something went wrong applying the properties.
				DisplayError(ex);
				return false;
			}
			catch (Exception ex)
			{
				// Something went wrong applying the properties.
				DisplayError(new MCException(ex));
				return false;
			}
		}

		protected override void OnCancel()
		{
			base.OnCancel();
		}

		/// <summary>
		/// Displays an error from a MCException or primitive string.
		/// </summary>
		private void DisplayError(string message)
		{
			MessageBoxParameters mboxParams = new MessageBoxParameters();
			mboxParams.Caption = MCResourceManager.TheManager.GetString("sft_mc");
			mboxParams.Buttons = MessageBoxButtons.OK;
			mboxParams.Icon = MessageBoxIcon.Error;
			mboxParams.Text = message;

			ParentSheet.ShowDialog(mboxParams);
		}

		private void DisplayError(MCException ex)
        {
			// Exceptions that carry a sourceUrl are shown without being logged here.
			if (ex.sourceUrl == null || ex.sourceUrl.Length == 0)
				ManagementSession.LogException(ex, "");

			DisplayError(ex.localizedMessage);
		}
	}
}
