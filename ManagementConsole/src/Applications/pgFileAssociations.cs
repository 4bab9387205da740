/*
 * Page showing an application's file associations: the cntrlFileAssociations control is tied to
 * the fileAssociations member of ManagedApp, and labels and layout come from the class's
 * resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Shows an application's file associations in a cntrlFileAssociations control bound to
	/// ManagedApp's fileAssociations member; titles, note text and layout are read from the class's
	/// resources.
	/// </summary>
	public class pgFileAssociations : PageControl
	{
		private cntrlFileAssociations objFileAssociations;
		private System.Windows.Forms.Label lblPageNotes;
		private System.ComponentModel.IContainer components;


		public pgFileAssociations()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The member is named by string, so this must follow any rename of
			// ManagedApp.fileAssociations.
			AddAssociation(objFileAssociations, typeof(DallaDex.Management.BusinessObjects.ManagedApp), "fileAssociations");
			// Set after InitializeComponent, which gives lblPageImage only a name and no image.
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Values are looked up by "control.Property" keys, with "$this" for the page, so text or
		/// layout changes belong in the resource file.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgFileAssociations));
            this.objFileAssociations = new ManagementConsole.Applications.cntrlFileAssociations();
            this.lblPageNotes = new System.Windows.Forms.Label();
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
            // objFileAssociations
            // 
            this.objFileAssociations.AccessibleDescription = resources.GetString("objFileAssociations.AccessibleDescription");
            this.objFileAssociations.AccessibleName = resources.GetString("objFileAssociations.AccessibleName");
            this.objFileAssociations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objFileAssociations.Anchor")));
            this.objFileAssociations.AutoScroll = ((bool)(resources.GetObject("objFileAssociations.AutoScroll")));
            this.objFileAssociations.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objFileAssociations.AutoScrollMargin")));
            this.objFileAssociations.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objFileAssociations.AutoScrollMinSize")));
            this.objFileAssociations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objFileAssociations.BackgroundImage")));
            this.objFileAssociations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objFileAssociations.Dock")));
            this.objFileAssociations.Enabled = ((bool)(resources.GetObject("objFileAssociations.Enabled")));
            this.objFileAssociations.Font = ((System.Drawing.Font)(resources.GetObject("objFileAssociations.Font")));
            this.objFileAssociations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objFileAssociations.ImeMode")));
            this.objFileAssociations.Location = ((System.Drawing.Point)(resources.GetObject("objFileAssociations.Location")));
            this.objFileAssociations.Name = "objFileAssociations";
            this.objFileAssociations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objFileAssociations.RightToLeft")));
            this.objFileAssociations.Size = ((System.Drawing.Size)(resources.GetObject("objFileAssociations.Size")));
            this.objFileAssociations.TabIndex = ((int)(resources.GetObject("objFileAssociations.TabIndex")));
            this.objFileAssociations.Visible = ((bool)(resources.GetObject("objFileAssociations.Visible")));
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
            // pgFileAssociations
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblPageNotes);
            this.Controls.Add(this.objFileAssociations);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "pgFileAssociations";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.pgApplicationFileAssociations_Load);
            this.Controls.SetChildIndex(this.objFileAssociations, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageNotes, 0);
            this.ResumeLayout(false);

		}
		#endregion

		private void pgApplicationFileAssociations_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
