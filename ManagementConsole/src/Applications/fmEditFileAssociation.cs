/*
 * Hosts the Edit File Type Association property dialog, with a general page and an advanced page,
 * over a FileAssociationPropertyWrap. The dialog saves nothing itself. SubmitChanges only raises
 * OnValidate with the edited object, and any subscriber can refuse the submit by setting Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;
using ManagementConsole.FileTypes;


namespace ManagementConsole.Applications
{
   public class fmEditFileAssociation : ManagementConsole.PropertyDialog
   {
      private System.ComponentModel.IContainer components;
      private System.ComponentModel.CancelEventHandler   validateHandler;
      public fmEditFileAssociation()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         m_alPages.Add(new ManagementConsole.FileTypes.pgGeneral());
         m_alPages.Add(new ManagementConsole.FileTypes.paAdvanced());
      }

      /// <summary>
      /// Chains to the parameterless constructor so both pages exist before the session and the
      /// wrapped association are stored.
      /// </summary>
      internal fmEditFileAssociation(ManagementSession sess, FileAssociationPropertyWrap assoc)
         : this()
      {
         m_session = sess;
         m_busobj  = assoc;
      }
      /// <summary>
      /// The Synchronized attribute makes each add and remove lock on this dialog instance while
      /// the delegate is changed.
      /// </summary>
      public event System.ComponentModel.CancelEventHandler OnValidate
      {
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         add {
            validateHandler += value;
         }
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         remove{
            validateHandler -= value;
         }
      }   
      protected override bool SubmitChanges()
      {
         // With no subscribers the submit always succeeds.
         if (validateHandler != null)
         {
            // One CancelEventArgs, starting uncancelled, is passed to every subscriber in turn, so
            // a later handler sees and can change the Cancel value an earlier one set.
            System.ComponentModel.CancelEventArgs e = new
               System.ComponentModel.CancelEventArgs(false);

            validateHandler(m_busobj, e);
            if (e.Cancel)
               return false;
         }
         return true;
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

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fmEditFileAssociation));
         this.mBottomPanel.Name = "mBottomPanel";
         this.m_btnOK.Name = "m_btnOK";
         this.m_btnCancel.Name = "m_btnCancel";
         this.m_btnApply.Name = "m_btnApply";
         this.m_btnApply.Visible = false;
         this.m_tabControl.Name = "m_tabControl";
         this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(264, 173);
         this.DockPadding.All = 4;
         this.Name = "fmEditFileAssociation";
         this.Text = "Edit File Type Association";

      }
      #endregion
   }
}
