/*
 * Converts between PublishTo business objects and ApplicationPublishTosData records and runs add,
 * update, delete and list calls against the ApplicationPublishTos table. Unlike the capability
 * records, these carry their own id, read into publishToId, so deleting by item needs no key
 * lookup. Each write builds a record with CreateDataStruct and a table object on a connection or a
 * transaction. HandleUpdate chooses the write from the item's state, and GetList marks every
 * loaded item unmodified.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    internal class PublishToHelper
    {
        public static PublishTo CreateBusinessObject(ApplicationPublishTosData data)
        {
            PublishTo item = new PublishTo();
            CreateBusinessObject(item,data);
            return item;
        }

        /// <summary>
        /// The record's id becomes publishToId and icon_file becomes iconPath; CreateDataStruct
        /// reverses exactly these six assignments.
        /// </summary>
        public static void CreateBusinessObject(PublishTo item, ApplicationPublishTosData data)
        {
            item.publishToId = data.id;
            item.appId = data.app_id;
            item.publishTo = data.publish_to;
            item.name = data.name;
            item.iconPath = data.icon_file;
            item.parameters = data.parameters;
        }

        public static PublishTo[] CreateBusinessObjectArray(ApplicationPublishTosData[] data)
        {
            PublishTo[] pubList = new PublishTo[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                pubList[i] = CreateBusinessObject(data[i]);
                // Loaded items are marked unmodified so HandleUpdate writes nothing for them until
                // they change.
                pubList[i].SetUnmodifiedState();
            }
            return pubList;
        }

        public static ApplicationPublishTosData CreateDataStruct(PublishTo item)
        {
            ApplicationPublishTosData data = new ApplicationPublishTosData();

            // The id is always copied, so Add passes along whatever publishToId the item holds.
            data.id         = item.publishToId;
            data.app_id     = item.appId;
            data.publish_to = item.publishTo;
            data.name       = item.name;
            data.icon_file  = item.iconPath;
            data.parameters = item.parameters;

            return data;
        }

        public static void Add(PublishTo item, OleDbConnection conn)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(conn);
            ApplicationPublishTosData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Add(PublishTo item, OleDbTransaction trans)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(trans);
            ApplicationPublishTosData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Update(PublishTo item, OleDbConnection conn)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(conn);
            ApplicationPublishTosData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Update(PublishTo item, OleDbTransaction trans)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(trans);
            ApplicationPublishTosData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Delete(PublishTo item, OleDbConnection conn)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(conn);
            ApplicationPublishTosData data = CreateDataStruct(item);
            // Only data.id selects the row, and it equals item.publishToId copied through the
            // record.
            table.Delete(data.id);
        }

        public static void Delete(PublishTo item, OleDbTransaction trans)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(trans);
            ApplicationPublishTosData data = CreateDataStruct(item);
            table.Delete(data.id);
        }

        public static void Delete(int id, OleDbConnection conn)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(conn);
            // Deletes by a known id without an item or a record.
            table.Delete(id);
        }

        public static void Delete(int id, OleDbTransaction trans)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(trans);
            table.Delete(id);
        }

        public static void HandleUpdate(PublishTo item, OleDbTransaction trans)
        {
            // Only the transaction overloads are reached, so a whole set of changes can share one
            // transaction; unlisted states do nothing.
            switch(item.GetState())
            {
            case State.Added:
                Add(item,trans);
                break;
            case State.Modified:
                Update(item,trans);
                break;
            case State.Deleted:
                Delete(item,trans);
                break;
            case State.Unmodified:
                break;
            }
        }

        public static PublishTo[] GetList(OleDbConnection conn)
        {
            ApplicationPublishTos table = new ApplicationPublishTos(conn);
            // Reads on the connection and converts each row; an empty result gives an empty array.
            ApplicationPublishTosData[] pubList = table.GetList();

            return CreateBusinessObjectArray(pubList);
        }
    }
}
