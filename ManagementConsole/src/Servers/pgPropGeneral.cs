/*
 * Defines the general property page of an existing server. The DNS host name is edited in a text
 * box and the server name is shown in a label, both bound to Server through AddAssociation. Every
 * other layout value and text comes from the page's resources.
 */
namespace ManagementConsole.Servers
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using ManagementConsole;
	using DallaDex.Management.BusinessObjects;
	using System.Resources;

	/// <summary>
	/// Overrides no Init or save step, so loading and saving the two bound values rests on the base
	/// page's associations.
	/// </summary>
	public class pgPropGeneral : PageControl
	{
		private System.Windows.Forms.PictureBox picHeader;
		private System.Windows.Forms.Label lblServerName;
		/// <summary>
		/// Has no child controls; it is only placed on the page among the other controls.
		/// </summary>
		private System.Windows.Forms.GroupBox grpSeparator;
		private System.Windows.Forms.Label lblDNSHostName;
		private System.Windows.Forms.TextBox txtDNSHostName;
		private System.ComponentModel.IContainer components;

		public pgPropGeneral()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The bindings need the controls InitializeComponent creates, so they must come after
			// that call. The text box edits the host name; the label only shows the server name.
			AddAssociation(txtDNSHostName,typeof(Server),"hostname");
			AddAssociation(lblServerName,typeof(Server),"name");
			// This runs after InitializeComponent, so it replaces the header image loaded from
			// resources with the 48-pixel server icon.
			picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large,DallaDexImageIndex.DallaDexServer);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropGeneral));
			this.picHeader = new System.Windows.Forms.PictureBox();
			this.lblServerName = new System.Windows.Forms.Label();
			this.grpSeparator = new System.Windows.Forms.GroupBox();
			this.lblDNSHostName = new System.Windows.Forms.Label();
			this.txtDNSHostName = new System.Windows.Forms.TextBox();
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
			this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
			// 
			// picHeader
			// 
			this.picHeader.AccessibleDescription = ((string)(resources.GetObject("picHeader.AccessibleDescription")));
			this.picHeader.AccessibleName = ((string)(resources.GetObject("picHeader.AccessibleName")));
			this.picHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picHeader.Anchor")));
			this.picHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picHeader.BackgroundImage")));
			this.picHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picHeader.Dock")));
			this.picHeader.Enabled = ((bool)(resources.GetObject("picHeader.Enabled")));
			this.picHeader.Font = ((System.Drawing.Font)(resources.GetObject("picHeader.Font")));
			this.picHeader.Image = ((System.Drawing.Image)(resources.GetObject("picHeader.Image")));
			this.picHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picHeader.ImeMode")));
			this.picHeader.Location = ((System.Drawing.Point)(resources.GetObject("picHeader.Location")));
			this.picHeader.Name = "picHeader";
			this.picHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picHeader.RightToLeft")));
			this.picHeader.Size = ((System.Drawing.Size)(resources.GetObject("picHeader.Size")));
			this.picHeader.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picHeader.SizeMode")));
			this.picHeader.TabIndex = ((int)(resources.GetObject("picHeader.TabIndex")));
			this.picHeader.TabStop = false;
			this.picHeader.Text = resources.GetString("picHeader.Text");
			this.picHeader.Visible = ((bool)(resources.GetObject("picHeader.Visible")));
			// 
			// lblServerName
			// 
			this.lblServerName.AccessibleDescription = ((string)(resources.GetObject("lblServerName.AccessibleDescription")));
			this.lblServerName.AccessibleName = ((string)(resources.GetObject("lblServerName.AccessibleName")));
			this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServerName.Anchor")));
			this.lblServerName.AutoSize = ((bool)(resources.GetObject("lblServerName.AutoSize")));
			this.lblServerName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblServerName.Dock")));
			this.lblServerName.Enabled = ((bool)(resources.GetObject("lblServerName.Enabled")));
			this.lblServerName.Font = ((System.Drawing.Font)(resources.GetObject("lblServerName.Font")));
			this.lblServerName.Image = ((System.Drawing.Image)(resources.GetObject("lblServerName.Image")));
			this.lblServerName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerName.ImageAlign")));
			this.lblServerName.ImageIndex = ((int)(resources.GetObject("lblServerName.ImageIndex")));
			this.lblServerName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblServerName.ImeMode")));
			this.lblServerName.Location = ((System.Drawing.Point)(resources.GetObject("lblServerName.Location")));
			this.lblServerName.Name = "lblServerName";
			this.lblServerName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblServerName.RightToLeft")));
			this.lblServerName.Size = ((System.Drawing.Size)(resources.GetObject("lblServerName.Size")));
			this.lblServerName.TabIndex = ((int)(resources.GetObject("lblServerName.TabIndex")));
			this.lblServerName.Text = resources.GetString("lblServerName.Text");
			this.lblServerName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerName.TextAlign")));
			this.lblServerName.Visible = ((bool)(resources.GetObject("lblServerName.Visible")));
			// 
			// grpSeparator
			// 
			this.grpSeparator.AccessibleDescription = ((string)(resources.GetObject("grpSeparator.AccessibleDescription")));
			this.grpSeparator.AccessibleName = ((string)(resources.GetObject("grpSeparator.AccessibleName")));
			this.grpSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSeparator.Anchor")));
			this.grpSeparator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSeparator.BackgroundImage")));
			this.grpSeparator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSeparator.Dock")));
			this.grpSeparator.Enabled = ((bool)(resources.GetObject("grpSeparator.Enabled")));
			this.grpSeparator.Font = ((System.Drawing.Font)(resources.GetObject("grpSeparator.Font")));
			this.grpSeparator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSeparator.ImeMode")));
			this.grpSeparator.Location = ((System.Drawing.Point)(resources.GetObject("grpSeparator.Location")));
			this.grpSeparator.Name = "grpSeparator";
			this.grpSeparator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSeparator.RightToLeft")));
			this.grpSeparator.Size = ((System.Drawing.Size)(resources.GetObject("grpSeparator.Size")));
			this.grpSeparator.TabIndex = ((int)(resources.GetObject("grpSeparator.TabIndex")));
			this.grpSeparator.TabStop = false;
			this.grpSeparator.Text = resources.GetString("grpSeparator.Text");
			this.grpSeparator.Visible = ((bool)(resources.GetObject("grpSeparator.Visible")));
			// 
			// lblDNSHostName
			// 
			this.lblDNSHostName.AccessibleDescription = ((string)(resources.GetObject("lblDNSHostName.AccessibleDescription")));
			this.lblDNSHostName.AccessibleName = ((string)(resources.GetObject("lblDNSHostName.AccessibleName")));
			this.lblDNSHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDNSHostName.Anchor")));
			this.lblDNSHostName.AutoSize = ((bool)(resources.GetObject("lblDNSHostName.AutoSize")));
			this.lblDNSHostName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDNSHostName.Dock")));
			this.lblDNSHostName.Enabled = ((bool)(resources.GetObject("lblDNSHostName.Enabled")));
			this.lblDNSHostName.Font = ((System.Drawing.Font)(resources.GetObject("lblDNSHostName.Font")));
			this.lblDNSHostName.Image = ((System.Drawing.Image)(resources.GetObject("lblDNSHostName.Image")));
			this.lblDNSHostName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDNSHostName.ImageAlign")));
			this.lblDNSHostName.ImageIndex = ((int)(resources.GetObject("lblDNSHostName.ImageIndex")));
			this.lblDNSHostName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDNSHostName.ImeMode")));
			this.lblDNSHostName.Location = ((System.Drawing.Point)(resources.GetObject("lblDNSHostName.Location")));
			this.lblDNSHostName.Name = "lblDNSHostName";
			this.lblDNSHostName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDNSHostName.RightToLeft")));
			this.lblDNSHostName.Size = ((System.Drawing.Size)(resources.GetObject("lblDNSHostName.Size")));
			this.lblDNSHostName.TabIndex = ((int)(resources.GetObject("lblDNSHostName.TabIndex")));
			this.lblDNSHostName.Text = resources.GetString("lblDNSHostName.Text");
			this.lblDNSHostName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDNSHostName.TextAlign")));
			this.lblDNSHostName.Visible = ((bool)(resources.GetObject("lblDNSHostName.Visible")));
			// 
			// txtDNSHostName
			// 
			this.txtDNSHostName.AccessibleDescription = ((string)(resources.GetObject("txtDNSHostName.AccessibleDescription")));
			this.txtDNSHostName.AccessibleName = ((string)(resources.GetObject("txtDNSHostName.AccessibleName")));
			this.txtDNSHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDNSHostName.Anchor")));
			this.txtDNSHostName.AutoSize = ((bool)(resources.GetObject("txtDNSHostName.AutoSize")));
			this.txtDNSHostName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDNSHostName.BackgroundImage")));
			this.txtDNSHostName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDNSHostName.Dock")));
			this.txtDNSHostName.Enabled = ((bool)(resources.GetObject("txtDNSHostName.Enabled")));
			this.txtDNSHostName.Font = ((System.Drawing.Font)(resources.GetObject("txtDNSHostName.Font")));
			this.txtDNSHostName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDNSHostName.ImeMode")));
			this.txtDNSHostName.Location = ((System.Drawing.Point)(resources.GetObject("txtDNSHostName.Location")));
			this.txtDNSHostName.MaxLength = ((int)(resources.GetObject("txtDNSHostName.MaxLength")));
			this.txtDNSHostName.Multiline = ((bool)(resources.GetObject("txtDNSHostName.Multiline")));
			this.txtDNSHostName.Name = "txtDNSHostName";
			this.txtDNSHostName.PasswordChar = ((char)(resources.GetObject("txtDNSHostName.PasswordChar")));
			this.txtDNSHostName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDNSHostName.RightToLeft")));
			this.txtDNSHostName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDNSHostName.ScrollBars")));
			this.txtDNSHostName.Size = ((System.Drawing.Size)(resources.GetObject("txtDNSHostName.Size")));
			this.txtDNSHostName.TabIndex = ((int)(resources.GetObject("txtDNSHostName.TabIndex")));
			this.txtDNSHostName.Text = resources.GetString("txtDNSHostName.Text");
			this.txtDNSHostName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDNSHostName.TextAlign")));
			this.txtDNSHostName.Visible = ((bool)(resources.GetObject("txtDNSHostName.Visible")));
			this.txtDNSHostName.WordWrap = ((bool)(resources.GetObject("txtDNSHostName.WordWrap")));
			// 
			// pgPropGeneral
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.lblDNSHostName,
																																	this.txtDNSHostName,
																																	this.grpSeparator,
																																	this.lblServerName,
																																	this.picHeader,
																																	this.lblPageImage,
																																	this.lblPageDescription,
																																	this.lblPageLongTitle,
																																	this.lblPageShortTitle});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgPropGeneral";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

	}
}
