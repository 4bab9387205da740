/*
 * Maps ManagedPackageSummary objects to and from PackagesData records and routes update, delete
 * and list calls to the Packages data-access class. It reads the same records as the
 * ManagedPackage helper, but the summary's name member receives the name column directly. Writes
 * go object to record to a Packages instance built on either a connection or a transaction. Reads
 * go record to object, and every loaded object is marked unmodified before it is returned.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	using Packages = DallaDex.Management.DataAccess.Packages;
	internal class ManagedPackageSummaryHelper
	{
		#region CreateBusinessObject Declarations
        /// <summary>
        /// Allocates a summary and fills it through the overload below. The state is not reset
        /// here, so it stays as the constructor leaves it.
        /// </summary>
        public static ManagedPackageSummary CreateBusinessObject ( PackagesData data )
        {
            ManagedPackageSummary item = new ManagedPackageSummary();
            CreateBusinessObject( item, data );
            return item;
        }

        /// <summary>
        /// Copies package_guid, package_id and name onto an existing summary; no other member of
        /// the summary is touched.
        /// </summary>
        public static void CreateBusinessObject ( ManagedPackageSummary item,
                                                  PackagesData data )
        {
            item.packageGUID = data.package_guid;
            item.package_id = data.package_id;
            item.name = data.name;
        }

        public static ManagedPackageSummary[] CreateBusinessObjectArray( PackagesData[] data )
        {
            // One output slot per input record; a null array throws on Length, and an empty one
            // yields an empty result.
            ManagedPackageSummary[] objects = new ManagedPackageSummary[data.Length];

            for( int i=0; i<data.Length; i++ )
            {
                objects[i] = CreateBusinessObject ( data[i] );
                // Resetting the state after filling keeps freshly read summaries from looking
                // changed.
                objects[i].SetUnmodifiedState();
            }

            return objects;
        }
		#endregion
		#region CreateDataStruct Declarations
        /// <summary>
        /// Builds the record that every write and delete overload in this helper uses, copying the
        /// same three fields back out.
        /// </summary>
        public static PackagesData CreateDataStruct ( ManagedPackageSummary item )
        {
            PackagesData data = new PackagesData();
            data.package_guid = item.packageGUID;
            data.package_id = item.package_id;
            data.name = item.name;

            return data;
        }
		#endregion

		#region Update Methods

        /// <summary>
        /// Pushes all three fields through Packages.Update on a plain connection; the next overload
        /// does the same inside the caller's transaction.
        /// </summary>
        public static void Update( ManagedPackageSummary item, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            PackagesData data = CreateDataStruct(item);

            packages.Update(data);
        }

        public static void Update( ManagedPackageSummary item, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            PackagesData data = CreateDataStruct(item);

            packages.Update(data);
        }

		#endregion
		#region Delete Methods

        /// <summary>
        /// The summary is converted only to read package_id, which alone identifies the row to
        /// delete.
        /// </summary>
        public static void Delete( ManagedPackageSummary item, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            PackagesData data = CreateDataStruct(item);

            packages.Delete(data.package_id);
        }

        public static void Delete( ManagedPackageSummary item, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            PackagesData data = CreateDataStruct(item);

            packages.Delete(data.package_id);
        }

        /// <summary>
        /// Key-only delete for callers without a summary object at hand.
        /// </summary>
        public static void Delete( int package_id, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            packages.Delete( package_id );
        }
  
        public static void Delete( int package_id, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            packages.Delete(package_id);
        }

		#endregion
		#region Get Methods

        /// <summary>
        /// Returns one summary per PackagesData row that Packages.GetList yields, each marked
        /// unmodified.
        /// </summary>
        public static ManagedPackageSummary[] GetList ( OleDbConnection conn )
        {
            Packages    packages = new Packages( conn );            
            PackagesData[] PackageSummaries = packages.GetList( );
            return CreateBusinessObjectArray( PackageSummaries );
        }
		#endregion
	}
}
