/*
 * Advanced page of the file type property dialog: binds the action list, content type box,
 * perceived type combo and three checkboxes to FileAssociationPropertyWrap properties by name.
 * When the dialog edits a type without a selected extension, the three per-extension fields are
 * unbound and disabled before the base page initialises.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ManagementConsole.FileTypes
{
	public class paAdvanced : PageControl
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboPerceivedType;
		private System.Windows.Forms.CheckBox checkConfirmOpen;
		private System.Windows.Forms.CheckBox checkShowExtension;
		private System.Windows.Forms.CheckBox checkPubNewMenu;
		private ctrlActions ctrlActions1;
		private System.Windows.Forms.TextBox textContentType;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public paAdvanced()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The strings name properties of FileAssociationPropertyWrap; confirmOpen and
			// showExtension map to bits of its editFlags.
			Type type = typeof(FileAssociationPropertyWrap);
			AddAssociation(ctrlActions1, type, "fileTypeActions");
			AddAssociation(textContentType, type, "contentType");
			AddAssociation(comboPerceivedType, type, "perceivedType");
			AddAssociation(checkConfirmOpen, type, "confirmOpen");
			AddAssociation(checkShowExtension, type, "showExtension");
			AddAssociation(checkPubNewMenu, type, "pubNewMenu");
		}

		public override void Init( ManagementSession session, object busObject, ErrorProvider err_provider )
		{
			FileAssociationPropertyWrap busObj = busObject as FileAssociationPropertyWrap;
			// With no extension, contentType, perceivedType and pubNewMenu would dereference a
			// null extension. They are therefore unbound here, before base.Init, and greyed out.
			if ( busObj.extension == null )
			{
				DisableAssociation( textContentType );
				DisableAssociation( comboPerceivedType );
				DisableAssociation( checkPubNewMenu );
				checkPubNewMenu.Enabled = false;
				textContentType.Enabled = false;
				comboPerceivedType.Enabled = false;
			}
			base.Init (session, busObject, err_provider);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.textContentType = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboPerceivedType = new System.Windows.Forms.ComboBox();
			this.checkConfirmOpen = new System.Windows.Forms.CheckBox();
			this.checkShowExtension = new System.Windows.Forms.CheckBox();
			this.checkPubNewMenu = new System.Windows.Forms.CheckBox();
			this.ctrlActions1 = new ctrlActions();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(192, 192);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Advanced";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(200, 224);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = new System.Drawing.Point(224, 168);
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = new System.Drawing.Point(240, 208);
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 160);
			this.label2.Name = "label2";
			this.label2.TabIndex = 7;
			this.label2.Text = "&Content Type:";
			// 
			// textContentType
			// 
			this.textContentType.Location = new System.Drawing.Point(16, 176);
			this.textContentType.MaxLength = 128;
			this.textContentType.Name = "textContentType";
			this.textContentType.Size = new System.Drawing.Size(312, 20);
			this.textContentType.TabIndex = 8;
			this.textContentType.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 208);
			this.label3.Name = "label3";
			this.label3.TabIndex = 7;
			this.label3.Text = "&Perceived Type:";
			// 
			// comboPerceivedType
			// 
			this.comboPerceivedType.Items.AddRange(new object[] {
																	"audio",
																	"compressed",
																	"image",
																	"system",
																	"text",
																	"video"});
			this.comboPerceivedType.Location = new System.Drawing.Point(16, 224);
			this.comboPerceivedType.MaxLength = 64;
			this.comboPerceivedType.Name = "comboPerceivedType";
			this.comboPerceivedType.Size = new System.Drawing.Size(312, 22);
			this.comboPerceivedType.TabIndex = 9;
			this.comboPerceivedType.TextChanged += new System.EventHandler(this.comboPerceivedType_TextChanged);
			// 
			// checkConfirmOpen
			// 
			this.checkConfirmOpen.Checked = true;
			this.checkConfirmOpen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkConfirmOpen.Location = new System.Drawing.Point(16, 256);
			this.checkConfirmOpen.Name = "checkConfirmOpen";
			this.checkConfirmOpen.Size = new System.Drawing.Size(192, 24);
			this.checkConfirmOpen.TabIndex = 10;
			this.checkConfirmOpen.Text = "Confirm &open after download";
			// 
			// checkShowExtension
			// 
			this.checkShowExtension.Location = new System.Drawing.Point(16, 280);
			this.checkShowExtension.Name = "checkShowExtension";
			this.checkShowExtension.Size = new System.Drawing.Size(200, 24);
			this.checkShowExtension.TabIndex = 10;
			this.checkShowExtension.Text = "Always &show extension";
			// 
			// checkPubNewMenu
			// 
			this.checkPubNewMenu.Location = new System.Drawing.Point(16, 304);
			this.checkPubNewMenu.Name = "checkPubNewMenu";
			this.checkPubNewMenu.Size = new System.Drawing.Size(224, 24);
			this.checkPubNewMenu.TabIndex = 10;
			this.checkPubNewMenu.Text = "Add to New &menu";
			// 
			// ctrlActions1
			// 
			this.ctrlActions1.Location = new System.Drawing.Point(16, 8);
			this.ctrlActions1.Name = "ctrlActions1";
			this.ctrlActions1.Size = new System.Drawing.Size(328, 144);
			this.ctrlActions1.TabIndex = 11;
			// 
			// paAdvanced
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ctrlActions1,
																		  this.checkConfirmOpen,
																		  this.comboPerceivedType,
																		  this.textContentType,
																		  this.label2,
																		  this.label3,
																		  this.checkShowExtension,
																		  this.checkPubNewMenu});
			this.Name = "paAdvanced";
			this.Size = new System.Drawing.Size(360, 344);
			this.Controls.SetChildIndex(this.checkPubNewMenu, 0);
			this.Controls.SetChildIndex(this.checkShowExtension, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.textContentType, 0);
			this.Controls.SetChildIndex(this.comboPerceivedType, 0);
			this.Controls.SetChildIndex(this.checkConfirmOpen, 0);
			this.Controls.SetChildIndex(this.ctrlActions1, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Marks the page dirty on any text change, including typed values that are not among the
		/// listed items.
		/// </summary>
		private void comboPerceivedType_TextChanged(object sender, System.EventArgs e)
		{
			FireDirtyStateChangedEvent();
		}
	}
}
