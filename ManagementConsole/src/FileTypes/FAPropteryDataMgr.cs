using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	/// <summary>
	/// Data Manager for File Association Properties, handlines
	/// Writing and Reading 
	/// </summary>
	internal class FAPropteryDataMgr : PropertyDataMgr
	{

		/// <summary>
		/// Constructor:  Sets Mgmt Session and property friend
		/// </summary>
		/// <param name="sess"></param>
		/// <param name="assoc"></param>
		public FAPropteryDataMgr (ManagementSession sess, FileAssociationPropertyWrap assoc)
			: base (sess, assoc)
		{
			m_session = sess;
			m_busobj = assoc;
		}

		/// <summary>
		/// Submit changes
		/// </summary>
		/// <returns></returns>
		protected override bool SubmitChanges ()
		{
			FileAssociationPropertyWrap assoc = m_busobj as FileAssociationPropertyWrap;

			// a modified file type that covers several extensions affects all of them.  We need
			// to warn the user about this and let them decide to continue.
			if (assoc.isModified() && assoc.fileExtensions != null && assoc.fileExtensions.Length > 1)
			{
				string strConfirm = MCResourceManager.TheManager.GetString("confirm_change_filetype");
				bool confirmed = MessageManager.Confirm(strConfirm);

				// Declining returns false and nothing is sent to the session.
				if (!confirmed)
					return false;
			}
			// The service receives a cloned FileType rather than the wrapper itself.
			FileType fileType = assoc.Clone() as FileType;
			return m_session.ModifyFileType(fileType);
		}

		/// <summary>
		/// Re-load the business object.  This is useful when the user
		/// changes certain data, such as file type name
		/// </summary>
		/// <returns></returns>
		protected override bool ReloadBusObj ()
		{
			FileAssociationPropertyWrap assoc = m_busobj as FileAssociationPropertyWrap;
			FileType fileType = m_session.GetFileType(assoc.id);
			// int.MinValue marks that the wrapper had no extension, and is passed on as is to the
			// new wrapper.
			int iExtId = int.MinValue;

			if (assoc.extension != null)
				iExtId = assoc.extension.id;

			// Replaces the business object with a fresh wrapper built from the stored file type,
			// so any unsaved edits in the old wrapper are dropped.
			m_busobj = new FileAssociationPropertyWrap (iExtId,fileType);
			return true;
		}
	}
}
