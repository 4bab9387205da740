using System;
using DallaDex.Management.BusinessObjects;
using System.Windows.Forms;


namespace ManagementConsole.Applications.MultipleApps
{
	/// <summary>
	/// the MultiAppDataMgr is the "datamgr" that stores and provides access to the 
	/// array of Bus Objects. 
	/// </summary>
	internal class MultiAppDataMgr : PropertyDataMgr
	{
		public MultiAppDataMgr(ManagementSession sess, ApplicationSelection appSelection) : base(sess, appSelection)
		{
		}


		

		/// <summary>
		/// Saves each selected app on its own. A failure asks whether to go on with the rest, and
		/// true is always returned, whatever failed.
		/// </summary>
		protected override bool SubmitChanges()
		{
			ApplicationSelection appSelection = (ApplicationSelection)m_busobj;
			appSelection.UpdateAppProperties();


			// we handle our own errors here, and we need just one, eh?
			string title = null;

			foreach( ManagedApp ma in appSelection.apps )
			{
				try
				{
					// The header is rebuilt for every app, so an error message names only the app
					// that failed and never carries text from an earlier one.
					title = @"An error happened when modifying Application " 
								+ ma.name + "(" + ma.version + "): \n\n";
                    m_session.ModifyManagedApp(ma); 
				}
				catch (MCException ex)
				{
                    title = title + ex.localizedMessage + "\n\nContinue modifying the remaining Applications?";

					bool isContinue = MessageManager.Confirm(title);
					if (isContinue == false)
					{
						break;
					}
				}
				catch (Exception ex)
				{
					MCException newEx = new MCException(ex);
                    title = title + newEx.localizedMessage + "\n\nContinue modifying the remaining Applications?";

					bool isContinue = MessageManager.Confirm(title);
					if (isContinue == false)
					{
						break;
					}
				}
			}
			
			return true;
		}

		/// <summary>
		/// Replaces the business object with a fresh copy of the same apps, fetched from the server
		/// by app id. On failure the error is shown, the old selection is kept, and true is still
		/// returned.
		/// </summary>
		protected override bool ReloadBusObj()
		{
			try 
			{
				// we reload, from the current selection, so that all
				// the applications are identical to what they are in the server.
				ApplicationSelection selObj = (ApplicationSelection)m_busobj;

				int[] appIds = new int[selObj.apps.Length];
				for (int i = 0; i < selObj.apps.Length; i++) 
				{
					appIds[i] = selObj.apps[i].appId;
				}

                // after an upgrade, if the shortcuts and access permissions are not re-loaded, then 
                // the properties pages are horked!!  so...
                DallaDex.Management.BusinessObjects.ManagedApp[] appArr = m_session.GetAppSelection(null, appIds, true);
                // The new selection is built from the server copies, so any edits held in the old
                // selection are dropped.
                m_busobj = new ApplicationSelection(appArr);
			}
			catch (MCException ex)
			{
				MessageManager.DisplayError(ex);
			}
			catch (Exception ex)
			{
				MCException newEx = new MCException(ex);
				MessageManager.DisplayError(newEx);
			}
			return true;
		}	
	}
}
