/*
 * Wizard page that edits settings shared by all selected applications at once. Init turns off the
 * association of the per-application controls, runs the base setup, then fills the description and
 * name from the ApplicationSelection. Validate later copies the description, enabled state and
 * group choices back into that same object, so the two methods depend on the Enabled state that
 * Init sets on the description box.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications.MultipleApps
{
	public class pgWizGeneral : pgAppGeneralBase
	{
		private System.Windows.Forms.TextBox txtApplicationName;
		private System.Windows.Forms.Label lblApplicationName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pgWizGeneral()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// The six DisableAssociation calls run before base.Init.
		/// </summary>
		public override void Init(ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{

			DisableAssociation(this.txtVersion);
			DisableAssociation(this.chkEnabled);
			DisableAssociation(this.txtOsdPath);
			DisableAssociation(this.txtIconPath);
			DisableAssociation(this.cboAppLicenseGroup);
			DisableAssociation(this.cboServerGroup);

			base.Init ( session, busObject, err_provider );

			ApplicationSelection busObj = busObject as ApplicationSelection;
			// When the descriptions differ across the selection, the box is disabled and left
			// unfilled. Validate then skips it, so the differing descriptions are left unchanged.
			if ( busObj.description.isInitiallyMixed == true )
			{
				this.textDescription.Enabled = false;
			}
			else
			{
				this.textDescription.Enabled = true;
				this.textDescription.Text = busObj.description.displayValue;
			}

			//
			// application
			//
			this.txtApplicationName.Text = busObj.name;

		}




		/// <summary>
		/// Always returns true. The cast throws InvalidCastException if busObj is not an
		/// ApplicationSelection.
		/// </summary>
		public override bool Validate(object busObj)
		{
			// get the values from the UI and put them in the business object
			ApplicationSelection uiObj = (ApplicationSelection)busObj;

			if ( this.textDescription.Enabled )
			{
				uiObj.description.displayValue = this.textDescription.Text;
			}

			// The three check states map one to one onto ValueState. A selection whose enabled
			// state is mixed stays Mixed unless the user changes the box.
			if ( this.chkEnabled.CheckState == CheckState.Checked )
				uiObj.enabled.state = ValueState.BooleanTrue;
			else if ( this.chkEnabled.CheckState == CheckState.Indeterminate )
				uiObj.enabled.state = ValueState.Mixed;
			else if ( this.chkEnabled.CheckState == CheckState.Unchecked )
				uiObj.enabled.state = ValueState.BooleanFalse;

			// Both combo boxes must hold a boxed int as their SelectedValue. Unboxing a null or
			// non-int value throws.
			uiObj.serverGroupId.displayValue = (int)cboServerGroup.SelectedValue;
			uiObj.licenseGroupId.displayValue = (int)cboAppLicenseGroup.SelectedValue;

			return true;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgWizGeneral));
			this.txtApplicationName = new System.Windows.Forms.TextBox();
			this.lblApplicationName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Name = "lblVersion";
			// 
			// txtBelvofenFile
			// 
			this.txtBelvofenFile.Name = "txtBelvofenFile";
			// 
			// chkEnabled
			// 
			this.chkEnabled.Checked = false;
			this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEnabled.Name = "chkEnabled";
			// 
			// lblBelvofenFile
			// 
			this.lblBelvofenFile.Name = "lblBelvofenFile";
			// 
			// cmdBrowseSftFile
			// 
			this.cmdBrowseSftFile.Name = "cmdBrowseSftFile";
			// 
			// txtOsdPath
			// 
			this.txtOsdPath.Enabled = ((bool)(resources.GetObject("txtOsdPath.Enabled")));
			this.txtOsdPath.Name = "txtOsdPath";
			this.txtOsdPath.Text = resources.GetString("txtOsdPath.Text");
			// 
			// txtIconPath
			// 
			this.txtIconPath.Enabled = ((bool)(resources.GetObject("txtIconPath.Enabled")));
			this.txtIconPath.Name = "txtIconPath";
			this.txtIconPath.Text = resources.GetString("txtIconPath.Text");
			// 
			// lblOsdPath
			// 
			this.lblOsdPath.Name = "lblOsdPath";
			// 
			// lblIconPath
			// 
			this.lblIconPath.Name = "lblIconPath";
			// 
			// cmdBrowseOsdPath
			// 
			this.cmdBrowseOsdPath.Enabled = ((bool)(resources.GetObject("cmdBrowseOsdPath.Enabled")));
			this.cmdBrowseOsdPath.Name = "cmdBrowseOsdPath";
			// 
			// cmdBrowseIconPath
			// 
			this.cmdBrowseIconPath.Enabled = ((bool)(resources.GetObject("cmdBrowseIconPath.Enabled")));
			this.cmdBrowseIconPath.Name = "cmdBrowseIconPath";
			// 
			// cboAppLicenseGroup
			// 
			this.cboAppLicenseGroup.Name = "cboAppLicenseGroup";
			// 
			// cboServerGroup
			// 
			this.cboServerGroup.Name = "cboServerGroup";
			// 
			// lblAppLicenseGroup
			// 
			this.lblAppLicenseGroup.Name = "lblAppLicenseGroup";
			// 
			// lblServerGroup
			// 
			this.lblServerGroup.Name = "lblServerGroup";
			// 
			// txtVersion
			// 
			this.txtVersion.Enabled = ((bool)(resources.GetObject("txtVersion.Enabled")));
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Text = resources.GetString("txtVersion.Text");
			// 
			// textDescription
			// 
			this.textDescription.Name = "textDescription";
			this.textDescription.Text = resources.GetString("textDescription.Text");
			// 
			// lblDescription
			// 
			this.lblDescription.Name = "lblDescription";
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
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
			// txtApplicationName
			// 
			this.txtApplicationName.AccessibleDescription = resources.GetString("txtApplicationName.AccessibleDescription");
			this.txtApplicationName.AccessibleName = resources.GetString("txtApplicationName.AccessibleName");
			this.txtApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtApplicationName.Anchor")));
			this.txtApplicationName.AutoSize = ((bool)(resources.GetObject("txtApplicationName.AutoSize")));
			this.txtApplicationName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtApplicationName.BackgroundImage")));
			this.txtApplicationName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtApplicationName.Dock")));
			this.txtApplicationName.Enabled = ((bool)(resources.GetObject("txtApplicationName.Enabled")));
			this.txtApplicationName.Font = ((System.Drawing.Font)(resources.GetObject("txtApplicationName.Font")));
			this.txtApplicationName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtApplicationName.ImeMode")));
			this.txtApplicationName.Location = ((System.Drawing.Point)(resources.GetObject("txtApplicationName.Location")));
			this.txtApplicationName.MaxLength = ((int)(resources.GetObject("txtApplicationName.MaxLength")));
			this.txtApplicationName.Multiline = ((bool)(resources.GetObject("txtApplicationName.Multiline")));
			this.txtApplicationName.Name = "txtApplicationName";
			this.txtApplicationName.PasswordChar = ((char)(resources.GetObject("txtApplicationName.PasswordChar")));
			this.txtApplicationName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtApplicationName.RightToLeft")));
			this.txtApplicationName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtApplicationName.ScrollBars")));
			this.txtApplicationName.Size = ((System.Drawing.Size)(resources.GetObject("txtApplicationName.Size")));
			this.txtApplicationName.TabIndex = ((int)(resources.GetObject("txtApplicationName.TabIndex")));
			this.txtApplicationName.Text = resources.GetString("txtApplicationName.Text");
			this.txtApplicationName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtApplicationName.TextAlign")));
			this.txtApplicationName.Visible = ((bool)(resources.GetObject("txtApplicationName.Visible")));
			this.txtApplicationName.WordWrap = ((bool)(resources.GetObject("txtApplicationName.WordWrap")));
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
			// pgWizGeneral
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.txtApplicationName);
			this.Controls.Add(this.lblApplicationName);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "pgWizGeneral";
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
			this.Controls.SetChildIndex(this.lblApplicationName, 0);
			this.Controls.SetChildIndex(this.txtApplicationName, 0);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
