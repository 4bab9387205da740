/*
 * Manages applications and application groups in a database through OLE DB, turning DataAccess
 * rows into business objects and back. Every public operation gets its own connection or
 * transaction from the shared TransactionManager singleton and closes that connection in a finally
 * block. On any exception it passes the error to DatabaseExceptionHandler, then throws an
 * operation-specific exception that wraps it; transactional writes roll back before that. Writes
 * that touch several tables run inside one transaction, so an application commits or rolls back
 * together with its file types, assignments and publish locations. The private helpers at the end
 * work on the caller's connection or transaction instead of opening their own.
 */
namespace DallaDex.Management
{
	using System;
	using System.Data.OleDb;
	using System.Collections;
	using DallaDex.Management.DataAccess;
	using DallaDex.Management.BusinessObjects;

	/// <summary>
	/// Because the class derives from MarshalByRefObject, callers in another application domain get
	/// a proxy, and the work runs in the domain where the instance lives.
	/// </summary>
	public class Applications
			: MarshalByRefObject, IApplications, IApplicationGroups
	{
		public Applications() { }
		/// <summary>
		/// Fetches every application row and converts each to a summary that is marked unmodified;
		/// an empty table gives an empty array.
		/// </summary>
		public ManagedAppSummary[] GetList()
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.Applications apps = new DataAccess.Applications(conn);
				ApplicationsData[] appsData = apps.GetList();
				return ManagedAppSummaryHelper.CreateBusinessObjectArray(appsData);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationListFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Same conversion as GetList, but only for the rows that the data layer returns for the
		/// given package id.
		/// </summary>
		public ManagedAppSummary[] GetAppSummaryList(int packageIDIn)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.Applications apps = new DataAccess.Applications(conn);
				ApplicationsData[] appsData = apps.GetListBy__package_id(packageIDIn);
				return ManagedAppSummaryHelper.CreateBusinessObjectArray(appsData);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationListFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Loads the application row and then its file associations, assignments and publish
		/// locations on the same open connection, so all four reads happen before the finally block
		/// closes it.
		/// </summary>
		public ManagedApp Get(int appId)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.Applications apps = new DataAccess.Applications(conn);
				ApplicationsData data = apps.Get(appId);
				ManagedApp app = ManagedAppHelper.CreateBusinessObject(data);
				app.fileAssociations = this.GetFileAssoications(appId, conn);
				app.assignments = this.GetAppAssignments(appId, conn);
				app.publishTos = this.GetPublishTos(appId, conn);
				// Called only after all three child lists are assigned, so the object is marked
				// unmodified once it is fully loaded.
				app.SetUnmodifiedState();
				return app;
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		public int Add(ManagedApp app)
		{
			// Validation runs before the transaction begins, so invalid input never opens a
			// connection.
			app.Validate();
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
			{
				DataAccess.Applications apps = new DataAccess.Applications(trans);
				ApplicationsData data = ManagedAppHelper.CreateDataStruct(app);
				apps.Add(data);
				int appId;
				// The insert does not return the new key, so the row is found again by name and
				// version inside the same transaction; the child rows below all use this id.
				apps.GetPrimaryKey(data.name, data.version, out appId);
				this.HandleFileTypes(appId, app.fileTypes, trans);
				this.AddAssignments(appId, app.assignments, trans);
				this.AddPublishTos(appId, app.publishTos, trans);
				// Commit comes only after every child insert has succeeded; a failure in any
				// helper reaches the catch and undoes the application row as well.
				trans.Commit();
				return appId;
			}
			catch (Exception ex) 
			{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new AddApplicationFailedException(ex);
			}
			finally
			{
				// The connection was taken from the transaction before the try, so it can still be
				// closed here after Commit or Rollback has ended the transaction.
				conn.Close();
			}
		}

		/// <summary>
		/// Unlike Add, this uses the id already on the object, and assignments and publish
		/// locations go through the state-based update helpers rather than plain inserts.
		/// </summary>
		public void Update(ManagedApp app)
		{
			app.Validate();
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
			{
				DataAccess.Applications apps = new DataAccess.Applications(trans);
				ApplicationsData data = ManagedAppHelper.CreateDataStruct(app);
				apps.Update(data);
				this.HandleFileTypes(app.appId, app.fileTypes, trans);
				this.UpdateAssignments(app.appId, app.assignments, trans);
				this.UpdatePublishTos(app.appId, app.publishTos, trans);
				trans.Commit();
			}
			catch (Exception ex) 
			{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new UpdateApplicationFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Runs one helper call on a plain connection, with no transaction and no rollback.
		/// </summary>
		public void Delete(int appId)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				ManagedAppHelper.Delete(appId, conn);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new DeleteApplicationFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// A null or empty csidl returns every publish location; otherwise the rows are fetched in
		/// full and filtered in memory by prefix, so "AB" is kept for csidl "A" but "BA" is not.
		/// </summary>
		public PublishTo[] GetPublishToList(string csidl)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.ApplicationPublishTos publishTos = new DataAccess.ApplicationPublishTos(conn);
				ApplicationPublishTosData[] data = publishTos.GetList();
				if (csidl != null && csidl.Length > 0)
				{
					ArrayList l = new ArrayList();
					foreach (ApplicationPublishTosData d in data)
					{
						if (d.publish_to.StartsWith(csidl))
							l.Add(d);
					}
					// ArrayList.ToArray with the element type builds a typed array, which still
					// needs the cast to fit the declared variable.
					data = (ApplicationPublishTosData[])l.ToArray(typeof(ApplicationPublishTosData));
				}
				
				return PublishToHelper.CreateBusinessObjectArray(data);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationPublishToListFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}
		#region IApplicationGroup methods

		public ApplicationGroup GetGroup(int groupId)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.ApplicationGroups groups = new DataAccess.ApplicationGroups(conn);
				ApplicationGroupsData data = groups.Get(groupId);
				ApplicationGroup group = ApplicationGroupHelper.CreateBusinessObject(data);
				return group;
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationGroupFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// The insert does not return the new key, so the groups under the same parent are scanned
		/// for the name just added, and the first match in the returned order supplies the id.
		/// </summary>
		public int AddGroup(ApplicationGroup group)
		{
			group.Validate();
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
			{
				DataAccess.ApplicationGroups groups = new DataAccess.ApplicationGroups(trans);
				ApplicationGroupsData data = ApplicationGroupHelper.CreateDataStruct(group);

				groups.Add(data);
				// Stays 0 if no group under that parent has a name equal to the new one; the
				// comparison is exact and case-sensitive.
				int result = 0;
				ApplicationGroupsData[] datas = groups.GetListBy__parent_id(group.parentId);
				foreach (ApplicationGroupsData d in datas)
				{
					if (d.name.Equals(group.name))
					{
						result = d.app_group_id;
						break;
					}

				}
				trans.Commit();
				return result;
			}
			catch (Exception ex) 
			{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new AddApplicationGroupFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Only one row is written, but it still runs inside a transaction, so a failed update is
		/// rolled back.
		/// </summary>
		public void UpdateGroup(ApplicationGroup group)
		{
			group.Validate();
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
			{
				DataAccess.ApplicationGroups groups = new DataAccess.ApplicationGroups(trans);
				ApplicationGroupsData data = ApplicationGroupHelper.CreateDataStruct(group);

				groups.Update(data);
				trans.Commit();
			}
			catch (Exception ex) 
			{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new UpdateApplicationGroupFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Deletes through the helper on a plain connection, with no transaction.
		/// </summary>
		public void DeleteGroup(int id)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				ApplicationGroupHelper.Delete(id, conn);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new DeleteApplicationGroupFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}


		#endregion

		#region IApplicationGroups methods
		public ManagedApp GetApp(int appId)
		{
			return this.Get(appId);
		}

		/// <summary>
		/// The reference itself is never reassigned here; only the new id comes back, through the
		/// return value.
		/// </summary>
		public int AddAppByRef(ref ManagedApp app)
		{
			return this.Add(app);
		}

		public int AddApp(ManagedApp app)
		{
			return this.Add(app);
		}

		public void UpdateApp(ManagedApp app)
		{
			this.Update(app);
		}

		public void DeleteApp(int appId)
		{
			this.Delete(appId);
		}

		public void GetChildren(int parentId, out ApplicationGroup[] subGroups, out ManagedAppSummary[] apps)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			// A parent id of 0 or any negative value becomes int.MinValue before both queries, so
			// every such request reaches the data layer with the same value.
			if (parentId <= 0) parentId = int.MinValue;
	
			try
			{
				DataAccess.Applications appTable = new DataAccess.Applications(conn);
				ApplicationsData[] appsData = appTable.GetListBy__app_group_id(parentId);
				// Both out arrays are assigned only inside the try; if either query throws, the
				// method exits through the wrapped exception instead of returning.
				apps = ManagedAppSummaryHelper.CreateBusinessObjectArray(appsData);

				DataAccess.ApplicationGroups groups = new DataAccess.ApplicationGroups(conn);
				ApplicationGroupsData[] groupsData = groups.GetListBy__parent_id(parentId);
				subGroups = ApplicationGroupHelper.CreateBusinessObjectArray(groupsData);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationListFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Returns full application objects for the chosen groups and applications; deepFetch adds
		/// assignments and publish locations, but file associations are never loaded here.
		/// </summary>
		public ManagedApp[] GetAppSelection(int[] groups, int[] apps, bool deepFetch)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.Applications appTable = new DataAccess.Applications(conn);
				ApplicationsData[] appsData = appTable.GetListBy__selection(groups, apps);
				ManagedApp[] a = ManagedAppHelper.CreateBusinessObjectArray(appsData);
				if (deepFetch)
				{
					foreach (ManagedApp m in a)
					{
						m.assignments = this.GetAppAssignments(m.appId, conn);
						m.publishTos = this.GetPublishTos(m.appId, conn);
						// Each object is reset after its children are attached, so the
						// deep-fetched data counts as unmodified.
						m.SetUnmodifiedState();
					}
				}
				return a;
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationListFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Moves groups first and then applications inside one transaction, so a failure in either
		/// move leaves both unchanged; a failure is reported as UpdateApplicationFailedException.
		/// </summary>
		public void MoveSelection(int[] groups, int[] apps, int dest_group_id)
		{
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
			{
				DataAccess.Applications appTable = new DataAccess.Applications(trans);
				appTable.MoveGroups(groups, dest_group_id);
				appTable.MoveApps(apps, dest_group_id);
				trans.Commit();
			}
			catch (Exception ex) 
			{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new UpdateApplicationFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}

		public ManagedAppSummary[] GetAllApps()
		{
			return GetList();
		}

		public ApplicationGroup[] GetAllGroups()
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try
			{
				DataAccess.ApplicationGroups groups = new DataAccess.ApplicationGroups(conn);
				ApplicationGroupsData[] data = groups.GetList();
				return ApplicationGroupHelper.CreateBusinessObjectArray(data);
			}
			catch (Exception ex) 
			{
				DatabaseExceptionHandler.HandleDatabaseException(ex);
				throw new GetApplicationGroupFailedException(ex);
			}
			finally
			{
				conn.Close();
			}
		}


		#endregion

		#region helper methods

		/// <summary>
		/// After loading the assignments, each one is matched to an account by domain id and group
		/// reference; the account query takes no connection, and an assignment with no match keeps
		/// its existing names.
		/// </summary>
		private ApplicationAssignment[] GetAppAssignments(int appId, OleDbConnection conn)
		{
			DataAccess.ApplicationAssignments assignments = new DataAccess.ApplicationAssignments(conn);
			DataAccess.AccountQueries acctQuery = new DataAccess.AccountQueries();
			ApplicationAssignmentsData[] data = assignments.GetListBy__app_id(appId);
			ApplicationAssignment[] a = ApplicationAssignmentHelper.CreateBusinessObjectArray(data);
			foreach (ApplicationAssignment aa in a)
			{
				AccountObjectData acctInfo = acctQuery.GetAccountObject(aa.domainId, aa.groupRef);
				if (acctInfo != null)
				{
					aa.displayName = acctInfo.displayName;
					aa.samName = acctInfo.samName;
				}
			}
			return a;
		}

		private PublishTo[] GetPublishTos(int appId, OleDbConnection conn)
		{
			DataAccess.ApplicationPublishTos pubTos = new DataAccess.ApplicationPublishTos(conn);
			ApplicationPublishTosData[] data = pubTos.GetListBy__app_id(appId);
			return PublishToHelper.CreateBusinessObjectArray(data);
		}

		/// <summary>
		/// Copies each row of the file-type association view into a new FileAssociation and marks
		/// it unmodified; an empty result gives an empty array.
		/// </summary>
		private FileAssociation[] GetFileAssoications(int appId, OleDbConnection conn)
		{
			DataAccess.VWAPPLICATIONFILETYPEASSOCIATIONS assocs = new DataAccess.VWAPPLICATIONFILETYPEASSOCIATIONS(conn);
			VWAPPLICATIONFILETYPEASSOCIATIONSData[] data = assocs.GetListBy__app_id(appId);
			FileAssociation[] assocArr = new FileAssociation[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				FileAssociation x = new FileAssociation();
				assocArr[i] = x;
				x.appId = data[i].app_id;
				x.fileExtId = data[i].file_ext_id;
				x.fileExtName = data[i].file_ext_name;
				x.fileTypeId = data[i].file_type_id;
				x.fileTypeName = data[i].file_type_name;
				x.iconPath = data[i].icon_file;
				x.SetUnmodifiedState();
			}
			return assocArr;
		}

		/// <summary>
		/// A null array adds nothing, and items already marked deleted are skipped. Every inserted
		/// assignment also gets a CONNECT capability row.
		/// </summary>
		private void AddAssignments(int appId, ApplicationAssignment[] assigns, OleDbTransaction trans)
		{
			if (assigns == null) return;
			DataAccess.ApplicationAssignments apptable = new DataAccess.ApplicationAssignments(trans);
			foreach (ApplicationAssignment aa in assigns)
			{
				if (aa.isDeleted()) continue;
				aa.appId = appId;
				ApplicationAssignmentHelper.Add(aa, trans);
				int aaId;
				// The new assignment key is read back by app id, group reference and domain id so
				// that the capability row can point to it.
				apptable.GetPrimaryKey(aa.appId, aa.groupRef, aa.domainId, out aaId);
				Capability c = new Capability();
				c.appAssignId = aaId;
				c.capability = "CONNECT";
				CapabilityHelper.Add(c, trans);
			}
		}

		/// <summary>
		/// A null array adds nothing; deleted items are skipped, and every other item is stamped
		/// with the new app id before it is inserted.
		/// </summary>
		private void AddPublishTos(int appId, PublishTo[] publishTos, OleDbTransaction trans)
		{
			if (publishTos == null) return;
			foreach (PublishTo p in publishTos)
			{
				if (p.isDeleted()) continue;
				p.appId = appId;
				PublishToHelper.Add(p, trans);
			}
		}

		/// <summary>
		/// An item not deleted and marked added or with an id of zero or less is inserted and gets its new id; a
		/// deleted item with a positive id is removed; any other positive id is updated. Actions
		/// with no app id (below 1) are assigned this app first.
		/// </summary>
		private void HandleFileTypes(int appId, FileType[] fileTypes, OleDbTransaction trans)
		{
			// Example: for app 7, an added file type with id 0 and one action whose appId is 0
			// gets that action's appId set to 7, then s_AddFileType inserts it and the returned id
			// replaces 0.
			if (fileTypes == null) return;
			foreach (FileType f in fileTypes)
			{
				if (!f.isDeleted() && f.fileTypeActions != null)
					foreach (FileTypeAction fa in f.fileTypeActions)
						if (fa.appId < 1)
							fa.appId = appId;
				
				// Deleted items are never inserted; one that has no id yet is skipped.
				if (!f.isDeleted() && (f.isAdded() || f.id <= 0))
					f.id = DallaDex.Management.FileTypes.s_AddFileType(f, trans);
				else if (f.isDeleted() && f.id > 0)
					FileTypeHelper.Delete(f, trans);
				else if (f.id > 0)
					DallaDex.Management.FileTypes.s_UpdateFileType(f, trans);
			}
		}

		/// <summary>
		/// Only items that are neither unmodified nor deleted are stamped with the app id;
		/// HandleUpdate then chooses insert, update or delete from each item's state.
		/// </summary>
		private void UpdateAssignments(int appId, ApplicationAssignment[] assigns, OleDbTransaction trans)
		{
			if (assigns == null) return;
			DataAccess.ApplicationAssignments apptable = new DataAccess.ApplicationAssignments(trans);
			foreach (ApplicationAssignment aa in assigns)
			{
				if (!aa.isUnmodified() && !aa.isDeleted())
					aa.appId = appId;
				ApplicationAssignmentHelper.HandleUpdate(aa, trans);
				// This check runs after HandleUpdate, so the key lookup finds the row that was
				// just inserted, and a new assignment gets the same CONNECT capability as in
				// AddAssignments.
				if (aa.isAdded())
				{
					int aaId;
					apptable.GetPrimaryKey(aa.appId, aa.groupRef, aa.domainId, out aaId);
					Capability c = new Capability();
					c.appAssignId = aaId;
					c.capability = "CONNECT";
					CapabilityHelper.Add(c, trans);
				}
			}
		}

		/// <summary>
		/// A null array changes nothing; changed items that are not deleted get the app id, and
		/// HandleUpdate applies the action that matches each item's state.
		/// </summary>
		private void UpdatePublishTos(int appId, PublishTo[] publishTos, OleDbTransaction trans)
		{
			if (publishTos == null) return;
			foreach (PublishTo p in publishTos)
			{
				if (!p.isUnmodified() && !p.isDeleted())
					p.appId = appId;
				PublishToHelper.HandleUpdate(p, trans);
			}
		}
		
		#endregion

	}
}
