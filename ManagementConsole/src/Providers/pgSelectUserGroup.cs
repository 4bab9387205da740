/*
 * Sets up a page for choosing a group and binds its selector control to GroupPermission. The
 * selector is created by InitializeComponent and registered with the page against groupRef. It is
 * then switched to group browsing and given reflected handles for the display name, group
 * reference and domain id. Unlike the user page, the association binds the group reference rather
 * than a name, and it is added before the selector is configured.
 */
namespace ManagementConsole.Providers
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using DallaDex.Management.BusinessObjects;
    /// <summary>
    /// This class is a page for selecting a user group.
    /// </summary>
    public class pgSelectUserGroup: PageControl
    {
        private cntrlSelectGroupUser objSelectGroupUser;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// pgSelectUserGroup constructor
        /// </summary>
        public pgSelectUserGroup()
        {            
            InitializeComponent();

            //------------set pages association-----------------
            // Declare a Type variable that is the type of GroupPermission
            Type objType = typeof(GroupPermission);

            //pass the provider
            AddAssociation(objSelectGroupUser, objType, "groupRef");

            //set associations for browse
            objSelectGroupUser.BrowseGroup = true;

            //associate the busobject properties to the ui elements
            objSelectGroupUser.PropertyGroupOrUserName = objType.GetProperty("displayName");
            // Reference and domain are read through these PropertyInfo handles, so both names must
            // match public GroupPermission properties; GetProperty returns null rather than
            // failing here.
            objSelectGroupUser.PropertyGroupOrUserRef = objType.GetProperty("groupRef");
            objSelectGroupUser.PropertyDomainId = objType.GetProperty("domainId");

            //-----------end of set pages association--------------
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Child components are disposed only on the explicit path, never when disposing is
            // false.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// </summary>
        private void InitializeComponent()
        {            
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgSelectUserGroup));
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
            // objSelectGroupUser
            // 
            this.objSelectGroupUser.AccessibleDescription = ((string)(resources.GetObject("objSelectGroupUser.AccessibleDescription")));
            this.objSelectGroupUser.AccessibleName = ((string)(resources.GetObject("objSelectGroupUser.AccessibleName")));
            this.objSelectGroupUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objSelectGroupUser.Anchor")));
            this.objSelectGroupUser.AutoScroll = ((bool)(resources.GetObject("objSelectGroupUser.AutoScroll")));
            this.objSelectGroupUser.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMargin")));
            this.objSelectGroupUser.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objSelectGroupUser.AutoScrollMinSize")));
            this.objSelectGroupUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objSelectGroupUser.BackgroundImage")));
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
