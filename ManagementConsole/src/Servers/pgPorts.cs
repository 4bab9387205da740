/*
 * A settings page for a Server object that edits protocol ports and certificate settings. The
 * constructor registers the ports control and four text boxes with the base page under Server
 * property names. A change event from the ports control switches the certificate group and its
 * associations on or off. Validate adds a password-match check and a protocol-list check to the
 * base checks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Servers
{
	public class pgPorts : PageControl
	{
		private System.Windows.Forms.GroupBox grpProtocols;
		private cntrlProtocolPorts objProtocolPorts;
		private System.Windows.Forms.TextBox txtCertificate;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtReenterPassword;
		private System.Windows.Forms.Label lblCertificate;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblReenterPassword;
		private System.Windows.Forms.GroupBox grpSecuritySettings;
		private System.Windows.Forms.Label lblSecurityMessage;
		private System.Windows.Forms.Label lblProtocolMessage;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// constructor
		/// </summary>
		public pgPorts()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			AddAssociation(objProtocolPorts, typeof(Server), "protocols"); //NO I18N
			AddAssociation(txtCertificate, typeof(Server), "certFilename"); //NO I18N
			AddAssociation(txtKey, typeof(Server), "certKeyFilename"); //NO I18N
			AddAssociation(txtPassword, typeof(Server), "certPassword"); //NO I18N
			// Both password boxes map to the same certPassword property, so the second entry
			// exists only for comparison in Validate.
			AddAssociation(txtReenterPassword, typeof(Server), "certPassword"); //NO I18N

			// The handler is attached only after all associations exist, because it enables or
			// disables them.
			objProtocolPorts.ValueChanged += new System.EventHandler(this.OnProtocolPortsChanged);
		}


		#region Dispose component
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Validation methods
		/******************************************************************
		Function: Validate

		DESCRIPTION: derived from PageControl.  Add additional validation
						checkings.

		INPUTS:		busObj - the business object to validate

		OUTPUTS:	bool - successful or not

		*******************************************************************/
		public override bool Validate(object busObj)
		{
			bool bIsValid = true;

			// The base result replaces the initial true, and later checks only set false, so base
			// errors are never cleared here.
			bIsValid = base.Validate(busObj);

			// Matching is checked only when secure ports are selected; two empty boxes count as
			// equal and pass.
			if ( objProtocolPorts.SecurePortsSelected() )
				if (txtPassword.Text.Equals(txtReenterPassword.Text) == false)
				{
					mErrProvider.SetError(txtReenterPassword, MCResourceManager.TheManager.GetString("err_msg_password_mismatch")); //NO I18N
					bIsValid = false;
				}

			// This runs even after an earlier failure, so every error is flagged at once.
			if (objProtocolPorts.ValidProtocolList() == false)
			{
				mErrProvider.SetError(objProtocolPorts, MCResourceManager.TheManager.GetString("err_msg_missing_protocol_ports"));
				bIsValid = false;
			}

			return bIsValid;
		}
		#endregion

		/// <summary>
		/// Keeps the security group's Enabled state and the four certificate associations in step
		/// with the secure-port selection.
		/// </summary>
		public void OnProtocolPortsChanged(object sender, System.EventArgs e)
		{
			if ( objProtocolPorts.SecurePortsSelected() == true )
			{
				this.grpSecuritySettings.Enabled = true;
				this.EnableAssociation(txtCertificate);
				this.EnableAssociation(txtKey);
				this.EnableAssociation(txtPassword);
				this.EnableAssociation(txtReenterPassword);
			}
			else
			{
				this.grpSecuritySettings.Enabled = false;
				this.DisableAssociation(txtCertificate);
				this.DisableAssociation(txtKey);
				this.DisableAssociation(txtPassword);
				this.DisableAssociation(txtReenterPassword);
			}
		}


		#region Designer Generated Code
		/// <summary>
		/// Nearly every property here is read from this page's resources, so layout and text
		/// changes belong in the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPorts));
			this.grpProtocols = new System.Windows.Forms.GroupBox();
			this.lblProtocolMessage = new System.Windows.Forms.Label();
			this.objProtocolPorts = new ManagementConsole.Servers.cntrlProtocolPorts();
			this.txtCertificate = new System.Windows.Forms.TextBox();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtReenterPassword = new System.Windows.Forms.TextBox();
			this.lblCertificate = new System.Windows.Forms.Label();
			this.lblKey = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblReenterPassword = new System.Windows.Forms.Label();
			this.grpSecuritySettings = new System.Windows.Forms.GroupBox();
			this.lblSecurityMessage = new System.Windows.Forms.Label();
			this.grpProtocols.SuspendLayout();
			this.grpSecuritySettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			// 
			// grpProtocols
			// 
			this.grpProtocols.AccessibleDescription = ((string)(resources.GetObject("grpProtocols.AccessibleDescription")));
			this.grpProtocols.AccessibleName = ((string)(resources.GetObject("grpProtocols.AccessibleName")));
			this.grpProtocols.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpProtocols.Anchor")));
			this.grpProtocols.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpProtocols.BackgroundImage")));
			this.grpProtocols.Controls.AddRange(new System.Windows.Forms.Control[] {
																																							 this.lblProtocolMessage,
																																							 this.objProtocolPorts});
			this.grpProtocols.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpProtocols.Dock")));
			this.grpProtocols.Enabled = ((bool)(resources.GetObject("grpProtocols.Enabled")));
			this.grpProtocols.Font = ((System.Drawing.Font)(resources.GetObject("grpProtocols.Font")));
			this.grpProtocols.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpProtocols.ImeMode")));
			this.grpProtocols.Location = ((System.Drawing.Point)(resources.GetObject("grpProtocols.Location")));
			this.grpProtocols.Name = "grpProtocols";
			this.grpProtocols.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpProtocols.RightToLeft")));
			this.grpProtocols.Size = ((System.Drawing.Size)(resources.GetObject("grpProtocols.Size")));
			this.grpProtocols.TabIndex = ((int)(resources.GetObject("grpProtocols.TabIndex")));
			this.grpProtocols.TabStop = false;
			this.grpProtocols.Text = resources.GetString("grpProtocols.Text");
			this.grpProtocols.Visible = ((bool)(resources.GetObject("grpProtocols.Visible")));
			// 
			// lblProtocolMessage
			// 
			this.lblProtocolMessage.AccessibleDescription = ((string)(resources.GetObject("lblProtocolMessage.AccessibleDescription")));
			this.lblProtocolMessage.AccessibleName = ((string)(resources.GetObject("lblProtocolMessage.AccessibleName")));
			this.lblProtocolMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblProtocolMessage.Anchor")));
			this.lblProtocolMessage.AutoSize = ((bool)(resources.GetObject("lblProtocolMessage.AutoSize")));
			this.lblProtocolMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblProtocolMessage.Dock")));
			this.lblProtocolMessage.Enabled = ((bool)(resources.GetObject("lblProtocolMessage.Enabled")));
			this.lblProtocolMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblProtocolMessage.Font")));
			this.lblProtocolMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblProtocolMessage.Image")));
			this.lblProtocolMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProtocolMessage.ImageAlign")));
			this.lblProtocolMessage.ImageIndex = ((int)(resources.GetObject("lblProtocolMessage.ImageIndex")));
			this.lblProtocolMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblProtocolMessage.ImeMode")));
			this.lblProtocolMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblProtocolMessage.Location")));
			this.lblProtocolMessage.Name = "lblProtocolMessage";
			this.lblProtocolMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblProtocolMessage.RightToLeft")));
			this.lblProtocolMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblProtocolMessage.Size")));
			this.lblProtocolMessage.TabIndex = ((int)(resources.GetObject("lblProtocolMessage.TabIndex")));
			this.lblProtocolMessage.Text = resources.GetString("lblProtocolMessage.Text");
			this.lblProtocolMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblProtocolMessage.TextAlign")));
			this.lblProtocolMessage.Visible = ((bool)(resources.GetObject("lblProtocolMessage.Visible")));
			// 
			// objProtocolPorts
			// 
			this.objProtocolPorts.AccessibleDescription = ((string)(resources.GetObject("objProtocolPorts.AccessibleDescription")));
			this.objProtocolPorts.AccessibleName = ((string)(resources.GetObject("objProtocolPorts.AccessibleName")));
			this.objProtocolPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objProtocolPorts.Anchor")));
			this.objProtocolPorts.AutoScroll = ((bool)(resources.GetObject("objProtocolPorts.AutoScroll")));
			this.objProtocolPorts.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objProtocolPorts.AutoScrollMargin")));
			this.objProtocolPorts.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objProtocolPorts.AutoScrollMinSize")));
			this.objProtocolPorts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objProtocolPorts.BackgroundImage")));
			this.objProtocolPorts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objProtocolPorts.Dock")));
			this.objProtocolPorts.Enabled = ((bool)(resources.GetObject("objProtocolPorts.Enabled")));
			this.objProtocolPorts.Font = ((System.Drawing.Font)(resources.GetObject("objProtocolPorts.Font")));
			this.objProtocolPorts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objProtocolPorts.ImeMode")));
			this.objProtocolPorts.Location = ((System.Drawing.Point)(resources.GetObject("objProtocolPorts.Location")));
			this.objProtocolPorts.Name = "objProtocolPorts";
			this.objProtocolPorts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objProtocolPorts.RightToLeft")));
			this.objProtocolPorts.Size = ((System.Drawing.Size)(resources.GetObject("objProtocolPorts.Size")));
			this.objProtocolPorts.TabIndex = ((int)(resources.GetObject("objProtocolPorts.TabIndex")));
			this.objProtocolPorts.Visible = ((bool)(resources.GetObject("objProtocolPorts.Visible")));
			// 
			// txtCertificate
			// 
			this.txtCertificate.AccessibleDescription = ((string)(resources.GetObject("txtCertificate.AccessibleDescription")));
			this.txtCertificate.AccessibleName = ((string)(resources.GetObject("txtCertificate.AccessibleName")));
			this.txtCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtCertificate.Anchor")));
			this.txtCertificate.AutoSize = ((bool)(resources.GetObject("txtCertificate.AutoSize")));
			this.txtCertificate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtCertificate.BackgroundImage")));
			this.txtCertificate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtCertificate.Dock")));
			this.txtCertificate.Enabled = ((bool)(resources.GetObject("txtCertificate.Enabled")));
			this.txtCertificate.Font = ((System.Drawing.Font)(resources.GetObject("txtCertificate.Font")));
			this.txtCertificate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtCertificate.ImeMode")));
			this.txtCertificate.Location = ((System.Drawing.Point)(resources.GetObject("txtCertificate.Location")));
			this.txtCertificate.MaxLength = ((int)(resources.GetObject("txtCertificate.MaxLength")));
			this.txtCertificate.Multiline = ((bool)(resources.GetObject("txtCertificate.Multiline")));
			this.txtCertificate.Name = "txtCertificate";
			this.txtCertificate.PasswordChar = ((char)(resources.GetObject("txtCertificate.PasswordChar")));
			this.txtCertificate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtCertificate.RightToLeft")));
			this.txtCertificate.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtCertificate.ScrollBars")));
			this.txtCertificate.Size = ((System.Drawing.Size)(resources.GetObject("txtCertificate.Size")));
			this.txtCertificate.TabIndex = ((int)(resources.GetObject("txtCertificate.TabIndex")));
			this.txtCertificate.Text = resources.GetString("txtCertificate.Text");
			this.txtCertificate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtCertificate.TextAlign")));
			this.txtCertificate.Visible = ((bool)(resources.GetObject("txtCertificate.Visible")));
			this.txtCertificate.WordWrap = ((bool)(resources.GetObject("txtCertificate.WordWrap")));
			// 
			// txtKey
			// 
			this.txtKey.AccessibleDescription = ((string)(resources.GetObject("txtKey.AccessibleDescription")));
			this.txtKey.AccessibleName = ((string)(resources.GetObject("txtKey.AccessibleName")));
			this.txtKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtKey.Anchor")));
			this.txtKey.AutoSize = ((bool)(resources.GetObject("txtKey.AutoSize")));
			this.txtKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtKey.BackgroundImage")));
			this.txtKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtKey.Dock")));
			this.txtKey.Enabled = ((bool)(resources.GetObject("txtKey.Enabled")));
			this.txtKey.Font = ((System.Drawing.Font)(resources.GetObject("txtKey.Font")));
			this.txtKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtKey.ImeMode")));
			this.txtKey.Location = ((System.Drawing.Point)(resources.GetObject("txtKey.Location")));
			this.txtKey.MaxLength = ((int)(resources.GetObject("txtKey.MaxLength")));
			this.txtKey.Multiline = ((bool)(resources.GetObject("txtKey.Multiline")));
			this.txtKey.Name = "txtKey";
			this.txtKey.PasswordChar = ((char)(resources.GetObject("txtKey.PasswordChar")));
			this.txtKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtKey.RightToLeft")));
			this.txtKey.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtKey.ScrollBars")));
			this.txtKey.Size = ((System.Drawing.Size)(resources.GetObject("txtKey.Size")));
			this.txtKey.TabIndex = ((int)(resources.GetObject("txtKey.TabIndex")));
			this.txtKey.Text = resources.GetString("txtKey.Text");
			this.txtKey.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtKey.TextAlign")));
			this.txtKey.Visible = ((bool)(resources.GetObject("txtKey.Visible")));
			this.txtKey.WordWrap = ((bool)(resources.GetObject("txtKey.WordWrap")));
			// 
			// txtPassword
			// 
			this.txtPassword.AccessibleDescription = ((string)(resources.GetObject("txtPassword.AccessibleDescription")));
			this.txtPassword.AccessibleName = ((string)(resources.GetObject("txtPassword.AccessibleName")));
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
			this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
			this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
			this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
			this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
			this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
			this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
			this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
			this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
			this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
			this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
			this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
			this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
			this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
			this.txtPassword.Text = resources.GetString("txtPassword.Text");
			this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
			this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
			this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
			// 
			// txtReenterPassword
			// 
			this.txtReenterPassword.AccessibleDescription = ((string)(resources.GetObject("txtReenterPassword.AccessibleDescription")));
			this.txtReenterPassword.AccessibleName = ((string)(resources.GetObject("txtReenterPassword.AccessibleName")));
			this.txtReenterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtReenterPassword.Anchor")));
			this.txtReenterPassword.AutoSize = ((bool)(resources.GetObject("txtReenterPassword.AutoSize")));
			this.txtReenterPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtReenterPassword.BackgroundImage")));
			this.txtReenterPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtReenterPassword.Dock")));
			this.txtReenterPassword.Enabled = ((bool)(resources.GetObject("txtReenterPassword.Enabled")));
			this.txtReenterPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtReenterPassword.Font")));
			this.txtReenterPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtReenterPassword.ImeMode")));
			this.txtReenterPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtReenterPassword.Location")));
			this.txtReenterPassword.MaxLength = ((int)(resources.GetObject("txtReenterPassword.MaxLength")));
			this.txtReenterPassword.Multiline = ((bool)(resources.GetObject("txtReenterPassword.Multiline")));
			this.txtReenterPassword.Name = "txtReenterPassword";
			this.txtReenterPassword.PasswordChar = ((char)(resources.GetObject("txtReenterPassword.PasswordChar")));
			this.txtReenterPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtReenterPassword.RightToLeft")));
			this.txtReenterPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtReenterPassword.ScrollBars")));
			this.txtReenterPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtReenterPassword.Size")));
			this.txtReenterPassword.TabIndex = ((int)(resources.GetObject("txtReenterPassword.TabIndex")));
			this.txtReenterPassword.Text = resources.GetString("txtReenterPassword.Text");
			this.txtReenterPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtReenterPassword.TextAlign")));
			this.txtReenterPassword.Visible = ((bool)(resources.GetObject("txtReenterPassword.Visible")));
			this.txtReenterPassword.WordWrap = ((bool)(resources.GetObject("txtReenterPassword.WordWrap")));
			// 
			// lblCertificate
			// 
			this.lblCertificate.AccessibleDescription = ((string)(resources.GetObject("lblCertificate.AccessibleDescription")));
			this.lblCertificate.AccessibleName = ((string)(resources.GetObject("lblCertificate.AccessibleName")));
			this.lblCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCertificate.Anchor")));
			this.lblCertificate.AutoSize = ((bool)(resources.GetObject("lblCertificate.AutoSize")));
			this.lblCertificate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCertificate.Dock")));
			this.lblCertificate.Enabled = ((bool)(resources.GetObject("lblCertificate.Enabled")));
			this.lblCertificate.Font = ((System.Drawing.Font)(resources.GetObject("lblCertificate.Font")));
			this.lblCertificate.Image = ((System.Drawing.Image)(resources.GetObject("lblCertificate.Image")));
			this.lblCertificate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertificate.ImageAlign")));
			this.lblCertificate.ImageIndex = ((int)(resources.GetObject("lblCertificate.ImageIndex")));
			this.lblCertificate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCertificate.ImeMode")));
			this.lblCertificate.Location = ((System.Drawing.Point)(resources.GetObject("lblCertificate.Location")));
			this.lblCertificate.Name = "lblCertificate";
			this.lblCertificate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCertificate.RightToLeft")));
			this.lblCertificate.Size = ((System.Drawing.Size)(resources.GetObject("lblCertificate.Size")));
			this.lblCertificate.TabIndex = ((int)(resources.GetObject("lblCertificate.TabIndex")));
			this.lblCertificate.Text = resources.GetString("lblCertificate.Text");
			this.lblCertificate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCertificate.TextAlign")));
			this.lblCertificate.Visible = ((bool)(resources.GetObject("lblCertificate.Visible")));
			// 
			// lblKey
			// 
			this.lblKey.AccessibleDescription = ((string)(resources.GetObject("lblKey.AccessibleDescription")));
			this.lblKey.AccessibleName = ((string)(resources.GetObject("lblKey.AccessibleName")));
			this.lblKey.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblKey.Anchor")));
			this.lblKey.AutoSize = ((bool)(resources.GetObject("lblKey.AutoSize")));
			this.lblKey.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblKey.Dock")));
			this.lblKey.Enabled = ((bool)(resources.GetObject("lblKey.Enabled")));
			this.lblKey.Font = ((System.Drawing.Font)(resources.GetObject("lblKey.Font")));
			this.lblKey.Image = ((System.Drawing.Image)(resources.GetObject("lblKey.Image")));
			this.lblKey.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblKey.ImageAlign")));
			this.lblKey.ImageIndex = ((int)(resources.GetObject("lblKey.ImageIndex")));
			this.lblKey.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblKey.ImeMode")));
			this.lblKey.Location = ((System.Drawing.Point)(resources.GetObject("lblKey.Location")));
			this.lblKey.Name = "lblKey";
			this.lblKey.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblKey.RightToLeft")));
			this.lblKey.Size = ((System.Drawing.Size)(resources.GetObject("lblKey.Size")));
			this.lblKey.TabIndex = ((int)(resources.GetObject("lblKey.TabIndex")));
			this.lblKey.Text = resources.GetString("lblKey.Text");
			this.lblKey.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblKey.TextAlign")));
			this.lblKey.Visible = ((bool)(resources.GetObject("lblKey.Visible")));
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = ((string)(resources.GetObject("lblPassword.AccessibleDescription")));
			this.lblPassword.AccessibleName = ((string)(resources.GetObject("lblPassword.AccessibleName")));
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
			this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
			this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
			this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
			this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
			this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
			this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
			this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
			this.lblPassword.Text = resources.GetString("lblPassword.Text");
			this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
			this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
			// 
			// lblReenterPassword
			// 
			this.lblReenterPassword.AccessibleDescription = ((string)(resources.GetObject("lblReenterPassword.AccessibleDescription")));
			this.lblReenterPassword.AccessibleName = ((string)(resources.GetObject("lblReenterPassword.AccessibleName")));
			this.lblReenterPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReenterPassword.Anchor")));
			this.lblReenterPassword.AutoSize = ((bool)(resources.GetObject("lblReenterPassword.AutoSize")));
			this.lblReenterPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReenterPassword.Dock")));
			this.lblReenterPassword.Enabled = ((bool)(resources.GetObject("lblReenterPassword.Enabled")));
			this.lblReenterPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblReenterPassword.Font")));
			this.lblReenterPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblReenterPassword.Image")));
			this.lblReenterPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReenterPassword.ImageAlign")));
			this.lblReenterPassword.ImageIndex = ((int)(resources.GetObject("lblReenterPassword.ImageIndex")));
			this.lblReenterPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReenterPassword.ImeMode")));
			this.lblReenterPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblReenterPassword.Location")));
			this.lblReenterPassword.Name = "lblReenterPassword";
			this.lblReenterPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReenterPassword.RightToLeft")));
			this.lblReenterPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblReenterPassword.Size")));
			this.lblReenterPassword.TabIndex = ((int)(resources.GetObject("lblReenterPassword.TabIndex")));
			this.lblReenterPassword.Text = resources.GetString("lblReenterPassword.Text");
			this.lblReenterPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReenterPassword.TextAlign")));
			this.lblReenterPassword.Visible = ((bool)(resources.GetObject("lblReenterPassword.Visible")));
			// 
			// grpSecuritySettings
			// 
			this.grpSecuritySettings.AccessibleDescription = ((string)(resources.GetObject("grpSecuritySettings.AccessibleDescription")));
			this.grpSecuritySettings.AccessibleName = ((string)(resources.GetObject("grpSecuritySettings.AccessibleName")));
			this.grpSecuritySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSecuritySettings.Anchor")));
			this.grpSecuritySettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSecuritySettings.BackgroundImage")));
			this.grpSecuritySettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																																											 this.lblSecurityMessage,
																																											 this.lblKey,
																																											 this.txtKey,
																																											 this.lblPassword,
																																											 this.txtCertificate,
																																											 this.txtReenterPassword,
																																											 this.txtPassword,
																																											 this.lblCertificate,
																																											 this.lblReenterPassword});
			this.grpSecuritySettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSecuritySettings.Dock")));
			this.grpSecuritySettings.Enabled = ((bool)(resources.GetObject("grpSecuritySettings.Enabled")));
			this.grpSecuritySettings.Font = ((System.Drawing.Font)(resources.GetObject("grpSecuritySettings.Font")));
			this.grpSecuritySettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSecuritySettings.ImeMode")));
			this.grpSecuritySettings.Location = ((System.Drawing.Point)(resources.GetObject("grpSecuritySettings.Location")));
			this.grpSecuritySettings.Name = "grpSecuritySettings";
			this.grpSecuritySettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSecuritySettings.RightToLeft")));
			this.grpSecuritySettings.Size = ((System.Drawing.Size)(resources.GetObject("grpSecuritySettings.Size")));
			this.grpSecuritySettings.TabIndex = ((int)(resources.GetObject("grpSecuritySettings.TabIndex")));
			this.grpSecuritySettings.TabStop = false;
			this.grpSecuritySettings.Text = resources.GetString("grpSecuritySettings.Text");
			this.grpSecuritySettings.Visible = ((bool)(resources.GetObject("grpSecuritySettings.Visible")));
			// 
			// lblSecurityMessage
			// 
			this.lblSecurityMessage.AccessibleDescription = ((string)(resources.GetObject("lblSecurityMessage.AccessibleDescription")));
			this.lblSecurityMessage.AccessibleName = ((string)(resources.GetObject("lblSecurityMessage.AccessibleName")));
			this.lblSecurityMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSecurityMessage.Anchor")));
			this.lblSecurityMessage.AutoSize = ((bool)(resources.GetObject("lblSecurityMessage.AutoSize")));
			this.lblSecurityMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSecurityMessage.Dock")));
			this.lblSecurityMessage.Enabled = ((bool)(resources.GetObject("lblSecurityMessage.Enabled")));
			this.lblSecurityMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblSecurityMessage.Font")));
			this.lblSecurityMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblSecurityMessage.Image")));
			this.lblSecurityMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSecurityMessage.ImageAlign")));
			this.lblSecurityMessage.ImageIndex = ((int)(resources.GetObject("lblSecurityMessage.ImageIndex")));
			this.lblSecurityMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSecurityMessage.ImeMode")));
			this.lblSecurityMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblSecurityMessage.Location")));
			this.lblSecurityMessage.Name = "lblSecurityMessage";
			this.lblSecurityMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSecurityMessage.RightToLeft")));
			this.lblSecurityMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblSecurityMessage.Size")));
			this.lblSecurityMessage.TabIndex = ((int)(resources.GetObject("lblSecurityMessage.TabIndex")));
			this.lblSecurityMessage.Text = resources.GetString("lblSecurityMessage.Text");
			this.lblSecurityMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSecurityMessage.TextAlign")));
			this.lblSecurityMessage.Visible = ((bool)(resources.GetObject("lblSecurityMessage.Visible")));
			// 
			// pgPorts
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.grpSecuritySettings,
																																	this.grpProtocols,
																																	this.lblPageImage,
																																	this.lblPageDescription,
																																	this.lblPageLongTitle,
																																	this.lblPageShortTitle});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgPorts";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.grpProtocols.ResumeLayout(false);
			this.grpSecuritySettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
