/*
 * Wizard and property page that binds an access-permissions control to a ManagedApp's assignments.
 * It can ask once for confirmation before the user moves on with no permissions set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole;

namespace ManagementConsole.Applications
{
   /// <summary>
   /// Page whose default constructor builds the controls, links objAccessPermissions to the
   /// assignments member of ManagedApp through AddAssociation and sets the large application image.
   /// The bool constructor chains to it and adds only the warning flag, which Validate reads after
   /// base validation to decide whether to prompt.
   /// </summary>
   public class pgAccessPermissions : PageControl
   {
      private Applications.cntrlAccessPermissions objAccessPermissions;
      private System.Windows.Forms.Label lblPageNotes;
      private  System.ComponentModel.IContainer components;

      /// <summary>
      /// Set only through the bool constructor; the parameterless constructor leaves it false, and
      /// then no warning is ever shown.
      /// </summary>
      public  bool m_warnEmptyAccessPermission;
      /// <summary>
      /// Once set, later Validate calls on this page skip the prompt even if the list is still
      /// empty.
      /// </summary>
      public  bool m_warned;
      public pgAccessPermissions()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         // Must follow InitializeComponent, since objAccessPermissions is created there and is
         // still null before it.
         this.AddAssociation(objAccessPermissions, typeof(ManagedApp), "assignments");

         // Set the page image.
         try
         {
         // A failure to load the image is swallowed, so the page is still built without it.
         this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Application);
      }
         catch (System.Exception )
         {
         }

      }

      /// <summary>
      /// Because of this(), the control and its association already exist when the flag is stored;
      /// fmAppWizard passes true.
      /// </summary>
      public pgAccessPermissions(bool warn) : this ()
      {
         m_warnEmptyAccessPermission = warn;
      }
      public override bool Validate(object busObj)
      {
         // Base validation runs first; a declined prompt returns false whatever it returned, and a
         // confirmed one passes its result through.
         bool ret = base.Validate (busObj);
         // m_warned is set before the dialog opens, so even after a declined prompt, validating
         // again with the list still empty goes through without asking.
         if (m_warnEmptyAccessPermission && !m_warned && this.objAccessPermissions.IsNull())
         {
            // It is empty.
            m_warned = true;
            string msg = MCResourceManager.TheManager.GetString("warn_empty_access");
            if ( ! MessageManager.Confirm(msg) )
            {
               return false;
            }
         }
         return ret;
      }
      /// <summary>
      /// Disposes the designer container when it exists, then lets the base class dispose the page.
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

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pgAccessPermissions));
         this.objAccessPermissions = new Applications.cntrlAccessPermissions();
         this.lblPageNotes = new System.Windows.Forms.Label();
         this.SuspendLayout();
         this.lblPageShortTitle.Name = "lblPageShortTitle";
         this.lblPageShortTitle.Text = ((string)(resources.GetObject("lblPageShortTitle.Text")));
         this.lblPageLongTitle.Name = "lblPageLongTitle";
         this.lblPageLongTitle.Text = ((string)(resources.GetObject("lblPageLongTitle.Text")));
         this.lblPageDescription.Name = "lblPageDescription";
         this.lblPageDescription.Text = ((string)(resources.GetObject("lblPageDescription.Text")));
         this.lblPageImage.Name = "lblPageImage";
         this.objAccessPermissions.AccessibleDescription = ((string)(resources.GetObject("objAccessPermissions.AccessibleDescription")));
         this.objAccessPermissions.AccessibleName = ((string)(resources.GetObject("objAccessPermissions.AccessibleName")));
         this.objAccessPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("objAccessPermissions.Anchor")));
         this.objAccessPermissions.AutoScroll = ((bool)(resources.GetObject("objAccessPermissions.AutoScroll")));
         this.objAccessPermissions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("objAccessPermissions.AutoScrollMargin")));
         this.objAccessPermissions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("objAccessPermissions.AutoScrollMinSize")));
         this.objAccessPermissions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("objAccessPermissions.BackgroundImage")));
         this.objAccessPermissions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("objAccessPermissions.Dock")));
         this.objAccessPermissions.Enabled = ((bool)(resources.GetObject("objAccessPermissions.Enabled")));
         this.objAccessPermissions.Font = ((System.Drawing.Font)(resources.GetObject("objAccessPermissions.Font")));
         this.objAccessPermissions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("objAccessPermissions.ImeMode")));
         this.objAccessPermissions.Location = ((System.Drawing.Point)(resources.GetObject("objAccessPermissions.Location")));
         this.objAccessPermissions.Name = "objAccessPermissions";
         this.objAccessPermissions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("objAccessPermissions.RightToLeft")));
         this.objAccessPermissions.Size = ((System.Drawing.Size)(resources.GetObject("objAccessPermissions.Size")));
         this.objAccessPermissions.TabIndex = ((int)(resources.GetObject("objAccessPermissions.TabIndex")));
         this.objAccessPermissions.Visible = ((bool)(resources.GetObject("objAccessPermissions.Visible")));
         this.lblPageNotes.AccessibleDescription = ((string)(resources.GetObject("lblPageNotes.AccessibleDescription")));
         this.lblPageNotes.AccessibleName = ((string)(resources.GetObject("lblPageNotes.AccessibleName")));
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
         this.lblPageNotes.Text = ((string)(resources.GetObject("lblPageNotes.Text")));
         this.lblPageNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPageNotes.TextAlign")));
         this.lblPageNotes.Visible = ((bool)(resources.GetObject("lblPageNotes.Visible")));
         this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
         this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.lblPageNotes);
         this.Controls.Add(this.objAccessPermissions);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "pgAccessPermissions";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Controls.SetChildIndex(this.objAccessPermissions, 0);
         this.Controls.SetChildIndex(this.lblPageDescription, 0);
         this.Controls.SetChildIndex(this.lblPageImage, 0);
         this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
         this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
         this.Controls.SetChildIndex(this.lblPageNotes, 0);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
