namespace ManagementConsole.Servers
{
    partial class cntrlProtocolPorts
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlProtocolPorts));
            this.lstProtocolPorts = new System.Windows.Forms.ListView();
            this.colProtocol = new System.Windows.Forms.ColumnHeader();
            this.colPort = new System.Windows.Forms.ColumnHeader();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstProtocolPorts
            // 
            this.lstProtocolPorts.AccessibleDescription = ((string)(resources.GetObject("lstProtocolPorts.AccessibleDescription")));
            this.lstProtocolPorts.AccessibleName = ((string)(resources.GetObject("lstProtocolPorts.AccessibleName")));
            this.lstProtocolPorts.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstProtocolPorts.Alignment")));
            this.lstProtocolPorts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstProtocolPorts.Anchor")));
            this.lstProtocolPorts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstProtocolPorts.BackgroundImage")));
            this.lstProtocolPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colProtocol,
            this.colPort});
            this.lstProtocolPorts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstProtocolPorts.Dock")));
            this.lstProtocolPorts.Enabled = ((bool)(resources.GetObject("lstProtocolPorts.Enabled")));
            this.lstProtocolPorts.Font = ((System.Drawing.Font)(resources.GetObject("lstProtocolPorts.Font")));
            this.lstProtocolPorts.FullRowSelect = true;
            this.lstProtocolPorts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstProtocolPorts.ImeMode")));
            this.lstProtocolPorts.LabelWrap = ((bool)(resources.GetObject("lstProtocolPorts.LabelWrap")));
            this.lstProtocolPorts.Location = ((System.Drawing.Point)(resources.GetObject("lstProtocolPorts.Location")));
            this.lstProtocolPorts.Name = "lstProtocolPorts";
            this.lstProtocolPorts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstProtocolPorts.RightToLeft")));
            this.lstProtocolPorts.Size = ((System.Drawing.Size)(resources.GetObject("lstProtocolPorts.Size")));
            this.lstProtocolPorts.TabIndex = ((int)(resources.GetObject("lstProtocolPorts.TabIndex")));
            this.lstProtocolPorts.Text = resources.GetString("lstProtocolPorts.Text");
            this.lstProtocolPorts.View = System.Windows.Forms.View.Details;
            this.lstProtocolPorts.Visible = ((bool)(resources.GetObject("lstProtocolPorts.Visible")));
            this.lstProtocolPorts.DoubleClick += new System.EventHandler(this.cmdEdit_Click);
            // 
            // colProtocol
            // 
            this.colProtocol.Text = resources.GetString("colProtocol.Text");
            this.colProtocol.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colProtocol.TextAlign")));
            this.colProtocol.Width = ((int)(resources.GetObject("colProtocol.Width")));
            // 
            // colPort
            // 
            this.colPort.Text = resources.GetString("colPort.Text");
            this.colPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colPort.TextAlign")));
            this.colPort.Width = ((int)(resources.GetObject("colPort.Width")));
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
            // cmdEdit
            // 
            this.cmdEdit.AccessibleDescription = ((string)(resources.GetObject("cmdEdit.AccessibleDescription")));
            this.cmdEdit.AccessibleName = ((string)(resources.GetObject("cmdEdit.AccessibleName")));
            this.cmdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdEdit.Anchor")));
            this.cmdEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdEdit.BackgroundImage")));
            this.cmdEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdEdit.Dock")));
            this.cmdEdit.Enabled = ((bool)(resources.GetObject("cmdEdit.Enabled")));
            this.cmdEdit.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdEdit.FlatStyle")));
            this.cmdEdit.Font = ((System.Drawing.Font)(resources.GetObject("cmdEdit.Font")));
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEdit.ImageAlign")));
            this.cmdEdit.ImageIndex = ((int)(resources.GetObject("cmdEdit.ImageIndex")));
            this.cmdEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdEdit.ImeMode")));
            this.cmdEdit.Location = ((System.Drawing.Point)(resources.GetObject("cmdEdit.Location")));
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdEdit.RightToLeft")));
            this.cmdEdit.Size = ((System.Drawing.Size)(resources.GetObject("cmdEdit.Size")));
            this.cmdEdit.TabIndex = ((int)(resources.GetObject("cmdEdit.TabIndex")));
            this.cmdEdit.Text = resources.GetString("cmdEdit.Text");
            this.cmdEdit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdEdit.TextAlign")));
            this.cmdEdit.Visible = ((bool)(resources.GetObject("cmdEdit.Visible")));
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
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
            // cntrlProtocolPorts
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
            this.cmdEdit,
            this.cmdAdd,
            this.lstProtocolPorts});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "cntrlProtocolPorts";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ColumnHeader colProtocol;
        private System.Windows.Forms.ColumnHeader colPort;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.Button cmdRemove;
        private DallaDex.Management.BusinessObjects.Server m_server;
        private System.Windows.Forms.ListView lstProtocolPorts;

    }
}
