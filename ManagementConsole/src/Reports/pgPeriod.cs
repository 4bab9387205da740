/*
 * Lets the user pick a daily, weekly or monthly reporting period and a start and end date, and
 * writes them to a ReportInfo. Choosing a period recomputes a default start date. Every change to
 * the start picker recomputes the end date through its ValueChanged handler, so the end always
 * follows the start. Init reads the stored period and applies these defaults; Validate checks the
 * date range and only then writes the period back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for pgPeriod.
	/// </summary>
	public class pgPeriod : ManagementConsole.PageControl
	{
		private System.Windows.Forms.RadioButton radioDaily;
		private System.Windows.Forms.RadioButton radioWeekly;
		private System.Windows.Forms.RadioButton radioMonthly;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dateStartTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateEndTime;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components = null;

		public pgPeriod()
		{
			InitializeComponent();
			 // Goes seven days back, then cuts to midnight. Setting the start here already fires
			 // ValueChanged, so the next two lines restate the one-week end that the weekly
			 // default would give.
			 dateStartTime.Value =  System.DateTime.Now.Subtract(new TimeSpan(  7,0,0,0));
  			 dateStartTime.Value = dateStartTime.Value.Date;
			 dateEndTime.Value = dateStartTime.Value.AddDays(7);
			 dateEndTime.Value = dateEndTime.Value.Date;
			// Because these are just data bound directly we can do some of the operations declaritevly using the 
			// AddAssociation method
			AddAssociation(dateStartTime, typeof(ReportInfo), "startTime");
			AddAssociation(dateEndTime, typeof(ReportInfo), "endTime");
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);
		}

		// <summary>
		//     Clean up any resources being used.
		// </summary>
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

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			base.Init(session, busObject, err_provider);
			ReportInfo ri = (ReportInfo)busObject;
			ReportType t=ri.type;
			// if period is already not set then use the default for that report type
				if( t == ReportType.LicenseCompliance || t == ReportType.SoftwareAudit)
				{
					radioDaily.Enabled = false;  
					if(ri.period == ReportPeriod.Daily)
						ri.period = ReportPeriod.Weekly;  // move to weekly by default for these report types
				}
				else
					radioDaily.Enabled = true;

			// Checking a radio fires its CheckedChanged handler, which recomputes the start date.
			// A radio that is already checked raises no event, so the two calls below make sure
			// the defaults are applied either way.
			switch(ri.period)
			{
				case ReportPeriod.Daily: radioDaily.Checked = true; break;
				case ReportPeriod.Weekly: radioWeekly.Checked = true;break;
				case ReportPeriod.Monthly: radioMonthly.Checked = true;break;
				default: 
					break;
			}
		
			updateDefaultStartTime();
			updateDefaultEndTime();
		}

		public override bool Validate(object busObj)
		{
			// Each failing check returns before base.Validate, so the period is not written back.
			// The one-year cap is inclusive: an end exactly one year after the start passes, and
			// one day more fails.
			if (dateEndTime.Value <= dateStartTime.Value)
			{
				mErrProvider.SetError(dateEndTime, "End Date must be after the Start Date");
				return false;
			}
			if(dateStartTime.Value > DateTime.Now.Date)
			{
				mErrProvider.SetError(dateStartTime, "Start Date cannot be in the future");
				return false;
			}

			if(dateEndTime.Value > dateStartTime.Value.AddYears(1))
			{
				mErrProvider.SetError(dateEndTime, "The maximum report period is one year" );
				return false;
			}			

			bool retVal = base.Validate (busObj);
			ReportInfo ri = (ReportInfo) busObj;
			// update period
			if (radioDaily.Checked) ri.period = ReportPeriod.Daily;
			else if (radioWeekly.Checked) ri.period = ReportPeriod.Weekly;
			else if (radioMonthly.Checked) ri.period = ReportPeriod.Monthly;
			return retVal;
		}

		#region Component Designer generated code
		// <summary>
		//     Required method for Designer support - do not modify
		//     the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.radioDaily = new System.Windows.Forms.RadioButton();
			this.radioWeekly = new System.Windows.Forms.RadioButton();
			this.radioMonthly = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.dateStartTime = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dateEndTime = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(8, 40);
			this.lblPageShortTitle.Text = "Period";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Text = "Report Period";
			this.lblPageDescription.Text = "Please select the period the report is run";
			// 
			// radioDaily
			// 
			this.radioDaily.Location = new System.Drawing.Point(8, 64);
			this.radioDaily.Name = "radioDaily";
			this.radioDaily.Size = new System.Drawing.Size(72, 24);
			this.radioDaily.TabIndex = 5;
			this.radioDaily.Text = "Daily";
			this.radioDaily.CheckedChanged += new System.EventHandler(this.radioDaily_CheckedChanged);
			// 
			// radioWeekly
			// 
			this.radioWeekly.Checked = true;
			this.radioWeekly.Location = new System.Drawing.Point(136, 64);
			this.radioWeekly.Name = "radioWeekly";
			this.radioWeekly.Size = new System.Drawing.Size(72, 24);
			this.radioWeekly.TabIndex = 6;
			this.radioWeekly.TabStop = true;
			this.radioWeekly.Text = "Weekly";
			this.radioWeekly.CheckedChanged += new System.EventHandler(this.radioWeekly_CheckedChanged);
			// 
			// radioMonthly
			// 
			this.radioMonthly.Location = new System.Drawing.Point(264, 64);
			this.radioMonthly.Name = "radioMonthly";
			this.radioMonthly.Size = new System.Drawing.Size(72, 24);
			this.radioMonthly.TabIndex = 7;
			this.radioMonthly.Text = "Monthly";
			this.radioMonthly.CheckedChanged += new System.EventHandler(this.radioMonthly_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "&Start Date:";
			// 
			// dateStartTime
			// 
			this.dateStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateStartTime.Location = new System.Drawing.Point(8, 160);
			this.dateStartTime.Name = "dateStartTime";
			this.dateStartTime.Size = new System.Drawing.Size(88, 20);
			this.dateStartTime.TabIndex = 9;
			this.dateStartTime.ValueChanged += new System.EventHandler(this.dateStartTime_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label4,
																					this.radioWeekly,
																					this.radioMonthly,
																					this.radioDaily,
																					this.label2,
																					this.dateEndTime,
																					this.dateStartTime,
																					this.label3,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 200);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Report &Period";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(344, 23);
			this.label4.TabIndex = 10;
			this.label4.Text = "Specify the start and end dates.";
			// 
			// dateEndTime
			// 
			this.dateEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateEndTime.Location = new System.Drawing.Point(224, 160);
			this.dateEndTime.Name = "dateEndTime";
			this.dateEndTime.Size = new System.Drawing.Size(96, 20);
			this.dateEndTime.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(224, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "&End Date:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(336, 32);
			this.label1.TabIndex = 8;
			this.label1.Text = "Select whether the report is supposed to be run on a daily, weekly or monthly bas" +
				"is.";
			// 
			// pgPeriod
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle,
																		  this.lblPageDescription,this.lblPageImage});
			this.Name = "pgPeriod";
			this.Size = new System.Drawing.Size(392, 224);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void updateDefaultStartTime()
		{
			// Update the default period 
			if (radioDaily.Checked)
					dateStartTime.Value = System.DateTime.Now.Subtract(new TimeSpan(  1,0,0,0));
			else if (radioWeekly.Checked )
			{
				// DayOfWeek counts Sunday as 0, so subtracting 7 plus that number lands on the
				// Sunday of the previous week. On a Wednesday (3) the start goes back 10 days.
				int dayOfWeek = (int)System.DateTime.Now.DayOfWeek;
				dateStartTime.Value = System.DateTime.Now.Subtract(new TimeSpan(  7+dayOfWeek,0,0,0));
			}
			else if (radioMonthly.Checked) 
			{
				int m = System.DateTime.Now.Month;
				if ( m == 1 )
				{
					// last month is December of the previous year
					dateStartTime.Value = new DateTime(DateTime.Now.Year-1, 12,1);
				}
				else
				{
					dateStartTime.Value = new DateTime(DateTime.Now.Year, m-1,1);
				}
			}
				 // Drops the time of day. Each assignment to the start picker also fires
				 // ValueChanged, which recomputes the end date.
				 DateTime dn= dateStartTime.Value;
				 dateStartTime.Value = new System.DateTime(dn.Year, dn.Month, dn.Day );
		}

		private void updateDefaultEndTime()
		{
			// The end date can only be edited for weekly and monthly periods; a daily period
			// always ends one day after the start. For example, a monthly start on the 1st of last
			// month gives an end on the 1st of this month.
			dateEndTime.Enabled = !radioDaily.Checked;

			if ( radioWeekly.Checked) 
				dateEndTime.Value = dateStartTime.Value.AddDays(7);
			else if (radioMonthly.Checked) 
				dateEndTime.Value = dateStartTime.Value.AddMonths(1);
			else
				dateEndTime.Value = dateStartTime.Value.AddDays(1);

			DateTime dt = dateEndTime.Value;
			dateEndTime.Value = new DateTime(dt.Year, dt.Month, dt.Day);

			dateStartTime.Checked = true;
			dateEndTime.Checked = true;
		}
   
		private void radioDaily_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both for the button being cleared and for the one being
			// checked; this guard makes only the newly checked one recompute.
			if (radioDaily.Checked)
			{
				updateDefaultStartTime();
			}
		}

		private void dateStartTime_ValueChanged(object sender, System.EventArgs e)
		{
			// Any start change, including one typed by the user, resets the end to the default
			// span and overwrites an end date picked earlier.
			updateDefaultEndTime();
		}

		private void radioWeekly_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioWeekly.Checked)
			{
				updateDefaultStartTime();
			}
		}

		private void radioMonthly_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioMonthly.Checked)
			{
				updateDefaultStartTime();
			}
		}

		/// <summary>
		///  Disable all the UI elements that are used to display Start Date and End Date
		/// </summary>
		public void DisableDateSelection()
		{
			// Only the date controls are hidden; the period radios stay, and Validate still checks
			// the hidden pickers' values.
			label2.Visible = false;
			label3.Visible = false;
			label4.Visible = false;
			dateEndTime.Visible = false;
			dateStartTime.Visible = false;
		}

		}
}
