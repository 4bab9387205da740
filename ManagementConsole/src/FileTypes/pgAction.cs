/*
 * Page for adding or editing one FileTypeAction: binds display name, parameters, application and
 * DDE settings to the action's properties by name. The DDE message, application and topic boxes
 * are registered as required. The Use DDE checkbox enables or disables the DDE group together with
 * the bindings of its four boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	public class pgAction : PageControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textAction;
		private System.Windows.Forms.TextBox textParameters;
		private System.Windows.Forms.TextBox textIfNotExec;
		private System.Windows.Forms.TextBox textDDETopic;
		private System.Windows.Forms.TextBox textDDEApp;
		private System.Windows.Forms.TextBox textMessage;
		private System.Windows.Forms.CheckBox checkUseDDE;
		private ctrlApplicationPicker ctrlApplicationPicker1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public pgAction()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Type type = typeof(FileTypeAction);
			AddAssociation(textAction, type, "displayName");
			AddAssociation(textParameters, type, "parameters");
			AddAssociation(ctrlApplicationPicker1, type, "appId");
			AddAssociation(checkUseDDE, type, "useDDE");
			AddAssociation(textDDETopic, type, "ddeTopic");
			AddAssociation(textMessage, type, "ddeCommand");
			AddAssociation(textDDEApp, type, "ddeApplication");
			AddAssociation(textIfNotExec, type, "ddeIfexecCommand");

			// The "not running" box is left optional; only these three DDE fields are required.
			mRequiredCtrols.Add( textMessage );
			mRequiredCtrols.Add( textDDETopic );
			mRequiredCtrols.Add( textDDEApp );
		}

		/// <summary>
		/// Lets the application picker offer an entry, shown with the given name, that stands for
		/// no application.
		/// </summary>
		public void AllowNullAppSelection(string nullAppDisplayName)
		{
			this.ctrlApplicationPicker1.AllowNullAppSelection(nullAppDisplayName);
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
			this.label1 = new System.Windows.Forms.Label();
			this.textAction = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textParameters = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textIfNotExec = new System.Windows.Forms.TextBox();
			this.textDDETopic = new System.Windows.Forms.TextBox();
			this.textDDEApp = new System.Windows.Forms.TextBox();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.checkUseDDE = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.ctrlApplicationPicker1 = new ctrlApplicationPicker();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(8, 16);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Add/Edit Action";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(8, 40);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Location = new System.Drawing.Point(0, 72);
			this.lblPageDescription.Name = "lblPageDescription";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = new System.Drawing.Point(16, 104);
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.TabIndex = 20;
			this.label1.Text = "&Action:";
			// 
			// textAction
			// 
			this.textAction.Location = new System.Drawing.Point(8, 24);
			this.textAction.Name = "textAction";
			this.textAction.Size = new System.Drawing.Size(296, 20);
			this.textAction.TabIndex = 1;
			this.textAction.Text = "&Open";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 88);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "&Parameters:";
			// 
			// textParameters
			// 
			this.textParameters.Location = new System.Drawing.Point(8, 104);
			this.textParameters.Name = "textParameters";
			this.textParameters.Size = new System.Drawing.Size(296, 20);
			this.textParameters.TabIndex = 3;
			this.textParameters.Text = "/n";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.textIfNotExec,
																					this.textDDETopic,
																					this.textDDEApp,
																					this.textMessage,
																					this.label3,
																					this.label4,
																					this.label5,
																					this.label6});
			this.groupBox1.Location = new System.Drawing.Point(8, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 208);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "      x";
			// 
			// textIfNotExec
			// 
			this.textIfNotExec.Location = new System.Drawing.Point(8, 176);
			this.textIfNotExec.Name = "textIfNotExec";
			this.textIfNotExec.Size = new System.Drawing.Size(272, 20);
			this.textIfNotExec.TabIndex = 8;
			this.textIfNotExec.Text = "";
			// 
			// textDDETopic
			// 
			this.textDDETopic.Location = new System.Drawing.Point(8, 128);
			this.textDDETopic.Name = "textDDETopic";
			this.textDDETopic.Size = new System.Drawing.Size(272, 20);
			this.textDDETopic.TabIndex = 7;
			this.textDDETopic.Text = "WinWord";
			// 
			// textDDEApp
			// 
			this.textDDEApp.Location = new System.Drawing.Point(8, 80);
			this.textDDEApp.Name = "textDDEApp";
			this.textDDEApp.Size = new System.Drawing.Size(272, 20);
			this.textDDEApp.TabIndex = 6;
			this.textDDEApp.Text = "WinWord";
			// 
			// textMessage
			// 
			this.textMessage.Location = new System.Drawing.Point(8, 32);
			this.textMessage.Name = "textMessage";
			this.textMessage.Size = new System.Drawing.Size(272, 20);
			this.textMessage.TabIndex = 5;
			this.textMessage.Text = "[REM_DDE_DIRECT][FileOpen(\"%1\")";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 16);
			this.label3.Name = "label3";
			this.label3.TabIndex = 0;
			this.label3.Text = "DDE &Message:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 64);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			this.label4.Text = "DDE App&lication:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 112);
			this.label5.Name = "label5";
			this.label5.TabIndex = 0;
			this.label5.Text = "DDE &Topic:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(176, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "DDE Application Not &Running:";
			// 
			// checkUseDDE
			// 
			this.checkUseDDE.Checked = true;
			this.checkUseDDE.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkUseDDE.Location = new System.Drawing.Point(24, 128);
			this.checkUseDDE.Name = "checkUseDDE";
			this.checkUseDDE.Size = new System.Drawing.Size(80, 24);
			this.checkUseDDE.TabIndex = 4;
			this.checkUseDDE.Text = "Use &DDE";
			this.checkUseDDE.CheckedChanged += new System.EventHandler(this.checkUseDDE_CheckedChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(280, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "App&lication used to perform this action:";
			// 
			// ctrlApplicationPicker1
			// 
			this.ctrlApplicationPicker1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ctrlApplicationPicker1.Location = new System.Drawing.Point(8, 64);
			this.ctrlApplicationPicker1.Name = "ctrlApplicationPicker1";
			this.ctrlApplicationPicker1.Size = new System.Drawing.Size(296, 22);
			this.ctrlApplicationPicker1.TabIndex = 2;
			// 
			// pgAction
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textParameters,
																		  this.ctrlApplicationPicker1,
																		  this.textAction,
																		  this.label1,
																		  this.label2,
																		  this.label7,
																		  this.checkUseDDE,
																		  this.groupBox1});
			this.Name = "pgAction";
			this.Size = new System.Drawing.Size(320, 352);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.checkUseDDE, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.textAction, 0);
			this.Controls.SetChildIndex(this.ctrlApplicationPicker1, 0);
			this.Controls.SetChildIndex(this.textParameters, 0);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Unchecking also disables the four DDE boxes' bindings, so they stop taking part in the
		/// page's bindings while DDE is off; checking restores them.
		/// </summary>
		private void checkUseDDE_CheckedChanged(object sender, System.EventArgs e)
		{
			groupBox1.Enabled = checkUseDDE.Checked;
			if ( groupBox1.Enabled )
			{
				EnableAssociation( textDDETopic );
				EnableAssociation( textMessage );
				EnableAssociation( textDDEApp );
				EnableAssociation( textIfNotExec );
			}
			else
			{
				DisableAssociation( textDDETopic );
				DisableAssociation( textMessage );
				DisableAssociation( textDDEApp );
				DisableAssociation( textIfNotExec );
			}
		}
	}
}
