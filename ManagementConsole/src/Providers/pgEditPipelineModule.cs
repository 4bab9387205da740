/*
 * Property page for one pipeline module that binds its module type and library file name to a
 * ProviderModule. Init fills the type list once from the session's module_type code list, offering
 * only the CUSTOM entry, and then lets the base class load the bound values. The browse button
 * fills the library name from a file dialog.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	/// <summary>
	/// Two controls are bound to ProviderModule properties by name in the constructor, and
	/// base.Init then loads their values from the object it is given. Init binds the one-item type
	/// list before calling base.Init, so the module's value is set on a combo box that already has
	/// its list. The browse handler writes only to the library text box and touches no other state.
	/// </summary>
	public class pgEditPipelineModule : PageControl
	{
		private System.Windows.Forms.TextBox txtLibraryName;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Label lblLibraryName;
		private System.Windows.Forms.Label lblModuleType;
		private System.Windows.Forms.ComboBox cboModuleType;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set only after the type list has been bound, so later Init calls skip the code-list
		/// lookup and reuse the same data source.
		/// </summary>
		private bool m_isInitialized;

		public pgEditPipelineModule()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The property names are strings that the compiler does not check, so they must match
			// ProviderModule's members exactly.
			AddAssociation(cboModuleType, typeof(ProviderModule), "moduleType");
			AddAssociation(txtLibraryName, typeof(ProviderModule), "libraryFile");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			if (!m_isInitialized)
			{
				SortedList module_type_list = session.GetCodeList("module_type");
				// A missing list returns before base.Init and leaves m_isInitialized false, so the
				// next Init tries again.
				if(module_type_list == null)
					return;

				ArrayList module_types = new ArrayList();
				// Expects the code list to hold a CUSTOM key, whose short description becomes the
				// only choice shown.
				Code code = new Code();
				code.code = "CUSTOM";				
				code.shortDesc = ((Code) module_type_list[code.code]).shortDesc;
				module_types.Add(code);
				
				cboModuleType.DataSource = module_types;
				cboModuleType.ValueMember = "code";
				cboModuleType.DisplayMember = "shortDesc";
			}

			// Reached on every call except a missing list, so each later Init goes straight to
			// base.Init and reloads the bound values for the new busObject.
			m_isInitialized = true;
			
			base.Init(session, busObject, err_provider);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgEditPipelineModule));
            this.lblModuleType = new System.Windows.Forms.Label();
            this.txtLibraryName = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.lblLibraryName = new System.Windows.Forms.Label();
            this.cboModuleType = new System.Windows.Forms.ComboBox();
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
            // lblModuleType
            // 
            this.lblModuleType.AccessibleDescription = ((string)(resources.GetObject("lblModuleType.AccessibleDescription")));
            this.lblModuleType.AccessibleName = ((string)(resources.GetObject("lblModuleType.AccessibleName")));
            this.lblModuleType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblModuleType.Anchor")));
            this.lblModuleType.AutoSize = ((bool)(resources.GetObject("lblModuleType.AutoSize")));
            this.lblModuleType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblModuleType.Dock")));
            this.lblModuleType.Enabled = ((bool)(resources.GetObject("lblModuleType.Enabled")));
            this.lblModuleType.Font = ((System.Drawing.Font)(resources.GetObject("lblModuleType.Font")));
            this.lblModuleType.Image = ((System.Drawing.Image)(resources.GetObject("lblModuleType.Image")));
            this.lblModuleType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblModuleType.ImageAlign")));
            this.lblModuleType.ImageIndex = ((int)(resources.GetObject("lblModuleType.ImageIndex")));
            this.lblModuleType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblModuleType.ImeMode")));
            this.lblModuleType.Location = ((System.Drawing.Point)(resources.GetObject("lblModuleType.Location")));
            this.lblModuleType.Name = "lblModuleType";
            this.lblModuleType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblModuleType.RightToLeft")));
            this.lblModuleType.Size = ((System.Drawing.Size)(resources.GetObject("lblModuleType.Size")));
            this.lblModuleType.TabIndex = ((int)(resources.GetObject("lblModuleType.TabIndex")));
            this.lblModuleType.Text = resources.GetString("lblModuleType.Text");
            this.lblModuleType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblModuleType.TextAlign")));
            this.lblModuleType.Visible = ((bool)(resources.GetObject("lblModuleType.Visible")));
            // 
            // txtLibraryName
            // 
            this.txtLibraryName.AccessibleDescription = ((string)(resources.GetObject("txtLibraryName.AccessibleDescription")));
            this.txtLibraryName.AccessibleName = ((string)(resources.GetObject("txtLibraryName.AccessibleName")));
            this.txtLibraryName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLibraryName.Anchor")));
            this.txtLibraryName.AutoSize = ((bool)(resources.GetObject("txtLibraryName.AutoSize")));
            this.txtLibraryName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLibraryName.BackgroundImage")));
            this.txtLibraryName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLibraryName.Dock")));
            this.txtLibraryName.Enabled = ((bool)(resources.GetObject("txtLibraryName.Enabled")));
            this.txtLibraryName.Font = ((System.Drawing.Font)(resources.GetObject("txtLibraryName.Font")));
            this.txtLibraryName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLibraryName.ImeMode")));
            this.txtLibraryName.Location = ((System.Drawing.Point)(resources.GetObject("txtLibraryName.Location")));
            this.txtLibraryName.MaxLength = ((int)(resources.GetObject("txtLibraryName.MaxLength")));
            this.txtLibraryName.Multiline = ((bool)(resources.GetObject("txtLibraryName.Multiline")));
            this.txtLibraryName.Name = "txtLibraryName";
            this.txtLibraryName.PasswordChar = ((char)(resources.GetObject("txtLibraryName.PasswordChar")));
            this.txtLibraryName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLibraryName.RightToLeft")));
            this.txtLibraryName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLibraryName.ScrollBars")));
            this.txtLibraryName.Size = ((System.Drawing.Size)(resources.GetObject("txtLibraryName.Size")));
            this.txtLibraryName.TabIndex = ((int)(resources.GetObject("txtLibraryName.TabIndex")));
            this.txtLibraryName.Text = resources.GetString("txtLibraryName.Text");
            this.txtLibraryName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLibraryName.TextAlign")));
            this.txtLibraryName.Visible = ((bool)(resources.GetObject("txtLibraryName.Visible")));
            this.txtLibraryName.WordWrap = ((bool)(resources.GetObject("txtLibraryName.WordWrap")));
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.AccessibleDescription = ((string)(resources.GetObject("cmdBrowse.AccessibleDescription")));
            this.cmdBrowse.AccessibleName = ((string)(resources.GetObject("cmdBrowse.AccessibleName")));
            this.cmdBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdBrowse.Anchor")));
            this.cmdBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdBrowse.BackgroundImage")));
            this.cmdBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdBrowse.Dock")));
            this.cmdBrowse.Enabled = ((bool)(resources.GetObject("cmdBrowse.Enabled")));
            this.cmdBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdBrowse.FlatStyle")));
            this.cmdBrowse.Font = ((System.Drawing.Font)(resources.GetObject("cmdBrowse.Font")));
            this.cmdBrowse.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowse.Image")));
            this.cmdBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowse.ImageAlign")));
            this.cmdBrowse.ImageIndex = ((int)(resources.GetObject("cmdBrowse.ImageIndex")));
            this.cmdBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdBrowse.ImeMode")));
            this.cmdBrowse.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowse.Location")));
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdBrowse.RightToLeft")));
            this.cmdBrowse.Size = ((System.Drawing.Size)(resources.GetObject("cmdBrowse.Size")));
            this.cmdBrowse.TabIndex = ((int)(resources.GetObject("cmdBrowse.TabIndex")));
            this.cmdBrowse.Text = resources.GetString("cmdBrowse.Text");
            this.cmdBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdBrowse.TextAlign")));
            this.cmdBrowse.Visible = ((bool)(resources.GetObject("cmdBrowse.Visible")));
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // lblLibraryName
            // 
            this.lblLibraryName.AccessibleDescription = ((string)(resources.GetObject("lblLibraryName.AccessibleDescription")));
            this.lblLibraryName.AccessibleName = ((string)(resources.GetObject("lblLibraryName.AccessibleName")));
            this.lblLibraryName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLibraryName.Anchor")));
            this.lblLibraryName.AutoSize = ((bool)(resources.GetObject("lblLibraryName.AutoSize")));
            this.lblLibraryName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLibraryName.Dock")));
            this.lblLibraryName.Enabled = ((bool)(resources.GetObject("lblLibraryName.Enabled")));
            this.lblLibraryName.Font = ((System.Drawing.Font)(resources.GetObject("lblLibraryName.Font")));
            this.lblLibraryName.Image = ((System.Drawing.Image)(resources.GetObject("lblLibraryName.Image")));
            this.lblLibraryName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLibraryName.ImageAlign")));
            this.lblLibraryName.ImageIndex = ((int)(resources.GetObject("lblLibraryName.ImageIndex")));
            this.lblLibraryName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLibraryName.ImeMode")));
            this.lblLibraryName.Location = ((System.Drawing.Point)(resources.GetObject("lblLibraryName.Location")));
            this.lblLibraryName.Name = "lblLibraryName";
            this.lblLibraryName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLibraryName.RightToLeft")));
            this.lblLibraryName.Size = ((System.Drawing.Size)(resources.GetObject("lblLibraryName.Size")));
            this.lblLibraryName.TabIndex = ((int)(resources.GetObject("lblLibraryName.TabIndex")));
            this.lblLibraryName.Text = resources.GetString("lblLibraryName.Text");
            this.lblLibraryName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLibraryName.TextAlign")));
            this.lblLibraryName.Visible = ((bool)(resources.GetObject("lblLibraryName.Visible")));
            // 
            // cboModuleType
            // 
            this.cboModuleType.AccessibleDescription = ((string)(resources.GetObject("cboModuleType.AccessibleDescription")));
            this.cboModuleType.AccessibleName = ((string)(resources.GetObject("cboModuleType.AccessibleName")));
            this.cboModuleType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboModuleType.Anchor")));
            this.cboModuleType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboModuleType.BackgroundImage")));
            this.cboModuleType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboModuleType.Dock")));
            this.cboModuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModuleType.Enabled = ((bool)(resources.GetObject("cboModuleType.Enabled")));
            this.cboModuleType.Font = ((System.Drawing.Font)(resources.GetObject("cboModuleType.Font")));
            this.cboModuleType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboModuleType.ImeMode")));
            this.cboModuleType.IntegralHeight = ((bool)(resources.GetObject("cboModuleType.IntegralHeight")));
            this.cboModuleType.ItemHeight = ((int)(resources.GetObject("cboModuleType.ItemHeight")));
            this.cboModuleType.Location = ((System.Drawing.Point)(resources.GetObject("cboModuleType.Location")));
            this.cboModuleType.MaxDropDownItems = ((int)(resources.GetObject("cboModuleType.MaxDropDownItems")));
            this.cboModuleType.MaxLength = ((int)(resources.GetObject("cboModuleType.MaxLength")));
            this.cboModuleType.Name = "cboModuleType";
            this.cboModuleType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboModuleType.RightToLeft")));
            this.cboModuleType.Size = ((System.Drawing.Size)(resources.GetObject("cboModuleType.Size")));
            this.cboModuleType.TabIndex = ((int)(resources.GetObject("cboModuleType.TabIndex")));
            this.cboModuleType.Text = resources.GetString("cboModuleType.Text");
            this.cboModuleType.Visible = ((bool)(resources.GetObject("cboModuleType.Visible")));
            // 
            // pgEditPipelineModule
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.cboModuleType,
                                                                      this.lblLibraryName,
                                                                      this.cmdBrowse,
                                                                      this.txtLibraryName,
                                                                      this.lblModuleType,
                                                                      this.lblPageShortTitle,
                                                                      this.lblPageImage,
                                                                      this.lblPageDescription,
                                                                      this.lblPageLongTitle});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgEditPipelineModule";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
		#endregion

		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog odlg = new OpenFileDialog();
			odlg.Title = "Select Library File";
			odlg.Filter = "Library Files (*.dll)|*.dll|All Files|*.*";
			// Cancelling the dialog leaves the current library name unchanged.
			if (odlg.ShowDialog() == DialogResult.OK)
			{
				String filename = odlg.FileName;
				
				// Keeps only the name after the last backslash, so C:\Libs\mod.dll becomes
				// mod.dll; with no backslash the index is -1 and the whole name stays.
				int len = filename.LastIndexOf("\\");
				txtLibraryName.Text =
					filename.Substring(len + 1);
			}
			// The dialog is created on each click and disposed whether or not a file was chosen.
			odlg.Dispose();
		}		
	}
}
