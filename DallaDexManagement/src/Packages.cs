/*
 * Exposes package records, their versions, version lineage and linked applications as business
 * objects, reading and writing through DataAccess classes and converting rows with the helper
 * classes. Each public method gets its own connection or transaction from
 * TransactionManager.Instance and closes that connection in a finally block. The writing methods
 * commit on success and roll back on any exception. Errors are passed to
 * DatabaseExceptionHandler.HandleDatabaseException and then rethrown wrapped in an exception named
 * for the operation. Get builds a complete package: its versions, its lineage sorted by version
 * number, comma-separated history strings for each version, and its applications. Add, AddVersion
 * and UpdateVersion read the stored result back after committing.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using DallaDex.Management.BusinessObjects;
using PackageVersions = DallaDex.Management.BusinessObjects.PackageVersions;

namespace DallaDex.Management
{
	/// <summary>
	/// Business facade for managed packages and their versions
	/// </summary>
	public class Packages : System.MarshalByRefObject, IPackages
		{
		/// <summary>
		/// Constuctor.
		/// </summary>
		public Packages()
			{}

		/// <summary>
		/// Get all package summaries
		/// </summary>
		public ManagedPackageSummary[] GetList()
			{
			// The finally block closes this connection whether the query returns or throws.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
    
			try
				{
				DataAccess.Packages packagesTransaction = new DataAccess.Packages(conn);
				PackagesData[] packages = packagesTransaction.GetList();
				return ManagedPackageSummaryHelper.CreateBusinessObjectArray(packages);
				}
			catch ( Exception ex )
				{
				// If the handler returns normally, the original error becomes the inner exception
				// of GetApplicationListFailedException.
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationListFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
			}

		/// <summary>
		/// Get all packages
		/// </summary>
		public ManagedPackage[] GetPackageList()
			{
			// Unlike GetList, this returns full ManagedPackage objects with their versions filled
			// in.
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
    
			try
				{
				//Build a query
				DataAccess.Packages packagesTransaction = new DataAccess.Packages(conn);
				PackagesData[] packages = packagesTransaction.GetList();

				// Create list from data
				ManagedPackage[] apps = ManagedPackageHelper.CreateBusinessObjectArray(packages);

				// get versions
				foreach (ManagedPackage app in apps)
					{
					// Each package's versions are loaded over the same open connection with one
					// query per package. Ten packages therefore cost eleven queries in all.
					app.versions = this.GetVersions(app.package_id, conn);
					}

				// return it all
				return apps;
				}
			catch ( Exception ex )
				{
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationListFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
			}

		/// <summary>
		/// Returns an individual package.
		/// </summary>
		/// <param name="packageId">The package to get.</param>
		public ManagedPackage Get(int packageId)
			{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
    
			try
				{
				// Now get the rest of it
				DataAccess.Packages ManagedPackageTransaction = new DataAccess.Packages(conn);
				PackagesData app = ManagedPackageTransaction.Get(packageId);

				// Create business object
				ManagedPackage retVal = ManagedPackageHelper.CreateBusinessObject( app );
				// The follow-up reads reuse conn, which stays open until the finally block.
				retVal.versions = GetVersions(retVal.package_id, conn);
				retVal.versionLineage = GetLineage(retVal.package_id, conn);
				
				// fill in the history strings
				if ( retVal.versionLineage.Length > 0)
				{
					// Lineage entries are sorted ascending by versionNumber first, because
					// LineageHistoryToStrings keeps entries in array order. When the package has
					// no lineage, the history fields keep whatever the helper gave them.
					Array.Sort(retVal.versionLineage, g_compareLineage);
					foreach (PackageVersions version in retVal.versions)
					{
						string szLineage, szLineageNumbers;
						// Both strings start empty because LineageHistoryToStrings appends to them
						// through ref.
						szLineage = szLineageNumbers = "";
						LineageHistoryToStrings(version, retVal.versionLineage, ref szLineage, ref szLineageNumbers);
						version.versionHistory = szLineage;
						version.versionNumberHistory = szLineageNumbers;
					}
				}
				retVal.applications = GetApplications(retVal.package_id, conn);

				// clear flags
				retVal.SetUnmodifiedState();

				// return it all
				return retVal;
				}
			catch ( Exception ex )
				{
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
			}

		public ManagedPackage GetFromGUID(Guid packageGuidIn)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
    
			try
				{
				DataAccess.Packages Transaction = new DataAccess.Packages(conn);
				int nPackageID = -1;
				Transaction.GetPrimaryKey(packageGuidIn, out nPackageID);
				// Get opens a second connection of its own while this one stays open until the
				// finally block.
				ManagedPackage package = Get(nPackageID);
				return package;
				}
			catch (OleDbException ex)
				{
				// no rows retrieved...
				if (ex.ErrorCode == unchecked((int)0x80040e04))
					return null;

				// This branch is reached by any OleDbException except the error code tested above,
				// which instead returns null.
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationFailedException ( ex );
				}
			catch ( Exception ex )
				{
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
		}


		/// <summary>
		/// Runs on the caller's open connection and does not close it. Exceptions propagate to the
		/// caller's catch block.
		/// </summary>
		private PackageVersions[] GetVersions(int packageIDIn, OleDbConnection conn)
			{
			DataAccess.PackageVersions versionTransaction = new DataAccess.PackageVersions(conn);
			PackageVersionsData[] versions = versionTransaction.GetListBy__package_id(packageIDIn);

			// Create list from data
			return PackageVersionsHelper.CreateBusinessObjectArray(versions);
			}

		/// <summary>
		/// The rows come back in database order. Get sorts them before building the history
		/// strings.
		/// </summary>
		private PackageLineage[] GetLineage(int packageIDIn, OleDbConnection conn)
			{
			DataAccess.PackageVersionLineage LineageTransaction = new DataAccess.PackageVersionLineage(conn);
			PackageVersionLineageData[] versions = LineageTransaction.GetListBy__package_id(packageIDIn);

			// Create list from data
			return PackageLineageHelper.CreateBusinessObjectArray(versions);
			}

		/// <summary>
		/// Runs the same query as PackageIDToApps, but on the caller's connection and without its
		/// own error handling.
		/// </summary>
		private ManagedAppSummary[] GetApplications(int packageIDIn, OleDbConnection conn)
		{
				// Now get the rest of it
				DataAccess.Applications appTransaction = new DataAccess.Applications(conn);
				ApplicationsData[] apps = appTransaction.GetListBy__package_id(packageIDIn);

				// Create business object
				return ManagedAppSummaryHelper.CreateBusinessObjectArray( apps );
		}

		/// <summary>
		/// Adds a new ManagedPackage.
		/// </summary>
		/// <param name="packageIn">The new ManagedPackage.</param>
		public ManagedPackage Add(ManagedPackage packageIn)
			{
			// Validate the object
			((BusinessObject) packageIn).Validate();

			// Validation runs before the transaction begins, so a Validate failure never opens a
			// connection.
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
    
    
			try
				{
				//Insert into ManagedPackage table
				DataAccess.Packages ManagedPackageTransaction = new DataAccess.Packages(trans);
				DataAccess.PackagesData data = ManagedPackageHelper.CreateDataStruct(packageIn);
				// versions[0] is stored together with the package row. If the array is empty or
				// null, the exception lands in the catch block, which rolls back and throws
				// AddPackageFailedException.
				PackageVersions version = packageIn.versions[0];

				ManagedPackageTransaction.Add(data, version.versionNumber, version.versionGUID, version.belvofenFile, DateTime.Now, version.versionNumberHistory, version.versionHistory, false);

				// and the rest of the versions
				int nVersions = packageIn.versions.Length;
				if (nVersions > 1)
				{
					DataAccess.PackageVersions VersionsTransaction = new DataAccess.PackageVersions(trans);
					// The loop starts at index 1 because index 0 was already stored above. With
					// three versions, indexes 1 and 2 are inserted here and linked to the package
					// by packageGUID.
					for (int i = 1; i < nVersions; i++)
					{
						DataAccess.PackageVersionsData versionData = PackageVersionsHelper.CreateDataStruct(packageIn.versions[i]);
						versionData.create_date = DateTime.Now;
						// Each version's stored history strings come from the incoming object as
						// they are; they are not rebuilt from lineage here.
						VersionsTransaction.Add(versionData, packageIn.packageGUID, packageIn.versions[i].versionNumberHistory, packageIn.versions[i].versionHistory); 
					}
				}

				//Get Primary key of newly added ManagedPackage
				int retVal;

				// The new key is looked up by GUID inside the still-open transaction.
				ManagedPackageTransaction.GetPrimaryKey(data.package_guid, out retVal);

				// Commit comes before Get, because Get opens a separate connection and reads the
				// committed rows.
				trans.Commit();

				// return newly added object
				return Get( retVal );
				}
			catch (Exception ex)
				{
				trans.Rollback();
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new AddPackageFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
			}

		/// <summary>
		/// Updates an ManagedPackage.
		/// </summary>
		/// <param name="packageIn">The ManagedPackage value object to update.</param>
		public void Update(ManagedPackage packageIn)
			{
			// Validate the object
			((BusinessObject) packageIn).Validate();

			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
    
			try
				{
				// Update ManagedPackage table
				DataAccess.Packages ManagedPackageTransaction = new DataAccess.Packages(trans);
				// Only the package row is written here. Changes to packageIn.versions are not
				// saved by this method; UpdateVersion handles those.
				DataAccess.PackagesData data = ManagedPackageHelper.CreateDataStruct(packageIn);

				ManagedPackageTransaction.Update(data);

				trans.Commit();
				}
			catch (Exception ex)
				{
				trans.Rollback();
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new UpdateApplicationFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
			}
    
		/// <summary>
		/// Deletes an ManagedPackage
		/// </summary>
		/// <param name="packageId">The package to remove.</param>
		public void Delete(int packageId)
			{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();

			try
				{
				// The delete runs on a plain connection. Any multi-step work is left to
				// ManagedPackageHelper.Delete.
				ManagedPackageHelper.Delete(packageId, conn);
				}
			catch (Exception ex)
				{
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new PackageDeleteAppException(ex);
				}
			finally
				{
				conn.Close();
				}
			}

		/// <summary>
		/// The connection and data-access object are created outside the try, so a failure there
		/// escapes unwrapped. The method scans every version of the package. If none matches
		/// nVersionIn, it returns a newly constructed PackageVersions rather than null. If several
		/// match, the last one wins.
		/// </summary>
		public PackageVersions GetVersion(int packageIdIn, int nVersionIn)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
			DataAccess.PackageVersions VersionsTransaction = new DataAccess.PackageVersions(conn);
			PackageVersions version = new PackageVersions();

			try
				{
				// Now get all ofr them
				PackageVersionsData[] versions = VersionsTransaction.GetListBy__package_id( packageIdIn );

				// Create business object
				foreach (PackageVersionsData data in versions)
				{
					if (data.version_number == nVersionIn)
					{
						version = PackageVersionsHelper.CreateBusinessObject( data );
					}
				}
				}
			catch ( Exception ex )
				{
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationListFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}

			return version;
		}

		/// <summary>
		/// Only versions[0] of the incoming package is inserted. Any other elements are ignored.
		/// </summary>
		public PackageVersions AddVersion(ManagedPackage packageIn)
		{
			PackageVersions[] versions = packageIn.versions;
			PackageVersions updatedVersion = new PackageVersions();
			int nVersions = versions.Length;

			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
    
			try
				{
					DataAccess.PackageVersions VersionsTransaction = new DataAccess.PackageVersions(trans);
					DataAccess.PackageVersionsData versionData = PackageVersionsHelper.CreateDataStruct(versions[0]);
					versionData.create_date = DateTime.Now;
					// The version is linked to its package by packageGUID, not by package_id.
					VersionsTransaction.Add(versionData, packageIn.packageGUID,  versions[0].versionNumberHistory, versions[0].versionHistory); 

					trans.Commit();
				}
			catch (Exception ex)
				{
				trans.Rollback();
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new UpdateApplicationFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}

			// The stored version is read back on a new connection by package_id and version
			// number. If it cannot be found, this returns an empty PackageVersions.
			return GetVersion(packageIn.package_id, packageIn.versions[0].versionNumber);
		}


		public void DeleteVersion(PackageVersions versionIn)
		{
			// The transaction is rolled back on failure and the connection is always closed.
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;

			try
				{
				DataAccess.PackageVersions VersionsTransaction = new DataAccess.PackageVersions(trans);
				// A version is identified by its version number together with its package id.
				VersionsTransaction.Delete(versionIn.versionNumber, versionIn.packageID);
				trans.Commit();
				}
			catch (Exception ex)
				{
				trans.Rollback();
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new DeleteApplicationFailedException(ex);
				}
			finally
				{
				conn.Close();
				}
		}

		/// <summary>
		/// Returns the version as re-read after the commit, not the object passed in.
		/// </summary>
		public PackageVersions UpdateVersion(PackageVersions updateVersion)
		{
			// Like the other writers, this method closes the transaction's connection and
			// rolls back on failure.
			OleDbTransaction trans = TransactionManager.Instance.BeginTransaction();
			OleDbConnection conn = trans.Connection;
			try
				{
					DataAccess.PackageVersions VersionsTransaction = new DataAccess.PackageVersions(trans);
					DataAccess.PackageVersionsData versionData = PackageVersionsHelper.CreateDataStruct(updateVersion);
					// Only the version row is written. The incoming history strings are passed
					// only as part of the data struct built from updateVersion.
					VersionsTransaction.Update(versionData);
					trans.Commit();
				}
			catch (Exception ex)
				{
				trans.Rollback();
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new UpdateApplicationFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}

			return GetVersion(updateVersion.packageID, updateVersion.versionNumber);
		}


		/// <summary>
		/// The public counterpart of GetApplications, with its own connection and exception
		/// wrapping.
		/// </summary>
		public ManagedAppSummary[] PackageIDToApps(int packageId)
		{
			OleDbConnection conn = TransactionManager.Instance.GetConnection();
    
			try
				{
				// Now get all ofr them
				DataAccess.Applications appTransaction = new DataAccess.Applications(conn);
				ApplicationsData[] apps = appTransaction.GetListBy__package_id(packageId);

				// Create business object
				return ManagedAppSummaryHelper.CreateBusinessObjectArray( apps );
				}
			catch ( Exception ex )
				{
				// Trap Business exceptions and rethrow
				DatabaseExceptionHandler.HandleDatabaseException( ex );
				throw new GetApplicationListFailedException ( ex );
				}
			finally
				{
				conn.Close();
				}
		}

		/// <summary>
		/// Keeps the lineage entries whose versionNumber is at most the given version's, in array
		/// order. Their GUIDs and numbers are appended as comma-separated lists. For example,
		/// lineage numbers 1, 2 and 3 with version 2 give szLineageNumbers "1,2" and szLineage
		/// "g1,g2", where g1 and g2 are those entries' GUIDs. If nothing qualifies, the strings are
		/// left unchanged. The method always returns true.
		/// </summary>
		protected static bool LineageHistoryToStrings(PackageVersions version, PackageLineage[] versionLineage, ref string szLineage, ref string szLineageNumbers)
			{
			ArrayList alLineage = new ArrayList();

			foreach (PackageLineage item in versionLineage)
				{
				if (item.versionNumber <= version.versionNumber)
					{
					alLineage.Add(item);
					}
				}
			{{

			// fill in out string vars
			for (int i = 0; i < alLineage.Count; i++)
				{
				PackageLineage item = (PackageLineage)alLineage[i];
				szLineage += item.versionGUID;
				szLineageNumbers += item.versionNumber;
				// The comma is added only between items, so the lists have no trailing separator.
				if (i < alLineage.Count - 1)
					{
					szLineage += ",";
					szLineageNumbers +=",";
					}
				}
			return true;
			}}
			}
		/// <summary>
		/// A single static comparer shared by every instance. It holds no state.
		/// </summary>
		protected static CompareVersionLineage g_compareLineage = new CompareVersionLineage();
		}

	/// <summary>
	/// Orders PackageLineage objects by ascending versionNumber. Passing any other type throws
	/// InvalidCastException. Equal numbers compare as 0, and Array.Sort is not stable, so entries
	/// with equal numbers may come out in any order.
	/// </summary>
	public class CompareVersionLineage : IComparer
		{
		#region IComparer Members

		int IComparer.Compare(object object1, object object2)
			{
			PackageLineage L1 = (PackageLineage)object1;
			PackageLineage L2 = (PackageLineage)object2;
			if ( L1.versionNumber < L2.versionNumber )
				return -1;
			if ( L1.versionNumber > L2.versionNumber )
				return 1;

			return 0;
			}

		#endregion
		}
}
