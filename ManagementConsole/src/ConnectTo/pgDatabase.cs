/*
 * Edits two system options, the maximum database size in MB and the months of usage history kept.
 * Each is a text box bound to a SystemOption property, plus a radio pair whose second choice means
 * no limit. A stored negative value stands for that choice: Init shows a placeholder number and
 * checks the unlimited radio. Validate writes "-1" into the box of any unlimited choice before
 * calling base.Validate, then restores the typed text. The radio handlers disable the box while
 * the unlimited choice is checked and report the box as changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ConnectTo
{
	public class pgDatabase : PageControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textMaxDbSize;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textUsageHistory;
		private System.Windows.Forms.RadioButton radioMaxDbSize;
		private System.Windows.Forms.RadioButton radioNoSizeLimit;
		private System.Windows.Forms.RadioButton radioKeepUsage;
		private System.Windows.Forms.RadioButton radioKeepAllUsage;
		private System.ComponentModel.IContainer components;

		public pgDatabase()
		{
			InitializeComponent();
			
			// add data bindings to properties on this page. No paired controls.
			Type systemOption = typeof(SystemOption);
			// Associations are added after InitializeComponent because the text boxes must already
			// exist; the strings name the SystemOption properties the boxes are tied to.
			AddAssociation(textMaxDbSize,  systemOption, "maxDbSize");
			AddAssociation(textUsageHistory,  systemOption, "usageHistory");
			
		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{

			base.Init (session, busObject, err_provider);


      SystemOption SysOpt = (SystemOption)busObject;

			// A negative size means no limit. Checking radioNoSizeLimit fires
			// radioButton2_CheckedChanged, which disables the box, and the placeholder 1024 is
			// written while the association is disabled.
			if (SysOpt.maxDbSize < 0)
			{
				DisableAssociation(textMaxDbSize);
				textMaxDbSize.Text = "1024";
				this.radioNoSizeLimit.Checked = true;
				EnableAssociation(textMaxDbSize);

			}

			if (SysOpt.usageHistory < 0)
			{
				DisableAssociation(textUsageHistory);
				textUsageHistory.Text = "6";
				this.radioKeepAllUsage.Checked = true;
				EnableAssociation(textUsageHistory);
			}
		}

    public override bool Validate(object busObj)
    {
			string oldDbSize ="";
			string oldUsageHistory = "";
			bool ret = true;

      SystemOption maxDbSize = (SystemOption)busObj;
		
			// With no limit chosen, the typed text is saved and replaced by "-1" so base.Validate
			// sees a negative value; the saved text is put back on both return paths below.
			if(radioNoSizeLimit.Checked == true)
			{
				oldDbSize = textMaxDbSize.Text;
				textMaxDbSize.Text = "-1";
			}
			else
			{
				// -1111 stays when Int32.Parse throws on empty, non-numeric or out-of-range text,
				// so such input fails the lower-bound check: "abc" gives -1111 and sets the error,
				// "0" fails too, "500" passes.
				int MaxDb = -1111;
				try
				{
					MaxDb = Int32.Parse(textMaxDbSize.Text);
				}
				catch(Exception){}
				if (MaxDb > Int32.MaxValue|| MaxDb <1)
				{
					mErrProvider.SetError(textMaxDbSize,"Value must be an integer between 1 and 2,147,483,647");
					ret = false;
				}

			}

			if(radioKeepAllUsage.Checked == true)
			{
				oldUsageHistory = textUsageHistory.Text;
				textUsageHistory.Text = "-1";
			}
			else
			{
				int UsageHistory = -1111;
				try
				{
					UsageHistory = Int32.Parse(textUsageHistory.Text);
				}
				catch(Exception){}
				// Months must be 1 to 120: "121" and "0" fail, and unparsable text leaves -1111,
				// which also fails.
				if (UsageHistory > 120 || UsageHistory <1)
				{
					mErrProvider.SetError(textUsageHistory,"Value must be an integer between 1 and 120");
					ret = false;
				}
			}

			// On any range error base.Validate is skipped, and each box that was overwritten with
			// "-1" gets its saved text back.
			if (ret == false )
			{
				if(radioNoSizeLimit.Checked == true)
				{
					textMaxDbSize.Text = oldDbSize;
				}
				if(radioKeepAllUsage.Checked == true)
				{
					textUsageHistory.Text = oldUsageHistory;
				}
				return false;
			}

			
			ret = base.Validate (busObj);
			
			if(radioNoSizeLimit.Checked == true)
			{
				textMaxDbSize.Text = oldDbSize;
			}
			if(radioKeepAllUsage.Checked == true)
			{
				textUsageHistory.Text = oldUsageHistory;
			}
			return ret;
			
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioNoSizeLimit = new System.Windows.Forms.RadioButton();
			this.radioMaxDbSize = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioKeepUsage = new System.Windows.Forms.RadioButton();
			this.radioKeepAllUsage = new System.Windows.Forms.RadioButton();
			this.textUsageHistory = new System.Windows.Forms.TextBox();
			this.textMaxDbSize = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Database";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Databasel";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "System Options";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textMaxDbSize);
			this.groupBox1.Controls.Add(this.radioNoSizeLimit);
			this.groupBox1.Controls.Add(this.radioMaxDbSize);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 80);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Database Size";
			// 
			// textMaxDbSize
			// 
			this.textMaxDbSize.Location = new System.Drawing.Point(200, 16);
			this.textMaxDbSize.Name = "textMaxDbSize";
			this.textMaxDbSize.Size = new System.Drawing.Size(128, 20);
			this.textMaxDbSize.TabIndex = 1;
			this.textMaxDbSize.Text = "1024";
			// 
			// radioNoSizeLimit
			// 
			this.radioNoSizeLimit.Location = new System.Drawing.Point(24, 48);
			this.radioNoSizeLimit.Name = "radioNoSizeLimit";
			this.radioNoSizeLimit.Size = new System.Drawing.Size(200, 24);
			this.radioNoSizeLimit.TabIndex = 0;
			this.radioNoSizeLimit.Text = "No Size Limit";
			this.radioNoSizeLimit.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioMaxDbSize
			// 
			this.radioMaxDbSize.Checked = true;
			this.radioMaxDbSize.Location = new System.Drawing.Point(24, 16);
			this.radioMaxDbSize.Name = "radioMaxDbSize";
			this.radioMaxDbSize.Size = new System.Drawing.Size(192, 24);
			this.radioMaxDbSize.TabIndex = 0;
			this.radioMaxDbSize.TabStop = true;
			this.radioMaxDbSize.Text = "&Maximum Database Size (MB):";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textUsageHistory);
			this.groupBox2.Controls.Add(this.radioKeepUsage);
			this.groupBox2.Controls.Add(this.radioKeepAllUsage);
			this.groupBox2.Location = new System.Drawing.Point(16, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(352, 96);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Usage History";
			// 
			// radioKeepUsage
			// 
			this.radioKeepUsage.Checked = true;
			this.radioKeepUsage.Location = new System.Drawing.Point(24, 24);
			this.radioKeepUsage.Name = "radioKeepUsage";
			this.radioKeepUsage.Size = new System.Drawing.Size(168, 24);
			this.radioKeepUsage.TabIndex = 0;
			this.radioKeepUsage.TabStop = true;
			this.radioKeepUsage.Text = "&Keep Usage For (Months):";
			// 
			// radioKeepAllUsage
			// 
			this.radioKeepAllUsage.Location = new System.Drawing.Point(24, 56);
			this.radioKeepAllUsage.Name = "radioKeepAllUsage";
			this.radioKeepAllUsage.Size = new System.Drawing.Size(168, 24);
			this.radioKeepAllUsage.TabIndex = 0;
			this.radioKeepAllUsage.Text = "Keep All Usage";
			this.radioKeepAllUsage.CheckedChanged += new System.EventHandler(this.radioKeepAllUsage_CheckedChanged);
			// 
			// textUsageHistory
			// 
			this.textUsageHistory.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textUsageHistory.Location = new System.Drawing.Point(200, 24);
			this.textUsageHistory.Name = "textUsageHistory";
			this.textUsageHistory.Size = new System.Drawing.Size(128, 20);
			this.textUsageHistory.TabIndex = 1;
			this.textUsageHistory.Text = "6";
			// 
			// pgDatabase
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "pgDatabase";
			this.Size = new System.Drawing.Size(384, 232);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// CheckedChanged fires both when this radio becomes checked and when choosing the size
		/// option clears it; only the latter enables and focuses the box.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioNoSizeLimit.Checked == true)
			{
				this.textMaxDbSize.Enabled = false;
				
			}
			else
			{
				this.textMaxDbSize.Enabled = true;
				this.textMaxDbSize.Focus();
			}
			OnCtrlValueChanged(textMaxDbSize,e);

		}

		private void radioKeepAllUsage_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.radioKeepAllUsage.Checked == true)
			{
				this.textUsageHistory.Enabled = false;
				
			}
			else
			{
				this.textUsageHistory.Enabled = true;
				this.textUsageHistory.Focus();
			}

			OnCtrlValueChanged(textUsageHistory,e);
		}

	}
}
