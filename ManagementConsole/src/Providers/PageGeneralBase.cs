/*
 * General policy page that binds client log level, desktop management and login refresh to a
 * Provider. It edits the periodic refresh interval by hand because the provider stores minutes
 * while the page shows a number and a unit. Init fills the log level list once, lets the base
 * class load the associations, then splits the stored minutes into days, hours or minutes.
 * Validate reverses that conversion, checks the range and may ask for confirmation. Event handlers
 * keep the refresh controls enabled in step with their checkboxes and raise the dirty state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	public class PageGeneralBase : PageControl
	{
		protected System.Windows.Forms.CheckBox checkManageShortcuts;
		protected System.Windows.Forms.Label label1;
		protected bool m_isInitialized;

		private System.Windows.Forms.TextBox textPeriod;
		private System.Windows.Forms.ComboBox cboUnits;
		protected System.Windows.Forms.Label lblLogLevel;
		protected System.Windows.Forms.ComboBox cboLogLevel;
		private bool m_logLevelChanged;
		protected System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.CheckBox checkRefreshAgain;
		protected System.Windows.Forms.CheckBox checkRefresh;
		/// <summary>
		/// Set by Init when the loaded state already has automatic refresh off, which suppresses
		/// the confirmation in Validate.
		/// </summary>
		public bool m_DonotConfirmNoAutoDCRefresh;


		public bool logLevelChanged {get {return m_logLevelChanged;}}


		private System.ComponentModel.IContainer components;

		public PageGeneralBase()
		{
			InitializeComponent();
			AddAssociation(cboLogLevel, typeof(Provider), "clientLogLevel");
			AddAssociation(checkManageShortcuts, typeof(Provider), "manageShortcuts");
			AddAssociation(checkRefresh, typeof(Provider), "dcRefresh");

		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			if (!m_isInitialized)
			{
				ArrayList al = null;
				SortedList list = session.GetCodeList("client_log_level", true);

				if (list != null)
					al = new ArrayList(list.Values);

				this.cboLogLevel.DataSource = al;
				this.cboLogLevel.ValueMember = "code";
				this.cboLogLevel.DisplayMember = "shortDesc";
			}
			m_isInitialized = true;
			// call the inherited method
			base.Init(session, busObject, err_provider);
			this.m_logLevelChanged = false;

			Provider provider = (Provider) busObject;
			// Defaults the unit to days; an interval under 30 minutes, including 0, is shown as no
			// periodic refresh.
			this.cboUnits.SelectedIndex = 0;
			if (provider.dcRefreshInterval >= 30)
			{
				this.checkRefreshAgain.Checked = true;
				this.textPeriod.Enabled = true;
				this.cboUnits.Enabled = true;

				// if evenly divisible by 1440, then set to the number of days
				// if evenly divisible by 60, set to the number of hours
				// else set to minutes
				if ((provider.dcRefreshInterval % 1440) == 0)
				{
					// Picks the largest unit that divides evenly: 2880 shows 2 days, 120 shows 2
					// hours, 90 shows 90 minutes. The indices rely on the sorted item list staying
					// days, hours, minutes.
					int period = provider.dcRefreshInterval / 1440;
					this.textPeriod.Text = period.ToString();
					this.cboUnits.SelectedIndex = 0;
				}
				else if ((provider.dcRefreshInterval % 60) == 0)
				{
					int period = provider.dcRefreshInterval / 60;
					this.textPeriod.Text = period.ToString();
					this.cboUnits.SelectedIndex = 1;
				}
				else
				{
					this.textPeriod.Text = provider.dcRefreshInterval.ToString();
					this.cboUnits.SelectedIndex = 2;		
				}
			}
			else
			{
				this.checkRefreshAgain.Checked = false;
				this.textPeriod.Enabled = false;
				this.cboUnits.Enabled = false;
			}
	
			// Setting the text and checkboxes above fires the change handlers that mark the page
			// dirty, so the flag is cleared afterwards.
			IsDirty = false;

			if (this.IsAutoRefreshDisabled())
			{
				m_DonotConfirmNoAutoDCRefresh = true;
			}

		}

		public override bool Validate(object busObj)
		{
			// The base result is held back, so the interval is still parsed and written to the
			// provider when it fails.
			bool isValid = base.Validate(busObj);
			// reset errors on units
			this.mErrProvider.SetError(this.cboUnits, "");
			Provider provider = (Provider) busObj;
			// Enabled reads false while groupBox1 is disabled by clearing desktop management, so
			// the interval is then stored as 0, the same as an unchecked box.
			if ((this.checkRefreshAgain.Enabled) && (this.checkRefreshAgain.Checked))
			{					
				try
				{
					provider.dcRefreshInterval = int.Parse(this.textPeriod.Text);
				}
				catch(FormatException)
				{
					mErrProvider.SetError(this.cboUnits, "Invalid number");
					return false;
				}
				catch(OverflowException)
				{
					mErrProvider.SetError(this.cboUnits, "Invalid number");
					return false;
				}
			
				// convert to minutes
				if (this.cboUnits.SelectedIndex == 0)
				{
					// Converts to minutes by unit index: 3 days becomes 4320 and 5 hours becomes
					// 300; minutes are kept as entered.
					provider.dcRefreshInterval = ClampToInt((long)provider.dcRefreshInterval * 60 * 24);
				}
				else if (this.cboUnits.SelectedIndex == 1)
				{
					provider.dcRefreshInterval = ClampToInt((long)provider.dcRefreshInterval * 60);
				}
				// check for minimum 30 minutes
				if (provider.dcRefreshInterval < 30)
				{
					// The converted value is already on the provider when these range checks fail;
					// the allowed range is 30 to 1,438,560 minutes, which is 999 days.
					mErrProvider.SetError(this.cboUnits, "must be minimum 30 minutes");
					return false;
				}

				// check for maximum 999 days
				if (provider.dcRefreshInterval > (999 * 60 * 24))
				{
					mErrProvider.SetError(this.cboUnits, "must be no more than 999 days");
					return false;
				}

				this.mErrProvider.SetError(this.cboUnits, "");
			}
			else
			{
				provider.dcRefreshInterval = 0;
			}

			// Interval errors return first; a failed base validation only skips the confirmation.
			if (!isValid)
				return false;

            // Asks only when desktop management is on but both refresh options are off and Init
            // did not find it that way already; declining makes the page invalid.
            if (this.IsAutoRefreshDisabled() && !m_DonotConfirmNoAutoDCRefresh)
            {
                isValid =
            MessageManager.Confirm(MCResourceManager.TheManager.GetString("confirm_no_auto_dc_refresh"));

            }
                      
            return isValid;
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.checkManageShortcuts = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.cboLogLevel = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboUnits = new System.Windows.Forms.ComboBox();
            this.textPeriod = new System.Windows.Forms.TextBox();
            this.checkRefreshAgain = new System.Windows.Forms.CheckBox();
            this.checkRefresh = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPageShortTitle
            // 
            this.lblPageShortTitle.Name = "lblPageShortTitle";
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
            // checkManageShortcuts
            // 
            this.checkManageShortcuts.Checked = true;
            this.checkManageShortcuts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkManageShortcuts.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkManageShortcuts.Location = new System.Drawing.Point(28, 178);
            this.checkManageShortcuts.Name = "checkManageShortcuts";
            this.checkManageShortcuts.Size = new System.Drawing.Size(300, 24);
            this.checkManageShortcuts.TabIndex = 16;
            this.checkManageShortcuts.Text = "Manage client desktop using the Management Console";
            this.checkManageShortcuts.CheckedChanged += new System.EventHandler(this.checkManageShortcuts_CheckedChanged);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 128);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(356, 48);
            this.label1.TabIndex = 15;
            this.label1.Text = "The DallaDex Client can be setup to query DallaDex Virtual Application" +
                " Servers for application information.  Associated shortcuts can then be manag" +
                "ed by each user or centrally through the Management Console.";
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLogLevel.Location = new System.Drawing.Point(8, 56);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(376, 28);
            this.lblLogLevel.TabIndex = 13;
            this.lblLogLevel.Text = "Specify the minimum level of DallaDex &Client log messages to forward to the Sof" +
                "tGrid Virtual Application Server.";
            // 
            // cboLogLevel
            // 
            this.cboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogLevel.ItemHeight = 14;
            this.cboLogLevel.Location = new System.Drawing.Point(8, 88);
            this.cboLogLevel.Name = "cboLogLevel";
            this.cboLogLevel.Size = new System.Drawing.Size(360, 22);
            this.cboLogLevel.TabIndex = 14;
            this.cboLogLevel.SelectionChangeCommitted += new System.EventHandler(this.cboLogLevel_SelectionChangeCommitted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboUnits);
            this.groupBox1.Controls.Add(this.textPeriod);
            this.groupBox1.Controls.Add(this.checkRefreshAgain);
            this.groupBox1.Controls.Add(this.checkRefresh);
            this.groupBox1.Location = new System.Drawing.Point(12, 184);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(364, 100);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "       group";
            // 
            // cboUnits
            // 
            this.cboUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnits.Enabled = false;
            this.cboUnits.Items.AddRange(new object[] {
                                                   "days",
                                                   "hours",
                                                   "minutes"});
            this.cboUnits.Location = new System.Drawing.Point(256, 58);
            this.cboUnits.Name = "cboUnits";
            this.cboUnits.Size = new System.Drawing.Size(64, 22);
            this.cboUnits.Sorted = true;
            this.cboUnits.TabIndex = 3;
            this.cboUnits.SelectionChangeCommitted += new System.EventHandler(this.cboUnits_SelectionChangeCommitted);
            // 
            // textPeriod
            // 
            this.textPeriod.Enabled = false;
            this.textPeriod.Location = new System.Drawing.Point(200, 59);
            this.textPeriod.Name = "textPeriod";
            this.textPeriod.Size = new System.Drawing.Size(48, 20);
            this.textPeriod.TabIndex = 2;
            this.textPeriod.Text = "1";
            this.textPeriod.TextChanged += new System.EventHandler(this.textPeriod_TextChanged);
            // 
            // checkRefreshAgain
            // 
            this.checkRefreshAgain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkRefreshAgain.Location = new System.Drawing.Point(40, 56);
            this.checkRefreshAgain.Name = "checkRefreshAgain";
            this.checkRefreshAgain.Size = new System.Drawing.Size(168, 24);
            this.checkRefreshAgain.TabIndex = 1;
            this.checkRefreshAgain.Text = "Refresh configuration every";
            this.checkRefreshAgain.CheckedChanged += new System.EventHandler(this.checkRefreshAgain_CheckedChanged);
            // 
            // checkRefresh
            // 
            this.checkRefresh.Checked = true;
            this.checkRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkRefresh.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkRefresh.Location = new System.Drawing.Point(40, 24);
            this.checkRefresh.Name = "checkRefresh";
            this.checkRefresh.Size = new System.Drawing.Size(292, 24);
            this.checkRefresh.TabIndex = 0;
            this.checkRefresh.Text = "Refresh desktop configuration when a user logs in";
            // 
            // PageGeneralBase
            // 
            this.Controls.Add(this.checkManageShortcuts);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLogLevel);
            this.Controls.Add(this.cboLogLevel);
            this.Controls.Add(this.groupBox1);
            this.Name = "PageGeneralBase";
            this.Size = new System.Drawing.Size(392, 300);
            this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
            this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
            this.Controls.SetChildIndex(this.lblPageDescription, 0);
            this.Controls.SetChildIndex(this.lblPageImage, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.cboLogLevel, 0);
            this.Controls.SetChildIndex(this.lblLogLevel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.checkManageShortcuts, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void cboLogLevel_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// SelectionChangeCommitted fires only on a user choice, so binding the list in Init
			// does not set this flag.
			this.m_logLevelChanged = true;
		}

		private void checkManageShortcuts_CheckedChanged(object sender, System.EventArgs e)
		{
			// Turning desktop management on or off also checks or clears both refresh options,
			// which in turn enables or disables the period fields.
			this.groupBox1.Enabled = checkManageShortcuts.Checked;
			this.checkRefresh.Checked = groupBox1.Enabled;
			this.checkRefreshAgain.Checked = groupBox1.Enabled;
		}

		private void checkRefreshAgain_CheckedChanged(object sender, System.EventArgs e)
		{
			this.textPeriod.Enabled = this.checkRefreshAgain.Checked;
			this.cboUnits.Enabled = this.checkRefreshAgain.Checked;
			mIsDirty = true;
			FireDirtyStateChangedEvent();
		}

		private void cboUnits_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			mIsDirty = true;
			FireDirtyStateChangedEvent();
		}

		private static int ClampToInt(long value)
		{
			return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, value));
		}

		private void textPeriod_TextChanged(object sender, System.EventArgs e)
		{
			mIsDirty = true;
			FireDirtyStateChangedEvent();
		}

        public bool IsAutoRefreshDisabled()
        {
            // True only when desktop management is on yet neither login nor periodic refresh is
            // selected.
            if (checkManageShortcuts.Checked && !checkRefresh.Checked && !checkRefreshAgain.Checked) 
            {
                 return true;
            }
            return false;
        }
    }
}
