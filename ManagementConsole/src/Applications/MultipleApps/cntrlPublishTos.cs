/*
 * A Windows Forms control edits where shortcuts are published for a selection of several
 * applications: desktop, quick launch, send-to and a start menu folder. Init fills the folder
 * combo with the distinct start menu subpaths from the session. It then sets each checkbox from
 * the selection's shortcuts table, as checked or, when the selected apps disagree, as
 * indeterminate. Validate writes the checkbox states back into that table and stores the folder
 * text. OnAdvanced runs Validate and pushes the table into the selection. It then opens the
 * advanced shortcut dialog and calls Init again so the boxes match whatever the dialog left
 * behind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Applications.MultipleApps
{
    /// <summary>
    /// Inherits the checkboxes, comboFolder, the m_publishTo fields, m_app, m_sess, m_allPublishTos
    /// and the CSIDL keys from the single-application cntrlPublishTos.
    /// </summary>
    public class cntrlPublishTos : ManagementConsole.Applications.cntrlPublishTos , ICustomControl
    {
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null here.
        /// </summary>
        private  IContainer components = null;
        /// <summary>
        /// Set by Init, and read by every other method, so Init must run before Validate or
        /// OnAdvanced.
        /// </summary>
        private ApplicationSelection m_appSelection;

        public cntrlPublishTos()
        {
            InitializeComponent();
        }

        public void Init(ManagementSession session, object busobj)
        {
            // All boxes are cleared first so that a location with no live entry stays unchecked
            // when Init runs again after the advanced dialog.
            checkDesktop.Checked = false;
            checkQuickLaunch.Checked = false;
            checkSendTo.Checked = false;
            checkStartMenu.Checked = false;

            // Reset
            m_publishToDesktop = null;
            m_publishToQuickLaunch = null;
            m_publishToSendTo = null;
            m_publishToStartMenu = null;

            // Init itself never enables the combo again; the loop below can only disable it.
            comboFolder.Enabled = false;


            // busobj is expected to be an ApplicationSelection holding at least one app, and the
            // first app is assigned to m_app.
            m_appSelection = busobj as ApplicationSelection;
            m_app = m_appSelection[0];;

            m_sess = session;


            try
            {

                // Get & combine startMenu path for all selected applications
                m_allPublishTos = m_sess.GetApplicationShortcuts(CSIDL_STARTMENU);
                // Collects each distinct start menu subfolder once. For example, two apps
                // published to the start menu key followed by \Tools add a single \Tools item.
                System.Collections.ArrayList l = new System.Collections.ArrayList();
                foreach (DallaDex.Management.BusinessObjects.PublishTo pto in m_allPublishTos)
                {
                    string path = pto.publishTo;
                    if (path != null && path.Length > 0)
                    {
                        // Removes the leading start menu key. A path shorter than that key makes
                        // Substring throw, which the general catch below reports.
                        string k = path.Substring(CSIDL_STARTMENU.Length);
                        if (!l.Contains(k))
                        {
                            l.Add(k);
                        }
                    }
                }


                comboFolder.Items.Clear();
                comboFolder.Items.AddRange(l.ToArray());

                if (m_appSelection.shortcuts.ContainsKey(CSIDL_STARTMENU))
                {
                    MultSelSubObject SelectedPublish = (MultSelSubObject)(m_appSelection.shortcuts[CSIDL_STARTMENU]);
                    // When the selected apps use different folders, "<mixed>" is offered as the
                    // first combo item. This matches the text that is later set from
                    // startMenuPath.
                    if (m_appSelection.startMenuPath.Equals("<mixed>"))
                    {
                        comboFolder.Items.Insert(0, "<mixed>");
                    }
                }

                // Gives the combo shell path suggestions while the user types a folder.
                AutoComplete.ShellAutoComplete.EnableAutoComplete(comboFolder, null, AutoComplete.ShellAutoComplete.AutoCompleteOptions.AutoSuggest);

            }
            catch (MCException e)
            {
                MessageManager.DisplayError(e);
            }
            catch (Exception e2)
            {
                MessageManager.DisplayError(new MCException(e2));
            }

            // Errors above are only displayed, so the checkbox setup still runs. With an empty
            // table every box stays unchecked, and the combo text is left unchanged.
            if (m_appSelection.shortcuts.Count == 0)
            {
                return;
            }

            foreach (DictionaryEntry entry in m_appSelection.shortcuts)
            {
                MultSelSubObject v = (MultSelSubObject)entry.Value;
                String pubto = (string)entry.Key;
                // Entries marked deleted are skipped, so their box stays unchecked.
                if (!v.isDeleted)
                {
                    if (pubto.Equals(CSIDL_DESKTOP))
                    {
                        // ThreeState is turned on only for a mixed location, so only there can the
                        // user cycle back to the indeterminate leave-as-is state.
                        if (IsInitiallyMixed(v))
                        {
                            this.checkDesktop.ThreeState = true;
                            this.checkDesktop.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            this.checkDesktop.ThreeState = false;
                            this.checkDesktop.CheckState = CheckState.Checked;
                        }
                    }
                    else if (pubto.Equals(CSIDL_QUICKLAUNCH))
                    {
                        if (IsInitiallyMixed(v))
                        {
                            this.checkQuickLaunch.ThreeState = true;
                            this.checkQuickLaunch.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            this.checkQuickLaunch.ThreeState = false;
                            this.checkQuickLaunch.CheckState = CheckState.Checked;
                        }
                    }
                    else if (pubto.Equals(CSIDL_SENDTO))
                    {
                        if (IsInitiallyMixed(v))
                        {
                            this.checkSendTo.ThreeState = true;
                            this.checkSendTo.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            this.checkSendTo.ThreeState = false;
                            this.checkSendTo.CheckState = CheckState.Checked;
                        }
                    }
                    else if (pubto.Equals(CSIDL_STARTMENU))
                    {
                        if (IsInitiallyMixed(v))
                        {
                            this.checkStartMenu.ThreeState = true;
                            this.checkStartMenu.CheckState = CheckState.Indeterminate;
                        }
                        else
                        {
                            this.checkStartMenu.ThreeState = false;
                            this.checkStartMenu.CheckState = CheckState.Checked;

                            // With 3 selected apps, 4 entries disable the folder combo, while 3
                            // entries leave it as it was.
                            if (v.Count > m_appSelection.apps.Length)
                            {
                                // PublishTo already published for all selected apps.
                                this.comboFolder.Enabled = false;
                            }

                        }
                    }
                }

            } // Foreach (Publish To)

            // This may be "<mixed>", matching the item inserted above.
            comboFolder.Text = m_appSelection.startMenuPath;
        }

        /// <summary>
        /// An entry added in this session is never mixed. Fewer entries than apps means mixed.
        /// Otherwise it counts distinct appIds: with 3 apps and entries for apps A, A and B, the
        /// count is 3 and not below 3, but there are only 2 distinct ids, so the result is true.
        /// </summary>
        private bool IsInitiallyMixed(MultSelSubObject sub)
        {
            if (sub.isAdded)
            {
                return false;
            }

            if (sub.Count < m_appSelection.apps.Length)
            {
                return true;
            }
            else
            {
                System.Collections.ArrayList l = new System.Collections.ArrayList();

                foreach (DallaDex.Management.BusinessObjects.PublishTo x in sub)
                {
                    if (!l.Contains(x.appId))
                    {
                        l.Add(x.appId);
                    }
                }

                if (l.Count == m_appSelection.apps.Length)
                {
                    return false;
                }
            }

            return true;
        }

        public void Validate()
        {
            // A folder that fails the invalidChars or double-backslash test is marked through
            // errorProvider1. The throw then stops callers such as OnAdvanced before the table is
            // changed.
            if (this.checkStartMenu.Checked)
            {
                if (comboFolder.Text.IndexOfAny(invalidChars) > 0 ||
                     comboFolder.Text.IndexOf(@"\\") >= 0)
                {
                    errorProvider1.SetError(comboFolder, "Invalid Start Menu folder.");
                    throw new Exception("");
                }
            }
            // Clears any error left from an earlier failed attempt.
            errorProvider1.SetError(comboFolder, "");

            ValidatePublishtoLocation(CSIDL_DESKTOP, this.checkDesktop);
            ValidatePublishtoLocation(CSIDL_QUICKLAUNCH, this.checkQuickLaunch);
            ValidatePublishtoLocation(CSIDL_SENDTO, this.checkSendTo);
            ValidatePublishtoLocation(CSIDL_STARTMENU, this.checkStartMenu);

            // The folder text is stored even when the start menu box is unchecked.
            m_appSelection.startMenuPath = comboFolder.Text;
        }

        /// <summary>
        /// Turns one checkbox state into table edits. Checked adds a fresh entry when none is live
        /// or when the apps disagree, so a mixed location becomes uniform. Unchecked removes
        /// entries added in this session outright and marks existing ones deleted. Indeterminate
        /// marks the existing entry unmodified.
        /// </summary>
        private void ValidatePublishtoLocation(String csidl, CheckBox cb)
        {
            // A null v is treated as no entry for this location.
            MultSelSubObject v = m_appSelection.shortcuts[csidl] as MultSelSubObject;
            if (cb.CheckState == CheckState.Checked)
            {
                if (v == null || v.isDeleted || IsInitiallyMixed(v))
                {
                    DallaDex.Management.BusinessObjects.PublishTo pt = new DallaDex.Management.BusinessObjects.PublishTo();
                    pt.publishTo = csidl;
                    m_appSelection.shortcuts.AddNewValue(csidl, pt);
                }
            }
            else if (cb.CheckState == CheckState.Unchecked)
            {
                if (v != null)
                {
                    if (v.isAdded)
                    {
                        m_appSelection.shortcuts.Remove(csidl);
                    }
                    else
                    {
                        v.Delete();
                    }
                }
            }
            else if (v != null) // CheckState.Indeterminate
            {
                v.setUnmodified();
            }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // cntrlPublishTos - Control is already initialized, just change Name.
            // 
            this.checkDesktop.Name = "checkDesktop";
            this.checkQuickLaunch.Name = "checkQuickLaunch";
            this.checkStartMenu.Name = "checkStartMenu";
            this.comboFolder.Name = "comboFolder";
            this.checkSendTo.Name = "checkSendTo";
            this.cmdAdvanced.Name = "cmdAdvanced";
            this.Name = "cntrlPublishTos";
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // This is the usual designer disposal, followed by the base control's own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Validate runs first so the checkbox and folder state is in the table before
        /// UpdateShortcuts. If Validate fails, the dialog is never opened.
        /// </summary>
        protected override void OnAdvanced()
        {
            try
            {
                Validate();
            }
            catch (Exception)
            {
                // The reason for the failure is already shown beside the combo, so the dialog is
                // simply not opened.
                return;
            }

            // Update XMLs.
            m_appSelection.UpdateShortcuts();

            // Make a snapshot
            m_appSelection.InitAdvancedShortcuts();
            // The dialog hosts a pgShortcutList page on the same session and selection. The
            // handler is attached before ShowDialog so that the dialog's OnValidate event reaches
            // it.
            PopupDialog dlg = new PopupDialog(new pgShortcutList(), m_sess, m_appSelection);
            dlg.OnValidate += new CancelEventHandler(popup_OnValidate);
            dlg.ShowDialog();
            // ShowDialog is modal, so by this point the user has closed the dialog.
            dlg.Dispose();

            // Restore data from the snapshot.
            m_appSelection.InitShortcuts();

            // Refresh UI
            Init(m_sess, m_appSelection);
        }

        /// <summary>
        /// Copies the advanced page's edits into the tables when the dialog validates. It never
        /// sets e.Cancel, so it never keeps the dialog open.
        /// </summary>
        private void popup_OnValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This is called when the user clicks "OK".
            // Reflect XMLs to Tables
            m_appSelection.UpdateShortcutsFromAdvancedPage();
        }
    }
}
