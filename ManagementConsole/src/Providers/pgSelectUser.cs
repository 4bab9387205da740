/*
 * Sets up a page that hosts one selector control and links it by reflection to properties of
 * CommonModules. The selector is limited to users (BrowseGroup false), and its account-name and
 * domain slots point at the authenAnonymUserName and authenDomainId properties. The page
 * association is keyed on authenAnonymUserName. Layout and text come from the page's resources in
 * InitializeComponent, which has to run first because it creates the selector.
 */
namespace ManagementConsole.Providers
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// This class is a page for selecting a user.
    /// </summary>
    public class pgSelectUser: PageControl
    {
        private cntrlSelectGroupUser objSelectGroupUser;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// pgSelectUser constructor
        /// </summary>
        public pgSelectUser()
        {            
            // Creates objSelectGroupUser, so it must come before the configuration below;
            // reversing the order would dereference a null field.
            InitializeComponent();

            //------------set pages association-----------------
            // Declare a Type variable that is the type of CommonModules
            Type objType = typeof(CommonModules);
            
            //set associations for special user and browse
            objSelectGroupUser.BrowseGroup = false;

            //associate the busobject properties to the ui elements
            objSelectGroupUser.PropertySamAccount = objType.GetProperty("authenAnonymUserName");
            // GetProperty looks up the names as strings at run time, so a renamed CommonModules
            // property yields a null PropertyInfo instead of a compile error.
            objSelectGroupUser.PropertyDomainId = objType.GetProperty("authenDomainId");

            AddAssociation(objSelectGroupUser, objType, "authenAnonymUserName");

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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgSelectUser));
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
            // pgSelectUser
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
            this.Name = "pgSelectUser";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion
    }
}
