using System.Data.OleDb;
using System.Web.Services.Protocols;

namespace DallaDex.Management.DataAccess
{
    /// <summary>
    /// Record for a server group row; it has no data access class alongside it.
    /// provider_name is filled only by list queries, and provider_id only by Get.
    /// </summary>
    public class ServerGroupsData
    {
        public int server_group_id;
        public string name;
        public bool enabled;
        public int provider_id;
        public string hostname;
        public string provider_name;

    }


}
