/*
 * Translates between FileExtension business objects and FileExtensionsData records and sends add,
 * update, delete and list requests to the FileExtensions data-access class. Writes flatten the
 * item with CreateDataStruct and run on a data-access object built from either an open connection
 * or a transaction. The transaction overloads let several writes share one unit of work. Reads
 * pass through CreateBusinessObjectArray, which marks each loaded item with SetUnmodifiedState.
 * HandleUpdate chooses the write from the item's state.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    class FileExtensionHelper
    {
        public static FileExtension CreateBusinessObject(FileExtensionsData data)
        {
            FileExtension item = new FileExtension();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Copies all six mapped fields: id, file type id, name, content type, perceived type and
        /// the pubNewMenu value. Any field added to either type must be added here and in
        /// CreateDataStruct to survive a round trip.
        /// </summary>
        public static void CreateBusinessObject(FileExtension item, FileExtensionsData data)
        {
            item.id = data.id;
            item.fileTypeId = data.file_type_id;
            item.name = data.name;
            item.contentType = data.content_type;
            item.perceivedType = data.perceived_type;
            item.pubNewMenu = data.pub_new_menu;
        }

        /// <summary>
        /// Builds a result array the size of the input and fills it index by index, calling
        /// SetUnmodifiedState on each item after its fields are copied. Three records give three
        /// items in the same order.
        /// </summary>
        public static FileExtension[] CreateBusinessObjectArray(FileExtensionsData[] data)
        {
            FileExtension[] items = new FileExtension[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                items[i] = CreateBusinessObject(data[i]);
                items[i].SetUnmodifiedState();
            }
            return items;
        }

        /// <summary>
        /// Inverse of CreateBusinessObject: each business field goes back to its matching
        /// column-style field, so the record reflects whatever the item holds at call time.
        /// </summary>
        public static FileExtensionsData CreateDataStruct(FileExtension item)
        {
            FileExtensionsData data = new FileExtensionsData();
            data.id = item.id;
            data.file_type_id = item.fileTypeId;
            data.name = item.name;
            data.content_type = item.contentType;
            data.perceived_type = item.perceivedType;
            data.pub_new_menu = item.pubNewMenu;
            return data;
        }

        public static void Add(FileExtension item, OleDbConnection conn)
        {
            FileExtensions data = new FileExtensions(conn);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            data.Add(dataStruct);
        }

        public static void Add(FileExtension item, OleDbTransaction trans)
        {
            FileExtensions data = new FileExtensions(trans);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            data.Add(dataStruct);
        }

        public static void Update(FileExtension item, OleDbConnection conn)
        {
            FileExtensions data = new FileExtensions(conn);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            data.Update(dataStruct);
        }

        public static void Update(FileExtension item, OleDbTransaction trans)
        {
            FileExtensions data = new FileExtensions(trans);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            data.Update(dataStruct);
        }

        public static void Delete(FileExtension item, OleDbConnection conn)
        {
            FileExtensions data = new FileExtensions(conn);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            // Even though the whole record is built, only its id is sent, so deleting an item with
            // id 12 is the same as calling Delete(12, conn).
            data.Delete(dataStruct.id);
        }

        public static void Delete(FileExtension item, OleDbTransaction trans)
        {
            FileExtensions data = new FileExtensions(trans);
            FileExtensionsData dataStruct = CreateDataStruct(item);
            data.Delete(dataStruct.id);
        }

        public static void Delete(Int32 id, OleDbConnection conn)
        {
            FileExtensions data = new FileExtensions(conn);
            data.Delete(id);
        }

        public static void Delete(Int32 id, OleDbTransaction trans)
        {
            FileExtensions data = new FileExtensions(trans);
            data.Delete(id);
        }

        /// <summary>
        /// Dispatches on GetState: Added goes to Add, Modified to Update and Deleted to Delete, all
        /// with the same transaction. Any other state value leaves the database untouched.
        /// </summary>
        public static void HandleUpdate(FileExtension item, OleDbTransaction trans)
        {
            switch (item.GetState())
            {
                case State.Added:
                    Add(item, trans);
                    break;
                case State.Modified:
                    Update(item, trans);
                    break;
                case State.Deleted:
                    Delete(item, trans);
                    break;
            }
        }

        /// <summary>
        /// Fetches the records through the data-access class and converts them, so every returned
        /// item has been through SetUnmodifiedState.
        /// </summary>
        public static FileExtension[] GetList(OleDbConnection conn)
        {
            FileExtensions data = new FileExtensions(conn);
            FileExtensionsData[] dataStructArray = data.GetList();
            return CreateBusinessObjectArray(dataStructArray);
        }
    }
}
