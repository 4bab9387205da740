/*
 * Property dialog for one account authority. The constructor loads the authority by id, puts its
 * domain name into the window title and adds a single general page. SubmitChanges saves it with
 * the same steps as DomainPropertyDataMgr: validate, confirm to override a failure, modify, then
 * show a reminder.
 */
using System;
using DallaDex.Management;

namespace ManagementConsole.AccountAuthorities
{
	/// <summary>
	/// Summary description for fmDomainProperty.
	/// </summary>
	public class fmDomainProperty : PropertyDialog {
        private System.ComponentModel.IContainer components;

        public fmDomainProperty(ManagementSession session, int dom_id)
        {
            InitializeComponent();


            m_session = session;
            m_busobj = session.GetAccounAuthority(dom_id);
            // Replaces every {obj} placeholder in the designer title with the domain name, so a
            // title "{obj} Properties" for domain CORP becomes "CORP Properties".
            this.Text = new System.Text.StringBuilder(this.Text).
                Replace("{obj}",((DallaDex.Management.BusinessObjects.AccountAuthority)m_busobj).domainName).ToString();

            PageControl page;
            page = new pgPropGeneral();
            m_alPages.Add( page );
        }

        protected override bool SubmitChanges() {
            DallaDex.Management.BusinessObjects.AccountAuthority stBusObj = (DallaDex.Management.BusinessObjects.AccountAuthority)m_busobj;
            // Check the new type of authority with user's
            try
            {
                m_session.ValidateAccountAuthority(stBusObj);
            }
            catch (Exception e)
            {
                MCException ex = new MCException(e);
                string sMessage = ex.localizedMessage;
                sMessage += "\n\n" + MCResourceManager.TheManager.GetString("ignore_error");
                // Returning false leaves the changes unsubmitted, while confirming ignores the
                // validation error and saves anyway.
                if (!MessageManager.Confirm(sMessage))
                    return false;
            }
            if (!m_session.ModifyAccountAuthority(stBusObj))
                return false;

            string sResult = MCResourceManager.TheManager.GetString("remind_domain_change");
            MessageManager.DisplayInformation(sResult);


            return true;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only after
            // InitializeComponent has created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    
    }
}
