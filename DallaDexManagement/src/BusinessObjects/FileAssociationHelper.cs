/*
 * Maps FileAssociation business objects to and from VWFILETYPEASSOCIATIONSData records, each
 * pairing a file type's id, name and icon with one extension's id and name. Loading, adding and
 * updating go through the VWFILETYPEASSOCIATIONS table class, while deleting an item goes through
 * FileExtensions by its extension id. Every write builds a table object on either a connection or
 * a transaction, and HandleUpdate chooses the write from the item's state.
 */
using System.Data.OleDb;

using DallaDex.Management.DataAccess;

namespace DallaDex.Management.BusinessObjects
{
    internal class FileAssociationHelper
    {
        public static FileAssociation CreateBusinessObject(VWFILETYPEASSOCIATIONSData data)
        {
            FileAssociation item = new FileAssociation();
            CreateBusinessObject(item, data);
            return item;
        }

        /// <summary>
        /// iconPath maps to the icon_file column. CreateDataStruct copies the same five fields
        /// back, so a field added here must be added there too.
        /// </summary>
        public static void CreateBusinessObject(FileAssociation item, VWFILETYPEASSOCIATIONSData data)
        {
            item.fileTypeId = data.file_type_id;
            item.fileTypeName = data.file_type_name;
            item.iconPath = data.icon_file;
            item.fileExtId = data.file_ext_id;
            item.fileExtName = data.file_ext_name;
        }

        public static FileAssociation[] CreateBusinessObjectArray(VWFILETYPEASSOCIATIONSData[] data)
        {
            FileAssociation[] fileAssociations = new FileAssociation[data.Length];
            for ( int i = 0; i < data.Length; i++ )
            {
                fileAssociations[i] = CreateBusinessObject(data[i]);
                // Loaded items are marked unmodified so HandleUpdate skips them until they change;
                // an empty view result gives an empty array.
                fileAssociations[i].SetUnmodifiedState();
            }
            return fileAssociations;
        }

        public static VWFILETYPEASSOCIATIONSData CreateDataStruct(FileAssociation item)
        {
            // All five fields go into the record, so Add and Update receive both the type part and
            // the extension part of the row.
            VWFILETYPEASSOCIATIONSData data = new VWFILETYPEASSOCIATIONSData();
            data.file_type_id = item.fileTypeId;
            data.file_type_name = item.fileTypeName;
            data.icon_file = item.iconPath;
            data.file_ext_id = item.fileExtId;
            data.file_ext_name = item.fileExtName;
            return data;
        }

        public static void Add(FileAssociation item, OleDbConnection conn)
        {
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(conn);
            VWFILETYPEASSOCIATIONSData data = CreateDataStruct(item);
            table.Add(data);
        }

        public static void Add(FileAssociation item, OleDbTransaction trans)
        {
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(trans);
            VWFILETYPEASSOCIATIONSData data = CreateDataStruct(item);
            table.Add(data);
        }
		
        public static void Update(FileAssociation item, OleDbConnection conn)
        {
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(conn);
            VWFILETYPEASSOCIATIONSData data = CreateDataStruct(item);
            table.Update(data);
        }

        public static void Update(FileAssociation item, OleDbTransaction trans)
        {
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(trans);
            VWFILETYPEASSOCIATIONSData data = CreateDataStruct(item);
            table.Update(data);
        }

        /// <summary>
        /// An association is one extension row of a file type, and the view that joins the two
        /// tables cannot be deleted from, so this call removes that extension row by this item's id.
        /// </summary>
        public static void Delete(FileAssociation item, OleDbConnection conn)
        {
            FileExtensions table = new FileExtensions(conn);
            // Only fileExtId is read, so the type fields on the item do not affect which row is
            // removed.
            table.Delete(item.fileExtId);
        }

        public static void Delete(FileAssociation item, OleDbTransaction trans)
        {
            FileExtensions table = new FileExtensions(trans);
            table.Delete(item.fileExtId);
        }

        /// <summary>
        /// Deletes through the table with no key argument.
        /// </summary>
        public static void Delete(OleDbConnection conn)
        {
            // Unlike the item overloads, this goes through VWFILETYPEASSOCIATIONS rather than
            // FileExtensions and takes no item.
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(conn);
            table.Delete();
        }

        public static void Delete(OleDbTransaction trans)
        {
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(trans);
            table.Delete();
        }

        public static void HandleUpdate(FileAssociation item, OleDbTransaction trans)
        {
            // The Deleted case reaches the FileExtensions delete, while Added and Modified write
            // through the view class. States other than the four listed do nothing.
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

        public static FileAssociation[] GetList(OleDbConnection conn)
        {
            // Each call opens a new view object on the connection and converts every returned row.
            VWFILETYPEASSOCIATIONS table = new VWFILETYPEASSOCIATIONS(conn);
            VWFILETYPEASSOCIATIONSData[] fileAssociations = table.GetList();

            return CreateBusinessObjectArray(fileAssociations);
        }
    }
}
