using System;
using System.Resources;
using System.Web.Caching;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data.OleDb;
using DallaDex.Management;
using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
	/// <summary>
	///	  Conversion and persistence helpers for ManagedAppSummary
	/// </summary>
	internal class ManagedAppSummaryHelper 
	{
		// Create the BusinessObject item from data returned by query.
		public static ManagedAppSummary CreateBusinessObject(DataAccess.ApplicationsData data)
		{
			ManagedAppSummary obj = new ManagedAppSummary();
			CreateBusinessObject(obj, data);
			return obj;
		}
		
		// Create the BusinessObject item from data returned by query.
		public static void CreateBusinessObject(ManagedAppSummary item, DataAccess.ApplicationsData data)
		{
			item.appId = data.app_id;
			item.name = data.name;
			item.enabled = data.enabled;
			item.osdFile = data.osd_file;
			item.version = data.version;
			item.appGroupId = data.app_group_id;
			item.package = data.package_name;
			item.licensePool = data.license_group_name;
			item.serverGroup = data.server_group_name;
			item.description = data.description;
			item.iconPath = data.icon_file;
		}

		// Create the BusinessObject array from data returned by query.
		public static ManagedAppSummary[] CreateBusinessObjectArray(DataAccess.ApplicationsData[] data)
		{
			// Each summary is marked unmodified so a change-tracking save writes nothing until it
			// is edited.
			ManagedAppSummary[] array = new ManagedAppSummary[data.Length];
			for (int i = 0; i<data.Length; i++)
			{
				array[i] = CreateBusinessObject(data[i]);
				array[i].SetUnmodifiedState();
			}
			return array;
		}

		// Convert BusinessObject to make it ready for update.
		public static DataAccess.ApplicationsData CreateDataStruct(ManagedAppSummary item)
		{
			DataAccess.ApplicationsData sd = new DataAccess.ApplicationsData();
			sd.app_id = item.appId;
			sd.name = item.name;
			sd.enabled = item.enabled;
			sd.osd_file = item.osdFile;
			sd.version = item.version;
			sd.app_group_id = item.appGroupId;
			sd.package_name = item.package;
			sd.license_group_name = item.licensePool;
			sd.server_group_name = item.serverGroup;
			sd.description = item.description;
			sd.icon_file = item.iconPath;
			return sd;
		}

		/// <summary>
		/// Add the item to the database.
		/// </summary>
		public static void Add(ManagedAppSummary item, OleDbConnection conn)
		{
			DataAccess.Applications y = new DataAccess.Applications(conn);
			ApplicationsData data = CreateDataStruct(item);
			y.Add(data);
		}
		/// <summary>
		/// Add the item to the database.
		/// </summary>
		public static void Add(ManagedAppSummary item, OleDbTransaction trans)
		{
			DataAccess.Applications y = new DataAccess.Applications(trans);
			ApplicationsData data = CreateDataStruct(item);
			y.Add(data);
		}

		/// <summary>
		/// Update the database with the data.
		/// </summary>
		public static void Update(ManagedAppSummary item, OleDbConnection conn)
		{
			DataAccess.Applications y = new DataAccess.Applications(conn);
			ApplicationsData data = CreateDataStruct(item);
			y.Update(data);
		}

		/// <summary>
		/// Update the database with the data.
		/// </summary>
		public static void Update(ManagedAppSummary item, OleDbTransaction trans)
		{
			DataAccess.Applications y = new DataAccess.Applications(trans);
			ApplicationsData data = CreateDataStruct(item);
			y.Update(data);
		}

		/// <summary>
		/// Delete the item from the database as specified by the data in the item.
		/// </summary>
		public static void Delete(ManagedAppSummary item, OleDbConnection conn)
		{
			DataAccess.Applications y = new DataAccess.Applications(conn);
			ApplicationsData data = CreateDataStruct(item);
			y.Delete(data.app_id);
		}

		/// <summary>
		/// Delete the item from the database as specified by the data in the item.
		/// </summary>
		public static void Delete(ManagedAppSummary item, OleDbTransaction trans)
		{
			DataAccess.Applications y = new DataAccess.Applications(trans);
			ApplicationsData data = CreateDataStruct(item);
			y.Delete(data.app_id);
		}

		/// <summary>
		/// Delete the item from the database as specified by the key.
		/// </summary>
		public static void Delete(int app_id, OleDbConnection conn)
		{
			DataAccess.Applications y = new DataAccess.Applications(conn);
			y.Delete(app_id);
		}

		/// <summary>
		/// Delete the item from the database as specified by the key.
		/// </summary>
		public static void Delete(int app_id, OleDbTransaction trans)
		{
			DataAccess.Applications y = new DataAccess.Applications(trans);
			y.Delete(app_id);
		}

		/// <summary>
		/// Update the database based on the state of the item.
		/// </summary>
		public static void HandleUpdate(ManagedAppSummary item, OleDbTransaction trans)
		{
			switch(item.GetState())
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
		/// Return a list of all ManagedAppSummary items.
		/// </summary>
		public static ManagedAppSummary[] GetList(OleDbConnection conn)
		{
			DataAccess.Applications x = new DataAccess.Applications(conn);
			ApplicationsData[] data = x.GetList();
			return CreateBusinessObjectArray(data);
		}
	}
}
