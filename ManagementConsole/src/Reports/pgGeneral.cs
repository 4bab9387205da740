/*
 * Collects a new report's name and type on the wizard's first page. The constructor binds txtName
 * and cboType to ReportInfo's name and type through AddAssociation. It fills the type combo with
 * five ReportTypeInfo entries whose names and descriptions come from resource strings. Two combo
 * event handlers keep the description label in step with the current selection. Validate rejects a
 * name found in existingReports before running base validation. fmReportWizard passes that list in
 * through the page at index 0.
 */
using Microsoft.ManagementConsole ;
using System ;
using System.Collections ;
using System.ComponentModel ;
using System.Data ;
using System.Drawing ;
using System.Text ;
using System.Windows.Forms ;

namespace ManagementConsole.Reports
{
    /// <summary>
    /// Summary description for pgGeneral.
    /// </summary>
    public class pgGeneral : PageControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.TextBox txtName;

        private System.Windows.Forms.Label lblTypeDescription;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays null until the wizard's existingReports setter passes a list down; the getter
        /// hides that null.
        /// </summary>
        private ArrayList m_existingReports;

        /// <summary>
        /// Never returns null; with no list set, an empty one is returned so Validate needs no null
        /// check.
        /// </summary>
        public ArrayList existingReports
        {
            get
            {
                if (m_existingReports == null)
                {
                    // A fresh list is returned on each call and is not stored, so anything added
                    // to it is lost while no list has been set.
                    return new ArrayList();
                }
                return m_existingReports;
            }
            set { m_existingReports = value; }
        }

        public pgGeneral()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The strings must match ReportInfo's public property names exactly ("name" and
            // "type"), since that is how the page is tied to the business object.
            AddAssociation(txtName, typeof(ReportInfo), "name");
            AddAssociation(cboType, typeof(ReportInfo), "type");

            // Application configuration is not offered here, though both wizards handle it.
            ReportTypeInfo[] types = new ReportTypeInfo[5];


            // SystemUtilization
            types[0] = new ReportTypeInfo();
            // The combo's ValueMember is "type", so this enum value is what gets bound to
            // ReportInfo.type when the entry is chosen.
            types[0].type = ReportType.SystemUtilization;
            // The display name and description are looked up by resource key; the same key plus
            // "Desc" gives the description.
            types[0].name = MCResourceManager.TheManager.GetString("SystemUtilization");
            types[0].description = MCResourceManager.TheManager.GetString("SystemUtilizationDesc"); ;

            types[1] = new ReportTypeInfo();
            types[1].type = ReportType.SoftwareAudit;
            types[1].name = MCResourceManager.TheManager.GetString("SoftwareAudit");
            types[1].description = MCResourceManager.TheManager.GetString("SoftwareAuditDesc"); ;

            types[2] = new ReportTypeInfo();
            types[2].type = ReportType.ApplicationUtilization;
            types[2].name = MCResourceManager.TheManager.GetString("ApplicationUtilization");
            types[2].description = MCResourceManager.TheManager.GetString("ApplicationUtilizationDesc"); ;

            types[3] = new ReportTypeInfo();
            types[3].type = ReportType.UserGroupActivity;
            types[3].name = MCResourceManager.TheManager.GetString("UserGroupActivity");
            types[3].description = MCResourceManager.TheManager.GetString("UserGroupActivityDesc"); ;

            types[4] = new ReportTypeInfo();
            types[4].type = ReportType.SystemError;
            types[4].name = MCResourceManager.TheManager.GetString("SystemError");
            types[4].description = MCResourceManager.TheManager.GetString("SystemErrorDesc"); ;


            
            // Display and value members are set before DataSource so binding uses them from the
            // first item.
            cboType.DisplayMember = "name";
            cboType.ValueMember = "type";
            cboType.DataSource =types;

            // Item 0 is selected first, so its description is shown before any change event fires.
            lblTypeDescription.Text = types[0].description;



            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Validate

        /// <summary>
        /// Contains compares with Equals, so when the list holds strings the check is exact and
        /// case-sensitive. For example, an existing "Sales" does not block a new "sales", and
        /// leading or trailing spaces also make a name count as different.
        /// </summary>
        public override bool Validate(object busObj)
        {
            // don't allow the user to create a duplicate report name
            if (existingReports.Contains(txtName.Text))
            {
                // Returning here skips base validation, so other errors on the page are not shown
                // until the name is unique.
                mErrProvider.SetError(
                    txtName,
                    "The report name is already in use"
                    );
                // The page stays invalid with the error shown on txtName until the name changes.
                return false;
            }

            // Reached only once the name is not in the list; the page's result is then whatever
            // the base class reports.
            bool valid = base.Validate(busObj);
            return valid;
        }

        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTypeDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Location = new System.Drawing.Point(264, 24);
            this.lblPageShortTitle.Name = "lblPageShortTitle";
            this.lblPageShortTitle.Text = "General";
            // 
            // lblPageLongTitle
            // 
            this.lblPageLongTitle.Location = new System.Drawing.Point(264, 48);
            this.lblPageLongTitle.Name = "lblPageLongTitle";
            this.lblPageLongTitle.Text = "General Information";
            // 
            // lblPageDescription
            // 
            this.lblPageDescription.Location = new System.Drawing.Point(256, 80);
            this.lblPageDescription.Name = "lblPageDescription";
            this.lblPageDescription.Text = "Please provide the information required to create a new report";
            // 
            // lblPageImage
            // 
            this.lblPageImage.Location = new System.Drawing.Point(256, 136);
            this.lblPageImage.Name = "lblPageImage";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(16, 24);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(336, 20);
            this.txtName.TabIndex = 4;
            this.txtName.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Report &Name";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Location = new System.Drawing.Point(16, 80);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(336, 22);
            this.cboType.TabIndex = 6;
            this.cboType.TextChanged += new System.EventHandler(this.cboType_TextChanged);
            this.cboType.SelectionChangeCommitted += new System.EventHandler(this.cboType_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Report &Type";
            // 
            // lblTypeDescription
            // 
            this.lblTypeDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTypeDescription.Location = new System.Drawing.Point(16, 112);
            this.lblTypeDescription.Name = "lblTypeDescription";
            this.lblTypeDescription.Size = new System.Drawing.Size(336, 136);
            this.lblTypeDescription.TabIndex = 7;
            this.lblTypeDescription.Text = "Report Type description";
            // 
            // pgGeneral
            // 
            this.Controls.Add(this.lblTypeDescription);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label2);
            this.Name = "pgGeneral";
            this.Size = new System.Drawing.Size(392, 264);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cboType, 0);
            this.Controls.SetChildIndex(this.lblTypeDescription, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private void cboType_TextChanged(object sender, System.EventArgs e)
        {
            // Fires when binding changes the selection as well as on user choice; this assumes
            // SelectedItem is set whenever the text changes.
            lblTypeDescription.Text = ((ReportTypeInfo)cboType.SelectedItem).description; ;
        }

        private void cboType_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Covers user picks that TextChanged may not report in a drop-down list.
            lblTypeDescription.Text = ((ReportTypeInfo)cboType.SelectedItem).description; ;

        }



    }

    /// <summary>
    /// Item type for the report type combo. DisplayMember reads name and ValueMember reads type
    /// through these public properties, and both handlers cast SelectedItem to this class to show
    /// its description. An entry with no description set leaves the label with null text.
    /// </summary>
    internal class ReportTypeInfo
    {
        private ReportType m_type;
        private string m_name;
        private string m_description;

        public ReportType type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public ReportTypeInfo()
        {
        }
    }

}
