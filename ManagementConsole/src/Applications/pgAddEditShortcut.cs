/*
 * Page for adding or editing a PublishTo shortcut, binding its name, location, parameters and icon
 * path to text boxes and a combo box. The location combo offers four CSIDL folder tokens but, as
 * an editable drop-down, also accepts typed text. The Browse button fills the icon path from a
 * file dialog. IsMultiSelection locks the per-shortcut fields when several shortcuts are edited
 * together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;


namespace ManagementConsole.Applications
{
   public class pgAddEditShortcut : ManagementConsole.PageControl
   {
      private System.Windows.Forms.Label labelName;
      private System.Windows.Forms.TextBox textName;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Button btnBrowse;
      private System.Windows.Forms.TextBox txtParameters;
      private System.Windows.Forms.TextBox txtIconPath;
      private System.Windows.Forms.ComboBox cboLocation;
      private System.ComponentModel.IContainer components;

      public pgAddEditShortcut()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // Add the association of names
         System.Type type = typeof(PublishTo);
         AddAssociation (textName, type, "name");
         AddAssociation (cboLocation, type, "publishTo");
         AddAssociation (txtParameters, type, "parameters");
         AddAssociation (txtIconPath, type, "iconPath");
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Properties
      /// <summary>
      /// Write-only; true disables the name, icon path, parameters and Browse controls and the
      /// bindings of the three text boxes, but leaves cboLocation enabled and bound.
      /// </summary>
      public bool IsMultiSelection
      {
         set
         {
            bool enable = !value;
            textName.Enabled = enable;
            txtIconPath.Enabled = enable;
            txtParameters.Enabled = enable;
            btnBrowse.Enabled = enable;

            // Setting false again only re-enables the controls; nothing here restores an
            // association once it has been disabled.
            if (!enable)
            {
               DisableAssociation(textName);
               DisableAssociation(txtIconPath);
               DisableAssociation(txtParameters);
            }
         }
      }
      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.labelName = new System.Windows.Forms.Label();
         this.textName = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.txtParameters = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.txtIconPath = new System.Windows.Forms.TextBox();
         this.btnBrowse = new System.Windows.Forms.Button();
         this.cboLocation = new System.Windows.Forms.ComboBox();
         this.SuspendLayout();
         //
         // lblPageShortTitle
         //
         this.lblPageShortTitle.Name = "lblPageShortTitle";
         this.lblPageShortTitle.Text = "Add/Edit Shortcut";
         //
         // lblPageLongTitle
         //
         this.lblPageLongTitle.Name = "lblPageLongTitle";
         //
         // lblPageDescription
         //
         this.lblPageDescription.Name = "lblPageDescription";
         //
         // lblPageImage
         //
         this.lblPageImage.Name = "lblPageImage";
         //
         // labelName
         //
         this.labelName.Location = new System.Drawing.Point(24, 8);
         this.labelName.Name = "labelName";
         this.labelName.TabIndex = 4;
         this.labelName.Text = "&Name";
         //
         // textName
         //
         this.textName.Location = new System.Drawing.Point(24, 32);
         this.textName.Name = "textName";
         this.textName.Size = new System.Drawing.Size(296, 20);
         this.textName.TabIndex = 5;
         this.textName.Text = "";
         //
         // label1
         //
         this.label1.Location = new System.Drawing.Point(24, 64);
         this.label1.Name = "label1";
         this.label1.TabIndex = 4;
         this.label1.Text = "&Location";
         //
         // label2
         //
         this.label2.Location = new System.Drawing.Point(24, 120);
         this.label2.Name = "label2";
         this.label2.TabIndex = 4;
         this.label2.Text = "&Parameters";
         //
         // txtParameters
         //
         this.txtParameters.Location = new System.Drawing.Point(24, 144);
         this.txtParameters.Name = "txtParameters";
         this.txtParameters.Size = new System.Drawing.Size(296, 20);
         this.txtParameters.TabIndex = 8;
         this.txtParameters.Text = "";
         //
         // label3
         //
         this.label3.Location = new System.Drawing.Point(24, 176);
         this.label3.Name = "label3";
         this.label3.TabIndex = 4;
         this.label3.Text = "&Icon Path";
         //
         // txtIconPath
         //
         this.txtIconPath.Location = new System.Drawing.Point(24, 200);
         this.txtIconPath.Name = "txtIconPath";
         this.txtIconPath.Size = new System.Drawing.Size(224, 20);
         this.txtIconPath.TabIndex = 9;
         this.txtIconPath.Text = "";
         //
         // btnBrowse
         //
         this.btnBrowse.Location = new System.Drawing.Point(256, 200);
         this.btnBrowse.Name = "btnBrowse";
         this.btnBrowse.Size = new System.Drawing.Size(64, 24);
         this.btnBrowse.TabIndex = 10;
         this.btnBrowse.Text = "Browse...";
         this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
         //
         // cboLocation
         //
         this.cboLocation.Items.AddRange(new object[] {
                                                         "%CSIDL_DESKTOPDIRECTORY%",
                                                         "%CSIDL_APPDATA%\\Microsoft\\Internet Explorer\\Quick Launch",
                                                         "%CSIDL_SENDTO%",
                                                         "%CSIDL_PROGRAMS%"});
         this.cboLocation.Location = new System.Drawing.Point(24, 80);
         this.cboLocation.Name = "cboLocation";
         this.cboLocation.Size = new System.Drawing.Size(296, 22);
         this.cboLocation.TabIndex = 11;
         this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.cboLocation_SelectedIndexChanged);
         //
         // pgAddEditShortcut
         //
         this.Controls.Add(this.cboLocation);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.btnBrowse);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.textName);
         this.Controls.Add(this.labelName);
         this.Controls.Add(this.txtParameters);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.txtIconPath);
         this.Name = "pgAddEditShortcut";
         this.Size = new System.Drawing.Size(336, 240);
         this.Load += new System.EventHandler(this.pgAddEditShortcut_Load);
         this.Controls.SetChildIndex(this.txtIconPath, 0);
         this.Controls.SetChildIndex(this.label3, 0);
         this.Controls.SetChildIndex(this.txtParameters, 0);
         this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
         this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
         this.Controls.SetChildIndex(this.lblPageDescription, 0);
         this.Controls.SetChildIndex(this.lblPageImage, 0);
         this.Controls.SetChildIndex(this.labelName, 0);
         this.Controls.SetChildIndex(this.textName, 0);
         this.Controls.SetChildIndex(this.label1, 0);
         this.Controls.SetChildIndex(this.btnBrowse, 0);
         this.Controls.SetChildIndex(this.label2, 0);
         this.Controls.SetChildIndex(this.cboLocation, 0);
         this.ResumeLayout(false);

      }
      #endregion

      private void pgAddEditShortcut_Load(object sender, System.EventArgs e)
      {

      }

      private void cboLocation_SelectedIndexChanged(object sender, System.EventArgs e)
      {

      }

      private void btnBrowse_Click(object sender, System.EventArgs e)
      {
         System.Windows.Forms.OpenFileDialog fd = pgAppGeneralBase.GetIconFileBrowser();
         if ( fd.ShowDialog() == System.Windows.Forms.DialogResult.OK )
         {
            this.txtIconPath.Text = fd.FileName;
            string fname = fd.FileName;
            int ndx = fname.LastIndexOf("\\");
            // Keeps the chosen file's folder as the dialog's InitialDirectory; for example
            // C:\Icons\app.ico gives C:\Icons, the text before the last backslash.
            fd.InitialDirectory = fname.Substring(0, ndx);
         }
      }
   }
}
