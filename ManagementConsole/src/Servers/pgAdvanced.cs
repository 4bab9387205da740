/*
 * A settings page built on PageControl that edits a Server through four digit-only text boxes and
 * a spinner. InitializeComponent creates the controls and reads their layout and text from the
 * class's resources. The constructor then registers each control with AddAssociation against a
 * Server member named by string. The four text boxes share one KeyPress filter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Servers
{
	/// <summary>
	/// Summary description for pgAdvanced:  Page defined at the "Server" scope level in the UI hierarchy of Servers
	/// </summary>
	
	public class pgAdvanced : PageControl
	{
		/// <summary>
		/// txtMaxMem, txtWarnMem, txtChunkSize and txtBlockSize all share numericFields_KeyPress,
		/// which is hooked up in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.TextBox txtMaxMem;
		private System.Windows.Forms.TextBox txtWarnMem;     
		private System.Windows.Forms.TextBox txtChunkSize; 
		private System.Windows.Forms.TextBox txtBlockSize; 		
		private System.Windows.Forms.NumericUpDown spnCoreProcesses;
		private System.Windows.Forms.Label lblMaxMem;
		private System.Windows.Forms.Label lblWarnMem;     
		private System.Windows.Forms.Label lblChunkSize; 
		private System.Windows.Forms.Label lblBlockSize; 		
		private System.Windows.Forms.Label lblCoreProcesses;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblMemLimitNotes;
		private System.Windows.Forms.Label lblBlockSizeNotes;
		private System.Windows.Forms.GroupBox grpGeneral;
		private System.Windows.Forms.Label lblCoreNotes;
		private System.ComponentModel.IContainer components;

		public pgAdvanced()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Each control is tied to a Server member by its name as a string, so these strings
			// must match those names exactly.
			AddAssociation(txtMaxMem, typeof(Server),"fcMaxMemAlloc");
			// InitializeComponent must run before these calls, because the control fields stay
			// null until it assigns them.
			AddAssociation(txtWarnMem, typeof(Server),"fcWarnMemAlloc");
			AddAssociation(txtChunkSize, typeof(Server),"fcMaxChunkSize");
			AddAssociation(txtBlockSize, typeof(Server),"fcMaxBlockSize");
			// The spinner's designer range of 1 to 255 bounds the core process count this control
			// can hold.
			AddAssociation(spnCoreProcesses, typeof(Server),"coreProcs");	

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// On the finalizer path (disposing false) managed components are left alone.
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
		/// This handler is attached to all four text boxes but not to the spinner, which keeps its
		/// own range.
		/// </summary>
		private void numericFields_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only the digits '0' to '9' (codes 48 to 57) and backspace (8) get through; every
			// other key is swallowed, so signs, decimal points and separators cannot be typed,
			// though a field can still be emptied with backspace.
			if((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 )
			{
				// Setting Handled to true keeps the TextBox from inserting the character.
				e.Handled = true;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgAdvanced));
			this.txtMaxMem = new System.Windows.Forms.TextBox();
			this.txtWarnMem = new System.Windows.Forms.TextBox();
			this.txtChunkSize = new System.Windows.Forms.TextBox();
			this.txtBlockSize = new System.Windows.Forms.TextBox();
			this.spnCoreProcesses = new System.Windows.Forms.NumericUpDown();
			this.lblMaxMem = new System.Windows.Forms.Label();
			this.lblWarnMem = new System.Windows.Forms.Label();
			this.lblChunkSize = new System.Windows.Forms.Label();
			this.lblBlockSize = new System.Windows.Forms.Label();
			this.lblCoreProcesses = new System.Windows.Forms.Label();
			this.grpGeneral = new System.Windows.Forms.GroupBox();
			this.lblCoreNotes = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblBlockSizeNotes = new System.Windows.Forms.Label();
			this.lblMemLimitNotes = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.spnCoreProcesses)).BeginInit();
			this.grpGeneral.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.TabIndex = ((int)(resources.GetObject("lblPageShortTitle.TabIndex")));
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.TabIndex = ((int)(resources.GetObject("lblPageLongTitle.TabIndex")));
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.TabIndex = ((int)(resources.GetObject("lblPageDescription.TabIndex")));
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// txtMaxMem
			// 
			this.txtMaxMem.AccessibleDescription = resources.GetString("txtMaxMem.AccessibleDescription");
			this.txtMaxMem.AccessibleName = resources.GetString("txtMaxMem.AccessibleName");
			this.txtMaxMem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMaxMem.Anchor")));
			this.txtMaxMem.AutoSize = ((bool)(resources.GetObject("txtMaxMem.AutoSize")));
			this.txtMaxMem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtMaxMem.BackgroundImage")));
			this.txtMaxMem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtMaxMem.Dock")));
			this.txtMaxMem.Enabled = ((bool)(resources.GetObject("txtMaxMem.Enabled")));
			this.txtMaxMem.Font = ((System.Drawing.Font)(resources.GetObject("txtMaxMem.Font")));
			this.txtMaxMem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtMaxMem.ImeMode")));
			this.txtMaxMem.Location = ((System.Drawing.Point)(resources.GetObject("txtMaxMem.Location")));
			this.txtMaxMem.MaxLength = ((int)(resources.GetObject("txtMaxMem.MaxLength")));
			this.txtMaxMem.Multiline = ((bool)(resources.GetObject("txtMaxMem.Multiline")));
			this.txtMaxMem.Name = "txtMaxMem";
			this.txtMaxMem.PasswordChar = ((char)(resources.GetObject("txtMaxMem.PasswordChar")));
			this.txtMaxMem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtMaxMem.RightToLeft")));
			this.txtMaxMem.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtMaxMem.ScrollBars")));
			this.txtMaxMem.Size = ((System.Drawing.Size)(resources.GetObject("txtMaxMem.Size")));
			this.txtMaxMem.TabIndex = ((int)(resources.GetObject("txtMaxMem.TabIndex")));
			this.txtMaxMem.Text = resources.GetString("txtMaxMem.Text");
			this.txtMaxMem.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMaxMem.TextAlign")));
			this.txtMaxMem.Visible = ((bool)(resources.GetObject("txtMaxMem.Visible")));
			this.txtMaxMem.WordWrap = ((bool)(resources.GetObject("txtMaxMem.WordWrap")));
			this.txtMaxMem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericFields_KeyPress);
			// 
			// txtWarnMem
			// 
			this.txtWarnMem.AccessibleDescription = resources.GetString("txtWarnMem.AccessibleDescription");
			this.txtWarnMem.AccessibleName = resources.GetString("txtWarnMem.AccessibleName");
			this.txtWarnMem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtWarnMem.Anchor")));
			this.txtWarnMem.AutoSize = ((bool)(resources.GetObject("txtWarnMem.AutoSize")));
			this.txtWarnMem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtWarnMem.BackgroundImage")));
			this.txtWarnMem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtWarnMem.Dock")));
			this.txtWarnMem.Enabled = ((bool)(resources.GetObject("txtWarnMem.Enabled")));
			this.txtWarnMem.Font = ((System.Drawing.Font)(resources.GetObject("txtWarnMem.Font")));
			this.txtWarnMem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtWarnMem.ImeMode")));
			this.txtWarnMem.Location = ((System.Drawing.Point)(resources.GetObject("txtWarnMem.Location")));
			this.txtWarnMem.MaxLength = ((int)(resources.GetObject("txtWarnMem.MaxLength")));
			this.txtWarnMem.Multiline = ((bool)(resources.GetObject("txtWarnMem.Multiline")));
			this.txtWarnMem.Name = "txtWarnMem";
			this.txtWarnMem.PasswordChar = ((char)(resources.GetObject("txtWarnMem.PasswordChar")));
			this.txtWarnMem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtWarnMem.RightToLeft")));
			this.txtWarnMem.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtWarnMem.ScrollBars")));
			this.txtWarnMem.Size = ((System.Drawing.Size)(resources.GetObject("txtWarnMem.Size")));
			this.txtWarnMem.TabIndex = ((int)(resources.GetObject("txtWarnMem.TabIndex")));
			this.txtWarnMem.Text = resources.GetString("txtWarnMem.Text");
			this.txtWarnMem.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtWarnMem.TextAlign")));
			this.txtWarnMem.Visible = ((bool)(resources.GetObject("txtWarnMem.Visible")));
			this.txtWarnMem.WordWrap = ((bool)(resources.GetObject("txtWarnMem.WordWrap")));
			this.txtWarnMem.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericFields_KeyPress);
			// 
			// txtChunkSize
			// 
			this.txtChunkSize.AccessibleDescription = resources.GetString("txtChunkSize.AccessibleDescription");
			this.txtChunkSize.AccessibleName = resources.GetString("txtChunkSize.AccessibleName");
			this.txtChunkSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtChunkSize.Anchor")));
			this.txtChunkSize.AutoSize = ((bool)(resources.GetObject("txtChunkSize.AutoSize")));
			this.txtChunkSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtChunkSize.BackgroundImage")));
			this.txtChunkSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtChunkSize.Dock")));
			this.txtChunkSize.Enabled = ((bool)(resources.GetObject("txtChunkSize.Enabled")));
			this.txtChunkSize.Font = ((System.Drawing.Font)(resources.GetObject("txtChunkSize.Font")));
			this.txtChunkSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtChunkSize.ImeMode")));
			this.txtChunkSize.Location = ((System.Drawing.Point)(resources.GetObject("txtChunkSize.Location")));
			this.txtChunkSize.MaxLength = ((int)(resources.GetObject("txtChunkSize.MaxLength")));
			this.txtChunkSize.Multiline = ((bool)(resources.GetObject("txtChunkSize.Multiline")));
			this.txtChunkSize.Name = "txtChunkSize";
			this.txtChunkSize.PasswordChar = ((char)(resources.GetObject("txtChunkSize.PasswordChar")));
			this.txtChunkSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtChunkSize.RightToLeft")));
			this.txtChunkSize.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtChunkSize.ScrollBars")));
			this.txtChunkSize.Size = ((System.Drawing.Size)(resources.GetObject("txtChunkSize.Size")));
			this.txtChunkSize.TabIndex = ((int)(resources.GetObject("txtChunkSize.TabIndex")));
			this.txtChunkSize.Text = resources.GetString("txtChunkSize.Text");
			this.txtChunkSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtChunkSize.TextAlign")));
			this.txtChunkSize.Visible = ((bool)(resources.GetObject("txtChunkSize.Visible")));
			this.txtChunkSize.WordWrap = ((bool)(resources.GetObject("txtChunkSize.WordWrap")));
			this.txtChunkSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericFields_KeyPress);
			// 
			// txtBlockSize
			// 
			this.txtBlockSize.AccessibleDescription = resources.GetString("txtBlockSize.AccessibleDescription");
			this.txtBlockSize.AccessibleName = resources.GetString("txtBlockSize.AccessibleName");
			this.txtBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBlockSize.Anchor")));
			this.txtBlockSize.AutoSize = ((bool)(resources.GetObject("txtBlockSize.AutoSize")));
			this.txtBlockSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBlockSize.BackgroundImage")));
			this.txtBlockSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBlockSize.Dock")));
			this.txtBlockSize.Enabled = ((bool)(resources.GetObject("txtBlockSize.Enabled")));
			this.txtBlockSize.Font = ((System.Drawing.Font)(resources.GetObject("txtBlockSize.Font")));
			this.txtBlockSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBlockSize.ImeMode")));
			this.txtBlockSize.Location = ((System.Drawing.Point)(resources.GetObject("txtBlockSize.Location")));
			this.txtBlockSize.MaxLength = ((int)(resources.GetObject("txtBlockSize.MaxLength")));
			this.txtBlockSize.Multiline = ((bool)(resources.GetObject("txtBlockSize.Multiline")));
			this.txtBlockSize.Name = "txtBlockSize";
			this.txtBlockSize.PasswordChar = ((char)(resources.GetObject("txtBlockSize.PasswordChar")));
			this.txtBlockSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBlockSize.RightToLeft")));
			this.txtBlockSize.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBlockSize.ScrollBars")));
			this.txtBlockSize.Size = ((System.Drawing.Size)(resources.GetObject("txtBlockSize.Size")));
			this.txtBlockSize.TabIndex = ((int)(resources.GetObject("txtBlockSize.TabIndex")));
			this.txtBlockSize.Text = resources.GetString("txtBlockSize.Text");
			this.txtBlockSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBlockSize.TextAlign")));
			this.txtBlockSize.Visible = ((bool)(resources.GetObject("txtBlockSize.Visible")));
			this.txtBlockSize.WordWrap = ((bool)(resources.GetObject("txtBlockSize.WordWrap")));
			this.txtBlockSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericFields_KeyPress);
			// 
			// spnCoreProcesses
			// 
			this.spnCoreProcesses.AccessibleDescription = resources.GetString("spnCoreProcesses.AccessibleDescription");
			this.spnCoreProcesses.AccessibleName = resources.GetString("spnCoreProcesses.AccessibleName");
			this.spnCoreProcesses.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("spnCoreProcesses.Anchor")));
			this.spnCoreProcesses.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("spnCoreProcesses.Dock")));
			this.spnCoreProcesses.Enabled = ((bool)(resources.GetObject("spnCoreProcesses.Enabled")));
			this.spnCoreProcesses.Font = ((System.Drawing.Font)(resources.GetObject("spnCoreProcesses.Font")));
			this.spnCoreProcesses.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("spnCoreProcesses.ImeMode")));
			this.spnCoreProcesses.Location = ((System.Drawing.Point)(resources.GetObject("spnCoreProcesses.Location")));
			this.spnCoreProcesses.Maximum = new System.Decimal(new int[] {
																			 255,
																			 0,
																			 0,
																			 0});
			this.spnCoreProcesses.Minimum = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.spnCoreProcesses.Name = "spnCoreProcesses";
			this.spnCoreProcesses.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("spnCoreProcesses.RightToLeft")));
			this.spnCoreProcesses.Size = ((System.Drawing.Size)(resources.GetObject("spnCoreProcesses.Size")));
			this.spnCoreProcesses.TabIndex = ((int)(resources.GetObject("spnCoreProcesses.TabIndex")));
			this.spnCoreProcesses.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("spnCoreProcesses.TextAlign")));
			this.spnCoreProcesses.ThousandsSeparator = ((bool)(resources.GetObject("spnCoreProcesses.ThousandsSeparator")));
			this.spnCoreProcesses.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("spnCoreProcesses.UpDownAlign")));
			this.spnCoreProcesses.Value = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.spnCoreProcesses.Visible = ((bool)(resources.GetObject("spnCoreProcesses.Visible")));
			// 
			// lblMaxMem
			// 
			this.lblMaxMem.AccessibleDescription = resources.GetString("lblMaxMem.AccessibleDescription");
			this.lblMaxMem.AccessibleName = resources.GetString("lblMaxMem.AccessibleName");
			this.lblMaxMem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaxMem.Anchor")));
			this.lblMaxMem.AutoSize = ((bool)(resources.GetObject("lblMaxMem.AutoSize")));
			this.lblMaxMem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaxMem.Dock")));
			this.lblMaxMem.Enabled = ((bool)(resources.GetObject("lblMaxMem.Enabled")));
			this.lblMaxMem.Font = ((System.Drawing.Font)(resources.GetObject("lblMaxMem.Font")));
			this.lblMaxMem.Image = ((System.Drawing.Image)(resources.GetObject("lblMaxMem.Image")));
			this.lblMaxMem.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxMem.ImageAlign")));
			this.lblMaxMem.ImageIndex = ((int)(resources.GetObject("lblMaxMem.ImageIndex")));
			this.lblMaxMem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaxMem.ImeMode")));
			this.lblMaxMem.Location = ((System.Drawing.Point)(resources.GetObject("lblMaxMem.Location")));
			this.lblMaxMem.Name = "lblMaxMem";
			this.lblMaxMem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaxMem.RightToLeft")));
			this.lblMaxMem.Size = ((System.Drawing.Size)(resources.GetObject("lblMaxMem.Size")));
			this.lblMaxMem.TabIndex = ((int)(resources.GetObject("lblMaxMem.TabIndex")));
			this.lblMaxMem.Text = resources.GetString("lblMaxMem.Text");
			this.lblMaxMem.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxMem.TextAlign")));
			this.lblMaxMem.Visible = ((bool)(resources.GetObject("lblMaxMem.Visible")));
			// 
			// lblWarnMem
			// 
			this.lblWarnMem.AccessibleDescription = resources.GetString("lblWarnMem.AccessibleDescription");
			this.lblWarnMem.AccessibleName = resources.GetString("lblWarnMem.AccessibleName");
			this.lblWarnMem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWarnMem.Anchor")));
			this.lblWarnMem.AutoSize = ((bool)(resources.GetObject("lblWarnMem.AutoSize")));
			this.lblWarnMem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWarnMem.Dock")));
			this.lblWarnMem.Enabled = ((bool)(resources.GetObject("lblWarnMem.Enabled")));
			this.lblWarnMem.Font = ((System.Drawing.Font)(resources.GetObject("lblWarnMem.Font")));
			this.lblWarnMem.Image = ((System.Drawing.Image)(resources.GetObject("lblWarnMem.Image")));
			this.lblWarnMem.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarnMem.ImageAlign")));
			this.lblWarnMem.ImageIndex = ((int)(resources.GetObject("lblWarnMem.ImageIndex")));
			this.lblWarnMem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWarnMem.ImeMode")));
			this.lblWarnMem.Location = ((System.Drawing.Point)(resources.GetObject("lblWarnMem.Location")));
			this.lblWarnMem.Name = "lblWarnMem";
			this.lblWarnMem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWarnMem.RightToLeft")));
			this.lblWarnMem.Size = ((System.Drawing.Size)(resources.GetObject("lblWarnMem.Size")));
			this.lblWarnMem.TabIndex = ((int)(resources.GetObject("lblWarnMem.TabIndex")));
			this.lblWarnMem.Text = resources.GetString("lblWarnMem.Text");
			this.lblWarnMem.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWarnMem.TextAlign")));
			this.lblWarnMem.Visible = ((bool)(resources.GetObject("lblWarnMem.Visible")));
			// 
			// lblChunkSize
			// 
			this.lblChunkSize.AccessibleDescription = resources.GetString("lblChunkSize.AccessibleDescription");
			this.lblChunkSize.AccessibleName = resources.GetString("lblChunkSize.AccessibleName");
			this.lblChunkSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblChunkSize.Anchor")));
			this.lblChunkSize.AutoSize = ((bool)(resources.GetObject("lblChunkSize.AutoSize")));
			this.lblChunkSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblChunkSize.Dock")));
			this.lblChunkSize.Enabled = ((bool)(resources.GetObject("lblChunkSize.Enabled")));
			this.lblChunkSize.Font = ((System.Drawing.Font)(resources.GetObject("lblChunkSize.Font")));
			this.lblChunkSize.Image = ((System.Drawing.Image)(resources.GetObject("lblChunkSize.Image")));
			this.lblChunkSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblChunkSize.ImageAlign")));
			this.lblChunkSize.ImageIndex = ((int)(resources.GetObject("lblChunkSize.ImageIndex")));
			this.lblChunkSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblChunkSize.ImeMode")));
			this.lblChunkSize.Location = ((System.Drawing.Point)(resources.GetObject("lblChunkSize.Location")));
			this.lblChunkSize.Name = "lblChunkSize";
			this.lblChunkSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblChunkSize.RightToLeft")));
			this.lblChunkSize.Size = ((System.Drawing.Size)(resources.GetObject("lblChunkSize.Size")));
			this.lblChunkSize.TabIndex = ((int)(resources.GetObject("lblChunkSize.TabIndex")));
			this.lblChunkSize.Text = resources.GetString("lblChunkSize.Text");
			this.lblChunkSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblChunkSize.TextAlign")));
			this.lblChunkSize.Visible = ((bool)(resources.GetObject("lblChunkSize.Visible")));
			// 
			// lblBlockSize
			// 
			this.lblBlockSize.AccessibleDescription = resources.GetString("lblBlockSize.AccessibleDescription");
			this.lblBlockSize.AccessibleName = resources.GetString("lblBlockSize.AccessibleName");
			this.lblBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlockSize.Anchor")));
			this.lblBlockSize.AutoSize = ((bool)(resources.GetObject("lblBlockSize.AutoSize")));
			this.lblBlockSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlockSize.Dock")));
			this.lblBlockSize.Enabled = ((bool)(resources.GetObject("lblBlockSize.Enabled")));
			this.lblBlockSize.Font = ((System.Drawing.Font)(resources.GetObject("lblBlockSize.Font")));
			this.lblBlockSize.Image = ((System.Drawing.Image)(resources.GetObject("lblBlockSize.Image")));
			this.lblBlockSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSize.ImageAlign")));
			this.lblBlockSize.ImageIndex = ((int)(resources.GetObject("lblBlockSize.ImageIndex")));
			this.lblBlockSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlockSize.ImeMode")));
			this.lblBlockSize.Location = ((System.Drawing.Point)(resources.GetObject("lblBlockSize.Location")));
			this.lblBlockSize.Name = "lblBlockSize";
			this.lblBlockSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlockSize.RightToLeft")));
			this.lblBlockSize.Size = ((System.Drawing.Size)(resources.GetObject("lblBlockSize.Size")));
			this.lblBlockSize.TabIndex = ((int)(resources.GetObject("lblBlockSize.TabIndex")));
			this.lblBlockSize.Text = resources.GetString("lblBlockSize.Text");
			this.lblBlockSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSize.TextAlign")));
			this.lblBlockSize.Visible = ((bool)(resources.GetObject("lblBlockSize.Visible")));
			// 
			// lblCoreProcesses
			// 
			this.lblCoreProcesses.AccessibleDescription = resources.GetString("lblCoreProcesses.AccessibleDescription");
			this.lblCoreProcesses.AccessibleName = resources.GetString("lblCoreProcesses.AccessibleName");
			this.lblCoreProcesses.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCoreProcesses.Anchor")));
			this.lblCoreProcesses.AutoSize = ((bool)(resources.GetObject("lblCoreProcesses.AutoSize")));
			this.lblCoreProcesses.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCoreProcesses.Dock")));
			this.lblCoreProcesses.Enabled = ((bool)(resources.GetObject("lblCoreProcesses.Enabled")));
			this.lblCoreProcesses.Font = ((System.Drawing.Font)(resources.GetObject("lblCoreProcesses.Font")));
			this.lblCoreProcesses.Image = ((System.Drawing.Image)(resources.GetObject("lblCoreProcesses.Image")));
			this.lblCoreProcesses.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCoreProcesses.ImageAlign")));
			this.lblCoreProcesses.ImageIndex = ((int)(resources.GetObject("lblCoreProcesses.ImageIndex")));
			this.lblCoreProcesses.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCoreProcesses.ImeMode")));
			this.lblCoreProcesses.Location = ((System.Drawing.Point)(resources.GetObject("lblCoreProcesses.Location")));
			this.lblCoreProcesses.Name = "lblCoreProcesses";
			this.lblCoreProcesses.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCoreProcesses.RightToLeft")));
			this.lblCoreProcesses.Size = ((System.Drawing.Size)(resources.GetObject("lblCoreProcesses.Size")));
			this.lblCoreProcesses.TabIndex = ((int)(resources.GetObject("lblCoreProcesses.TabIndex")));
			this.lblCoreProcesses.Text = resources.GetString("lblCoreProcesses.Text");
			this.lblCoreProcesses.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCoreProcesses.TextAlign")));
			this.lblCoreProcesses.Visible = ((bool)(resources.GetObject("lblCoreProcesses.Visible")));
			// 
			// grpGeneral
			// 
			this.grpGeneral.AccessibleDescription = resources.GetString("grpGeneral.AccessibleDescription");
			this.grpGeneral.AccessibleName = resources.GetString("grpGeneral.AccessibleName");
			this.grpGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpGeneral.Anchor")));
			this.grpGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpGeneral.BackgroundImage")));
			this.grpGeneral.Controls.Add(this.lblCoreNotes);
			this.grpGeneral.Controls.Add(this.lblCoreProcesses);
			this.grpGeneral.Controls.Add(this.spnCoreProcesses);
			this.grpGeneral.Controls.Add(this.txtChunkSize);
			this.grpGeneral.Controls.Add(this.lblChunkSize);
			this.grpGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpGeneral.Dock")));
			this.grpGeneral.Enabled = ((bool)(resources.GetObject("grpGeneral.Enabled")));
			this.grpGeneral.Font = ((System.Drawing.Font)(resources.GetObject("grpGeneral.Font")));
			this.grpGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpGeneral.ImeMode")));
			this.grpGeneral.Location = ((System.Drawing.Point)(resources.GetObject("grpGeneral.Location")));
			this.grpGeneral.Name = "grpGeneral";
			this.grpGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpGeneral.RightToLeft")));
			this.grpGeneral.Size = ((System.Drawing.Size)(resources.GetObject("grpGeneral.Size")));
			this.grpGeneral.TabIndex = ((int)(resources.GetObject("grpGeneral.TabIndex")));
			this.grpGeneral.TabStop = false;
			this.grpGeneral.Text = resources.GetString("grpGeneral.Text");
			this.grpGeneral.Visible = ((bool)(resources.GetObject("grpGeneral.Visible")));
			// 
			// lblCoreNotes
			// 
			this.lblCoreNotes.AccessibleDescription = resources.GetString("lblCoreNotes.AccessibleDescription");
			this.lblCoreNotes.AccessibleName = resources.GetString("lblCoreNotes.AccessibleName");
			this.lblCoreNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCoreNotes.Anchor")));
			this.lblCoreNotes.AutoSize = ((bool)(resources.GetObject("lblCoreNotes.AutoSize")));
			this.lblCoreNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCoreNotes.Dock")));
			this.lblCoreNotes.Enabled = ((bool)(resources.GetObject("lblCoreNotes.Enabled")));
			this.lblCoreNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblCoreNotes.Font")));
			this.lblCoreNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblCoreNotes.Image")));
			this.lblCoreNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCoreNotes.ImageAlign")));
			this.lblCoreNotes.ImageIndex = ((int)(resources.GetObject("lblCoreNotes.ImageIndex")));
			this.lblCoreNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCoreNotes.ImeMode")));
			this.lblCoreNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblCoreNotes.Location")));
			this.lblCoreNotes.Name = "lblCoreNotes";
			this.lblCoreNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCoreNotes.RightToLeft")));
			this.lblCoreNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblCoreNotes.Size")));
			this.lblCoreNotes.TabIndex = ((int)(resources.GetObject("lblCoreNotes.TabIndex")));
			this.lblCoreNotes.Text = resources.GetString("lblCoreNotes.Text");
			this.lblCoreNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCoreNotes.TextAlign")));
			this.lblCoreNotes.Visible = ((bool)(resources.GetObject("lblCoreNotes.Visible")));
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Controls.Add(this.lblBlockSizeNotes);
			this.groupBox2.Controls.Add(this.lblMemLimitNotes);
			this.groupBox2.Controls.Add(this.txtMaxMem);
			this.groupBox2.Controls.Add(this.txtWarnMem);
			this.groupBox2.Controls.Add(this.lblBlockSize);
			this.groupBox2.Controls.Add(this.lblMaxMem);
			this.groupBox2.Controls.Add(this.txtBlockSize);
			this.groupBox2.Controls.Add(this.lblWarnMem);
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// lblBlockSizeNotes
			// 
			this.lblBlockSizeNotes.AccessibleDescription = resources.GetString("lblBlockSizeNotes.AccessibleDescription");
			this.lblBlockSizeNotes.AccessibleName = resources.GetString("lblBlockSizeNotes.AccessibleName");
			this.lblBlockSizeNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlockSizeNotes.Anchor")));
			this.lblBlockSizeNotes.AutoSize = ((bool)(resources.GetObject("lblBlockSizeNotes.AutoSize")));
			this.lblBlockSizeNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlockSizeNotes.Dock")));
			this.lblBlockSizeNotes.Enabled = ((bool)(resources.GetObject("lblBlockSizeNotes.Enabled")));
			this.lblBlockSizeNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblBlockSizeNotes.Font")));
			this.lblBlockSizeNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblBlockSizeNotes.Image")));
			this.lblBlockSizeNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSizeNotes.ImageAlign")));
			this.lblBlockSizeNotes.ImageIndex = ((int)(resources.GetObject("lblBlockSizeNotes.ImageIndex")));
			this.lblBlockSizeNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlockSizeNotes.ImeMode")));
			this.lblBlockSizeNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblBlockSizeNotes.Location")));
			this.lblBlockSizeNotes.Name = "lblBlockSizeNotes";
			this.lblBlockSizeNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlockSizeNotes.RightToLeft")));
			this.lblBlockSizeNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblBlockSizeNotes.Size")));
			this.lblBlockSizeNotes.TabIndex = ((int)(resources.GetObject("lblBlockSizeNotes.TabIndex")));
			this.lblBlockSizeNotes.Text = resources.GetString("lblBlockSizeNotes.Text");
			this.lblBlockSizeNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSizeNotes.TextAlign")));
			this.lblBlockSizeNotes.Visible = ((bool)(resources.GetObject("lblBlockSizeNotes.Visible")));
			// 
			// lblMemLimitNotes
			// 
			this.lblMemLimitNotes.AccessibleDescription = resources.GetString("lblMemLimitNotes.AccessibleDescription");
			this.lblMemLimitNotes.AccessibleName = resources.GetString("lblMemLimitNotes.AccessibleName");
			this.lblMemLimitNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMemLimitNotes.Anchor")));
			this.lblMemLimitNotes.AutoSize = ((bool)(resources.GetObject("lblMemLimitNotes.AutoSize")));
			this.lblMemLimitNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMemLimitNotes.Dock")));
			this.lblMemLimitNotes.Enabled = ((bool)(resources.GetObject("lblMemLimitNotes.Enabled")));
			this.lblMemLimitNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblMemLimitNotes.Font")));
			this.lblMemLimitNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblMemLimitNotes.Image")));
			this.lblMemLimitNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMemLimitNotes.ImageAlign")));
			this.lblMemLimitNotes.ImageIndex = ((int)(resources.GetObject("lblMemLimitNotes.ImageIndex")));
			this.lblMemLimitNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMemLimitNotes.ImeMode")));
			this.lblMemLimitNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblMemLimitNotes.Location")));
			this.lblMemLimitNotes.Name = "lblMemLimitNotes";
			this.lblMemLimitNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMemLimitNotes.RightToLeft")));
			this.lblMemLimitNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblMemLimitNotes.Size")));
			this.lblMemLimitNotes.TabIndex = ((int)(resources.GetObject("lblMemLimitNotes.TabIndex")));
			this.lblMemLimitNotes.Text = resources.GetString("lblMemLimitNotes.Text");
			this.lblMemLimitNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMemLimitNotes.TextAlign")));
			this.lblMemLimitNotes.Visible = ((bool)(resources.GetObject("lblMemLimitNotes.Visible")));
			// 
			// pgAdvanced
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grpGeneral);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgAdvanced";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.pgAdvanced_Load);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.grpGeneral, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			((System.ComponentModel.ISupportInitialize)(this.spnCoreProcesses)).EndInit();
			this.grpGeneral.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// InitializeComponent subscribes this handler to the page's own Load event.
		/// </summary>
		private void pgAdvanced_Load(object sender, System.EventArgs e)
		{

		}
	}
}
