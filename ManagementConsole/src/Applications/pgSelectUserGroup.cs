/*
 * Wizard page where the group granted access to the application is picked. The constructor binds
 * the group picker to ApplicationAssignment's groupRef and tells it which properties hold the
 * display name, account name, reference and domain id. Init marks the page initialized before
 * handing off to the base page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;

namespace ManagementConsole.Applications {
	/// <summary>
	/// Wizard page whose base supplies the title and description labels laid out in
	/// InitializeComponent and the AddAssociation binding used by the constructor.
	/// </summary>
	public class pgSelectUserGroup : ManagementConsole.PageControl {
		private System.Windows.Forms.Label lblAccessType;
		private System.Windows.Forms.ComboBox cboAccessType;
    /// <summary>
    /// Group picker bound to ApplicationAssignment.groupRef; BrowseGroup is set true both by the
    /// designer and again in the constructor.
    /// </summary>
    private ManagementConsole.cntrlSelectGroupUser objSelectGroupUser;
    private System.ComponentModel.IContainer components;
    private bool m_isInitialized;

		public pgSelectUserGroup() {
      InitializeComponent();
      // The same type is used for the association and for all four property lookups, so the
      // binding and the picker work on one object shape.
      Type t = typeof( ApplicationAssignment );
      AddAssociation(objSelectGroupUser, t, "groupRef");
      // Selects the first access type, the only entry the designer adds.
      cboAccessType.SelectedIndex = 0;
      objSelectGroupUser.BrowseGroup = true;
      // The picker reads and writes these ApplicationAssignment properties by reflection; a
      // property name that does not exist gives null here.
      objSelectGroupUser.PropertyGroupOrUserName = t.GetProperty("displayName");
      objSelectGroupUser.PropertySamAccount = t.GetProperty("samName");
      objSelectGroupUser.PropertyGroupOrUserRef = t.GetProperty("groupRef");
      objSelectGroupUser.PropertyDomainId = t.GetProperty("domainId");
    }

    public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
    {
      m_isInitialized = true;
      base.Init (session, busObject, err_provider);
    }

		/// <summary>
		/// When disposing is false, as from a finalizer, only the base call runs and managed
		/// components are left alone.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components has no initializer and InitializeComponent never assigns it, so this
				// check keeps the call from failing on null.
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgSelectUserGroup));
      this.lblAccessType = new System.Windows.Forms.Label();
      this.cboAccessType = new System.Windows.Forms.ComboBox();
      this.objSelectGroupUser = new ManagementConsole.cntrlSelectGroupUser();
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
      // lblAccessType
      // 
      this.lblAccessType.AccessibleDescription = ((string)(resources.GetObject("lblAccessType.AccessibleDescription")));
      this.lblAccessType.AccessibleName = ((string)(resources.GetObject("lblAccessType.AccessibleName")));
      this.lblAccessType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAccessType.Anchor")));
      this.lblAccessType.AutoSize = ((bool)(resources.GetObject("lblAccessType.AutoSize")));
      this.lblAccessType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAccessType.Dock")));
      this.lblAccessType.Enabled = ((bool)(resources.GetObject("lblAccessType.Enabled")));
      this.lblAccessType.Font = ((System.Drawing.Font)(resources.GetObject("lblAccessType.Font")));
      this.lblAccessType.Image = ((System.Drawing.Image)(resources.GetObject("lblAccessType.Image")));
      this.lblAccessType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccessType.ImageAlign")));
      this.lblAccessType.ImageIndex = ((int)(resources.GetObject("lblAccessType.ImageIndex")));
      this.lblAccessType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAccessType.ImeMode")));
      this.lblAccessType.Location = ((System.Drawing.Point)(resources.GetObject("lblAccessType.Location")));
      this.lblAccessType.Name = "lblAccessType";
      this.lblAccessType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAccessType.RightToLeft")));
      this.lblAccessType.Size = ((System.Drawing.Size)(resources.GetObject("lblAccessType.Size")));
      this.lblAccessType.TabIndex = ((int)(resources.GetObject("lblAccessType.TabIndex")));
      this.lblAccessType.Text = resources.GetString("lblAccessType.Text");
      this.lblAccessType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccessType.TextAlign")));
      this.lblAccessType.Visible = ((bool)(resources.GetObject("lblAccessType.Visible")));
      // 
      // cboAccessType
      // 
      this.cboAccessType.AccessibleDescription = ((string)(resources.GetObject("cboAccessType.AccessibleDescription")));
      this.cboAccessType.AccessibleName = ((string)(resources.GetObject("cboAccessType.AccessibleName")));
      this.cboAccessType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboAccessType.Anchor")));
      this.cboAccessType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboAccessType.BackgroundImage")));
      this.cboAccessType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboAccessType.Dock")));
      this.cboAccessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboAccessType.Enabled = ((bool)(resources.GetObject("cboAccessType.Enabled")));
      this.cboAccessType.Font = ((System.Drawing.Font)(resources.GetObject("cboAccessType.Font")));
      this.cboAccessType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboAccessType.ImeMode")));
      this.cboAccessType.IntegralHeight = ((bool)(resources.GetObject("cboAccessType.IntegralHeight")));
      this.cboAccessType.ItemHeight = ((int)(resources.GetObject("cboAccessType.ItemHeight")));
      this.cboAccessType.Items.AddRange(new object[] {
                                                       resources.GetString("cboAccessType.Items.Items")});
      this.cboAccessType.Location = ((System.Drawing.Point)(resources.GetObject("cboAccessType.Location")));
      this.cboAccessType.MaxDropDownItems = ((int)(resources.GetObject("cboAccessType.MaxDropDownItems")));
      this.cboAccessType.MaxLength = ((int)(resources.GetObject("cboAccessType.MaxLength")));
      this.cboAccessType.Name = "cboAccessType";
      this.cboAccessType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboAccessType.RightToLeft")));
      this.cboAccessType.Size = ((System.Drawing.Size)(resources.GetObject("cboAccessType.Size")));
      this.cboAccessType.TabIndex = ((int)(resources.GetObject("cboAccessType.TabIndex")));
      this.cboAccessType.Text = resources.GetString("cboAccessType.Text");
      this.cboAccessType.Visible = ((bool)(resources.GetObject("cboAccessType.Visible")));
      // 
      // objSelectGroupUser
      // 
      this.objSelectGroupUser.AccessibleDescription = ((string)(resources.GetObject("objSelectGroupUser.AccessibleDescription")));
      this.objSelectGroupUser.AccessibleName = ((string)(resources.GetObject("objSelectGroupUser.AccessibleName")));
      this.objSelectGroupUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objSelectGroupUser.Anchor")));
      this.objSelectGroupUser.AutoScroll = ((bool)(resources.GetObject("objSelectGroupUser.AutoScroll")));
      this.objSelectGroupUser.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMargin")));
      this.objSelectGroupUser.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMinSize")));
      this.objSelectGroupUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objSelectGroupUser.BackgroundImage")));
      this.objSelectGroupUser.BrowseGroup = true;
      this.objSelectGroupUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objSelectGroupUser.Dock")));
      this.objSelectGroupUser.Enabled = ((bool)(resources.GetObject("objSelectGroupUser.Enabled")));
      this.objSelectGroupUser.Font = ((System.Drawing.Font)(resources.GetObject("objSelectGroupUser.Font")));
      this.objSelectGroupUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objSelectGroupUser.ImeMode")));
      this.objSelectGroupUser.Location = ((System.Drawing.Point)(resources.GetObject("objSelectGroupUser.Location")));
      this.objSelectGroupUser.Name = "objSelectGroupUser";
      this.objSelectGroupUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objSelectGroupUser.RightToLeft")));
      this.objSelectGroupUser.Size = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.Size")));
      this.objSelectGroupUser.TabIndex = ((int)(resources.GetObject("objSelectGroupUser.TabIndex")));
      this.objSelectGroupUser.Visible = ((bool)(resources.GetObject("objSelectGroupUser.Visible")));
      // 
      // pgSelectUserGroup
      // 
      this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
      this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
      this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.lblAccessType,
                                                                  this.cboAccessType,
                                                                  this.objSelectGroupUser,
                                                                  this.lblPageImage,
                                                                  this.lblPageDescription,
                                                                  this.lblPageLongTitle,
                                                                  this.lblPageShortTitle});
      this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "pgSelectUserGroup";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
      this.Visible = ((bool)(resources.GetObject("$this.Visible")));
      this.ResumeLayout(false);

    }
		#endregion
	}
}
