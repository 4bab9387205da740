/*
 * Shows and edits where an application's shortcuts are published: the desktop, Quick Launch, Send
 * To, and a folder under the Start Menu. Init clears the check boxes, fills the folder list from
 * the session's Start Menu shortcuts, and then checks a box for each of the application's entries
 * that is not deleted. Validate checks the folder text and then brings the application's PublishTo
 * list in line with the boxes, either adding new entries or marking matching entries as deleted.
 * The Advanced button runs Validate, edits a clone in a popup, copies its PublishTo array back,
 * and calls Init again. Check box and folder changes raise ValueChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ManagementConsole.AutoComplete;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Summary description for cntrlPublishTos.
	/// </summary>
	public class cntrlPublishTos : UserControl, ICustomControl
	{
		#region UI Controls

		protected System.Windows.Forms.CheckBox checkDesktop;
		protected System.Windows.Forms.CheckBox checkQuickLaunch;
		protected System.Windows.Forms.CheckBox checkStartMenu;
		protected System.Windows.Forms.ComboBox comboFolder;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected ErrorProvider errorProvider1;

		#endregion UI Controls

		protected ManagementSession m_sess;

		protected DallaDex.Management.BusinessObjects.ManagedApp					m_app;
		/// <summary>
		/// Each of these fields holds the application's existing entry for one location, or null.
		/// Validate adds a new entry only when the box is checked and the field is null.
		/// </summary>
		protected DallaDex.Management.BusinessObjects.PublishTo						m_publishToDesktop;
		protected DallaDex.Management.BusinessObjects.PublishTo						m_publishToQuickLaunch;
		protected DallaDex.Management.BusinessObjects.PublishTo						m_publishToSendTo;
		protected DallaDex.Management.BusinessObjects.PublishTo						m_publishToStartMenu;
		protected System.Windows.Forms.CheckBox checkSendTo;
		protected System.Windows.Forms.Button cmdAdvanced;

		// Holds all PublishTo objs of this app.
		protected DallaDex.Management.BusinessObjects.PublishTo[]					m_allPublishTos;

		/// <summary>
		/// These are path prefixes matched with StartsWith. The Quick Launch match ignores case and
		/// the other three are case-sensitive.
		/// </summary>
		internal static string CSIDL_DESKTOP = "%CSIDL_DESKTOPDIRECTORY%";
		internal static string CSIDL_QUICKLAUNCH = "%CSIDL_APPDATA%\\Microsoft\\Internet Explorer\\Quick Launch";
		internal static string CSIDL_SENDTO = "%CSIDL_SENDTO%";
		internal static string CSIDL_STARTMENU = "%CSIDL_PROGRAMS%";
		internal static char[] invalidChars = "<>:\"/|".ToCharArray();

		public cntrlPublishTos()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Override methods

		public void Init(ManagementSession session, object busobj)
		{
			checkDesktop.Checked = false;
			checkQuickLaunch.Checked = false;
			checkStartMenu.Checked = false;
			checkSendTo.Checked = false;
			m_publishToDesktop = null;
			m_publishToQuickLaunch = null;
			m_publishToStartMenu = null;
			m_publishToSendTo = null;
			comboFolder.Enabled = false;

			m_app = busobj as DallaDex.Management.BusinessObjects.ManagedApp;
			m_sess = session;
			try
			{
				// The combo list holds only the part of each path that comes after the Start Menu
				// prefix. For example, "%CSIDL_PROGRAMS%\Tools" becomes "\Tools". Empty paths and
				// repeated folders are skipped.
				m_allPublishTos = m_sess.GetApplicationShortcuts(CSIDL_STARTMENU);
				ArrayList folders = new ArrayList();
				string foldername;
				foreach(DallaDex.Management.BusinessObjects.PublishTo pub in m_allPublishTos)
				{
					foldername = pub.publishTo;
					if (foldername != null && foldername.Length > 0 && !folders.Contains(foldername.Substring(CSIDL_STARTMENU.Length)))
					{
						folders.Add(foldername.Substring(CSIDL_STARTMENU.Length));
					}
				}

				comboFolder.Items.Clear();
				comboFolder.Items.AddRange(folders.ToArray());
				AutoComplete.ShellAutoComplete.EnableAutoComplete(comboFolder, null, AutoComplete.ShellAutoComplete.AutoCompleteOptions.AutoSuggest);  
			}
			catch(MCException me)
			{
				MessageManager.DisplayError(me);
			}
			catch(Exception e) 
			{
				MessageManager.DisplayError(new MCException(e)); 
			}

			// This runs even when loading the folder list failed, so the check boxes still show
			// the application's own entries.
			DallaDex.Management.BusinessObjects.PublishTo[] pubIDkeys = m_app.publishTos;
			if (pubIDkeys == null || pubIDkeys.Length < 1)
				return;

			foreach(DallaDex.Management.BusinessObjects.PublishTo pubIDkey in pubIDkeys)
			{
				// Entries already marked deleted are skipped, so a shortcut removed earlier leaves
				// its box unchecked.
				if (pubIDkey.isDeleted())
					continue;
				if (pubIDkey.publishTo.StartsWith(CSIDL_DESKTOP))
				{
					m_publishToDesktop = pubIDkey;
					checkDesktop.Checked = true;
				}
				else if (pubIDkey.publishTo.ToUpper().StartsWith(CSIDL_QUICKLAUNCH.ToUpper()))
				{
					m_publishToQuickLaunch = pubIDkey;
					checkQuickLaunch.Checked = true;
				}
				else if (pubIDkey.publishTo.StartsWith(CSIDL_SENDTO))
				{
					m_publishToSendTo = pubIDkey;
					checkSendTo.Checked = true;
				}
				else if (m_publishToStartMenu == null && pubIDkey.publishTo.StartsWith(CSIDL_STARTMENU))
				{
					m_publishToStartMenu = pubIDkey;
					checkStartMenu.Checked = true;
					comboFolder.Text = pubIDkey.publishTo.Substring(CSIDL_STARTMENU.Length);
				}
			}
		}

		public void Validate()
		{
			// Start Menu Folder
			if (checkStartMenu.Checked)
			{
				// Besides the listed characters, a doubled backslash is rejected, as in
				// "\Tools\\Sub". The empty-message exception tells callers to stop; the error
				// itself is shown through errorProvider1.
				if (comboFolder.Text.IndexOfAny(invalidChars) > 0 || comboFolder.Text.IndexOf("\\\\") >= 0)
				{
					errorProvider1.SetError(comboFolder, "Invalid Start Menu folder.");
					throw new Exception("");
				}
			}
			// Clears the error after a valid folder, or when the Start Menu box is unchecked.
			errorProvider1.SetError(comboFolder, "");

			// Desktop
			if (checkDesktop.Checked && m_publishToDesktop == null)
			{
				// A new entry is named after the application and is added to its list. Nothing is
				// saved at this point.
				m_publishToDesktop = new DallaDex.Management.BusinessObjects.PublishTo();
				m_publishToDesktop.name = m_app.name;
				m_publishToDesktop.publishTo = CSIDL_DESKTOP;
				m_app.AddPublishTo(m_publishToDesktop);
			}
			else if (!checkDesktop.Checked && m_publishToDesktop != null)
			{
				// Every entry with the desktop prefix is marked deleted, not only the tracked one.
				foreach (DallaDex.Management.BusinessObjects.PublishTo pub in m_app.publishTos)
					if (pub.publishTo.StartsWith(CSIDL_DESKTOP))
						pub.Delete();	// Mark the PubTo as deleted.
			}

			// Quick Launch
			if (checkQuickLaunch.Checked && m_publishToQuickLaunch == null)
			{
				m_publishToQuickLaunch = new DallaDex.Management.BusinessObjects.PublishTo();
				m_publishToQuickLaunch.name = m_app.name;
				m_publishToQuickLaunch.publishTo = CSIDL_QUICKLAUNCH;
				m_app.AddPublishTo(m_publishToQuickLaunch);
			}
			else if (!checkQuickLaunch.Checked && m_publishToQuickLaunch != null)
			{
				foreach (DallaDex.Management.BusinessObjects.PublishTo pub in m_app.publishTos)
					if (pub.publishTo.ToUpper().StartsWith(CSIDL_QUICKLAUNCH.ToUpper()))
						pub.Delete();	// Mark the PubTo as deleted.
			}

			// Send To
			if (checkSendTo.Checked && m_publishToSendTo == null)
			{
				m_publishToSendTo = new DallaDex.Management.BusinessObjects.PublishTo();
				m_publishToSendTo.name = m_app.name;
				m_publishToSendTo.publishTo = CSIDL_SENDTO;
				m_app.AddPublishTo(m_publishToSendTo);
			}
			else if (!checkSendTo.Checked && m_publishToSendTo != null)
			{
				foreach (DallaDex.Management.BusinessObjects.PublishTo pub in m_app.publishTos)
					if (pub.publishTo.StartsWith(CSIDL_SENDTO))
						pub.Delete();	// Mark the PubTo as deleted.
			}

			// Start Menu Folder
			if (checkStartMenu.Checked)
			{
				if (m_publishToStartMenu == null)
				{
					m_publishToStartMenu = new DallaDex.Management.BusinessObjects.PublishTo();
					m_publishToStartMenu.name = m_app.name;
					// The stored path is the Start Menu prefix plus the folder text, for example
					// "%CSIDL_PROGRAMS%" + "\Tools".
					m_publishToStartMenu.publishTo = CSIDL_STARTMENU + comboFolder.Text;
					m_app.AddPublishTo(m_publishToStartMenu);
				}
				else
					m_publishToStartMenu.publishTo = CSIDL_STARTMENU + comboFolder.Text;
			}
			else if (m_app.publishTos != null)
				foreach (DallaDex.Management.BusinessObjects.PublishTo pub in m_app.publishTos)
					if (pub.publishTo.StartsWith(CSIDL_STARTMENU))
						pub.Delete();	// Mark the PubTo as deleted.
		}

		#endregion Override methods

		#region Methods

		/// <summary>
		/// Checks if nothing is modified from publish tos.
		/// </summary>
		public bool IsNull()
		{
			// True when no location is selected.
			return !checkDesktop.Checked &&
				   !checkQuickLaunch.Checked && 
				   !checkSendTo.Checked && 
				   !checkStartMenu.Checked;
		}

		#endregion Methods

		#region Overloads

		private event System.EventHandler	m_valueChanged;
		/// <summary>
		/// Allows the container field to be notified if our value is modified.
		/// </summary>
		public event System.EventHandler ValueChanged
		{
			// The accessors lock on the control while changing the handler list; raising the event
			// reads m_valueChanged without the lock.
			add		{ lock(this) { m_valueChanged += value;} }
			remove	{ lock(this) { m_valueChanged -= value;} }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Overloads

		#region Event Handlers

		private void checkStartMenu_CheckedChanged(object sender, System.EventArgs e)
		{
			// The combo box is enabled only in the fully checked state. Listeners are told about
			// the change before the folder text is filled in.
			comboFolder.Enabled = (checkStartMenu.CheckState == CheckState.Checked);
			if (m_valueChanged != null)
				m_valueChanged(this, EventArgs.Empty);

			if (!comboFolder.Enabled)
				return;

			if (m_publishToStartMenu != null)
			{
				// An existing Start Menu entry supplies the folder shown again after the box is
				// re-checked.
				comboFolder.Text = m_publishToStartMenu.publishTo.Substring(CSIDL_STARTMENU.Length);
				return;
			}

			ArrayList list = new ArrayList();
			if (m_allPublishTos != null)
			foreach(DallaDex.Management.BusinessObjects.PublishTo pub in m_allPublishTos)
				if (list.Contains(pub.appId))
				{
					comboFolder.Text = pub.publishTo.Substring(CSIDL_STARTMENU.Length);
					return;
				}

			// With no existing entry, a fixed default folder is proposed.
			comboFolder.Text = "\\DallaDex Applications";
		}

		private void comboFolder_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string folder = comboFolder.Text;
			// Text that matches an item in the list is left exactly as it is.
			if (comboFolder.Items.Contains(folder))
				return;

			// Normalizes typed text. For example, " Tools\ " becomes "\Tools": it is trimmed,
			// given a leading backslash, and loses one trailing backslash.
			folder = folder.Trim();
			if (folder.Length > 0 && !folder.StartsWith("\\"))
				folder = "\\" + folder;
			if (folder.EndsWith("\\"))
				folder = folder.Substring(0, folder.Length-1);
			comboFolder.Text = folder;
		}

		private void checkQuickLaunch_CheckedChanged(object sender, System.EventArgs e)
		{

			if (m_valueChanged != null)
				m_valueChanged(this, EventArgs.Empty);
		}

		private void checkDesktop_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_valueChanged != null)
				m_valueChanged(this, EventArgs.Empty);
		}

		private void comboFolder_TextChanged(object sender, System.EventArgs e)
		{
			string folder = comboFolder.Text;
			if (comboFolder.Items.Contains(folder))
				return;

			if (folder.Length > 0 && !folder.StartsWith("\\"))
			{
				// Typing "T" turns into "\T" with the caret moved to the end. Setting Text fires
				// this handler again, so ValueChanged is raised twice for that keystroke.
				comboFolder.Text = "\\" + folder;
				comboFolder.SelectionStart = comboFolder.Text.Length;
			}

			if (m_valueChanged != null)
				m_valueChanged(this, EventArgs.Empty);
		}

		private void comboFolder_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keeps Return from being handled any further once it has been pressed in the folder
			// box.
			if (e.KeyCode.Equals(Keys.Return))
				e.Handled = true;
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Diable Enter key to move default button when choosing text from drop-down list.
			if (keyData.Equals(Keys.Return) && comboFolder.ContainsFocus)
			{
				// The combo box is highlighted.
				// Clear the selection and put the cursor at the end of string.
				if (comboFolder.SelectionLength != 0)
				{
					// When text in the combo box is highlighted, Return collapses the selection to
					// the end and is consumed. Otherwise the key gets normal dialog handling, such
					// as the default button.
					comboFolder.SelectionStart = comboFolder.Text.Length;
					comboFolder.SelectionLength = 0;
					return true;
				}
			}
			return base.ProcessDialogKey(keyData);
		}

		private void checkSendTo_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_valueChanged != null)
				m_valueChanged(this, EventArgs.Empty);
		}

		private void cmdAdvanced_Click(object sender, System.EventArgs e)
		{
			OnAdvanced();
		}

		protected virtual void OnAdvanced()
		{
			// Need to validate so new shortcuts can be added before invoking pgShortcutList page.
			try
			{
				// If validation fails, the popup is not opened; the error is already shown beside
				// the combo box.
				Validate();
			}
			catch (Exception)
			{
				return;
			}

			// Clone it instead of referencing it for cancel support.
			DallaDex.Management.BusinessObjects.ManagedApp app = this.m_app.Clone() as DallaDex.Management.BusinessObjects.ManagedApp;

			// The popup edits the clone. Its PublishTo array reaches m_app only through
			// popup_OnValidate, so closing the popup without that event leaves m_app unchanged.
			PopupDialog popup = new PopupDialog(new pgShortcutList(), m_sess, app);
			popup.OnValidate += new System.ComponentModel.CancelEventHandler(popup_OnValidate);
			popup.ShowDialog();
			popup.Dispose();

			// Rebuilds the check boxes and tracked entries from m_app, which may now hold the
			// array copied from the popup.
			Init(m_sess, this.m_app);
		}

		private void popup_OnValidate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The sender is read as the edited application. Its array is compared by reference, so
			// any replaced array raises ValueChanged.
			DallaDex.Management.BusinessObjects.ManagedApp app = sender as DallaDex.Management.BusinessObjects.ManagedApp;
			if (this.m_app.publishTos != app.publishTos)
				if (m_valueChanged != null)
					m_valueChanged(this, EventArgs.Empty);
			this.m_app.publishTos = app.publishTos;
		}
		#endregion Event Handlers

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkDesktop = new System.Windows.Forms.CheckBox();
			this.checkQuickLaunch = new System.Windows.Forms.CheckBox();
			this.checkStartMenu = new System.Windows.Forms.CheckBox();
			this.comboFolder = new System.Windows.Forms.ComboBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.checkSendTo = new System.Windows.Forms.CheckBox();
			this.cmdAdvanced = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkDesktop
			// 
			this.checkDesktop.Location = new System.Drawing.Point(8, 8);
			this.checkDesktop.Name = "checkDesktop";
			this.checkDesktop.Size = new System.Drawing.Size(248, 24);
			this.checkDesktop.TabIndex = 0;
			this.checkDesktop.Text = "Publish to User\'s Desktop";
			this.checkDesktop.CheckedChanged += new System.EventHandler(this.checkDesktop_CheckedChanged);
			// 
			// checkQuickLaunch
			// 
			this.checkQuickLaunch.Location = new System.Drawing.Point(8, 32);
			this.checkQuickLaunch.Name = "checkQuickLaunch";
			this.checkQuickLaunch.Size = new System.Drawing.Size(248, 24);
			this.checkQuickLaunch.TabIndex = 0;
			this.checkQuickLaunch.Text = "Publish to User\'s Quick Launch Toolbar";
			this.checkQuickLaunch.CheckedChanged += new System.EventHandler(this.checkQuickLaunch_CheckedChanged);
			// 
			// checkStartMenu
			// 
			this.checkStartMenu.Location = new System.Drawing.Point(8, 88);
			this.checkStartMenu.Name = "checkStartMenu";
			this.checkStartMenu.Size = new System.Drawing.Size(248, 24);
			this.checkStartMenu.TabIndex = 0;
			this.checkStartMenu.Text = "Publish to User\'s Start Menu";
			this.checkStartMenu.CheckedChanged += new System.EventHandler(this.checkStartMenu_CheckedChanged);
			// 
			// comboFolder
			// 
			this.comboFolder.Location = new System.Drawing.Point(32, 112);
			this.comboFolder.Name = "comboFolder";
			this.comboFolder.Size = new System.Drawing.Size(312, 21);
			this.comboFolder.Sorted = true;
			this.comboFolder.TabIndex = 1;
			this.comboFolder.Validating += new System.ComponentModel.CancelEventHandler(this.comboFolder_Validating);
			this.comboFolder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboFolder_KeyUp);
			this.comboFolder.TextChanged += new System.EventHandler(this.comboFolder_TextChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.DataMember = "";
			// 
			// checkSendTo
			// 
			this.checkSendTo.Location = new System.Drawing.Point(8, 64);
			this.checkSendTo.Name = "checkSendTo";
			this.checkSendTo.Size = new System.Drawing.Size(248, 16);
			this.checkSendTo.TabIndex = 0;
			this.checkSendTo.Text = "Publish to User\'s Send To Menu";
			this.checkSendTo.CheckedChanged += new System.EventHandler(this.checkSendTo_CheckedChanged);
			// 
			// cmdAdvanced
			// 
			this.cmdAdvanced.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdAdvanced.Location = new System.Drawing.Point(248, 152);
			this.cmdAdvanced.Name = "cmdAdvanced";
			this.cmdAdvanced.TabIndex = 5;
			this.cmdAdvanced.Text = "Advanced...";
			this.cmdAdvanced.Click += new System.EventHandler(this.cmdAdvanced_Click);
			// 
			// cntrlPublishTos
			// 
			this.Controls.Add(this.cmdAdvanced);
			this.Controls.Add(this.comboFolder);
			this.Controls.Add(this.checkDesktop);
			this.Controls.Add(this.checkQuickLaunch);
			this.Controls.Add(this.checkStartMenu);
			this.Controls.Add(this.checkSendTo);
			this.Name = "cntrlPublishTos";
			this.Size = new System.Drawing.Size(352, 184);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
