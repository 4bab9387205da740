/*
 * Shows a protocol drop-down and a port text box on a console page, and fills the port from the
 * chosen protocol's default. The constructor stores the protocol list and registers both controls
 * with the base page. Init binds the list to the drop-down once and then refreshes the port.
 * Selecting another protocol refreshes the port again, and typed input in the port box is limited
 * to digits.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using System.Resources;
namespace ManagementConsole.Servers
{
    /// <summary>
    /// Settings page for a server's protocol and port; the protocol list and whether the protocol
    /// can be changed are fixed at construction.
    /// </summary>
    public class pgEditProtocolPort : PageControl
    {
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.ComboBox cboProtocol;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Becomes true after the first Init call and stops later calls from rebinding the
        /// drop-down.
        /// </summary>
        private bool								m_isInitialized = false;
        /// <summary>
        /// The same list instance is the drop-down's data source, so a SelectedIndex from the
        /// drop-down indexes this list directly; its entries are cast to SupportedProtocol.
        /// </summary>
        private System.Collections.ArrayList		m_supportedProtocols;
        /// <summary>
        /// The list items must be SupportedProtocol objects with "protocol" and "name" members,
        /// because the combo box binds to those names and the handlers cast to that type.
        /// </summary>
        public pgEditProtocolPort(System.Collections.ArrayList supportedProtocols, bool isProtocolReadOnly)
        {			
            // This call is required by the Windows Form Designer
            InitializeComponent();
            m_supportedProtocols = supportedProtocols;
            // Each control is registered with the base page against the Protocol type and a member
            // name: "protocol" for the drop-down and "port" for the text box.
            AddAssociation(cboProtocol,	typeof(DallaDex.Management.BusinessObjects.Protocol),	"protocol");
            AddAssociation(txtPort,		typeof(DallaDex.Management.BusinessObjects.Protocol),	"port");
            // Disabling only blocks user changes; code can still change the selection.
            cboProtocol.Enabled = !isProtocolReadOnly;
        }
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, not on a finalizer
            // pass.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        public override void Init( ManagementSession session,
            object busObject, ErrorProvider err_provider )
        {            
            if (!m_isInitialized)
            {
                // Binding happens only once, since rebinding the DataSource would reset the
                // selection on later Init calls.
                cboProtocol.DataSource		= m_supportedProtocols;		
                cboProtocol.ValueMember		= "protocol";
                cboProtocol.DisplayMember	= "name";
            }
            m_isInitialized				= true;			
            base.Init(session,busObject,err_provider);


            // Runs on every Init and shows the selected protocol's default port; for Edit the caller
            // passes the stored port as that default. SelectedIndex of -1 on an empty list throws here.
            txtPort.Text = ((SupportedProtocol)m_supportedProtocols[cboProtocol.SelectedIndex]).defaultPort.ToString();
        }
        private void numericFields_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Blocks typed characters other than the digits 0 to 9 and backspace; pasted text does
            // not pass through here.
            if (e.KeyChar < '0' || e.KeyChar > '9') // number
            {
                // Backspace passes so that digits can still be deleted; for example, typing 'a' is
                // dropped, while '7' and backspace reach the box.
                if (e.KeyChar != '\b') // backspace
                {
                    e.Handled = true;
                }
            }
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgEditProtocolPort));
            this.lblPort = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            this.lblPageShortTitle.Click += new System.EventHandler(this.lblPageShortTitle_Click);
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
            this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // 
            // lblPort
            // 
            this.lblPort.AccessibleDescription = ((string)(resources.GetObject("lblPort.AccessibleDescription")));
            this.lblPort.AccessibleName = ((string)(resources.GetObject("lblPort.AccessibleName")));
            this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPort.Anchor")));
            this.lblPort.AutoSize = ((bool)(resources.GetObject("lblPort.AutoSize")));
            this.lblPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPort.Dock")));
            this.lblPort.Enabled = ((bool)(resources.GetObject("lblPort.Enabled")));
            this.lblPort.Font = ((System.Drawing.Font)(resources.GetObject("lblPort.Font")));
            this.lblPort.Image = ((System.Drawing.Image)(resources.GetObject("lblPort.Image")));
            this.lblPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.ImageAlign")));
            this.lblPort.ImageIndex = ((int)(resources.GetObject("lblPort.ImageIndex")));
            this.lblPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPort.ImeMode")));
            this.lblPort.Location = ((System.Drawing.Point)(resources.GetObject("lblPort.Location")));
            this.lblPort.Name = "lblPort";
            this.lblPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPort.RightToLeft")));
            this.lblPort.Size = ((System.Drawing.Size)(resources.GetObject("lblPort.Size")));
            this.lblPort.TabIndex = ((int)(resources.GetObject("lblPort.TabIndex")));
            this.lblPort.Text = resources.GetString("lblPort.Text");
            this.lblPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.TextAlign")));
            this.lblPort.Visible = ((bool)(resources.GetObject("lblPort.Visible")));
            // 
            // lblProtocol
            // 
            this.lblProtocol.AccessibleDescription = ((string)(resources.GetObject("lblProtocol.AccessibleDescription")));
            this.lblProtocol.AccessibleName = ((string)(resources.GetObject("lblProtocol.AccessibleName")));
            this.lblProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProtocol.Anchor")));
            this.lblProtocol.AutoSize = ((bool)(resources.GetObject("lblProtocol.AutoSize")));
            this.lblProtocol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProtocol.Dock")));
            this.lblProtocol.Enabled = ((bool)(resources.GetObject("lblProtocol.Enabled")));
            this.lblProtocol.Font = ((System.Drawing.Font)(resources.GetObject("lblProtocol.Font")));
            this.lblProtocol.Image = ((System.Drawing.Image)(resources.GetObject("lblProtocol.Image")));
            this.lblProtocol.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProtocol.ImageAlign")));
            this.lblProtocol.ImageIndex = ((int)(resources.GetObject("lblProtocol.ImageIndex")));
            this.lblProtocol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProtocol.ImeMode")));
            this.lblProtocol.Location = ((System.Drawing.Point)(resources.GetObject("lblProtocol.Location")));
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProtocol.RightToLeft")));
            this.lblProtocol.Size = ((System.Drawing.Size)(resources.GetObject("lblProtocol.Size")));
            this.lblProtocol.TabIndex = ((int)(resources.GetObject("lblProtocol.TabIndex")));
            this.lblProtocol.Text = resources.GetString("lblProtocol.Text");
            this.lblProtocol.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProtocol.TextAlign")));
            this.lblProtocol.Visible = ((bool)(resources.GetObject("lblProtocol.Visible")));
            // 
            // cboProtocol
            // 
            this.cboProtocol.AccessibleDescription = ((string)(resources.GetObject("cboProtocol.AccessibleDescription")));
            this.cboProtocol.AccessibleName = ((string)(resources.GetObject("cboProtocol.AccessibleName")));
            this.cboProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboProtocol.Anchor")));
            this.cboProtocol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboProtocol.BackgroundImage")));
            this.cboProtocol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboProtocol.Dock")));
            this.cboProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProtocol.Enabled = ((bool)(resources.GetObject("cboProtocol.Enabled")));
            this.cboProtocol.Font = ((System.Drawing.Font)(resources.GetObject("cboProtocol.Font")));
            this.cboProtocol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboProtocol.ImeMode")));
            this.cboProtocol.IntegralHeight = ((bool)(resources.GetObject("cboProtocol.IntegralHeight")));
            this.cboProtocol.ItemHeight = ((int)(resources.GetObject("cboProtocol.ItemHeight")));
            this.cboProtocol.Items.AddRange(new object[] {
            resources.GetString("cboProtocol.Items.Items"),
            resources.GetString("cboProtocol.Items.Items1"),
            resources.GetString("cboProtocol.Items.Items2"),
            resources.GetString("cboProtocol.Items.Items3")});
            this.cboProtocol.Location = ((System.Drawing.Point)(resources.GetObject("cboProtocol.Location")));
            this.cboProtocol.MaxDropDownItems = ((int)(resources.GetObject("cboProtocol.MaxDropDownItems")));
            this.cboProtocol.MaxLength = ((int)(resources.GetObject("cboProtocol.MaxLength")));
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboProtocol.RightToLeft")));
            this.cboProtocol.Size = ((System.Drawing.Size)(resources.GetObject("cboProtocol.Size")));
            this.cboProtocol.TabIndex = ((int)(resources.GetObject("cboProtocol.TabIndex")));
            this.cboProtocol.Text = resources.GetString("cboProtocol.Text");
            this.cboProtocol.Visible = ((bool)(resources.GetObject("cboProtocol.Visible")));
            this.cboProtocol.SelectedIndexChanged += new System.EventHandler(this.cboProtocol_SelectedIndexChanged);
            // 
            // txtPort
            // 
            this.txtPort.AccessibleDescription = ((string)(resources.GetObject("txtPort.AccessibleDescription")));
            this.txtPort.AccessibleName = ((string)(resources.GetObject("txtPort.AccessibleName")));
            this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPort.Anchor")));
            this.txtPort.AutoSize = ((bool)(resources.GetObject("txtPort.AutoSize")));
            this.txtPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPort.BackgroundImage")));
            this.txtPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPort.Dock")));
            this.txtPort.Enabled = ((bool)(resources.GetObject("txtPort.Enabled")));
            this.txtPort.Font = ((System.Drawing.Font)(resources.GetObject("txtPort.Font")));
            this.txtPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPort.ImeMode")));
            this.txtPort.Location = ((System.Drawing.Point)(resources.GetObject("txtPort.Location")));
            this.txtPort.MaxLength = ((int)(resources.GetObject("txtPort.MaxLength")));
            this.txtPort.Multiline = ((bool)(resources.GetObject("txtPort.Multiline")));
            this.txtPort.Name = "txtPort";
            this.txtPort.PasswordChar = ((char)(resources.GetObject("txtPort.PasswordChar")));
            this.txtPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPort.RightToLeft")));
            this.txtPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPort.ScrollBars")));
            this.txtPort.Size = ((System.Drawing.Size)(resources.GetObject("txtPort.Size")));
            this.txtPort.TabIndex = ((int)(resources.GetObject("txtPort.TabIndex")));
            this.txtPort.Text = resources.GetString("txtPort.Text");
            this.txtPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPort.TextAlign")));
            this.txtPort.Visible = ((bool)(resources.GetObject("txtPort.Visible")));
            this.txtPort.WordWrap = ((bool)(resources.GetObject("txtPort.WordWrap")));
            this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericFields_KeyPress);
            // 
            // pgEditProtocolPort
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblPort,
            this.lblProtocol,
            this.cboProtocol,
            this.txtPort,
            this.lblPageImage,
            this.lblPageDescription,
            this.lblPageLongTitle,
            this.lblPageShortTitle});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgEditProtocolPort";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        private void lblPageShortTitle_Click(object sender, System.EventArgs e)
        {
        
        }

        private void cboProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Picking a protocol overwrites whatever port the user typed with that protocol's
            // default.
            if (cboProtocol.SelectedIndex < 0)
                return;
            // Example: choosing the second entry reads m_supportedProtocols[1].defaultPort, so a
            // default of 8080 shows as "8080".
            txtPort.Text = ((SupportedProtocol)m_supportedProtocols[cboProtocol.SelectedIndex]).defaultPort.ToString();
        }

    }
}
