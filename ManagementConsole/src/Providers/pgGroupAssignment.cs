/*
 * A property page that lets the administrator pick the user groups for a provider policy. It ties
 * the group-selection control to the Provider's allowedGroups, marks that control as required, and
 * shows a 48-pixel provider-policy icon on the inherited image label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers {
    public class pgGroupAssignment : PageControl {
        private Label label1;
        private cntrlSelectProviderGroup objProviderGroups;
        private System.ComponentModel.IContainer components;

        public pgGroupAssignment() {
            InitializeComponent();

            // This has to run after InitializeComponent, because objProviderGroups is created
            // there and would still be null here otherwise.
            AddAssociation(objProviderGroups, typeof(Provider), "allowedGroups");
            mRequiredCtrols.Add(objProviderGroups);

            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ProviderPolicy);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.objProviderGroups = new ManagementConsole.Providers.cntrlSelectProviderGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lblPageShortTitle
            this.lblPageShortTitle.Text = "Group Assignment";
            // lblPageLongTitle
            this.lblPageLongTitle.Text = "Group Assignment";
            this.lblPageLongTitle.Click += new System.EventHandler(this.lblPageLongTitle_Click);
            // lblPageDescription
            this.lblPageDescription.Text = "Please specify the user groups assigned to this policy.";
            // objProviderGroups
            this.objProviderGroups.Location = new System.Drawing.Point(32, 40);
            this.objProviderGroups.Name = "objProviderGroups";
            this.objProviderGroups.Size = new System.Drawing.Size(328, 188);
            this.objProviderGroups.TabIndex = 0;
            // label1
            this.label1.Location = new System.Drawing.Point(32, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "The following list displays the user groups assigned to this policy.";
            // pgGroupAssignment
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label1,
                this.lblPageImage,
                this.lblPageDescription,
                this.lblPageLongTitle,
                this.lblPageShortTitle,
                this.objProviderGroups});
            this.Name = "pgGroupAssignment";
            this.Size = new System.Drawing.Size(392, 257);
            this.ResumeLayout(false);
        }

        private void lblPageLongTitle_Click(object sender, EventArgs e) {

        }
    }
}
