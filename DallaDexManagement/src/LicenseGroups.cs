/*
 * Exposes license group management as a remotable object: it lists and reads groups, their
 * licenses and per-user license keys, and it adds, updates and deletes groups and licenses. Group
 * add, update and delete, and license delete, run on a single connection without an explicit
 * transaction. AddLicense and UpdateLicense write the license row and its user keys in one
 * transaction that commits only when every write succeeds. A new id is found after the insert by
 * looking the row up on its natural keys. Each public method closes its connection in finally,
 * wraps failures in exceptions specific to the operation, and sends write failures through
 * DatabaseExceptionHandler first.
 */
using System;
using System.Web;
using DallaDex.Management;
using DallaDex.Management.DataAccess;
using DallaDex.Management.BusinessObjects;
using System.Data.OleDb;

namespace DallaDex.Management
{
	/// <summary>
	/// Interface for accessing license group information.
	/// </summary>
	public class LicenseGroups : System.MarshalByRefObject, ILicenseGroups
	{
				
		public LicenseGroups()
		{
		}

		/// <summary>
		/// Delete the license group as specified by ID.
		/// </summary>
		/// <param name="licenseGroupId">The license group's ID.</param>
		public void Delete(int licenseGroupId)
		{
			// Only the license group row is deleted by this method; its licenses and applications
			// are not touched here.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				DataAccess.LicenseGroups licenseGroups = new DataAccess.LicenseGroups(conn);
				licenseGroups.Delete(licenseGroupId);
			}
			catch (Exception e)
			{
				
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new DeleteLicenseGroupFailedException( e );
			}
			finally 
			{
				// Always close the connection when finished.
				conn.Close();
			}
		}

		/// <summary>
		/// Gets a list of License Group Summaries.
		/// </summary>
		/// <returns>An array of type 'LicenseGroupSummary'.</returns>
		public LicenseGroupSummary[] GetList()
		{
			// As with the other reads, failures are wrapped directly without going through
			// DatabaseExceptionHandler.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				return LicenseGroupSummaryHelper.GetList( conn );
			}
			catch (Exception e)
			{
				throw new GetLicenseGroupListFailedException( e );
			}
			finally 
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// Get information about a license group.
		/// </summary>
		/// <param name="licenseGroupId">The ID of the license group.</param>
		/// <returns>A LicenseGroup object</returns>
		public LicenseGroup Get(int licenseGroupId)
		{
			// This connection serves the group row and its applications, while GetLicenseList
			// opens and closes a second connection of its own for the license summaries.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				DataAccess.LicenseGroups licenseGroups = new DataAccess.LicenseGroups(conn);
				DataAccess.Applications applications = new DataAccess.Applications(conn);

				// Get the incomplete version
				LicenseGroupsData data = licenseGroups.Get(licenseGroupId);

				// Convert it to a business object.
				LicenseGroup licGroup = LicenseGroupHelper.CreateBusinessObject( data );
				
				// Add licenses/users summaries
				licGroup.licenses = GetLicenseList(licenseGroupId);

				// Mark everything as unmodified, to save on SP calls
				licGroup.SetUnmodifiedState();

				// Add application child applications
				ApplicationsData[] data2 = applications.GetListBy__lic_group_id(licenseGroupId);
				// The applications are assigned after SetUnmodifiedState has already run, so that
				// call executes before they are attached.
				licGroup.applications = ManagedAppSummaryHelper.CreateBusinessObjectArray( data2 );
				
				return licGroup;
			}
			catch ( Exception e ) 
			{
				throw new GetLicenseGroupFailedException(e);
			}
			finally
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// Add a license group.
		/// </summary>
		/// <param name="licenseGroup">The group to add.</param>
		/// <returns>The new group's ID.</returns>
		public int Add(LicenseGroup licenseGroup)
		{
			// An exception from Validate reaches the caller as is, because it runs before the
			// connection is opened and outside the try.
			licenseGroup.Validate();
			
			OleDbConnection conn = TransactionManager.Instance.GetConnection();			
			try 
			{
				LicenseGroupHelper.Add( licenseGroup, conn );

				int i;
				DataAccess.LicenseGroups dbLicenseGroups = new DataAccess.LicenseGroups(conn);
				// The insert does not return the new id, so the id is found by looking the group
				// up by name after the insert.
				dbLicenseGroups.GetPrimaryKey( licenseGroup.name, out i );
				return i;
			}
			catch (Exception e ) 
			{
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );				
				
				// Mask other bad news (eg, db access)
				throw new AddLicenseGroupFailedException( e );
			}
			finally 
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Update the specified license group.
		/// </summary>
		/// <param name="licenseGroup">The group to update</param>
		public void Update( LicenseGroup licenseGroup )
		{
			licenseGroup.Validate();
			
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				// LicenseGroupHelper.Update receives the connection rather than a transaction, so
				// this method does not group its writes.
				LicenseGroupHelper.Update( licenseGroup, conn );
			}
			catch (Exception e) 
			{
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );

