//---------------------------------------------------------------------
//
// <summary>
//    Contains definitions for the general property page
// 	  When multiple apps are selected.
// </summary>
//---------------------------------------------------------------------

namespace ManagementConsole.Applications.MultipleApps
{
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Data;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ComponentModel = System.ComponentModel;



    public class pgPropGeneral : pgAppGeneralBase
    {
        /// <summary>
        /// Created here, unlike the other controls, which this page inherits from pgAppGeneralBase.
        /// </summary>
        private System.Windows.Forms.Label lblApplicationName2;
        private System.Windows.Forms.Label lblApplicationName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox picHeader;


        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;


        public pgPropGeneral() :
            base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because picHeader exists only after it runs; this
            // replaces any image loaded from resources.
            picHeader.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
            return;
        }

        public override void Init( ManagementSession session, Object busObject, ErrorProvider err_provider) 
        {
            // The cast throws InvalidCastException when busObject is not an ApplicationSelection;
            // a null busObject reaches the later member accesses as null.
            ApplicationSelection  app_selection = (ApplicationSelection)busObject;

            // The lists, data sources and ThreeState are set on the first call only, so later
            // calls just reload the selected values.
            if (!m_isInitialized)
            {
		        // ThreeState is turned on only when the selection starts mixed, so only then can
		        // the user return the box to Indeterminate.
		        if (app_selection.enabled.isInitiallyMixed)
			        chkEnabled.ThreeState = true;

			     // The values are copied into a new ArrayList, so the placeholder entries inserted
			     // below never touch the collection the session returned.
			     ArrayList licensingGroups = new ArrayList (session.GetLicenseGroupSummaryList(false).Values);

                 ArrayList serverGroups = new ArrayList(session.GetServerGroupSummaryList(false).Values);

                if (licensingGroups == null)
                    licensingGroups = new ArrayList(1);

                 DallaDex.Management.BusinessObjects.LicenseGroupSummary summaryList_None = new DallaDex.Management.BusinessObjects.LicenseGroupSummary();

                summaryList_None.licGroupId = int.MinValue;
                summaryList_None.name = "<none>";
                licensingGroups.Insert(0, summaryList_None);

                //If the app is not ini. to be mixed, then we should not
                //create a dummy 'mixed' item in the list and add it to the list.
                if (app_selection.licenseGroupId.isInitiallyMixed)
                {
                    DallaDex.Management.BusinessObjects.LicenseGroupSummary summaryList_Mixed = new DallaDex.Management.BusinessObjects.LicenseGroupSummary(); ;
                    summaryList_Mixed.licGroupId = -1;
                    summaryList_Mixed.name = "<mixed>";
                    licensingGroups.Insert(0, summaryList_Mixed);
                }

                // ValueMember is set to licGroupId, so SelectedValue reads and sets these ids, -1
                // and int.MinValue included.
                this.cboAppLicenseGroup.DataSource = licensingGroups;
                this.cboAppLicenseGroup.ValueMember = "licGroupId";
                this.cboAppLicenseGroup.DisplayMember = "name";

                if (serverGroups == null)
                    serverGroups = new ArrayList(1);

                DallaDex.Management.BusinessObjects.ServerGroupSummary serverGroupsList_None = new DallaDex.Management.BusinessObjects.ServerGroupSummary();
                serverGroupsList_None.serverGroupId = int.MinValue;
                serverGroupsList_None.name = "<none>";
                serverGroups.Insert(0, serverGroupsList_None);

                //If the app is not ini. to be mixed, then we should not
                //create a dummy 'mixed' item in the list and add it to the list.
                if (app_selection.serverGroupId.isInitiallyMixed)
                {
                    DallaDex.Management.BusinessObjects.ServerGroupSummary serverGroupsList_Mixed = new DallaDex.Management.BusinessObjects.ServerGroupSummary();
                    serverGroupsList_Mixed.serverGroupId = -1;
                    serverGroupsList_Mixed.name = "<mixed>";
                    serverGroups.Insert(0, serverGroupsList_Mixed);
                }

                // The data source is bound before ValueMember and DisplayMember are set, and the
                // later SelectedValue assignment depends on ValueMember being "serverGroupId".
                this.cboServerGroup.DataSource = serverGroups; 
                this.cboServerGroup.ValueMember = "serverGroupId";
                this.cboServerGroup.DisplayMember = "name";
            }

            // Set after the block so the next call skips the list building.
            m_isInitialized = true; 

            // The name label is refreshed on every call, unlike the group lists.
            lblApplicationName.Text = app_selection.name;

            // A description that starts mixed leaves the box disabled and empty, and Validate then
            // leaves the description unchanged.
            if (app_selection.description.isInitiallyMixed)
            {
                this.textDescription.Enabled = false;
            }
            else
            {
                this.textDescription.Enabled = true;
                // Setting Text raises TextChanged when the value differs, so Init can mark the
                // page dirty through textDescription_TextChanged.
                this.textDescription.Text = app_selection.description.displayValue;
            }

            // A state other than these three leaves the check box as it was.
            if (app_selection.enabled.state == ValueState.Mixed)
            {
                // Setting CheckState raises CheckedChanged only when Checked flips, so Checked to
                // Indeterminate does not mark the page dirty, but Unchecked to Checked does.
                this.chkEnabled.CheckState = CheckState.Indeterminate;
            }
            else if (app_selection.enabled.state == ValueState.BooleanTrue)
            {
                this.chkEnabled.CheckState = CheckState.Checked;
            }
            else if (app_selection.enabled.state == ValueState.BooleanFalse)
            {
                this.chkEnabled.CheckState = CheckState.Unchecked;
            }

            // Picks the entry whose id equals displayValue, so a displayValue of -1 selects
            // "<mixed>".
            this.cboAppLicenseGroup.SelectedValue = app_selection.licenseGroupId.displayValue;
            // Picks the server group whose serverGroupId equals displayValue, including the -1 and
            // int.MinValue placeholder ids.
            this.cboServerGroup.SelectedValue = app_selection.serverGroupId.displayValue;

            return;
        }


