/*
 * Provides the wizard page for a server's general settings: four text boxes bound to a Server's
 * name, host name and two memory fields, with the memory boxes filtered to digits as keys are
 * typed. On its first Init the page gives a server with no protocols an RTSP entry on port 554 and
 * an HTTP entry on port 8080, and then the base Init loads the bound values. ServerPropertyDataMgr
 * fetches a server by id and sends it back in one ModifyServer call. SupportedProtocol keeps a
 * fixed name, protocol and default port with a settable inList flag.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Servers
{
	/// <summary>
	/// This wizard page collects a server's name, DNS host and memory limits. It also seeds a new
	/// Server with default RTSP and HTTP protocols.
	/// </summary>
	public class pgWizGeneral : ManagementConsole.PageControl
	{
        private TextBox txtServerName;
        private TextBox txtDNSHostName;
        private GroupBox grpMemoryAllocation;
        private Label lblServerName;
        private Label lblDNSHostName;
        private Label lblMaxMem;
        private Label label2;
        private TextBox txtMaxMem;
        private TextBox txtWarnMem;

        /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Label lblMemNotes ;
        /// <summary>
        /// False until the first Init, which uses it to add the default protocols at most once per
        /// page.
        /// </summary>
        private bool m_isInitialized;

		public pgWizGeneral()
        {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // add in the properties added to this page that are associated with the server busobj
            AddAssociation(txtServerName, typeof(DallaDex.Management.BusinessObjects.Server), "name");
            // Each property name must match a member of Server exactly, or the text box will not
            // bind to it.
            AddAssociation(txtDNSHostName, typeof(DallaDex.Management.BusinessObjects.Server), "hostname");
            // Both memory boxes also have numericFields_KeyPress attached in InitializeComponent,
            // so they accept only digits and backspace while typing.
            AddAssociation(txtMaxMem, typeof(DallaDex.Management.BusinessObjects.Server), "fcMaxMemAlloc");
            AddAssociation(txtWarnMem, typeof(DallaDex.Management.BusinessObjects.Server), "fcWarnMemAlloc");
            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.DallaDexServer);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
            if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Sets Handled for any typed character outside '0' to '9' except backspace, which keeps
        /// that key out of the box. For example, '7' passes, while '-' (45) and '.' (46) fall below
        /// '0' (48) and are swallowed, so a negative or decimal value cannot be typed.
        /// </summary>
        private void numericFields_KeyPress(object sender, KeyPressEventArgs e)
        {
            // check for any non-numeric characters and ignore them
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
            {
                if (e.KeyChar != '\x8') // always allow the backspace character
                {
                    // character is out of our range, mark it as handled.
                    e.Handled = true;
                }
            }
        }

        public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider) {
            // The cast gives null for anything other than a Server, and the bus.protocols access
            // below then throws, so callers must pass a Server.
            Server bus = busObject as Server;

            // Init can run more than once for the same page, so this flag makes sure the default
            // protocols are added only on the first call. A second call would otherwise find the
            // list non-empty anyway, but the flag also skips the check entirely.
            if (!m_isInitialized)
            {
                // add in a HTTP and RTSP protocol for this server by default
                if ((bus.protocols == null) || (bus.protocols.Length <= 0))
                {
                    DallaDex.Management.BusinessObjects.Protocol rtsp = new DallaDex.Management.BusinessObjects.Protocol();
                    rtsp.serverId = bus.serverId;
                    rtsp.protocol = "RTSP";
                    // 554 is the standard RTSP port; the HTTP entry below uses 8080 rather than
                    // 80.
                    rtsp.port = 554;
                    bus.AddProtocol(rtsp);

                    DallaDex.Management.BusinessObjects.Protocol http = new DallaDex.Management.BusinessObjects.Protocol();
                    http.serverId = bus.serverId;
                    http.protocol = "HTTP";
                    http.port = 8080;
                    bus.AddProtocol(http);
                }
            }

            // This is set whether or not defaults were added. Later Init calls never add protocols
            // again, even if the user has since removed them all.
            m_isInitialized = true;

            // Runs after the defaults are added, so the base Init sees the server with its
            // protocols already in place.
            base.Init(session, busObject, err_provider);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgWizGeneral));
            this.txtServerName = new TextBox();
            this.txtDNSHostName = new TextBox();
            this.grpMemoryAllocation = new GroupBox();
            this.txtMaxMem = new TextBox();
            this.label2 = new Label();
            this.lblMaxMem = new Label();
            this.lblServerName = new Label();
            this.lblDNSHostName = new Label();
            this.lblMemNotes = new Label();
            this.txtWarnMem = new TextBox();
            this.grpMemoryAllocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
            lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            // 
            // lblPageLongTitle
            // 
            lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
            lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
            // 
            // lblPageDescription
            // 
            lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
            lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
            // 
            // txtServerName
            // 
            this.txtServerName.AccessibleDescription = ((string)(resources.GetObject("txtServerName.AccessibleDescription")));
            this.txtServerName.AccessibleName = ((string)(resources.GetObject("txtServerName.AccessibleName")));
            this.txtServerName.Anchor = ((AnchorStyles)(resources.GetObject("txtServerName.Anchor")));
            this.txtServerName.AutoSize = ((bool)(resources.GetObject("txtServerName.AutoSize")));
            this.txtServerName.BackgroundImage = ((Image)(resources.GetObject("txtServerName.BackgroundImage")));
            this.txtServerName.Dock = ((DockStyle)(resources.GetObject("txtServerName.Dock")));
            this.txtServerName.Enabled = ((bool)(resources.GetObject("txtServerName.Enabled")));
            this.txtServerName.Font = ((Font)(resources.GetObject("txtServerName.Font")));
            this.txtServerName.ImeMode = ((ImeMode)(resources.GetObject("txtServerName.ImeMode")));
            this.txtServerName.Location = ((Point)(resources.GetObject("txtServerName.Location")));
            this.txtServerName.MaxLength = ((int)(resources.GetObject("txtServerName.MaxLength")));
            this.txtServerName.Multiline = ((bool)(resources.GetObject("txtServerName.Multiline")));
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.PasswordChar = ((char)(resources.GetObject("txtServerName.PasswordChar")));
            this.txtServerName.RightToLeft = ((RightToLeft)(resources.GetObject("txtServerName.RightToLeft")));
            this.txtServerName.ScrollBars = ((ScrollBars)(resources.GetObject("txtServerName.ScrollBars")));
            this.txtServerName.Size = ((System.Drawing.Size)(resources.GetObject("txtServerName.Size")));
            this.txtServerName.TabIndex = ((int)(resources.GetObject("txtServerName.TabIndex")));
            this.txtServerName.Text = resources.GetString("txtServerName.Text");
            this.txtServerName.TextAlign = ((HorizontalAlignment)(resources.GetObject("txtServerName.TextAlign")));
            this.txtServerName.Visible = ((bool)(resources.GetObject("txtServerName.Visible")));
            this.txtServerName.WordWrap = ((bool)(resources.GetObject("txtServerName.WordWrap")));
            // 
            // txtDNSHostName
            // 
            this.txtDNSHostName.AccessibleDescription = ((string)(resources.GetObject("txtDNSHostName.AccessibleDescription")));
            this.txtDNSHostName.AccessibleName = ((string)(resources.GetObject("txtDNSHostName.AccessibleName")));
            this.txtDNSHostName.Anchor = ((AnchorStyles)(resources.GetObject("txtDNSHostName.Anchor")));
            this.txtDNSHostName.AutoSize = ((bool)(resources.GetObject("txtDNSHostName.AutoSize")));
            this.txtDNSHostName.BackgroundImage = ((Image)(resources.GetObject("txtDNSHostName.BackgroundImage")));
            this.txtDNSHostName.Dock = ((DockStyle)(resources.GetObject("txtDNSHostName.Dock")));
            this.txtDNSHostName.Enabled = ((bool)(resources.GetObject("txtDNSHostName.Enabled")));
            this.txtDNSHostName.Font = ((Font)(resources.GetObject("txtDNSHostName.Font")));
            this.txtDNSHostName.ImeMode = ((ImeMode)(resources.GetObject("txtDNSHostName.ImeMode")));
            this.txtDNSHostName.Location = ((Point)(resources.GetObject("txtDNSHostName.Location")));
            this.txtDNSHostName.MaxLength = ((int)(resources.GetObject("txtDNSHostName.MaxLength")));
            this.txtDNSHostName.Multiline = ((bool)(resources.GetObject("txtDNSHostName.Multiline")));
            this.txtDNSHostName.Name = "txtDNSHostName";
            this.txtDNSHostName.PasswordChar = ((char)(resources.GetObject("txtDNSHostName.PasswordChar")));
            this.txtDNSHostName.RightToLeft = ((RightToLeft)(resources.GetObject("txtDNSHostName.RightToLeft")));
            this.txtDNSHostName.ScrollBars = ((ScrollBars)(resources.GetObject("txtDNSHostName.ScrollBars")));
            this.txtDNSHostName.Size = ((System.Drawing.Size)(resources.GetObject("txtDNSHostName.Size")));
            this.txtDNSHostName.TabIndex = ((int)(resources.GetObject("txtDNSHostName.TabIndex")));
            this.txtDNSHostName.Text = resources.GetString("txtDNSHostName.Text");
            this.txtDNSHostName.TextAlign = ((HorizontalAlignment)(resources.GetObject("txtDNSHostName.TextAlign")));
            this.txtDNSHostName.Visible = ((bool)(resources.GetObject("txtDNSHostName.Visible")));
            this.txtDNSHostName.WordWrap = ((bool)(resources.GetObject("txtDNSHostName.WordWrap")));
            // 
            // grpMemoryAllocation
            // 
            this.grpMemoryAllocation.AccessibleDescription = ((string)(resources.GetObject("grpMemoryAllocation.AccessibleDescription")));
            this.grpMemoryAllocation.AccessibleName = ((string)(resources.GetObject("grpMemoryAllocation.AccessibleName")));
            this.grpMemoryAllocation.Anchor = ((AnchorStyles)(resources.GetObject("grpMemoryAllocation.Anchor")));
            this.grpMemoryAllocation.BackgroundImage = ((Image)(resources.GetObject("grpMemoryAllocation.BackgroundImage")));
            this.grpMemoryAllocation.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblMemNotes,
            this.txtWarnMem,
            this.txtMaxMem,
            this.label2,
            this.lblMaxMem});
            this.grpMemoryAllocation.Dock = ((DockStyle)(resources.GetObject("grpMemoryAllocation.Dock")));
            this.grpMemoryAllocation.Enabled = ((bool)(resources.GetObject("grpMemoryAllocation.Enabled")));
            this.grpMemoryAllocation.Font = ((Font)(resources.GetObject("grpMemoryAllocation.Font")));
            this.grpMemoryAllocation.ImeMode = ((ImeMode)(resources.GetObject("grpMemoryAllocation.ImeMode")));
            this.grpMemoryAllocation.Location = ((Point)(resources.GetObject("grpMemoryAllocation.Location")));
            this.grpMemoryAllocation.Name = "grpMemoryAllocation";
            this.grpMemoryAllocation.RightToLeft = ((RightToLeft)(resources.GetObject("grpMemoryAllocation.RightToLeft")));
            this.grpMemoryAllocation.Size = ((System.Drawing.Size)(resources.GetObject("grpMemoryAllocation.Size")));
            this.grpMemoryAllocation.TabIndex = ((int)(resources.GetObject("grpMemoryAllocation.TabIndex")));
            this.grpMemoryAllocation.TabStop = false;
            this.grpMemoryAllocation.Text = resources.GetString("grpMemoryAllocation.Text");
            this.grpMemoryAllocation.Visible = ((bool)(resources.GetObject("grpMemoryAllocation.Visible")));
            // 
            // txtMaxMem
            // 
            this.txtMaxMem.AccessibleDescription = ((string)(resources.GetObject("txtMaxMem.AccessibleDescription")));
            this.txtMaxMem.AccessibleName = ((string)(resources.GetObject("txtMaxMem.AccessibleName")));
            this.txtMaxMem.Anchor = ((AnchorStyles)(resources.GetObject("txtMaxMem.Anchor")));
            this.txtMaxMem.AutoSize = ((bool)(resources.GetObject("txtMaxMem.AutoSize")));
            this.txtMaxMem.BackgroundImage = ((Image)(resources.GetObject("txtMaxMem.BackgroundImage")));
            this.txtMaxMem.Dock = ((DockStyle)(resources.GetObject("txtMaxMem.Dock")));
            this.txtMaxMem.Enabled = ((bool)(resources.GetObject("txtMaxMem.Enabled")));
            this.txtMaxMem.Font = ((Font)(resources.GetObject("txtMaxMem.Font")));
            this.txtMaxMem.ImeMode = ((ImeMode)(resources.GetObject("txtMaxMem.ImeMode")));
            this.txtMaxMem.Location = ((Point)(resources.GetObject("txtMaxMem.Location")));
            this.txtMaxMem.MaxLength = ((int)(resources.GetObject("txtMaxMem.MaxLength")));
            this.txtMaxMem.Multiline = ((bool)(resources.GetObject("txtMaxMem.Multiline")));
            this.txtMaxMem.Name = "txtMaxMem";
            this.txtMaxMem.PasswordChar = ((char)(resources.GetObject("txtMaxMem.PasswordChar")));
            this.txtMaxMem.RightToLeft = ((RightToLeft)(resources.GetObject("txtMaxMem.RightToLeft")));
            this.txtMaxMem.ScrollBars = ((ScrollBars)(resources.GetObject("txtMaxMem.ScrollBars")));
            this.txtMaxMem.Size = ((System.Drawing.Size)(resources.GetObject("txtMaxMem.Size")));
            this.txtMaxMem.TabIndex = ((int)(resources.GetObject("txtMaxMem.TabIndex")));
            this.txtMaxMem.Text = resources.GetString("txtMaxMem.Text");
            this.txtMaxMem.TextAlign = ((HorizontalAlignment)(resources.GetObject("txtMaxMem.TextAlign")));
            this.txtMaxMem.Visible = ((bool)(resources.GetObject("txtMaxMem.Visible")));
            this.txtMaxMem.WordWrap = ((bool)(resources.GetObject("txtMaxMem.WordWrap")));
            this.txtMaxMem.KeyPress += new KeyPressEventHandler(this.numericFields_KeyPress);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = ((string)(resources.GetObject("label2.AccessibleDescription")));
            this.label2.AccessibleName = ((string)(resources.GetObject("label2.AccessibleName")));
            this.label2.Anchor = ((AnchorStyles)(resources.GetObject("label2.Anchor")));
            this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
            this.label2.Dock = ((DockStyle)(resources.GetObject("label2.Dock")));
            this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
            this.label2.Font = ((Font)(resources.GetObject("label2.Font")));
            this.label2.Image = ((Image)(resources.GetObject("label2.Image")));
            this.label2.ImageAlign = ((ContentAlignment)(resources.GetObject("label2.ImageAlign")));
            this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
            this.label2.ImeMode = ((ImeMode)(resources.GetObject("label2.ImeMode")));
            this.label2.Location = ((Point)(resources.GetObject("label2.Location")));
            this.label2.Name = "label2";
            this.label2.RightToLeft = ((RightToLeft)(resources.GetObject("label2.RightToLeft")));
            this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
            this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.TextAlign = ((ContentAlignment)(resources.GetObject("label2.TextAlign")));
            this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
            // 
            // lblMaxMem
            // 
            this.lblMaxMem.AccessibleDescription = ((string)(resources.GetObject("lblMaxMem.AccessibleDescription")));
            this.lblMaxMem.AccessibleName = ((string)(resources.GetObject("lblMaxMem.AccessibleName")));
            this.lblMaxMem.Anchor = ((AnchorStyles)(resources.GetObject("lblMaxMem.Anchor")));
            this.lblMaxMem.AutoSize = ((bool)(resources.GetObject("lblMaxMem.AutoSize")));
            this.lblMaxMem.Dock = ((DockStyle)(resources.GetObject("lblMaxMem.Dock")));
            this.lblMaxMem.Enabled = ((bool)(resources.GetObject("lblMaxMem.Enabled")));
            this.lblMaxMem.Font = ((Font)(resources.GetObject("lblMaxMem.Font")));
            this.lblMaxMem.Image = ((Image)(resources.GetObject("lblMaxMem.Image")));
            this.lblMaxMem.ImageAlign = ((ContentAlignment)(resources.GetObject("lblMaxMem.ImageAlign")));
            this.lblMaxMem.ImageIndex = ((int)(resources.GetObject("lblMaxMem.ImageIndex")));
            this.lblMaxMem.ImeMode = ((ImeMode)(resources.GetObject("lblMaxMem.ImeMode")));
            this.lblMaxMem.Location = ((Point)(resources.GetObject("lblMaxMem.Location")));
            this.lblMaxMem.Name = "lblMaxMem";
            this.lblMaxMem.RightToLeft = ((RightToLeft)(resources.GetObject("lblMaxMem.RightToLeft")));
            this.lblMaxMem.Size = ((System.Drawing.Size)(resources.GetObject("lblMaxMem.Size")));
            this.lblMaxMem.TabIndex = ((int)(resources.GetObject("lblMaxMem.TabIndex")));
            this.lblMaxMem.Text = resources.GetString("lblMaxMem.Text");
            this.lblMaxMem.TextAlign = ((ContentAlignment)(resources.GetObject("lblMaxMem.TextAlign")));
            this.lblMaxMem.Visible = ((bool)(resources.GetObject("lblMaxMem.Visible")));
            // 
            // lblServerName
            // 
            this.lblServerName.AccessibleDescription = ((string)(resources.GetObject("lblServerName.AccessibleDescription")));
            this.lblServerName.AccessibleName = ((string)(resources.GetObject("lblServerName.AccessibleName")));
            this.lblServerName.Anchor = ((AnchorStyles)(resources.GetObject("lblServerName.Anchor")));
            this.lblServerName.AutoSize = ((bool)(resources.GetObject("lblServerName.AutoSize")));
            this.lblServerName.Dock = ((DockStyle)(resources.GetObject("lblServerName.Dock")));
            this.lblServerName.Enabled = ((bool)(resources.GetObject("lblServerName.Enabled")));
            this.lblServerName.Font = ((Font)(resources.GetObject("lblServerName.Font")));
            this.lblServerName.Image = ((Image)(resources.GetObject("lblServerName.Image")));
            this.lblServerName.ImageAlign = ((ContentAlignment)(resources.GetObject("lblServerName.ImageAlign")));
            this.lblServerName.ImageIndex = ((int)(resources.GetObject("lblServerName.ImageIndex")));
            this.lblServerName.ImeMode = ((ImeMode)(resources.GetObject("lblServerName.ImeMode")));
            this.lblServerName.Location = ((Point)(resources.GetObject("lblServerName.Location")));
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.RightToLeft = ((RightToLeft)(resources.GetObject("lblServerName.RightToLeft")));
            this.lblServerName.Size = ((System.Drawing.Size)(resources.GetObject("lblServerName.Size")));
            this.lblServerName.TabIndex = ((int)(resources.GetObject("lblServerName.TabIndex")));
            this.lblServerName.Text = resources.GetString("lblServerName.Text");
            this.lblServerName.TextAlign = ((ContentAlignment)(resources.GetObject("lblServerName.TextAlign")));
            this.lblServerName.Visible = ((bool)(resources.GetObject("lblServerName.Visible")));
            // 
            // lblDNSHostName
            // 
            this.lblDNSHostName.AccessibleDescription = ((string)(resources.GetObject("lblDNSHostName.AccessibleDescription")));
            this.lblDNSHostName.AccessibleName = ((string)(resources.GetObject("lblDNSHostName.AccessibleName")));
            this.lblDNSHostName.Anchor = ((AnchorStyles)(resources.GetObject("lblDNSHostName.Anchor")));
            this.lblDNSHostName.AutoSize = ((bool)(resources.GetObject("lblDNSHostName.AutoSize")));
            this.lblDNSHostName.Dock = ((DockStyle)(resources.GetObject("lblDNSHostName.Dock")));
            this.lblDNSHostName.Enabled = ((bool)(resources.GetObject("lblDNSHostName.Enabled")));
            this.lblDNSHostName.Font = ((Font)(resources.GetObject("lblDNSHostName.Font")));
            this.lblDNSHostName.Image = ((Image)(resources.GetObject("lblDNSHostName.Image")));
            this.lblDNSHostName.ImageAlign = ((ContentAlignment)(resources.GetObject("lblDNSHostName.ImageAlign")));
            this.lblDNSHostName.ImageIndex = ((int)(resources.GetObject("lblDNSHostName.ImageIndex")));
            this.lblDNSHostName.ImeMode = ((ImeMode)(resources.GetObject("lblDNSHostName.ImeMode")));
            this.lblDNSHostName.Location = ((Point)(resources.GetObject("lblDNSHostName.Location")));
            this.lblDNSHostName.Name = "lblDNSHostName";
            this.lblDNSHostName.RightToLeft = ((RightToLeft)(resources.GetObject("lblDNSHostName.RightToLeft")));
            this.lblDNSHostName.Size = ((System.Drawing.Size)(resources.GetObject("lblDNSHostName.Size")));
            this.lblDNSHostName.TabIndex = ((int)(resources.GetObject("lblDNSHostName.TabIndex")));
            this.lblDNSHostName.Text = resources.GetString("lblDNSHostName.Text");
            this.lblDNSHostName.TextAlign = ((ContentAlignment)(resources.GetObject("lblDNSHostName.TextAlign")));
            this.lblDNSHostName.Visible = ((bool)(resources.GetObject("lblDNSHostName.Visible")));
            // 
            // lblMemNotes
            // 
            this.lblMemNotes.AccessibleDescription = ((string)(resources.GetObject("lblMemNotes.AccessibleDescription")));
            this.lblMemNotes.AccessibleName = ((string)(resources.GetObject("lblMemNotes.AccessibleName")));
            this.lblMemNotes.Anchor = ((AnchorStyles)(resources.GetObject("lblMemNotes.Anchor")));
            this.lblMemNotes.AutoSize = ((bool)(resources.GetObject("lblMemNotes.AutoSize")));
            this.lblMemNotes.Dock = ((DockStyle)(resources.GetObject("lblMemNotes.Dock")));
            this.lblMemNotes.Enabled = ((bool)(resources.GetObject("lblMemNotes.Enabled")));
            this.lblMemNotes.Font = ((Font)(resources.GetObject("lblMemNotes.Font")));
            this.lblMemNotes.Image = ((Image)(resources.GetObject("lblMemNotes.Image")));
            this.lblMemNotes.ImageAlign = ((ContentAlignment)(resources.GetObject("lblMemNotes.ImageAlign")));
            this.lblMemNotes.ImageIndex = ((int)(resources.GetObject("lblMemNotes.ImageIndex")));
            this.lblMemNotes.ImeMode = ((ImeMode)(resources.GetObject("lblMemNotes.ImeMode")));
            this.lblMemNotes.Location = ((Point)(resources.GetObject("lblMemNotes.Location")));
            this.lblMemNotes.Name = "lblMemNotes";
            this.lblMemNotes.RightToLeft = ((RightToLeft)(resources.GetObject("lblMemNotes.RightToLeft")));
            this.lblMemNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblMemNotes.Size")));
            this.lblMemNotes.TabIndex = ((int)(resources.GetObject("lblMemNotes.TabIndex")));
            this.lblMemNotes.Text = resources.GetString("lblMemNotes.Text");
            this.lblMemNotes.TextAlign = ((ContentAlignment)(resources.GetObject("lblMemNotes.TextAlign")));
            this.lblMemNotes.Visible = ((bool)(resources.GetObject("lblMemNotes.Visible")));
            // 
            // txtWarnMem
            // 
            this.txtWarnMem.AccessibleDescription = ((string)(resources.GetObject("txtWarnMem.AccessibleDescription")));
            this.txtWarnMem.AccessibleName = ((string)(resources.GetObject("txtWarnMem.AccessibleName")));
            this.txtWarnMem.Anchor = ((AnchorStyles)(resources.GetObject("txtWarnMem.Anchor")));
            this.txtWarnMem.AutoSize = ((bool)(resources.GetObject("txtWarnMem.AutoSize")));
            this.txtWarnMem.BackgroundImage = ((Image)(resources.GetObject("txtWarnMem.BackgroundImage")));
            this.txtWarnMem.Dock = ((DockStyle)(resources.GetObject("txtWarnMem.Dock")));
            this.txtWarnMem.Enabled = ((bool)(resources.GetObject("txtWarnMem.Enabled")));
            this.txtWarnMem.Font = ((Font)(resources.GetObject("txtWarnMem.Font")));
            this.txtWarnMem.ImeMode = ((ImeMode)(resources.GetObject("txtWarnMem.ImeMode")));
            this.txtWarnMem.Location = ((Point)(resources.GetObject("txtWarnMem.Location")));
            this.txtWarnMem.MaxLength = ((int)(resources.GetObject("txtWarnMem.MaxLength")));
            this.txtWarnMem.Multiline = ((bool)(resources.GetObject("txtWarnMem.Multiline")));
            this.txtWarnMem.Name = "txtWarnMem";
            this.txtWarnMem.PasswordChar = ((char)(resources.GetObject("txtWarnMem.PasswordChar")));
            this.txtWarnMem.RightToLeft = ((RightToLeft)(resources.GetObject("txtWarnMem.RightToLeft")));
            this.txtWarnMem.ScrollBars = ((ScrollBars)(resources.GetObject("txtWarnMem.ScrollBars")));
            this.txtWarnMem.Size = ((System.Drawing.Size)(resources.GetObject("txtWarnMem.Size")));
            this.txtWarnMem.TabIndex = ((int)(resources.GetObject("txtWarnMem.TabIndex")));
            this.txtWarnMem.Text = resources.GetString("txtWarnMem.Text");
            this.txtWarnMem.TextAlign = ((HorizontalAlignment)(resources.GetObject("txtWarnMem.TextAlign")));
            this.txtWarnMem.Visible = ((bool)(resources.GetObject("txtWarnMem.Visible")));
            this.txtWarnMem.WordWrap = ((bool)(resources.GetObject("txtWarnMem.WordWrap")));
            this.txtWarnMem.KeyPress += new KeyPressEventHandler(this.numericFields_KeyPress);
            // 
            // pgWizGeneral
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblDNSHostName,
            this.lblServerName,
            this.grpMemoryAllocation,
            this.lblPageImage,
            this.txtDNSHostName,
            this.txtServerName,
            this.lblPageDescription,
            this.lblPageLongTitle,
            this.lblPageShortTitle});
            this.Dock = ((DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((Point)(resources.GetObject("$this.Location")));
            this.Name = "pgWizGeneral";
            this.RightToLeft = ((RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new EventHandler(this.pgWizGeneral_Load);
            this.grpMemoryAllocation.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private void pgWizGeneral_Load(object sender, EventArgs e)
        {
        }
	}

    /// <summary>
    /// Loads the server by id when constructed. SubmitChanges sends the whole Server object back to
    /// the session in a single ModifyServer call.
    /// </summary>
    class ServerPropertyDataMgr : PropertyDataMgr {
        /// <summary>
        /// Passes null to the base, then stores the server fetched by id in m_busobj, which
        /// SubmitChanges later casts back to Server.
        /// </summary>
        public ServerPropertyDataMgr(ManagementSession sess, int serverId) : base(sess, null) {
            Server serv = sess.GetServer(serverId);
            m_busobj = serv;
        }

        /// <summary>
        /// Returns ModifyServer's result as is; unlike the server group manager, this class
        /// overrides no ReloadBusObj.
        /// </summary>
        protected override bool SubmitChanges() {
            Server serv = (Server) m_busobj;            
            return m_session.ModifyServer(serv);
        }
    }

    /// <summary>
    /// Name, protocol and port are fixed at construction. Only inList can change, and it starts
    /// false.
    /// </summary>
    public class SupportedProtocol {
        string m_name;
        string m_protocol;
        int m_defaultPort;
        /// <summary>
        /// The one mutable field, set only through inList.
        /// </summary>
        bool m_inList;

        public string name { get { return m_name; } }
        public string protocol { get { return m_protocol; } }
        public int defaultPort { get { return m_defaultPort; } }
        public bool inList {
            get { return m_inList; }
            set { m_inList = value; }
        }

        /// <summary>
        /// The defaultPort given here is not checked, so any int, zero or negative included, is
        /// stored as is.
        /// </summary>
        public SupportedProtocol(string name, string protocol, int defaultPort) {
            m_name = name;
            m_protocol = protocol;
            m_defaultPort = defaultPort;
            m_inList = false;
        }
    }
}
