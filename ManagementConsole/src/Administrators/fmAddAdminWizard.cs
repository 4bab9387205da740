/*
 * Adds one administrator group through the Wizard frame. The session constructor creates an
 * AdminRole as the shared business object, also exposes it as m_newRole, and adds the single
 * pgAddAdmin page. On Finish the base Wizard calls SubmitChanges, which rewrites the selected
 * group's reference into short-domain and account form before handing the role to the session.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Administrators
{
	public class fmAddAdminWizard : ManagementConsole.Wizard
	{
		private System.ComponentModel.IContainer components;
		public DallaDex.Management.BusinessObjects.RoleAssignment m_newRole = null;

		public fmAddAdminWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public fmAddAdminWizard(ManagementSession session)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_session = session;
			m_busobj  = new AdminRole();
			// The cast throws if AdminRole is not a RoleAssignment; when it succeeds, m_busobj and
			// m_newRole refer to the same object.
			m_newRole = (DallaDex.Management.BusinessObjects.RoleAssignment) m_busobj;
			PageControl page = new ManagementConsole.Administrators.pgAddAdmin();
			AddPage(page);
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "fmAddAdminWizard";
			this.Text = "Add DallaDex Administrators";
		}
		#endregion

		protected override bool SubmitChanges()
		{
			AdminRole localrole   = (AdminRole) m_busobj;
			string    groupRef    = localrole.groupRef;
			string    samName     = localrole.samName;
			string    ldapDomain  = cntrlSelectGroupUser.DomainNameFromPath(groupRef);
			string    shortDomain = m_session.toShortDomainName(ldapDomain);
			// When the session has no short name for the domain, the name taken from the path is
			// used as is; for example, short domain CORP and samName Admins give CORP\Admins.
			if (shortDomain == null)
			{
				shortDomain = ldapDomain;
			}
			localrole.groupRef = shortDomain + "\\" + samName;
			
			return m_session.AddAdministrator(localrole.baseObject);
		}
	}
}
