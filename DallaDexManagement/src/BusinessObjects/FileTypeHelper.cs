/*
 * Converts between FileType business objects and FileTypesData records and routes update, delete
 * and list requests to the FileTypes data-access class. The name FileTypes is aliased to the
 * DataAccess type so it resolves there inside this namespace. Update and delete flatten the item
 * with CreateDataStruct and run on a data-access object built from a connection or a transaction.
 * GetList converts every loaded record and marks it with SetUnmodifiedState.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    using FileTypes = DallaDex.Management.DataAccess.FileTypes;
    class FileTypeHelper
    {
        public static FileType CreateBusinessObject(FileTypesData data)
        {
            FileType item = new FileType();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Five fields are mapped: the progid column feeds progId and icon_file feeds iconPath;
        /// CreateDataStruct applies the same pairs in reverse.
        /// </summary>
        public static void CreateBusinessObject(FileType item, FileTypesData data)
        {
            item.id = data.id;
            item.name = data.name;
            item.progId = data.progid;
            item.iconPath = data.icon_file;
            item.editFlags = data.edit_flags;
        }

        /// <summary>
        /// The local is named fileType but holds the whole result array, one item per record in
        /// input order, each marked with SetUnmodifiedState after filling.
        /// </summary>
        public static FileType[] CreateBusinessObjectArray(FileTypesData[] data)
        {
            FileType[] fileType = new FileType[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                fileType[i] = CreateBusinessObject(data[i]);
                fileType[i].SetUnmodifiedState();
            }
            return fileType;
        }

        public static FileTypesData CreateDataStruct(FileType item)
        {
            FileTypesData data = new FileTypesData();
            data.id = item.id;
            data.name = item.name;
            data.progid = item.progId;
            data.icon_file = item.iconPath;
            data.edit_flags = item.editFlags;
            return data;
        }

        /// <summary>
        /// The whole flattened record is passed, so every mapped field on the item is sent to the
        /// data layer's Update.
        /// </summary>
        public static void Update(FileType item, OleDbConnection conn)
        {
            FileTypes fileType = new FileTypes(conn);
            FileTypesData dataStruct = CreateDataStruct(item);
            fileType.Update(dataStruct);
        }

        public static void Update(FileType item, OleDbTransaction trans)
        {
            FileTypes fileType = new FileTypes(trans);
            FileTypesData dataStruct = CreateDataStruct(item);
            fileType.Update(dataStruct);
        }

        public static void Delete(FileType item, OleDbConnection conn)
        {
            FileTypes fileType = new FileTypes(conn);
            FileTypesData dataStruct = CreateDataStruct(item);
            fileType.Delete(dataStruct.id);
        }

        public static void Delete(FileType item, OleDbTransaction trans)
        {
            FileTypes fileType = new FileTypes(trans);
            FileTypesData dataStruct = CreateDataStruct(item);
            fileType.Delete(dataStruct.id);
        }

        /// <summary>
        /// Deletes by id without building a business object; the item overloads above reach the
        /// same call through dataStruct.id.
        /// </summary>
        public static void Delete(Int32 id, OleDbConnection conn)
        {
            FileTypes fileType = new FileTypes(conn);
            fileType.Delete(id);
        }

        public static void Delete(Int32 id, OleDbTransaction trans)
        {
            FileTypes fileType = new FileTypes(trans);
            fileType.Delete(id);
        }

        /// <summary>
        /// Reads all file types through the data-access class and returns them as business objects;
        /// an empty result gives an empty array.
        /// </summary>
        public static FileType[] GetList(OleDbConnection conn)
        {
            FileTypes fileType = new FileTypes(conn);
            FileTypesData[] dataStructArray = fileType.GetList();
            return CreateBusinessObjectArray(dataStructArray);
        }
    }
}
