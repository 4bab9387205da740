using DallaDex.Management.BusinessObjects;
using ManagementConsole.ServerGroups;

namespace ManagementConsole
{
	/// <summary>
	/// Loads the server group by id when constructed. SubmitChanges saves the group between the
	/// log pipeline page's data-source steps, in the order fmServerGroupProperty uses: data
	/// sources of new SQL modules first, so the saved group refers to valid ids, and sources of
	/// removed modules only once the group has saved.
	/// </summary>
	internal class ServerGroupPropertyDataMgr : PropertyDataMgr
	{
		public ServerGroupPropertyDataMgr(ManagementSession sess, int serverGroupId)
			: base(sess, null)
		{
			ServerGroup serverGroup = sess.GetServerGroup(serverGroupId);
			m_busobj = serverGroup;
		}

		protected override bool SubmitChanges()
		{
			pgLogPipeline logPipelinePage = null;
			foreach (PageControl page in m_alPages)
			{
				if (page is pgLogPipeline)
					logPipelinePage = (pgLogPipeline)page;
			}

			if (logPipelinePage != null && !logPipelinePage.createDataSources())
				return false;

			if (!m_session.ModifyServerGroup((ServerGroup)m_busobj))
				return false;

			if (logPipelinePage != null)
				return logPipelinePage.cleanupDataSources();
			return true;
		}

		protected override bool ReloadBusObj()
		{
			int serverGroupId = ((ServerGroup)m_busobj).serverGroupId;
			m_busobj = m_session.GetServerGroup(serverGroupId);
			return true;
		}
	}
}
