/*
 * Single page that binds a text box to an ApplicationGroup's name, with the application-group
 * image shown on the page.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;


namespace ManagementConsole.Applications
{
   public class pgAppGroup : ManagementConsole.PageControl
   {
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox textName;
      private  System.ComponentModel.IContainer components;
      public pgAppGroup()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         // Unlike the access permissions page, the image load that follows has no try block, so a
         // failure in GetDallaDexImage escapes this constructor.
         this.AddAssociation(textName, typeof(ApplicationGroup), "name");

         // Set the page image.
         this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ApplicationGroup);
      }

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

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.label1 = new System.Windows.Forms.Label();
         this.textName = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         //
         // lblPageShortTitle
         //
         this.lblPageShortTitle.Name = "lblPageShortTitle";
         this.lblPageShortTitle.Text = "Application Group";
         //
         // lblPageLongTitle
         //
         this.lblPageLongTitle.Name = "lblPageLongTitle";
         this.lblPageLongTitle.Text = "Application Group";
         //
         // lblPageDescription
         //
         this.lblPageDescription.Name = "lblPageDescription";
         this.lblPageDescription.Size = new System.Drawing.Size(272, 24);
         this.lblPageDescription.Text = "Please specify the name of the Application Group.";
         //
         // lblPageImage
         //
         this.lblPageImage.Name = "lblPageImage";
         //
         // label1
         //
         this.label1.Location = new System.Drawing.Point(32, 56);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(152, 23);
         this.label1.TabIndex = 4;
         this.label1.Text = "Application Group &Name";
         //
         // textName
         //
         this.textName.Location = new System.Drawing.Point(32, 72);
         this.textName.Name = "textName";
         this.textName.Size = new System.Drawing.Size(224, 20);
         this.textName.TabIndex = 5;
         this.textName.Text = "textBox1";
         //
         // pgAppGroup
         //
         this.Controls.Add(this.textName);
         this.Controls.Add(this.label1);
         this.Name = "pgAppGroup";
         this.Size = new System.Drawing.Size(288, 184);
         this.Controls.SetChildIndex(this.label1, 0);
         this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
         this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
         this.Controls.SetChildIndex(this.lblPageDescription, 0);
         this.Controls.SetChildIndex(this.lblPageImage, 0);
         this.Controls.SetChildIndex(this.textName, 0);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
