/*
 * Exposes file type management as a remotable object: it reads file associations and complete file
 * types, and it adds, updates or deletes file types and extensions. Reads and single-row deletes
 * use a plain connection from TransactionManager. AddFileType and UpdateFileType validate first,
 * then write the parent row and its extension and action children in one transaction that commits
 * only after every child write succeeds. The static helpers do the child work inside the caller's
 * transaction and never commit or roll back themselves. Every public method closes its connection
 * in finally and rethrows failures wrapped in an exception specific to the operation.
 */
using System;
using System.Web;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using DallaDex.Management.DataAccess;
using System.Data.OleDb;


namespace DallaDex.Management
{
	/// <summary>
	/// Deriving from MarshalByRefObject means remoting callers hold a proxy, and every call runs on
	/// the server against its database.
	/// </summary>
	public class FileTypes : System.MarshalByRefObject, IFileTypes
	{
		public FileTypes()
		{
		}
		
		/// <summary>
		/// Any failure, including a failure to read from the connection, is wrapped in
		/// GetFileAssociationListFailedException without first passing through
		/// DatabaseExceptionHandler.
		/// </summary>
		public FileAssociation[] GetList() {
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try {
				return FileAssociationHelper.GetList( conn );
			}
			catch ( Exception e ) {
				throw new GetFileAssociationListFailedException( e );
			}
			finally {
				conn.Close();
			}
		}
		
		/// <summary>
		/// Builds the object from three reads on one connection: the file type row, then its
		/// extensions, then its actions, both selected by file type id. SetUnmodifiedState runs
		/// only after both child arrays are assigned.
		/// </summary>
		public FileType GetFileType( int fileTypeId ) {
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try {
				DataAccess.FileTypes fileTypes = new DataAccess.FileTypes( conn );
				FileTypesData fileTypeDS = fileTypes.Get( fileTypeId );

				FileType ft = FileTypeHelper.CreateBusinessObject( fileTypeDS );
				
				DataAccess.FileExtensions fileExts = new DataAccess.FileExtensions( conn );
				FileExtensionsData[] extDSList = fileExts.GetListBy__file_type_id( fileTypeId );
				ft.fileExtensions = FileExtensionHelper.CreateBusinessObjectArray( extDSList );				
				
				DataAccess.FileTypeActions fileTypeActions = new DataAccess.FileTypeActions( conn );
				FileTypeActionsData[] actionsDSList = fileTypeActions.GetListBy__file_type_id( fileTypeId );
				ft.fileTypeActions = FileTypeActionHelper.CreateBusinessObjectArray( actionsDSList );
				
				ft.SetUnmodifiedState();
				return ft;
			}
			catch ( Exception e ) {
				throw new GetFileTypeFailedException( e );
			}
			finally {
				conn.Close();
			}
		}
		
		
		/// <summary>
		/// Returns the id the database assigns to the new row, which can differ from any ft.id the
		/// caller sent. An exception from Validate reaches the caller unwrapped because it runs
		/// outside the try.
		/// </summary>
		public int	AddFileType( FileType ft ) {
			
			// Validate file type before doing anything
			ft.Validate();
			
			// Get the transaction from the transaction mgr
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			
			try {
				int rValue = s_AddFileType( ft, trans );

				trans.Commit();
				return rValue;
			}
			catch ( Exception e ) {
				// Rollback runs before the handler, so the transaction is undone even when the
				// handler throws its own exception.
				trans.Rollback();

				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new AddFileTypeFailedException( e );
			}
			finally {
				// Always close the connection when finished.
				conn.Close();
			}

		}		

		public void UpdateFileType( FileType ft ) {

			// Validate file type before doing anything
			ft.Validate();			
			
			// Get the transaction from the transaction mgr
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try {
				s_UpdateFileType( ft, trans );
				trans.Commit();
			}
			catch ( Exception e ) {
				trans.Rollback();

				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new UpdateFileTypeFailedException( e );
			}
			finally {
				// Always close the connection when finished.
				conn.Close();
			}
		}
		
		/// <summary>
		/// Only the file type row is deleted here, on a plain connection with no transaction, and
		/// no extension or action rows are touched by this method.
		/// </summary>
		public void DeleteFileType( int fileTypeId ) {
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try {
				DataAccess.FileTypes fileTypes = new DataAccess.FileTypes( conn );
				fileTypes.Delete( fileTypeId );
			}
			catch ( Exception e ) {
				
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new DeleteFileTypeFailedException( e );
			}
			finally {
				// Always close the connection when finished.
				conn.Close();
			}
		}
		

		
		public int AddFileExtension( FileExtension ext ) {
			return 0;
		}
		
