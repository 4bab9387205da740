/*
 * Converts between NetTransport objects and DataAccess.NetTransportsData records, which hold just
 * a provider id and a transport string. Each write or read goes to a DataAccess.NetTransports
 * object made for that one call. A row has no separate id here: every delete sends provider_id and
 * net_transport together, so the pair acts as the key. Lists come back with each object set
 * unmodified, and HandleUpdate later turns an object's state into the matching insert, update or
 * delete inside the caller's transaction.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	class NetTransportHelper
	{
        public static NetTransport CreateBusinessObject(DataAccess.NetTransportsData data)
        {
            NetTransport item = new NetTransport();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// Copies both values onto an existing object, replacing what it held.
        /// </summary>
        public static void CreateBusinessObject(NetTransport item, DataAccess.NetTransportsData data)
        {
            item.providerId = data.provider_id;
            item.netTransport = data.net_transport;
        }

        public static NetTransport[] 
            CreateBusinessObjectArray(DataAccess.NetTransportsData[] data)
        {
            // Sized from the input, so an empty record array gives an empty result rather than
            // null.
            NetTransport[] display = new NetTransport[data.Length];
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.NetTransportsData 
            CreateDataStruct(NetTransport item)
        {
            // Mirrors the mapping above; a field added to the record has to be copied in both
            // places to survive a load and a save.
            DataAccess.NetTransportsData data = new DataAccess.NetTransportsData();
            data.provider_id = item.providerId;
            data.net_transport = item.netTransport;
            return data;
        }

        public static void Add(NetTransport item, OleDbConnection conn)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(conn);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            db.Add(data);
        }
        /// <summary>
        /// Same as the connection overload, except the data-access object is bound to the
        /// transaction, which is the overload HandleUpdate relies on.
        /// </summary>
        public static void Add(NetTransport item, OleDbTransaction trans)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(trans);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(NetTransport item, OleDbConnection conn)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(conn);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(NetTransport item, OleDbTransaction trans)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(trans);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            db.Update(data);
        }

        public static void Delete(NetTransport item, OleDbConnection conn)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(conn);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            // Both key parts come from the converted record, so the item's current providerId and
            // netTransport decide which row is removed.
            db.Delete(data.provider_id, data.net_transport);
        }
        public static void Delete(NetTransport item, OleDbTransaction trans)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(trans);
            DataAccess.NetTransportsData data = CreateDataStruct(item);
            db.Delete(data.provider_id, data.net_transport);
        }
        /// <summary>
        /// Deletes by the two key values directly, without building an object first.
        /// </summary>
        public static void Delete(int provider_id, string net_transport, OleDbConnection conn)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(conn);
            db.Delete(provider_id, net_transport);
        }
        public static void Delete(int provider_id, string net_transport, OleDbTransaction trans)
        {
            DataAccess.NetTransports db = new DataAccess.NetTransports(trans);
            db.Delete(provider_id, net_transport);
        }

        public static void HandleUpdate(NetTransport item, OleDbTransaction trans)
        {
            // Added, Modified and Deleted each route to one write; every other state falls to the
            // default branch and leaves the database untouched.
            switch (item.GetState())
            {
                case State.Added:
                    NetTransportHelper.Add(item, trans);
                    break;
                case State.Modified:
                    NetTransportHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    NetTransportHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        public static NetTransport[] GetList(OleDbConnection conn)
        {
            // Unlike the writes, reading has no transaction overload.
            DataAccess.NetTransports db = new DataAccess.NetTransports(conn);
            DataAccess.NetTransportsData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
