/*
 * Converts between PackageLineage objects and PackageVersionLineageData records and forwards add,
 * update, delete and list calls to the PackageVersionLineage data-access class. A record carries a
 * package id, a version number and a version GUID. Writes build a record with CreateDataStruct and
 * pass it to a data-access instance opened on a connection or a transaction. HandleUpdate picks
 * Add, Update or Delete from the object's tracked state, and only has a transaction overload, so
 * those state-driven writes run inside a caller's transaction.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	internal class PackageLineageHelper
	{
		#region Create
        /// <summary>
        /// Builds and fills a new lineage object without changing its state, unlike the array
        /// builder below.
        /// </summary>
        public static PackageLineage CreateBusinessObject ( PackageVersionLineageData data       )
        {
            PackageLineage item = new PackageLineage();
            CreateBusinessObject( item, data );
            return item;
        }
        
        /// <summary>
        /// Copies package_id, version_number and version_guid from the record onto an existing
        /// object.
        /// </summary>
        public static void CreateBusinessObject ( PackageLineage item, 
                                                  PackageVersionLineageData data   )
        {
            item.packageID = data.package_id;
            item.versionNumber = data.version_number;
            item.versionGUID = data.version_guid;
        }

        public static PackageLineage[] CreateBusinessObjectArray( PackageVersionLineageData[] data       )
        {
            // The array is sized to the input, so an empty input returns an empty array and a null
            // input throws.
            PackageLineage[] objects = new PackageLineage[data.Length];

            for(int i=0; i<data.Length; i++ )
            {
                objects[i] = CreateBusinessObject( data[i] );
                // Every object read from the database is set unmodified, so HandleUpdate leaves it
                // alone until something changes its state.
                objects[i].SetUnmodifiedState();
            }

            return objects;
        }

        /// <summary>
        /// Inverse of CreateBusinessObject; the Add, Update and Delete overloads that take an
        /// object all build their record here.
        /// </summary>
        public static PackageVersionLineageData CreateDataStruct( PackageLineage item )
        {
            PackageVersionLineageData data = new PackageVersionLineageData();
            data.package_id = item.packageID;
            data.version_number = item.versionNumber;
            data.version_guid = item.versionGUID;

            return data;
        }
		#endregion
		#region Update Methods
        /// <summary>
        /// Inserts a new lineage row from all three fields, on a plain connection.
        /// </summary>
        public static void Add ( PackageLineage item, OleDbConnection conn )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( conn );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Add(data);
        }

        public static void Add ( PackageLineage item, OleDbTransaction trans )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( trans );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Add(data);
        }

        /// <summary>
        /// Writes every field of the record through PackageVersionLineage.Update.
        /// </summary>
        public static void Update ( PackageLineage item, OleDbConnection conn )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( conn );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Update(data);
        }

        public static void Update ( PackageLineage item, OleDbTransaction trans )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( trans );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Update(data);
        }

		#endregion
		#region Delete Methods

        /// <summary>
        /// Only version_number from the built record is passed to the delete; package_id is not
        /// sent.
        /// </summary>
        public static void Delete ( PackageLineage item, OleDbConnection conn )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( conn );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Delete(data.version_number);
        }

        public static void Delete ( PackageLineage item, OleDbTransaction trans )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( trans );
            PackageVersionLineageData data = CreateDataStruct(item);

            packageLineage.Delete(data.version_number);
        }

        /// <summary>
        /// Deletes by version number alone, without a loaded object.
        /// </summary>
        public static void Delete ( int version_number, OleDbConnection conn )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( conn );
            packageLineage.Delete( version_number );
        }

        public static void Delete ( int version_number, OleDbTransaction trans )
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( trans );
            packageLineage.Delete( version_number );
        }

        /// <summary>
        /// Dispatches on the tracked state, for example an object in State.Added is inserted and
        /// one in State.Deleted is removed. Unmodified objects and any other state fall through
        /// with no database call, so calling this for every item in a list writes only the changed
        /// ones.
        /// </summary>
        public static void HandleUpdate ( PackageLineage item, OleDbTransaction trans )
        {
            switch( item.GetState() )
            {
            case State.Added:
                Add ( item, trans );
                break;
            case State.Modified:
                Update ( item, trans );
                break;
            case State.Deleted:
                Delete ( item, trans );
                break;
            case State.Unmodified:
            default:
                break;
            }
        }

		#endregion
		#region Get Methods
        /// <summary>
        /// Returns every lineage row from PackageVersionLineage.GetList as objects already marked
        /// unmodified.
        /// </summary>
        public static PackageLineage[] GetList( OleDbConnection conn )		
        {
            PackageVersionLineage packageLineage = new PackageVersionLineage( conn );
            PackageVersionLineageData[] data = packageLineage.GetList();
            return CreateBusinessObjectArray( data );
        }

		#endregion
	}
}
