/*
 * Maps PackageVersions business objects to and from PackageVersionsData records and forwards
 * update, delete and list calls to the data-access class of the same name. Because both classes
 * are named PackageVersions, the data-access type is always written with the DataAccess prefix,
 * while the bare name means the business object. Each record carries package id, version number,
 * version GUID, a belvofen file value and a creation date. Writes run through CreateDataStruct on
 * a connection or a transaction; reads come back marked unmodified.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	internal class PackageVersionsHelper
	{
		#region CreateBusinessObject Declaration
        /// <summary>
        /// Makes and fills a new object without resetting its state.
        /// </summary>
        public static PackageVersions CreateBusinessObject ( PackageVersionsData data       )
        {
            PackageVersions item = new PackageVersions();
            CreateBusinessObject( item, data );
            return item;
        }
        
        /// <summary>
        /// Copies five fields; the record's create_date goes into the object's date_added member.
        /// </summary>
        public static void CreateBusinessObject ( PackageVersions item, 
                                                  PackageVersionsData data   )
        {
            item.packageID = data.package_id;
            item.versionNumber = data.version_number;

            item.versionGUID = data.version_guid;
            item.belvofenFile = data.belvofen_file;
            item.date_added = data.create_date;
        }

        public static PackageVersions[] CreateBusinessObjectArray( PackageVersionsData[] data       )
        {
            // Same length as the input; null input throws, empty input yields an empty array.
            PackageVersions[] objects = new PackageVersions[data.Length];

            for( int i=0; i<data.Length; i++ )
            {
                objects[i] = CreateBusinessObject( data[i] );
                // Loaded objects are marked unmodified immediately after they are filled.
                objects[i].SetUnmodifiedState();
            }

            return objects;
        }
		#endregion

		#region CreateDataStruct Declarations

        /// <summary>
        /// Reverse of CreateBusinessObject, with date_added written back to create_date. All five
        /// fields are copied.
        /// </summary>
        public static PackageVersionsData CreateDataStruct( PackageVersions item )
        {
            PackageVersionsData data = new PackageVersionsData();
            data.package_id = item.packageID;
            data.version_number = item.versionNumber;

            data.version_guid = item.versionGUID;
            data.belvofen_file = item.belvofenFile;
            data.create_date = item.date_added;

            return data;
        }

		#endregion
		#region Update Methods

        public static void Update ( PackageVersions item, OleDbConnection conn )
        {
            // The DataAccess prefix selects the data-access class rather than the business object
            // named PackageVersions.
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( conn );
            PackageVersionsData data = CreateDataStruct(item);

            packageVersions.Update(data);
        }

        /// <summary>
        /// Same update as the connection overload, but the data-access instance is bound to the
        /// caller's transaction.
        /// </summary>
        public static void Update ( PackageVersions item, OleDbTransaction trans )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( trans );
            PackageVersionsData data = CreateDataStruct(item);

            packageVersions.Update(data);
        }

		#endregion
		#region Delete Methods

        public static void Delete ( PackageVersions item, OleDbConnection conn )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( conn );
            PackageVersionsData data = CreateDataStruct(item);

            // A version row is identified by both values, passed version_number first and
            // package_id second.
            packageVersions.Delete(data.version_number, data.package_id);
        }

        public static void Delete ( PackageVersions item, OleDbTransaction trans )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( trans );
            PackageVersionsData data = CreateDataStruct(item);

            packageVersions.Delete(data.version_number, data.package_id);
        }

        /// <summary>
        /// Key-only delete; argument order is version_number then package_id, matching the
        /// data-access call.
        /// </summary>
        public static void Delete ( int version_number, int package_id, OleDbConnection conn )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( conn );
            packageVersions.Delete( version_number, package_id );
        }

        public static void Delete ( int version_number, int package_id, OleDbTransaction trans )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( trans );
            packageVersions.Delete( version_number, package_id );
        }

		#endregion
		#region Get Methods

        /// <summary>
        /// Every returned object is already marked unmodified by CreateBusinessObjectArray.
        /// </summary>
        public static PackageVersions[] GetList ( OleDbConnection conn      )
        {
            DataAccess.PackageVersions packageVersions = new DataAccess.PackageVersions( conn );
            PackageVersionsData[] data = packageVersions.GetList();

            return CreateBusinessObjectArray( data );
        }
		#endregion
	}
}
