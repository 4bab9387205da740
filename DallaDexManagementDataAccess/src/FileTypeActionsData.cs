/*
 * Plain field-only record for one action row of a file type: its key, the owning application and
 * file-type ids, display and hidden names, parameters, a default flag and the dde_ settings.
 */
using System.Data.OleDb;


namespace DallaDex.Management.DataAccess
{
    public class FileTypeActionsData
    {
        public int id;
        public int app_id;
        public int file_type_id;
        public string display_name;
        public string hidden_name;
        public string parameters;
        public bool is_default;
        public bool use_dde;
        public string dde_application;
        public string dde_topic;
        public string dde_command;
        public string dde_ifexec_command;
    }
}
