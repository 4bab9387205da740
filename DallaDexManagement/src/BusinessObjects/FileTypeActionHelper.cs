/*
 * Moves file-type action data between FileTypeAction business objects and FileTypeActionsData
 * records and relays writes and reads to the FileTypeActions data-access class. Each write
 * flattens the item with CreateDataStruct and runs on a data-access object built from a connection
 * or from a transaction. GetList reads all records and converts them with
 * CreateBusinessObjectArray. HandleUpdate chooses add, update or delete from the item's state
 * within the caller's transaction. The item's name field maps to the hidden_name column, while
 * displayName maps to display_name.
 */
using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    class FileTypeActionHelper
    {
        public static FileTypeAction CreateBusinessObject(FileTypeActionsData data)
        {
            FileTypeAction item = new FileTypeAction();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Twelve fields are copied. The item's name comes from hidden_name, not display_name, and
        /// the four DDE strings plus the useDDE flag are copied as they stand.
        /// </summary>
        public static void CreateBusinessObject(FileTypeAction item, FileTypeActionsData data)
        {
            item.id = data.id;
            item.appId = data.app_id;
            item.fileTypeId = data.file_type_id;
            item.displayName = data.display_name;
            item.name = data.hidden_name;
            item.parameters = data.parameters;
            item.isDefault = data.is_default;
            item.useDDE = data.use_dde;
            item.ddeApplication = data.dde_application;
            item.ddeTopic = data.dde_topic;
            item.ddeCommand = data.dde_command;
            item.ddeIfexecCommand = data.dde_ifexec_command;
        }

        /// <summary>
        /// Produces one item per record in the same order and calls SetUnmodifiedState on each
        /// after its fields are filled; an empty input gives an empty array.
        /// </summary>
        public static FileTypeAction[] CreateBusinessObjectArray(FileTypeActionsData[] data)
        {
            FileTypeAction[] items = new FileTypeAction[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                items[i] = CreateBusinessObject(data[i]);
                items[i].SetUnmodifiedState();
            }
            return items;
        }

        /// <summary>
        /// Reverses the mapping field by field, including name back into hidden_name, so an action
        /// read and written back keeps its hidden and display names apart.
        /// </summary>
        public static FileTypeActionsData CreateDataStruct(FileTypeAction item)
        {
            FileTypeActionsData data = new FileTypeActionsData();
            data.id = item.id;
            data.app_id = item.appId;
            data.file_type_id = item.fileTypeId;
            data.display_name = item.displayName;
            data.hidden_name = item.name;
            data.parameters = item.parameters;
            data.is_default = item.isDefault;
            data.use_dde = item.useDDE;
            data.dde_application = item.ddeApplication;
            data.dde_topic = item.ddeTopic;
            data.dde_command = item.ddeCommand;
            data.dde_ifexec_command = item.ddeIfexecCommand;


            return data;
        }

        /// <summary>
        /// Uses the connection form of the data-access object; the transaction overload below does
        /// the same work inside a caller-owned transaction.
        /// </summary>
        public static void Add(FileTypeAction item, OleDbConnection conn)
        {
            FileTypeActions data = new FileTypeActions(conn);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            data.Add(dataStruct);
        }

        public static void Add(FileTypeAction item, OleDbTransaction trans)
        {
            FileTypeActions data = new FileTypeActions(trans);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            data.Add(dataStruct);
        }

        public static void Update(FileTypeAction item, OleDbConnection conn)
        {
            FileTypeActions data = new FileTypeActions(conn);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            data.Update(dataStruct);
        }

        public static void Update(FileTypeAction item, OleDbTransaction trans)
        {
            FileTypeActions data = new FileTypeActions(trans);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            data.Update(dataStruct);
        }

        public static void Delete(FileTypeAction item, OleDbConnection conn)
        {
            FileTypeActions data = new FileTypeActions(conn);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            data.Delete(dataStruct.id);
        }

        public static void Delete(FileTypeAction item, OleDbTransaction trans)
        {
            FileTypeActions data = new FileTypeActions(trans);
            FileTypeActionsData dataStruct = CreateDataStruct(item);
            // Deletion is keyed only on the record's id; the app and file type ids are not used to
            // find the row.
            data.Delete(dataStruct.id);
        }

        public static void Delete(Int32 id, OleDbConnection conn)
        {
            FileTypeActions data = new FileTypeActions(conn);
            data.Delete(id);
        }

        public static void Delete(Int32 id, OleDbTransaction trans)
        {
            FileTypeActions data = new FileTypeActions(trans);
            data.Delete(id);
        }

        /// <summary>
        /// Added maps to Add, Modified to Update and Deleted to Delete, all on one transaction. A
        /// state outside these three does nothing.
        /// </summary>
        public static void HandleUpdate(FileTypeAction item, OleDbTransaction trans)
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
        /// Loads every record the data-access GetList returns and wraps each in a FileTypeAction
        /// marked with SetUnmodifiedState.
        /// </summary>
        public static FileTypeAction[] GetList(OleDbConnection conn)
        {
            FileTypeActions data = new FileTypeActions(conn);
            FileTypeActionsData[] dataStructArray = data.GetList();
            return CreateBusinessObjectArray(dataStructArray);
        }
    }
}
