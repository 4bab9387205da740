/*
 * Converts between module rows used by DataAccess.Modules and ProviderModule objects, and passes
 * reads and writes on to that class. Reads go from GetList through CreateBusinessObjectArray,
 * which builds each object with CreateBusinessObject and resets its state. Writes go the other way
 * through CreateDataStruct. Add, Update and Delete each have a connection overload and a
 * transaction overload, and every call creates its own Modules instance, so the class keeps no
 * state between calls. HandleUpdate picks one of the transaction overloads from the object's
 * change state, so several modules can be saved under one caller-owned transaction.
 */
using System.Data.Sql;
using System.Data.OleDb;
using DallaDex.Management;

namespace DallaDex.Management.BusinessObjects
{
	class ProviderModuleHelper
	{
        /// <summary>
        /// Builds a ProviderModule from one module row, including its pipeline id and sort order.
        /// </summary>
        public static ProviderModule CreateBusinessObject(DataAccess.ModulesData data)
        {
            ProviderModule item = new ProviderModule();
            // Delegating to the filling overload keeps the column mapping in one place, so the two
            // builders cannot drift apart.
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// sort_order is copied as stored; this helper does no ordering of modules.
        /// </summary>
        public static void CreateBusinessObject(ProviderModule item, DataAccess.ModulesData data)
        {
            // A column added to ModulesData needs a line here and a matching line in
            // CreateDataStruct, or its value is lost when an object is loaded and saved back.
            item.moduleId = data.module_id;
            item.pipelineId = data.pipeline_id;
            item.moduleType = data.module_type;
            item.sortOrder = data.sort_order;
            item.libraryFile = data.library_file;
        }

        public static ProviderModule[] 
            CreateBusinessObjectArray(DataAccess.ModulesData[] data)
        {
            // Marking each element unmodified keeps freshly loaded modules from being written back
            // by HandleUpdate.
            ProviderModule[] display = new ProviderModule[data.Length];
            // For an empty input the loop never runs and an empty array is returned rather than
            // null.
            for (int i=0; i<data.Length; i++)
            {
                display[i] = CreateBusinessObject(data[i]);
                display[i].SetUnmodifiedState();
            }
            return display;
        }

        public static DataAccess.ModulesData 
            CreateDataStruct(ProviderModule item)
        {
            // This mirrors CreateBusinessObject field for field, so an object loaded and saved
            // unchanged sends back the same five values it was read with.
            DataAccess.ModulesData data = new DataAccess.ModulesData();
            data.module_id      = item.moduleId;
            data.pipeline_id    = item.pipelineId;
            data.module_type    = item.moduleType;
            data.sort_order     = item.sortOrder;
            data.library_file   = item.libraryFile;
            return data;
        }

        public static void Add(ProviderModule item, OleDbConnection conn)
        {
            DataAccess.Modules db = new DataAccess.Modules(conn);
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Add(data);
        }
        public static void Add(ProviderModule item, OleDbTransaction trans)
        {
            // Binding Modules to trans makes the write part of the caller's transaction, so a
            // rollback also undoes it.
            DataAccess.Modules db = new DataAccess.Modules(trans);
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Add(data);
        }

        public static void Update(ProviderModule item, OleDbConnection conn)
        {
            DataAccess.Modules db = new DataAccess.Modules(conn);
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Update(data);
        }
        public static void Update(ProviderModule item, OleDbTransaction trans)
        {
            DataAccess.Modules db = new DataAccess.Modules(trans);
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Update(data);
        }

        /// <summary>
        /// The delete is keyed on module_id alone.
        /// </summary>
        public static void Delete(ProviderModule item, OleDbConnection conn)
        {
            DataAccess.Modules db = new DataAccess.Modules(conn);
            // The whole record is built but only its key is read: a module with module_id 7 passes
            // 7 to Modules.Delete, whatever its pipeline id or library file.
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Delete(data.module_id);
        }
        public static void Delete(ProviderModule item, OleDbTransaction trans)
        {
            DataAccess.Modules db = new DataAccess.Modules(trans);
            DataAccess.ModulesData data = CreateDataStruct(item);
            db.Delete(data.module_id);
        }
        public static void Delete(int module_id, OleDbConnection conn)
        {
            // Let a caller delete a module by a known id without loading the module first.
            DataAccess.Modules db = new DataAccess.Modules(conn);
            db.Delete(module_id);
        }
        public static void Delete(int module_id, OleDbTransaction trans)
        {
            DataAccess.Modules db = new DataAccess.Modules(trans);
            db.Delete(module_id);
        }

        /// <summary>
        /// Writes the module according to its state inside the caller's transaction; unchanged
        /// modules are skipped.
        /// </summary>
        public static void HandleUpdate(ProviderModule item, OleDbTransaction trans)
        {
            switch (item.GetState())
            {
                // Each case calls the transaction overload, so the write happens inside trans; the
                // Deleted case still needs the object's module_id to be set.
                case State.Added:
                    ProviderModuleHelper.Add(item, trans);
                    break;
                case State.Modified:
                    ProviderModuleHelper.Update(item, trans);
                    break;
                case State.Deleted:
                    ProviderModuleHelper.Delete(item, trans);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns all module rows in the order GetList gives them, not sorted by sort_order here.
        /// </summary>
        public static ProviderModule[] GetList(OleDbConnection conn)
        {
            DataAccess.Modules db = new DataAccess.Modules(conn);
            // Reads use the plain connection, because this class has no transaction overload of
            // GetList.
            DataAccess.ModulesData[] data = db.GetList();
            return CreateBusinessObjectArray(data);
        }
    }
}
