/*
 * Wizard page for choosing whether a report's utilization is measured in sessions or in concurrent
 * users, shown as two radio buttons. Init copies ReportInfo.measurement onto the buttons, and
 * Validate writes the checked button back to that same field. Built with allowChange false, the
 * page still shows the choice but disables both buttons.
 */
using Microsoft.ManagementConsole ;
using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;

namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for pgMeasurement.
	/// </summary>
	public class pgMeasurement : PageControl
	{
		private System.Windows.Forms.GroupBox groupBox1 ;
		private System.Windows.Forms.RadioButton radioSessions ;
		private System.Windows.Forms.RadioButton radioConcurrentUsers ;
		private System.Windows.Forms.Label label1 ;
		private System.Windows.Forms.Label label2 ;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null ;

		public pgMeasurement()
		{
			// This call is required by the designer.
			InitializeComponent() ;

			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);
		}

		public pgMeasurement( bool allowChange ) : this()
		{
			if ( !allowChange )
			{
				radioConcurrentUsers.Enabled = false ;
				radioSessions.Enabled = false ;
			}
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
					components.Dispose() ;
				}
			}
			base.Dispose( disposing ) ;
		}

		public override void Init( ManagementSession session, object busObject, ErrorProvider err_provider )
		{
			base.Init( session, busObject, err_provider ) ;

			ReportInfo rp = (ReportInfo) busObject ;
			// If measurement matches neither value, whichever button was already checked stays so,
			// which after construction is Concurrent Users.
			if ( rp.measurement == ReportMeasurement.Sessions )
			{
				radioSessions.Checked = true ;
			}
			else if ( rp.measurement == ReportMeasurement.ConcurrentUsers )
			{
				radioConcurrentUsers.Checked = true ;
			}
		}

		/// <summary>
		/// Anything other than Concurrent Users checked is saved as Sessions, and the page never
		/// rejects input, so it always returns true. busObj must be a ReportInfo or the cast
		/// throws.
		/// </summary>
		public override bool Validate(object busObj)
		{
			ReportInfo rp = (ReportInfo)busObj ;
			if ( radioConcurrentUsers.Checked )
			{
				rp.measurement = ReportMeasurement.ConcurrentUsers ;
			}
			else
			{
				rp.measurement = ReportMeasurement.Sessions ;
			}

			return true ;
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox() ;
			this.label1 = new System.Windows.Forms.Label() ;
			this.radioSessions = new System.Windows.Forms.RadioButton() ;
			this.radioConcurrentUsers = new System.Windows.Forms.RadioButton() ;
			this.label2 = new System.Windows.Forms.Label() ;
			((System.ComponentModel.ISupportInitialize)(this.lblPageImage)).BeginInit() ;
			this.groupBox1.SuspendLayout() ;
			this.SuspendLayout() ;
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Text = "Utilization Measurement" ;
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Text = "Utilization Measurement" ;
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Text = "Please specify how system utilization should be measured in the report" ;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1) ;
			this.groupBox1.Controls.Add(this.radioSessions) ;
			this.groupBox1.Controls.Add(this.radioConcurrentUsers) ;
			this.groupBox1.Controls.Add(this.label2) ;
			this.groupBox1.Location = new System.Drawing.Point(24, 24) ;
			this.groupBox1.Name = "groupBox1" ;
			this.groupBox1.Size = new System.Drawing.Size(336, 200) ;
			this.groupBox1.TabIndex = 4 ;
			this.groupBox1.TabStop = false ;
			this.groupBox1.Text = "Utilization Measurement" ;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(40, 48) ;
			this.label1.Name = "label1" ;
			this.label1.Size = new System.Drawing.Size(280, 61) ;
			this.label1.TabIndex = 1 ;
			this.label1.Text = "The report will measure usage in total daily and concurrent sessions.  This option is useful for viewing a summary of system usage." ;
			// 
			// radioSessions
			// 
			this.radioSessions.Location = new System.Drawing.Point(24, 24) ;
			this.radioSessions.Name = "radioSessions" ;
			this.radioSessions.Size = new System.Drawing.Size(104, 24) ;
			this.radioSessions.TabIndex = 0 ;
			this.radioSessions.Text = "&Sessions" ;
			// 
			// radioConcurrentUsers
			// 
			this.radioConcurrentUsers.Checked = true ;
			this.radioConcurrentUsers.Location = new System.Drawing.Point(24, 112) ;
			this.radioConcurrentUsers.Name = "radioConcurrentUsers" ;
			this.radioConcurrentUsers.Size = new System.Drawing.Size(128, 24) ;
			this.radioConcurrentUsers.TabIndex = 0 ;
			this.radioConcurrentUsers.TabStop = true ;
			this.radioConcurrentUsers.Text = "Concurrent &Users" ;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(40, 136) ;
			this.label2.Name = "label2" ;
			this.label2.Size = new System.Drawing.Size(280, 61) ;
			this.label2.TabIndex = 1 ;
			this.label2.Text = "The report will measure usage in total daily and concurrent users.  This option is useful for confirming compliant usage of the DallaDex system." ;
			// 
			// pgMeasurement
			// 
			this.Controls.Add(this.groupBox1) ;
			this.Name = "pgMeasurement" ;
			this.Size = new System.Drawing.Size(392, 256) ;
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0) ;
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0) ;
			this.Controls.SetChildIndex(this.lblPageDescription, 0) ;
			this.Controls.SetChildIndex(this.lblPageImage, 0) ;
			this.Controls.SetChildIndex(this.groupBox1, 0) ;
			((System.ComponentModel.ISupportInitialize)(this.lblPageImage)).EndInit() ;
			this.groupBox1.ResumeLayout(false) ;
			this.ResumeLayout(false) ;

		}
		#endregion
	}
}