				// Mask other bad news (eg, db access)
				throw new UpdateLicenseGroupFailedException( e );

			}
			finally
			{
				conn.Close();
			}
		}
		
		/// <summary>
		/// Get a summary of all the licenses associated with this license group.
		/// </summary>
		/// <param name="licenseGroupId">Get all the licenses associated with this license group.</param>
		/// <returns>An array of type 'LicenseSummary'.</returns>
		public LicenseSummary[] GetLicenseList(int licenseGroupId)
		{
			// Public, and also called from Get. Because it opens its own connection, it works the
			// same whether it is called alone or from Get.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				DataAccess.Licenses licenses = new DataAccess.Licenses( conn );
				LicensesData[] data = licenses.GetListBy__lic_group_id( licenseGroupId );
				
				// Convert to an array of business objects.
				return LicenseSummaryHelper.CreateBusinessObjectArray( data );
			}
			catch (Exception e)
			{
				throw new GetLicenseListFailedException( e );
			}
			finally 
			{
				conn.Close();
			}

		}
		
		/// <summary>
		/// Get license and user key data.
		/// </summary>
		/// <param name="licenseId">The ID of the license to fetch.</param>
		/// <returns>A business object representing the license.</returns>
		public License GetLicense( int licenseId )
		{
			// Runs on a single connection with no transaction. The keys come from the
			// UserLicenseKeys table by license id.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				DataAccess.Licenses licenses = new DataAccess.Licenses( conn );
				DataAccess.UserLicenseKeys userLicKeys = new DataAccess.UserLicenseKeys( conn );
				LicensesData dsLicense = licenses.Get( licenseId );
				License lic = LicenseHelper.CreateBusinessObject( dsLicense );

				UserLicenseKeysData[] dsUserLics = userLicKeys.GetListBy__lic_id( licenseId );
				lic.users = UserLicenseKeyHelper.CreateBusinessObjectArray( dsUserLics );

				// Add the display name, since the front end doesn't get it.
				DataAccess.AccountQueries accDB = new AccountQueries();
				foreach ( UserLicenseKey u in lic.users ) {
					// Each key is filled from an account lookup by domain id and user reference. A
					// key whose lookup returns null keeps displayName and samName unset.
					AccountObjectData ao = accDB.GetAccountObject( u.domainId, u.userRef );
					if ( ao != null ) {
						u.displayName = ao.displayName;
						u.samName = ao.samName;
					}
				}
				return lic;
			}
			catch ( Exception e )
			{
				throw new GetLicenseFailedException(e);
			}
			finally 
			{
				conn.Close();
			}

		}		

		/// <summary>
		/// Add a license and user keys.
		/// </summary>
		/// <param name="license">The license to add.</param>
		/// <returns>The license ID.</returns>
		public int AddLicense( License license )
		{
			license.Validate();

			// Validate runs before the transaction begins and outside the try, so a validation
			// failure needs no rollback and is not wrapped.
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try 
			{
				// Add the license
				DataAccess.Licenses licenses = new DataAccess.Licenses( trans );
				LicensesData dsLicense = LicenseHelper.CreateDataStruct( license );
				licenses.Add( dsLicense );
				
				// Get the license ID
				int licId;
				// The id is found by license group id and description together. The lookup runs
				// through the same transaction, so it can see the row that was just inserted but
				// not yet committed.
				licenses.GetPrimaryKey( license.licGroupId, license.description, out licId );
				
				// Add the license's user keys
				AddUserLicenses( licId, license.users, trans );
				
				trans.Commit();
				return licId;
			}
			catch( Exception e ) 
			{
				// Rolling back first undoes the license row and any user keys already added before
				// the handler can throw.
				trans.Rollback();

				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new AddLicenseFailedException( e );
			}
			finally 
			{
				conn.Close();
			}

		}		

		/// <summary>
		/// Update a license and any user keys.
		/// </summary>
		/// <param name="license">The license to update.</param>
		public void UpdateLicense( License license )
		{
			license.Validate();

			// The user keys are processed with license.licId as sent by the client, so that id
			// decides which license new or changed keys attach to.
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try 
			{
				// Update the license.
				LicenseHelper.Update( license, trans );
				
				// Update any user keys
				UpdateUserLicenses( license.licId, license.users, trans );
				
				trans.Commit();
			}
			catch ( Exception e ) 
			{
				trans.Rollback();

				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new UpdateLicenseFailedException( e );
			}
			finally 
			{
				conn.Close();
			}

		}		
		
		/// <summary>
		/// Deletes a license and any child keys.
		/// </summary>
		/// <param name="licenseId">ID of the license to delete.</param>
		public void DeleteLicense( int licenseId )
		{
			// A single delete of the license row, run on a plain connection with no transaction.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			try 
			{
				// Delete the license
				DataAccess.Licenses licenses = new DataAccess.Licenses( conn );
				licenses.Delete( licenseId );
			}
			catch (Exception e)
			{
				
				// Handle data-related exception.
				DatabaseExceptionHandler.HandleDatabaseException( e );
				
				// Mask other bad news (eg, db access)
				throw new DeleteLicenseFailedException( e );
			}
			finally 
			{
				// Always close the connection when finished.
				conn.Close();
			}
		}
		
		/// <summary>
		/// Handle any license user updates. We don't use the full update machinery as this is
		/// not expected to alter any dependency lists.
		/// </summary>
		/// <param name="licenseId">ID of license whose users need updating.</param>
		/// <param name="userLicList">The users list to update.</param>
		/// <param name="trans"></param>
		void UpdateUserLicenses( int licenseId, UserLicenseKey[] userLicList, OleDbTransaction trans ) 
		{
			// Every key reaches HandleUpdate whatever its state. Only new or changed keys, meaning
			// neither unmodified nor deleted, are stamped with the license id first. A null list
			// does nothing.
			if ( userLicList != null ) {
				DataAccess.UserLicenseKeys userLicKeysDB = new DataAccess.UserLicenseKeys( trans );
				foreach ( UserLicenseKey userLic in userLicList ) {
					if ( ! userLic.isUnmodified() && ! userLic.isDeleted() ) {
						userLic.licId = licenseId;
					}
					UserLicenseKeyHelper.HandleUpdate( userLic, trans );
				}
			}
		}
		
		/// <summary>
		/// Every key in the list but those marked deleted is inserted with the new license id. A
		/// null list inserts nothing.
		/// </summary>
		void AddUserLicenses( int licenseId, UserLicenseKey[] userLicList, OleDbTransaction trans ) 
		{
			if ( userLicList != null ) {
				DataAccess.UserLicenseKeys userLicKeysDB = new DataAccess.UserLicenseKeys( trans );
				foreach ( UserLicenseKey userLic in userLicList ) {
					if ( userLic.isDeleted() )
						continue;
					userLic.licId = licenseId;
					UserLicenseKeysData ds = UserLicenseKeyHelper.CreateDataStruct( userLic );
					userLicKeysDB.Add( ds );
				}
			}
		}
	}
	
}
