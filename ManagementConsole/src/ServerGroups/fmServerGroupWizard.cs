using System.Windows.Forms;
using System.ComponentModel;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// Summary description for fmServerGroupWizard.
	/// </summary>
	public class fmServerGroupWizard : Wizard
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The wizard shows only the general page. Logging modules are managed later in the group's
		/// property dialog.
		/// </summary>
		public fmServerGroupWizard(ManagementSession session, object businessObject)
		{
			InitializeComponent();

            m_session   = session;
            m_busobj    = businessObject;

            PageControl page = new pgWizGeneral() ;
            AddPage( page);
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

		// Save the changes when the user hits the FINISH button
		protected override bool SubmitChanges()
		{
			ServerGroup sg = (ServerGroup) m_busobj;
			return m_session.AddServerGroup(sg);		
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// fmServerGroupWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "fmServerGroupWizard";
			this.Text = "New Server Group Wizard";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
