/*
 * Edits a logging module record (LogModuleFull) by binding each control to one of its fields, and
 * shows either the file settings or the database settings depending on the chosen log method. The
 * constructor registers the bindings. Init fills the three drop-downs from session code lists
 * once, then calls updateAssociationsAndUI. That method turns off every method-specific binding
 * and turns back on only those for the selected method. Changing the method or the find-port check
 * box runs this logic again. Validate adds a password-match check and rewrites a non-positive
 * dataSourceId for SQL logging.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management;

namespace ManagementConsole.ServerGroups
{
    public class pgEditLogModule : PageControl
    {
        private System.Windows.Forms.GroupBox grpLogFileParms;
        private System.Windows.Forms.TextBox txtLogFileName;
        private System.Windows.Forms.Label lblLogFileName;
        private System.Windows.Forms.GroupBox grpDatabaseParms;
        private System.Windows.Forms.Label lblServiceName;
        private System.Windows.Forms.TextBox txtServiceName;
        private System.Windows.Forms.Label lblDNSHostName;
        private System.Windows.Forms.Label lblReenterPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblDatabaseDriver;
        private System.Windows.Forms.ComboBox cboDatabaseDriver;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtDNSHostName;
        private System.Windows.Forms.TextBox txtReenterPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblEventType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.CheckBox chkConsume;
        private System.Windows.Forms.ComboBox cboEventType;
        private System.Windows.Forms.ComboBox cboType;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkFindPort;
        private System.Windows.Forms.Label lblPort;

        /// <summary>
        /// Guards the code-list loading in Init so that a later Init call does not bind the
        /// drop-downs to their lists again.
        /// </summary>
        private bool m_isInitialized;


        public pgEditLogModule()
        {
            InitializeComponent();
            // Each control is bound to a named field of LogModuleFull. Which of the file and
            // database bindings are active is switched later by updateAssociationsAndUI.
            AddAssociation(cboType, typeof(LogModuleFull), "logMethod");
            AddAssociation(chkConsume, typeof(LogModuleFull), "consume");
            AddAssociation(cboEventType, typeof(LogModuleFull), "logLevel");
            AddAssociation(txtLogFileName, typeof(LogModuleFull), "logFile");
            AddAssociation(cboDatabaseDriver, typeof(LogModuleFull), "odbcDriver");
            AddAssociation(txtUserName, typeof(LogModuleFull), "username");
            AddAssociation(txtPassword, typeof(LogModuleFull), "password");
            // Both password boxes bind to the same "password" field. Validate is what rejects a
            // mismatch between them.
            AddAssociation(txtReenterPassword, typeof(LogModuleFull), "password");
            AddAssociation(txtDNSHostName, typeof(LogModuleFull), "hostname");
            AddAssociation(chkFindPort, typeof(LogModuleFull), "findPortDynamically");
            AddAssociation(txtPort, typeof(LogModuleFull), "port");
            AddAssociation(txtServiceName, typeof(LogModuleFull), "serviceName");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        public override void Init(ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
        {
            if (!m_isInitialized)
            {
                try
                {
                    // The log method can only be changed when isAdded() on the logging module
                    // returns true.
                    cboType.Enabled = ((LogModuleFull)busObject).loggingModule.isAdded();
                    ArrayList logMethodcoll;
                    // The code list's values become the combo items. SelectedValue is each item's
                    // code, which is what updateAssociationsAndUI compares with "FILE" and "SQL".
                    // If the list is null, the combo is left unbound.
                    SortedList logMethodlist = session.GetCodeList("log_method");
                    if (logMethodlist != null)
                    {
                        logMethodcoll = new ArrayList(logMethodlist.Values);
                        cboType.DataSource = logMethodcoll;
                        cboType.ValueMember = "code";
                        cboType.DisplayMember = "shortDesc";
                    }

                    ArrayList logLeveltypecoll;
                    // Unlike the other two lookups, this one passes an extra true argument to
                    // GetCodeList.
                    SortedList logLeveltypelist = session.GetCodeList("log_level", true);
                    if (logLeveltypelist != null)
                    {
                        logLeveltypecoll = new ArrayList(logLeveltypelist.Values);
                        cboEventType.DataSource = logLeveltypecoll;
                        cboEventType.ValueMember = "code";
                        cboEventType.DisplayMember = "shortDesc";
                    }

                    ArrayList odbctypecoll;
                    SortedList odbctypelist = session.GetCodeList("odbc_driver");
                    if (odbctypelist != null)
                    {
                        odbctypecoll = new ArrayList(odbctypelist.Values);
                        cboDatabaseDriver.DataSource = odbctypecoll;
                        cboDatabaseDriver.ValueMember = "code";
                        cboDatabaseDriver.DisplayMember = "shortDesc";
                    }
                }
                catch (System.Exception e)
                {
                    // A failure in any lookup only shows its message. Init then goes on with
                    // whatever combos were already bound.
                    System.Windows.Forms.MessageBox.Show(e.Message);
                }
            }
            // Set even when loading threw, so a failed load is not retried on the next Init.
            m_isInitialized = true;
            base.Init(session, busObject, err_provider);
            // Runs after base.Init, so the panels and bindings follow the method value the combo
            // holds at that point.
            updateAssociationsAndUI();
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pgEditLogModule));
            this.grpLogFileParms = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLogFileName = new System.Windows.Forms.TextBox();
            this.lblLogFileName = new System.Windows.Forms.Label();
            this.grpDatabaseParms = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.chkFindPort = new System.Windows.Forms.CheckBox();
            this.lblServiceName = new System.Windows.Forms.Label();
            this.txtServiceName = new System.Windows.Forms.TextBox();
            this.lblDNSHostName = new System.Windows.Forms.Label();
            this.lblReenterPassword = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDatabaseDriver = new System.Windows.Forms.Label();
            this.cboDatabaseDriver = new System.Windows.Forms.ComboBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtDNSHostName = new System.Windows.Forms.TextBox();
            this.txtReenterPassword = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblEventType = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.chkConsume = new System.Windows.Forms.CheckBox();
            this.cboEventType = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.grpLogFileParms.SuspendLayout();
            this.grpDatabaseParms.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            resources.ApplyResources(this.lblPageShortTitle, "lblPageShortTitle");
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            // 
            // lblPageLongTitle
            // 
            resources.ApplyResources(this.lblPageLongTitle, "lblPageLongTitle");
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Name = "lblPageDescription";
            // 
            // lblPageImage
            // 
            this.lblPageImage.Name = "lblPageImage";
            // 
            // grpLogFileParms
            // 
            resources.ApplyResources(this.grpLogFileParms, "grpLogFileParms");
            this.grpLogFileParms.Controls.Add(this.label1);
            this.grpLogFileParms.Controls.Add(this.txtLogFileName);
            this.grpLogFileParms.Controls.Add(this.lblLogFileName);
            this.grpLogFileParms.Name = "grpLogFileParms";
            this.grpLogFileParms.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtLogFileName
            // 
            resources.ApplyResources(this.txtLogFileName, "txtLogFileName");
            this.txtLogFileName.Name = "txtLogFileName";
            // 
            // lblLogFileName
            // 
            resources.ApplyResources(this.lblLogFileName, "lblLogFileName");
            this.lblLogFileName.Name = "lblLogFileName";
            // 
            // grpDatabaseParms
            // 
            resources.ApplyResources(this.grpDatabaseParms, "grpDatabaseParms");
            this.grpDatabaseParms.Controls.Add(this.lblPort);
            this.grpDatabaseParms.Controls.Add(this.chkFindPort);
            this.grpDatabaseParms.Controls.Add(this.lblServiceName);
            this.grpDatabaseParms.Controls.Add(this.txtServiceName);
            this.grpDatabaseParms.Controls.Add(this.lblDNSHostName);
            this.grpDatabaseParms.Controls.Add(this.lblReenterPassword);
            this.grpDatabaseParms.Controls.Add(this.lblPassword);
            this.grpDatabaseParms.Controls.Add(this.lblUserName);
            this.grpDatabaseParms.Controls.Add(this.lblDatabaseDriver);
            this.grpDatabaseParms.Controls.Add(this.cboDatabaseDriver);
            this.grpDatabaseParms.Controls.Add(this.txtPort);
            this.grpDatabaseParms.Controls.Add(this.txtDNSHostName);
            this.grpDatabaseParms.Controls.Add(this.txtReenterPassword);
            this.grpDatabaseParms.Controls.Add(this.txtPassword);
            this.grpDatabaseParms.Controls.Add(this.txtUserName);
            this.grpDatabaseParms.Name = "grpDatabaseParms";
            this.grpDatabaseParms.TabStop = false;
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // chkFindPort
            // 
            resources.ApplyResources(this.chkFindPort, "chkFindPort");
            this.chkFindPort.Checked = true;
            this.chkFindPort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFindPort.Name = "chkFindPort";
            this.chkFindPort.CheckedChanged += new System.EventHandler(this.chkFindPort_CheckedChanged);
            // 
            // lblServiceName
            // 
            resources.ApplyResources(this.lblServiceName, "lblServiceName");
            this.lblServiceName.Name = "lblServiceName";
            // 
            // txtServiceName
            // 
            resources.ApplyResources(this.txtServiceName, "txtServiceName");
            this.txtServiceName.Name = "txtServiceName";
            // 
            // lblDNSHostName
            // 
            resources.ApplyResources(this.lblDNSHostName, "lblDNSHostName");
            this.lblDNSHostName.Name = "lblDNSHostName";
            // 
            // lblReenterPassword
            // 
            resources.ApplyResources(this.lblReenterPassword, "lblReenterPassword");
            this.lblReenterPassword.Name = "lblReenterPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblDatabaseDriver
            // 
            resources.ApplyResources(this.lblDatabaseDriver, "lblDatabaseDriver");
            this.lblDatabaseDriver.Name = "lblDatabaseDriver";
            // 
            // cboDatabaseDriver
            // 
            resources.ApplyResources(this.cboDatabaseDriver, "cboDatabaseDriver");
            this.cboDatabaseDriver.Name = "cboDatabaseDriver";
            this.cboDatabaseDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            // 
            // txtDNSHostName
            // 
            resources.ApplyResources(this.txtDNSHostName, "txtDNSHostName");
            this.txtDNSHostName.Name = "txtDNSHostName";
            // 
            // txtReenterPassword
            // 
            resources.ApplyResources(this.txtReenterPassword, "txtReenterPassword");
            this.txtReenterPassword.Name = "txtReenterPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // lblEventType
            // 
            resources.ApplyResources(this.lblEventType, "lblEventType");
            this.lblEventType.Name = "lblEventType";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // chkConsume
            // 
            resources.ApplyResources(this.chkConsume, "chkConsume");
            this.chkConsume.Name = "chkConsume";
            // 
            // cboEventType
            // 
            resources.ApplyResources(this.cboEventType, "cboEventType");
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // cboType
            // 
            resources.ApplyResources(this.cboType, "cboType");
            this.cboType.Name = "cboType";
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.SelectionChangeCommitted += new System.EventHandler(this.cboType_SelectionChangeCommitted);
            // 
            // pgEditLogModule
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.grpDatabaseParms);
            this.Controls.Add(this.lblEventType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.chkConsume);
            this.Controls.Add(this.cboEventType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.grpLogFileParms);
            this.Name = "pgEditLogModule";
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.grpLogFileParms, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.cboType, 0);
            this.Controls.SetChildIndex(this.cboEventType, 0);
            this.Controls.SetChildIndex(this.chkConsume, 0);
            this.Controls.SetChildIndex(this.lblType, 0);
            this.Controls.SetChildIndex(this.lblEventType, 0);
            this.Controls.SetChildIndex(this.grpDatabaseParms, 0);
            this.grpLogFileParms.ResumeLayout(false);
            this.grpDatabaseParms.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void updateAssociationsAndUI()
        {
            // Every method-specific binding is switched off first, so fields that belong to the
            // method not chosen stay unbound. Only the selected method's bindings are re-enabled
            // below.
            DisableAssociation(txtLogFileName);
            DisableAssociation(cboDatabaseDriver);
            DisableAssociation(txtUserName);
            DisableAssociation(txtPassword);
            DisableAssociation(txtReenterPassword);
            DisableAssociation(txtDNSHostName);
            DisableAssociation(chkFindPort);
            DisableAssociation(txtPort);
            DisableAssociation(txtServiceName);

            // string.Equals(object) returns false for a null SelectedValue. An unbound or empty
            // combo therefore falls through to the last branch.
            if ("FILE".Equals(cboType.SelectedValue))
            {
                grpDatabaseParms.Visible = false;
                grpLogFileParms.Visible = true;

                EnableAssociation(txtLogFileName);
            }
            else if ("SQL".Equals(cboType.SelectedValue))
            {
                grpLogFileParms.Visible = false;
                grpDatabaseParms.Visible = true;

                EnableAssociation(cboDatabaseDriver);
                EnableAssociation(txtUserName);
                EnableAssociation(txtPassword);
                EnableAssociation(txtReenterPassword);
                EnableAssociation(txtDNSHostName);
                EnableAssociation(chkFindPort);
                
                // With find-port checked, the port box is disabled, left unbound and cleared. It
                // is bound only when the user supplies a port.
                txtPort.Enabled = !chkFindPort.Checked;
                lblPort.Enabled = !chkFindPort.Checked;
                if (txtPort.Enabled)
                {
                    EnableAssociation(txtPort);
                }
                else
                {
                    txtPort.Text = "";
                }
                EnableAssociation(txtServiceName);
            }
            else
            {
                // For any other method, both groups are hidden and none of the method-specific
                // fields stay bound.
                grpDatabaseParms.Visible = false;
                grpLogFileParms.Visible = false;
            }
        }

        public override bool Validate(object busObj)
        {
            bool retval = true;

            // The base result is kept, and the checks below can only turn it to false.
            retval = base.Validate(busObj);

            // Only in SQL mode, and the raw texts are compared. For example, "abc" against "abd"
            // sets the error on the re-enter box and fails validation.
            if ("SQL".Equals(cboType.SelectedValue) && !txtPassword.Text.Equals(txtReenterPassword.Text))
            {
                this.mErrProvider.SetError(this.txtReenterPassword, MCResourceManager.TheManager.GetString("err_msg_password_mismatch"));
                retval = false;
            }

            LogModuleFull logModFull = busObj as LogModuleFull;
            // This test reads logMethod from the business object, not from the combo. A
            // dataSourceId of 0 or below, such as 0, is replaced with Int32.MinValue.
            if ("SQL".Equals(logModFull.loggingModule.logMethod) && logModFull.loggingModule.dataSourceId <= 0)
            {
                logModFull.loggingModule.dataSourceId = System.Int32.MinValue;
            }

            return retval;
        }

        /// <summary>
        /// SelectionChangeCommitted fires only when the user commits a choice, not when
        /// SelectedValue is set in code. That is why Init calls updateAssociationsAndUI itself.
        /// </summary>
        private void cboType_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            updateAssociationsAndUI();
        }

        /// <summary>
        /// The designer starts this box checked, so the port begins disabled. Unchecking it enables
        /// and binds the port, and fills "1433" only when the box is empty. Checking it again
        /// unbinds and clears the port.
        /// </summary>
        private void chkFindPort_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkFindPort.Checked)
            {
                DisableAssociation(txtPort);
                txtPort.Enabled = false;
                txtPort.Text = "";
                lblPort.Enabled = false;
            }
            else
            {
                txtPort.Enabled = true;
                EnableAssociation(txtPort);
                if (txtPort.Text.Length == 0)
                {
                    txtPort.Text = "1433";
                }
                lblPort.Enabled = true;
            }
        }
    }
}
