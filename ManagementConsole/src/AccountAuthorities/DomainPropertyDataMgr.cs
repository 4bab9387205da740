/*
 * Loads an account authority by id and saves it on submit. Session validation runs first, and the
 * user can override a validation error. The change is then saved and a reminder message is shown.
 */
using System;
using DallaDex.Management;

namespace ManagementConsole.AccountAuthorities
{
	/// <summary>
	/// Summary description for DomainPropertyDataMgr.
	/// </summary>
	internal class DomainPropertyDataMgr : PropertyDataMgr {
        public DomainPropertyDataMgr(ManagementSession sess, int dom_id):
            base(sess, null)
        {
            // The base receives null, so this fetched authority is the object that Dirty, DoSubmit
            // and InitPage work on.
            m_busobj = sess.GetAccounAuthority(dom_id);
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
				// Accepting the prompt ignores the validation error and goes on to save.
				if (!MessageManager.Confirm(sMessage))
					return false;
			}
			if ( !m_session.ModifyAccountAuthority(stBusObj) )
				return false;
				
			string sResult = MCResourceManager.TheManager.GetString("remind_domain_change");
			MessageManager.DisplayInformation(sResult);

            
			return true;

        }
	
    }
}
