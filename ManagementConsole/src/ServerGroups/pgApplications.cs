/*
 * Property page that lists the applications assigned to a server group. Init hands the session and
 * the group's applications to the embedded application list control, then lets the base page
 * finish its own setup.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
    /// <summary>
    /// Page for a server group's applications; the title, description and image labels it
    /// configures are not declared here, so they come from PageControl.
    /// </summary>
    public class pgApplications : PageControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stays empty until Init passes it the group's applications.
        /// </summary>
        private cntrlApplicationList objApplicationList;
        private System.Windows.Forms.Label lblPageNotes;

        public pgApplications()
        {
            // Builds the child controls and reads their text, layout and fonts from the resources
            // for this type.
            InitializeComponent();
            // The page image comes from the snap-in's image set rather than from the designer
            // resources.
            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ServerGroup);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call; when disposing is false,
            // just the base cleanup runs.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
        {
            // busObject must be a ServerGroup; any other type makes this cast throw before
            // base.Init runs.
            objApplicationList.LoadApplicationList(session, ((ServerGroup) busObject).applications);

            // The application list is loaded first, and only then does the base page run its own
            // setup with the same session, object and error provider.
            base.Init(session, busObject, err_provider);
        }

        #region pgApplications Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgApplications));
			this.lblPageNotes = new System.Windows.Forms.Label();
			this.objApplicationList = new cntrlApplicationList();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = resources.GetString("lblPageShortTitle.Text");
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = resources.GetString("lblPageLongTitle.Text");
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = resources.GetString("lblPageDescription.Text");
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblPageNotes
			// 
			this.lblPageNotes.AccessibleDescription = resources.GetString("lblPageNotes.AccessibleDescription");
			this.lblPageNotes.AccessibleName = resources.GetString("lblPageNotes.AccessibleName");
			this.lblPageNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPageNotes.Anchor")));
			this.lblPageNotes.AutoSize = ((bool)(resources.GetObject("lblPageNotes.AutoSize")));
			this.lblPageNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPageNotes.Dock")));
			this.lblPageNotes.Enabled = ((bool)(resources.GetObject("lblPageNotes.Enabled")));
			this.lblPageNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblPageNotes.Font")));
			this.lblPageNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblPageNotes.Image")));
			this.lblPageNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.ImageAlign")));
			this.lblPageNotes.ImageIndex = ((int)(resources.GetObject("lblPageNotes.ImageIndex")));
			this.lblPageNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPageNotes.ImeMode")));
			this.lblPageNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblPageNotes.Location")));
			this.lblPageNotes.Name = "lblPageNotes";
			this.lblPageNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPageNotes.RightToLeft")));
			this.lblPageNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblPageNotes.Size")));
			this.lblPageNotes.TabIndex = ((int)(resources.GetObject("lblPageNotes.TabIndex")));
			this.lblPageNotes.Text = resources.GetString("lblPageNotes.Text");
			this.lblPageNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.TextAlign")));
			this.lblPageNotes.Visible = ((bool)(resources.GetObject("lblPageNotes.Visible")));
			// 
			// objApplicationList
			// 
			this.objApplicationList.AccessibleDescription = resources.GetString("objApplicationList.AccessibleDescription");
			this.objApplicationList.AccessibleName = resources.GetString("objApplicationList.AccessibleName");
			this.objApplicationList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objApplicationList.Anchor")));
			this.objApplicationList.AutoScroll = ((bool)(resources.GetObject("objApplicationList.AutoScroll")));
			this.objApplicationList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objApplicationList.AutoScrollMargin")));
			this.objApplicationList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objApplicationList.AutoScrollMinSize")));
			this.objApplicationList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objApplicationList.BackgroundImage")));
			this.objApplicationList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objApplicationList.Dock")));
			this.objApplicationList.Enabled = ((bool)(resources.GetObject("objApplicationList.Enabled")));
			this.objApplicationList.Font = ((System.Drawing.Font)(resources.GetObject("objApplicationList.Font")));
			this.objApplicationList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objApplicationList.ImeMode")));
			this.objApplicationList.Location = ((System.Drawing.Point)(resources.GetObject("objApplicationList.Location")));
			this.objApplicationList.Name = "objApplicationList";
			this.objApplicationList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objApplicationList.RightToLeft")));
			this.objApplicationList.Size = ((System.Drawing.Size)(resources.GetObject("objApplicationList.Size")));
			this.objApplicationList.TabIndex = ((int)(resources.GetObject("objApplicationList.TabIndex")));
			this.objApplicationList.Visible = ((bool)(resources.GetObject("objApplicationList.Visible")));
			// 
			// pgApplications
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.objApplicationList);
			this.Controls.Add(this.lblPageNotes);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgApplications";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblPageNotes, 0);
			this.Controls.SetChildIndex(this.objApplicationList, 0);
			this.ResumeLayout(false);

		}

        #endregion
    }
}
