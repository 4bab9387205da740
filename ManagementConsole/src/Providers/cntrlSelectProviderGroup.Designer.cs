namespace ManagementConsole.Providers
{
	partial class cntrlSelectProviderGroup
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlSelectProviderGroup));
			this.lstGroups = new System.Windows.Forms.ListView();
			this.colDomain = new System.Windows.Forms.ColumnHeader();
			this.colGroup = new System.Windows.Forms.ColumnHeader();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstGroups
			// 
			this.lstGroups.AccessibleDescription = ((string)(resources.GetObject("lstGroups.AccessibleDescription")));
			this.lstGroups.AccessibleName = ((string)(resources.GetObject("lstGroups.AccessibleName")));
			this.lstGroups.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstGroups.Alignment")));
			this.lstGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstGroups.Anchor")));
			this.lstGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstGroups.BackgroundImage")));
			this.lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colDomain,
																						this.colGroup});
			this.lstGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstGroups.Dock")));
			this.lstGroups.Enabled = ((bool)(resources.GetObject("lstGroups.Enabled")));
			this.lstGroups.Font = ((System.Drawing.Font)(resources.GetObject("lstGroups.Font")));
			this.lstGroups.FullRowSelect = true;
			this.lstGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstGroups.ImeMode")));
			this.lstGroups.LabelWrap = ((bool)(resources.GetObject("lstGroups.LabelWrap")));
			this.lstGroups.Location = ((System.Drawing.Point)(resources.GetObject("lstGroups.Location")));
			this.lstGroups.Name = "lstGroups";
			this.lstGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstGroups.RightToLeft")));
			this.lstGroups.Size = ((System.Drawing.Size)(resources.GetObject("lstGroups.Size")));
			this.lstGroups.TabIndex = ((int)(resources.GetObject("lstGroups.TabIndex")));
			this.lstGroups.Text = resources.GetString("lstGroups.Text");
			this.lstGroups.View = System.Windows.Forms.View.Details;
			this.lstGroups.Visible = ((bool)(resources.GetObject("lstGroups.Visible")));
			// 
			// colDomain
			// 
			this.colDomain.Text = resources.GetString("colDomain.Text");
			this.colDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colDomain.TextAlign")));
			this.colDomain.Width = ((int)(resources.GetObject("colDomain.Width")));
			// 
			// colGroup
			// 
			this.colGroup.Text = resources.GetString("colGroup.Text");
			this.colGroup.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colGroup.TextAlign")));
			this.colGroup.Width = ((int)(resources.GetObject("colGroup.Width")));
			// 
			// cmdAdd
			// 
			this.cmdAdd.AccessibleDescription = ((string)(resources.GetObject("cmdAdd.AccessibleDescription")));
			this.cmdAdd.AccessibleName = ((string)(resources.GetObject("cmdAdd.AccessibleName")));
			this.cmdAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdAdd.Anchor")));
			this.cmdAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdAdd.BackgroundImage")));
			this.cmdAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdAdd.Dock")));
			this.cmdAdd.Enabled = ((bool)(resources.GetObject("cmdAdd.Enabled")));
			this.cmdAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdAdd.FlatStyle")));
			this.cmdAdd.Font = ((System.Drawing.Font)(resources.GetObject("cmdAdd.Font")));
			this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
			this.cmdAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdAdd.ImageAlign")));
			this.cmdAdd.ImageIndex = ((int)(resources.GetObject("cmdAdd.ImageIndex")));
			this.cmdAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdAdd.ImeMode")));
			this.cmdAdd.Location = ((System.Drawing.Point)(resources.GetObject("cmdAdd.Location")));
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdAdd.RightToLeft")));
			this.cmdAdd.Size = ((System.Drawing.Size)(resources.GetObject("cmdAdd.Size")));
			this.cmdAdd.TabIndex = ((int)(resources.GetObject("cmdAdd.TabIndex")));
			this.cmdAdd.Text = resources.GetString("cmdAdd.Text");
			this.cmdAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdAdd.TextAlign")));
			this.cmdAdd.Visible = ((bool)(resources.GetObject("cmdAdd.Visible")));
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.AccessibleDescription = ((string)(resources.GetObject("cmdRemove.AccessibleDescription")));
			this.cmdRemove.AccessibleName = ((string)(resources.GetObject("cmdRemove.AccessibleName")));
			this.cmdRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdRemove.Anchor")));
			this.cmdRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdRemove.BackgroundImage")));
			this.cmdRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdRemove.Dock")));
			this.cmdRemove.Enabled = ((bool)(resources.GetObject("cmdRemove.Enabled")));
			this.cmdRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdRemove.FlatStyle")));
			this.cmdRemove.Font = ((System.Drawing.Font)(resources.GetObject("cmdRemove.Font")));
			this.cmdRemove.Image = ((System.Drawing.Image)(resources.GetObject("cmdRemove.Image")));
			this.cmdRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRemove.ImageAlign")));
			this.cmdRemove.ImageIndex = ((int)(resources.GetObject("cmdRemove.ImageIndex")));
			this.cmdRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdRemove.ImeMode")));
			this.cmdRemove.Location = ((System.Drawing.Point)(resources.GetObject("cmdRemove.Location")));
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdRemove.RightToLeft")));
			this.cmdRemove.Size = ((System.Drawing.Size)(resources.GetObject("cmdRemove.Size")));
			this.cmdRemove.TabIndex = ((int)(resources.GetObject("cmdRemove.TabIndex")));
			this.cmdRemove.Text = resources.GetString("cmdRemove.Text");
			this.cmdRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdRemove.TextAlign")));
			this.cmdRemove.Visible = ((bool)(resources.GetObject("cmdRemove.Visible")));
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// cntrlSelectProviderGroup
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdRemove,
																		  this.cmdAdd,
																		  this.lstGroups});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlSelectProviderGroup";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
	}
}
