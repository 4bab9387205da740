/*
 * Converts between ManagedPackage objects and PackagesData records, and passes update, delete and
 * list requests on to the Packages data-access class. Each write turns the object into a record
 * with CreateDataStruct and hands it to a new Packages instance. That instance is built on either
 * a bare connection or a caller's transaction, so several writes can be grouped under one commit.
 * Reads run the other way: GetList fetches records and CreateBusinessObjectArray wraps each one
 * and marks it unmodified.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	using Packages = DallaDex.Management.DataAccess.Packages;
	internal class ManagedPackageHelper
	{
		#region CreateBusinessObject Declarations
        /// <summary>
        /// Creates a new object and fills it through the two-argument overload. It does not call
        /// SetUnmodifiedState, so the state stays whatever the ManagedPackage constructor sets,
        /// unlike objects produced by CreateBusinessObjectArray.
        /// </summary>
        public static ManagedPackage CreateBusinessObject ( PackagesData data )
        {
            ManagedPackage item = new ManagedPackage();
            CreateBusinessObject( item, data );
            return item;
        }

        /// <summary>
        /// Copies the three columns onto an existing instance, so a caller can refresh an object in
        /// place. The record's name column goes into the member called name1.
        /// </summary>
        public static void CreateBusinessObject ( ManagedPackage item,
                                                  PackagesData data )
        {
            item.packageGUID = data.package_guid;
            item.package_id = data.package_id;
            item.name1 = data.name;
        }

        public static ManagedPackage[] CreateBusinessObjectArray( PackagesData[] data )
        {
            // The result has the same length as the input, so an empty input gives an empty array;
            // a null input throws when data.Length is read.
            ManagedPackage[] objects = new ManagedPackage[data.Length];

            for( int i=0; i<data.Length; i++ )
            {
                objects[i] = CreateBusinessObject ( data[i] );
                // Each object is marked unmodified right after it is filled, so rows just read
                // from storage start with no pending change.
                objects[i].SetUnmodifiedState();
            }

            return objects;
        }
		#endregion
		#region CreateDataStruct Declarations
        /// <summary>
        /// Reverses CreateBusinessObject field for field, with name1 going back into name. Every
        /// Update and Delete overload builds its record here.
        /// </summary>
        public static PackagesData CreateDataStruct ( ManagedPackage item )
        {
            PackagesData data = new PackagesData();
            data.package_guid = item.packageGUID;
            data.package_id = item.package_id;
            data.name = item.name1;

            return data;
        }
		#endregion

		#region Update Methods

        /// <summary>
        /// Sends the whole record built from the object's current fields; the connection overload
        /// and the transaction overload differ only in how Packages is constructed.
        /// </summary>
        public static void Update( ManagedPackage item, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            PackagesData data = CreateDataStruct(item);

            packages.Update(data);
        }

        public static void Update( ManagedPackage item, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            PackagesData data = CreateDataStruct(item);

            packages.Update(data);
        }

		#endregion
		#region Delete Methods

        /// <summary>
        /// Of the record built here, only package_id is passed to the delete.
        /// </summary>
        public static void Delete( ManagedPackage item, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            PackagesData data = CreateDataStruct(item);

            packages.Delete(data.package_id);
        }

        public static void Delete( ManagedPackage item, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            PackagesData data = CreateDataStruct(item);

            packages.Delete(data.package_id);
        }

        /// <summary>
        /// Deletes by key alone, for callers that have no loaded object.
        /// </summary>
        public static void Delete( int package_id, OleDbConnection conn )
        {
            Packages packages = new Packages(conn);
            packages.Delete(package_id);
        }

        public static void Delete( int package_id, OleDbTransaction trans )
        {
            Packages packages = new Packages(trans);
            packages.Delete(package_id);
        }

		#endregion
		#region Get Methods
        /// <summary>
        /// All returned objects are already marked unmodified by CreateBusinessObjectArray.
        /// </summary>
        public static ManagedPackage[] GetList ( OleDbConnection conn )
        {
            Packages    packages = new Packages(conn);
            PackagesData[] data = packages.GetList();

            return CreateBusinessObjectArray(data);
        }

		#endregion
	}
}