		/// <summary>
		/// Deletes a single extension row by id on a plain connection, with no transaction.
		/// </summary>
		public void DeleteFileExtension( int extId ) {
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try {
				DataAccess.FileExtensions fileExtensions = new DataAccess.FileExtensions( conn );
				fileExtensions.Delete( extId );
			}
			catch ( Exception e ) {
				
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new DeleteFileExtensionFailedException( e );
			}
			finally {
				// Always close the connection when finished.
				conn.Close();
			}
		}

		
		
		/// <summary>
		/// Each kept extension is stamped with the new parent id before insert, so the id from
		/// s_AddFileType overrides whatever fileTypeId the client sent. A null array adds nothing.
		/// </summary>
		static void AddFileExtensions( int fileTypeId, FileExtension[] extensions, OleDbTransaction trans ) {
			if ( extensions == null ) {
				return;
			}
			foreach ( FileExtension ext in extensions ) {
				
				// Only add the non-deleted
				if ( ! ext.isDeleted() ) {
					ext.fileTypeId = fileTypeId;
					FileExtensionHelper.Add( ext, trans );
				}
			}
		}


		static void AddFileTypeActions( int fileTypeId, FileTypeAction[] actions, OleDbTransaction trans ) {
			if ( actions == null ) {
				return;
			}
			foreach ( FileTypeAction action in actions ) {
				
				// Only add the non-deleted.
				// Deleted ones don't get saved to the db.				
				if ( ! action.isDeleted() ) {
					action.fileTypeId = fileTypeId;
					FileTypeActionHelper.Add( action, trans );
				}
			}
		}		
		

		/// <summary>
		/// Unlike the add path, every extension is passed to HandleUpdate whatever its state. Only
		/// new or changed ones, meaning neither deleted nor unmodified, get the parent id set
		/// first.
		/// </summary>
		static void UpdateFileExtensions( int fileTypeId, FileExtension[] extensions, OleDbTransaction trans ) {

			if ( extensions == null ) {
				return;
			}
		
			foreach ( FileExtension ext in extensions ) {
				
				if ( ! ext.isDeleted() && ! ext.isUnmodified() ) {
					ext.fileTypeId = fileTypeId;
				}
				FileExtensionHelper.HandleUpdate( ext, trans );
			}
		}


		


		/// <summary>
		/// Handles actions the same way UpdateFileExtensions handles extensions: only new or
		/// changed actions are stamped, and all of them go to HandleUpdate.
		/// </summary>
		static void UpdateFileTypeActions( int fileTypeId, FileTypeAction[] actions, OleDbTransaction trans) {

			if ( actions == null ) {
				return;
			}
			
			foreach ( FileTypeAction action in actions ) {
				
				if ( !action.isUnmodified() && !action.isDeleted()) {
					action.fileTypeId = fileTypeId;
				}
				FileTypeActionHelper.HandleUpdate( action, trans );
			}		
		}		


		



		/// <summary>
		/// Runs in the caller's transaction and neither commits nor rolls back. The children are
		/// keyed by ft.id, so the id the client sends decides which file type they attach to.
		/// </summary>
		internal static void s_UpdateFileType( FileType ft, OleDbTransaction trans ) {
				
			// Update the file type, then its file exts and actions
			FileTypeHelper.Update( ft, trans );
			
			UpdateFileExtensions( ft.id, ft.fileExtensions, trans );
			UpdateFileTypeActions( ft.id, ft.fileTypeActions, trans );			
			
		}
				

		/// <summary>
		/// The parent row must be inserted first, because its out id is what the children are
		/// stamped with. For example, if Add returns 42, every non-deleted extension and action is
		/// saved with fileTypeId 42.
		/// </summary>
		internal static int s_AddFileType( FileType ft, OleDbTransaction trans ) {

			// Add the file type
			int fileTypeId;
			DataAccess.FileTypes fileTypes = new DataAccess.FileTypes( trans );
			FileTypesData fileTypeDS = FileTypeHelper.CreateDataStruct( ft );

			fileTypes.Add( fileTypeDS, out fileTypeId );

			AddFileExtensions( fileTypeId, ft.fileExtensions, trans );
			AddFileTypeActions( fileTypeId, ft.fileTypeActions, trans );

			return fileTypeId;
		}
				
	}
}
