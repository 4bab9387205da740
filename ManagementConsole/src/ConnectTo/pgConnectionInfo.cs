/*
 * Binds a ConnectionInfo's server, port, account choice, user name and password through
 * AddAssociation. The secure-connection box is handled by hand instead: Init loads it with its
 * change notification detached, and Validate writes it back before the base class validates.
 * Toggling the box swaps a default port between 80 and 443. Choosing an account enables or
 * disables the user name and password boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ManagementConsole.ConnectTo
{
	/// <summary>
	/// Edits a ConnectionInfo: the management server's host name and port, HTTP or HTTPS, and the
	/// account to connect with (the current user, or a user name and password).
	/// </summary>
	public class pgConnectionInfo : PageControl
	{
		private System.Windows.Forms.GroupBox groupServer;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox textServer;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox textPort;
		private System.Windows.Forms.CheckBox checkSecure;
		private System.Windows.Forms.GroupBox groupAccount;
		private System.Windows.Forms.RadioButton radioLocalAccount;
		private System.Windows.Forms.RadioButton radioOtherAccount;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox textUser;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox textPassword;
		private System.ComponentModel.IContainer components;

		public pgConnectionInfo()
		{
			InitializeComponent();

			// add data bindings to properties on this page. The secure flag is written in
			// Validate, ahead of the port, since setting it can move a default port.
			Type connectionInfo = typeof(ConnectionInfo);
			AddAssociation(textServer, connectionInfo, "server");
			AddAssociation(textPort, connectionInfo, "port");
			AddAssociation(radioLocalAccount, connectionInfo, "useLocalAccount");
			AddAssociation(textUser, connectionInfo, "user");
			AddAssociation(textPassword, connectionInfo, "password");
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

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			ConnectionInfo cinfo = (ConnectionInfo)busObject;

			// Only OnCtrlValueChanged is detached, so loading the box is not counted as an edit.
			// checkSecure_CheckedChanged still runs and may rewrite the port text before base.Init
			// is called.
			checkSecure.CheckedChanged -= new EventHandler(this.OnCtrlValueChanged);
			checkSecure.Checked = cinfo.useSecureConnection;
			checkSecure.CheckedChanged += new EventHandler(this.OnCtrlValueChanged);

			base.Init(session, busObject, err_provider);

			// Checking one radio button of the pair clears the other. UpdateAccountFields then
			// matches the user name and password boxes to the choice.
			radioOtherAccount.Checked = !cinfo.useLocalAccount;
			UpdateAccountFields();
		}

		public override bool Validate(object busObj)
		{
			((ConnectionInfo)busObj).useSecureConnection = checkSecure.Checked;
			return base.Validate(busObj);
		}

		/// <summary>
		/// A port still at the default of the old mode follows the mode (80 and 443), as
		/// ConnectionInfo does; a custom port is kept.
		/// </summary>
		private void checkSecure_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked now means the box has just been turned on, so the old default was 80. A port
			// of 80 becomes 443 while 8080 is kept. Turning the box off maps 443 back to 80.
			string oldDefault = checkSecure.Checked ? "80" : "443";
			if (textPort.Text.Trim() == oldDefault)
			{
				textPort.Text = checkSecure.Checked ? "443" : "80";
			}
		}

		private void radioAccount_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateAccountFields();
		}

		/// <summary>
		/// Runs from Init and from both radio handlers, so the boxes are set on load and after each
		/// switch.
		/// </summary>
		private void UpdateAccountFields()
		{
			bool other = radioOtherAccount.Checked;
			textUser.Enabled = other;
			textPassword.Enabled = other;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupServer = new System.Windows.Forms.GroupBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.textServer = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.textPort = new System.Windows.Forms.TextBox();
			this.checkSecure = new System.Windows.Forms.CheckBox();
			this.groupAccount = new System.Windows.Forms.GroupBox();
			this.radioLocalAccount = new System.Windows.Forms.RadioButton();
			this.radioOtherAccount = new System.Windows.Forms.RadioButton();
			this.lblUser = new System.Windows.Forms.Label();
			this.textUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.groupServer.SuspendLayout();
			this.groupAccount.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Connection";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Connection";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "DallaDex Management Server";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// groupServer
			// 
			this.groupServer.Controls.Add(this.lblServer);
			this.groupServer.Controls.Add(this.textServer);
			this.groupServer.Controls.Add(this.lblPort);
			this.groupServer.Controls.Add(this.textPort);
			this.groupServer.Controls.Add(this.checkSecure);
			this.groupServer.Location = new System.Drawing.Point(8, 8);
			this.groupServer.Name = "groupServer";
			this.groupServer.Size = new System.Drawing.Size(368, 104);
			this.groupServer.TabIndex = 0;
			this.groupServer.TabStop = false;
			this.groupServer.Text = "Management Server";
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(16, 24);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(88, 20);
			this.lblServer.TabIndex = 0;
			this.lblServer.Text = "&Server name:";
			// 
			// textServer
			// 
			this.textServer.Location = new System.Drawing.Point(112, 22);
			this.textServer.Name = "textServer";
			this.textServer.Size = new System.Drawing.Size(240, 20);
			this.textServer.TabIndex = 1;
			this.textServer.Text = "";
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(16, 50);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(88, 20);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "&Port:";
			// 
			// textPort
			// 
			this.textPort.Location = new System.Drawing.Point(112, 48);
			this.textPort.Name = "textPort";
			this.textPort.Size = new System.Drawing.Size(64, 20);
			this.textPort.TabIndex = 3;
			this.textPort.Text = "80";
			// 
			// checkSecure
			// 
			this.checkSecure.Location = new System.Drawing.Point(112, 74);
			this.checkSecure.Name = "checkSecure";
			this.checkSecure.Size = new System.Drawing.Size(240, 20);
			this.checkSecure.TabIndex = 4;
			this.checkSecure.Text = "Use s&ecure connection (HTTPS)";
			this.checkSecure.CheckedChanged += new System.EventHandler(this.checkSecure_CheckedChanged);
			// 
			// groupAccount
			// 
			this.groupAccount.Controls.Add(this.radioLocalAccount);
			this.groupAccount.Controls.Add(this.radioOtherAccount);
			this.groupAccount.Controls.Add(this.lblUser);
			this.groupAccount.Controls.Add(this.textUser);
			this.groupAccount.Controls.Add(this.lblPassword);
			this.groupAccount.Controls.Add(this.textPassword);
			this.groupAccount.Location = new System.Drawing.Point(8, 120);
			this.groupAccount.Name = "groupAccount";
			this.groupAccount.Size = new System.Drawing.Size(368, 128);
			this.groupAccount.TabIndex = 1;
			this.groupAccount.TabStop = false;
			this.groupAccount.Text = "Log On";
			// 
			// radioLocalAccount
			// 
			this.radioLocalAccount.Checked = true;
			this.radioLocalAccount.Location = new System.Drawing.Point(16, 20);
			this.radioLocalAccount.Name = "radioLocalAccount";
			this.radioLocalAccount.Size = new System.Drawing.Size(336, 20);
			this.radioLocalAccount.TabIndex = 0;
			this.radioLocalAccount.TabStop = true;
			this.radioLocalAccount.Text = "Use the &current user's account";
			this.radioLocalAccount.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// radioOtherAccount
			// 
			this.radioOtherAccount.Location = new System.Drawing.Point(16, 42);
			this.radioOtherAccount.Name = "radioOtherAccount";
			this.radioOtherAccount.Size = new System.Drawing.Size(336, 20);
			this.radioOtherAccount.TabIndex = 1;
			this.radioOtherAccount.Text = "Use &this account (DOMAIN\\user):";
			this.radioOtherAccount.CheckedChanged += new System.EventHandler(this.radioAccount_CheckedChanged);
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(32, 70);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(72, 20);
			this.lblUser.TabIndex = 2;
			this.lblUser.Text = "&User name:";
			// 
			// textUser
			// 
			this.textUser.Location = new System.Drawing.Point(112, 68);
			this.textUser.Name = "textUser";
			this.textUser.Size = new System.Drawing.Size(240, 20);
			this.textUser.TabIndex = 3;
			this.textUser.Text = "";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(32, 96);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(72, 20);
			this.lblPassword.TabIndex = 4;
			this.lblPassword.Text = "Pass&word:";
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(112, 94);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '*';
			this.textPassword.Size = new System.Drawing.Size(240, 20);
			this.textPassword.TabIndex = 5;
			this.textPassword.Text = "";
			// 
			// pgConnectionInfo
			// 
			this.Controls.Add(this.groupServer);
			this.Controls.Add(this.groupAccount);
			this.Name = "pgConnectionInfo";
			this.Size = new System.Drawing.Size(384, 256);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.groupServer, 0);
			this.Controls.SetChildIndex(this.groupAccount, 0);
			this.groupServer.ResumeLayout(false);
			this.groupAccount.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
