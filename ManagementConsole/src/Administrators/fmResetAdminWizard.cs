/*
 * Two-page wizard that resets the administrators. A connection page and an admin groups page share
 * one LocalManagementSession, and the groups page fills a shared list that goes to the session on
 * submit.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Administrators {
	public class fmResetAdminWizard : Wizard {
		private System.ComponentModel.IContainer components;
        private LocalManagementSession m_sess;
        /// <summary>
        /// Filled by the groups page through Init and passed whole to ResetAdministrators.
        /// </summary>
        private ArrayList m_newAdmins = new ArrayList();

        public fmResetAdminWizard() {
			InitializeComponent();
            AddPage(new pgDbConnection());
            AddPage(new pgAdminGroups());
            m_sess = new LocalManagementSession();
        }

        protected override void InitPage(PageControl page) {
            if (page is pgDbConnection) {
                ((pgDbConnection)page).session = m_sess;
            }
            else {
                // Any page that is not pgDbConnection is cast to pgAdminGroups, and the cast
                // throws for any other type.
                pgAdminGroups pg = (pgAdminGroups)page;
                pg.Init(m_sess, m_newAdmins, m_errorProvider);
            }
        }

        protected override bool SubmitChanges() {
            // Index 1 is the groups page, the second page added, and nothing is reset unless it
            // was changed.
            PageControl page = (PageControl)m_alPages[1];
            if (page.IsDirty) {
                m_sess.ResetAdministrators(m_newAdmins);
            }
            return (true);
        }

        protected override bool ValidateBusObj() {
            return (true);
        }

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // fmResetAdminWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(498, 363);
            this.Name = "fmResetAdminWizard";
            this.Text = "Reset DallaDex Administrators";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
