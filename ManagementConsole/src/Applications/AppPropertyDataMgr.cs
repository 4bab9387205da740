using System;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Holds one application for its property pages: loaded by id, or taken as given when the
	/// caller already has it. SubmitChanges sends the whole ManagedApp back in one
	/// ModifyManagedApp call; ReloadBusObj fetches it again by id.
	/// </summary>
	internal class AppPropertyDataMgr : PropertyDataMgr
	{
		public AppPropertyDataMgr(ManagementSession sess, int appId) : base(sess, null)
		{
			ManagedApp app = sess.GetManagedApp(appId);
			m_busobj = app;
		}

		public AppPropertyDataMgr(ManagementSession sess, ManagedApp app) : base(sess, app)
		{
		}

		protected override bool SubmitChanges()
		{
			ManagedApp app = (ManagedApp)m_busobj;
			return m_session.ModifyManagedApp(app);
		}

		protected override bool ReloadBusObj()
		{
			int appId = ((ManagedApp)m_busobj).appId;
			m_busobj = m_session.GetManagedApp(appId);
			return true;
		}
	}
}