        public override Boolean Validate( Object busObj ) 
        {
		    ApplicationSelection app_selection = (ApplicationSelection)busObj;


		    // Writes the text only when the box is enabled, so a mixed description is never
		    // overwritten.
		    if ( this.textDescription.Enabled )
			    app_selection.description.displayValue = this.textDescription.Text;

            // This maps the box back to the same three states Init read. Indeterminate can be
            // reached only when Init set it or ThreeState was turned on.
            if (this.chkEnabled.CheckState == CheckState.Checked)
            {
                app_selection.enabled.state = ValueState.BooleanTrue;
            }
            else if (this.chkEnabled.CheckState == CheckState.Indeterminate)
            {
                // Leaving the box at Indeterminate stores Mixed, so each app keeps its own enabled
                // value as far as this page is concerned.
                app_selection.enabled.state = ValueState.Mixed;
            }
            else if (this.chkEnabled.CheckState == CheckState.Unchecked)
            {
                app_selection.enabled.state = ValueState.BooleanFalse;
            }

			app_selection.serverGroupId.displayValue = (int)this.cboServerGroup.SelectedValue;
			app_selection.licenseGroupId.displayValue = (int)this.cboAppLicenseGroup.SelectedValue;

		    // Nothing on this page can reject the input. A failure shows up only as an exception,
		    // such as a failing cast above.
		    return true;
	    }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components are released only when disposing is true, not during finalization.
            if( disposing )
            {
                if(components != null)
                {
                    // components can stay null when the designer adds nothing that needs
                    // disposing, which is why it is checked first.
                    components.Dispose();
                }
            }
            // base.Dispose runs whether disposing is true or false, so the base class can release
            // its own resources in both paths.
            base.Dispose( disposing );
        }

        /// <summary>
        /// CheckedChanged is raised only when Checked changes, and Checked is true for both Checked
        /// and Indeterminate, so moving between those two does not mark the page dirty.
        /// </summary>
        private void chkEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag is set before the event is raised, so it is already true when the event
            // fires.
            this.mIsDirty = true;
            this.FireDirtyStateChangedEvent();
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only for the user's choices, so setting SelectedValue
        /// in Init does not mark the page dirty.
        /// </summary>
        private void cboAppLicenseGroup_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Choosing the entry that is already selected still counts as a commit and marks the
            // page dirty.
            this.mIsDirty = true;
            this.FireDirtyStateChangedEvent();
        }

        /// <summary>
        /// Calls SetChildIndex with 0 on each control in turn, so each one is placed in front of
        /// the one before; picHeader comes last and is frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgPropGeneral));
            this.lblApplicationName2 = new System.Windows.Forms.Label();
            this.lblApplicationName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Enabled = ((bool)(resources.GetObject("lblVersion.Enabled")));
            this.lblVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblVersion.Location")));
            this.lblVersion.Name = "lblVersion";
            // 
            // txtBelvofenFile
            // 
            this.txtBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("txtBelvofenFile.Location")));
            this.txtBelvofenFile.Name = "txtBelvofenFile";
            // 
            // chkEnabled
            // 
            this.chkEnabled.Location = ((System.Drawing.Point)(resources.GetObject("chkEnabled.Location")));
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // lblBelvofenFile
            // 
            this.lblBelvofenFile.Location = ((System.Drawing.Point)(resources.GetObject("lblBelvofenFile.Location")));
            this.lblBelvofenFile.Name = "lblBelvofenFile";
            // 
            // cmdBrowseSftFile
            // 
            this.cmdBrowseSftFile.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseSftFile.Location")));
            this.cmdBrowseSftFile.Name = "cmdBrowseSftFile";
            // 
            // txtOsdPath
            // 
            this.txtOsdPath.Enabled = ((bool)(resources.GetObject("txtOsdPath.Enabled")));
            this.txtOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("txtOsdPath.Location")));
            this.txtOsdPath.Name = "txtOsdPath";
            this.txtOsdPath.Text = resources.GetString("txtOsdPath.Text");
            // 
            // txtIconPath
            // 
            this.txtIconPath.Enabled = ((bool)(resources.GetObject("txtIconPath.Enabled")));
            this.txtIconPath.Location = ((System.Drawing.Point)(resources.GetObject("txtIconPath.Location")));
            this.txtIconPath.Name = "txtIconPath";
            this.txtIconPath.Text = resources.GetString("txtIconPath.Text");
            // 
            // lblOsdPath
            // 
            this.lblOsdPath.Enabled = ((bool)(resources.GetObject("lblOsdPath.Enabled")));
            this.lblOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("lblOsdPath.Location")));
            this.lblOsdPath.Name = "lblOsdPath";
            // 
            // lblIconPath
            // 
            this.lblIconPath.Enabled = ((bool)(resources.GetObject("lblIconPath.Enabled")));
            this.lblIconPath.Location = ((System.Drawing.Point)(resources.GetObject("lblIconPath.Location")));
            this.lblIconPath.Name = "lblIconPath";
            // 
            // cmdBrowseOsdPath
            // 
            this.cmdBrowseOsdPath.Enabled = ((bool)(resources.GetObject("cmdBrowseOsdPath.Enabled")));
            this.cmdBrowseOsdPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseOsdPath.Location")));
            this.cmdBrowseOsdPath.Name = "cmdBrowseOsdPath";
            // 
            // cmdBrowseIconPath
            // 
            this.cmdBrowseIconPath.Enabled = ((bool)(resources.GetObject("cmdBrowseIconPath.Enabled")));
            this.cmdBrowseIconPath.Location = ((System.Drawing.Point)(resources.GetObject("cmdBrowseIconPath.Location")));
            this.cmdBrowseIconPath.Name = "cmdBrowseIconPath";
            // 
            // cboAppLicenseGroup
            // 
            this.cboAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboAppLicenseGroup.Location")));
            this.cboAppLicenseGroup.Name = "cboAppLicenseGroup";
            this.cboAppLicenseGroup.SelectionChangeCommitted += new System.EventHandler(this.cboAppLicenseGroup_SelectionChangeCommitted);
            // 
            // cboServerGroup
            // 
            this.cboServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("cboServerGroup.Location")));
            this.cboServerGroup.Name = "cboServerGroup";
            this.cboServerGroup.SelectionChangeCommitted += new System.EventHandler(this.cboServerGroup_SelectionChangeCommitted);
            // 
            // lblAppLicenseGroup
            // 
            this.lblAppLicenseGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblAppLicenseGroup.Location")));
            this.lblAppLicenseGroup.Name = "lblAppLicenseGroup";
            // 
            // lblServerGroup
            // 
            this.lblServerGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblServerGroup.Location")));
            this.lblServerGroup.Name = "lblServerGroup";
            // 
            // txtVersion
            // 
            this.txtVersion.Enabled = ((bool)(resources.GetObject("txtVersion.Enabled")));
            this.txtVersion.Location = ((System.Drawing.Point)(resources.GetObject("txtVersion.Location")));
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Text = resources.GetString("txtVersion.Text");
            // 
            // textDescription
            // 
            this.textDescription.Location = ((System.Drawing.Point)(resources.GetObject("textDescription.Location")));
            this.textDescription.Name = "textDescription";
            this.textDescription.TextChanged += new System.EventHandler(this.textDescription_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDescription.Location")));
            this.lblDescription.Name = "lblDescription";
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageShortTitle.Location")));
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblPageLongTitle.Location")));
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblPageDescription.Location")));
            this.lblPageDescription.Name = "lblPageDescription";
            // 
            // lblPageImage
            // 
            this.lblPageImage.Location = ((System.Drawing.Point)(resources.GetObject("lblPageImage.Location")));
            this.lblPageImage.Name = "lblPageImage";
            // 
            // lblApplicationName2
            // 
            this.lblApplicationName2.AccessibleDescription = resources.GetString("lblApplicationName2.AccessibleDescription");
            this.lblApplicationName2.AccessibleName = resources.GetString("lblApplicationName2.AccessibleName");
            this.lblApplicationName2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblApplicationName2.Anchor")));
            this.lblApplicationName2.AutoSize = ((bool)(resources.GetObject("lblApplicationName2.AutoSize")));
            this.lblApplicationName2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblApplicationName2.Dock")));
            this.lblApplicationName2.Enabled = ((bool)(resources.GetObject("lblApplicationName2.Enabled")));
            this.lblApplicationName2.Font = ((System.Drawing.Font)(resources.GetObject("lblApplicationName2.Font")));
            this.lblApplicationName2.Image = ((System.Drawing.Image)(resources.GetObject("lblApplicationName2.Image")));
            this.lblApplicationName2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName2.ImageAlign")));
            this.lblApplicationName2.ImageIndex = ((int)(resources.GetObject("lblApplicationName2.ImageIndex")));
            this.lblApplicationName2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblApplicationName2.ImeMode")));
            this.lblApplicationName2.Location = ((System.Drawing.Point)(resources.GetObject("lblApplicationName2.Location")));
            this.lblApplicationName2.Name = "lblApplicationName2";
            this.lblApplicationName2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplicationName2.RightToLeft")));
            this.lblApplicationName2.Size = ((System.Drawing.Size)(resources.GetObject("lblApplicationName2.Size")));
            this.lblApplicationName2.TabIndex = ((int)(resources.GetObject("lblApplicationName2.TabIndex")));
            this.lblApplicationName2.Text = resources.GetString("lblApplicationName2.Text");
            this.lblApplicationName2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName2.TextAlign")));
            this.lblApplicationName2.Visible = ((bool)(resources.GetObject("lblApplicationName2.Visible")));
            // 
            // lblApplicationName
            // 
            this.lblApplicationName.AccessibleDescription = resources.GetString("lblApplicationName.AccessibleDescription");
            this.lblApplicationName.AccessibleName = resources.GetString("lblApplicationName.AccessibleName");
            this.lblApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblApplicationName.Anchor")));
            this.lblApplicationName.AutoSize = ((bool)(resources.GetObject("lblApplicationName.AutoSize")));
            this.lblApplicationName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblApplicationName.Dock")));
            this.lblApplicationName.Enabled = ((bool)(resources.GetObject("lblApplicationName.Enabled")));
            this.lblApplicationName.Font = ((System.Drawing.Font)(resources.GetObject("lblApplicationName.Font")));
            this.lblApplicationName.Image = ((System.Drawing.Image)(resources.GetObject("lblApplicationName.Image")));
            this.lblApplicationName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName.ImageAlign")));
            this.lblApplicationName.ImageIndex = ((int)(resources.GetObject("lblApplicationName.ImageIndex")));
            this.lblApplicationName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblApplicationName.ImeMode")));
            this.lblApplicationName.Location = ((System.Drawing.Point)(resources.GetObject("lblApplicationName.Location")));
            this.lblApplicationName.Name = "lblApplicationName";
            this.lblApplicationName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplicationName.RightToLeft")));
            this.lblApplicationName.Size = ((System.Drawing.Size)(resources.GetObject("lblApplicationName.Size")));
            this.lblApplicationName.TabIndex = ((int)(resources.GetObject("lblApplicationName.TabIndex")));
            this.lblApplicationName.Text = resources.GetString("lblApplicationName.Text");
            this.lblApplicationName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplicationName.TextAlign")));
            this.lblApplicationName.Visible = ((bool)(resources.GetObject("lblApplicationName.Visible")));
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // picHeader
            // 
            this.picHeader.AccessibleDescription = resources.GetString("picHeader.AccessibleDescription");
            this.picHeader.AccessibleName = resources.GetString("picHeader.AccessibleName");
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
            // pgPropGeneral
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.lblApplicationName2);
            this.Controls.Add(this.lblApplicationName);
            this.Controls.Add(this.groupBox1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgPropGeneral";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.txtBelvofenFile, 0);
            this.Controls.SetChildIndex(this.lblBelvofenFile, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.txtVersion, 0);
            this.Controls.SetChildIndex(this.chkEnabled, 0);
            this.Controls.SetChildIndex(this.cmdBrowseSftFile, 0);
            this.Controls.SetChildIndex(this.txtIconPath, 0);
            this.Controls.SetChildIndex(this.lblOsdPath, 0);
            this.Controls.SetChildIndex(this.txtOsdPath, 0);
            this.Controls.SetChildIndex(this.lblIconPath, 0);
            this.Controls.SetChildIndex(this.cmdBrowseOsdPath, 0);
            this.Controls.SetChildIndex(this.cmdBrowseIconPath, 0);
            this.Controls.SetChildIndex(this.cboAppLicenseGroup, 0);
            this.Controls.SetChildIndex(this.lblAppLicenseGroup, 0);
            this.Controls.SetChildIndex(this.lblServerGroup, 0);
            this.Controls.SetChildIndex(this.cboServerGroup, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.textDescription, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.lblApplicationName, 0);
            this.Controls.SetChildIndex(this.lblApplicationName2, 0);
            this.Controls.SetChildIndex(this.picHeader, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Like the license combo, this reacts only to the user's own choices, so the SelectedValue
        /// assignment in Init leaves the dirty flag alone.
        /// </summary>
        private void cboServerGroup_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            this.mIsDirty = true;
            this.FireDirtyStateChangedEvent();
        }

        /// <summary>
        /// Unlike the combo events, TextChanged is also raised when Init assigns Text.
        /// </summary>
        private void textDescription_TextChanged(object sender, System.EventArgs e)
        {
            // Because Init sets Text whenever the description is uniform, this can run before the
            // user edits anything.
            this.mIsDirty = true;
            this.FireDirtyStateChangedEvent();
        }
    }
}
