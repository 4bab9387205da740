using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class ServerGroupTests : DbTest
	{
		[Fact]
		public void ServerGroupWithServerAndPorts()
		{
			int providerId = NewProvider("SG policy");
			ServerGroups groups = new ServerGroups(trans);
			groups.Add(new ServerGroupsData { name = "East", enabled = true, provider_id = providerId, hostname = "east.test" });
			int groupId;
			groups.GetPrimaryKey("East", out groupId);
			Servers servers = new Servers(trans);
			servers.Add(new ServersData { name = "east-1", enabled = true, hostname = "east-1.test", version = "4.1", root_path = "/content",
				num_threads = 50, subagent_port = 8001, max_conn = 200, http_max_header_size = short.MinValue, http_max_body_size = 4096 });
			int serverId;
			servers.GetPrimaryKey("east-1", out serverId);
			new DallaDexServers(trans).Add(new DallaDexServersData { server_id = serverId, server_group_id = groupId, core_procs = 3,
				core_timeout = 10, rtp_min_port = 6000, rtp_max_port = 7000, rtsp_max_header_size = 1024, rtsp_max_body_size = 1024,
				fc_max_chunk_size = 64, fc_max_block_size = 256, fc_max_mem_alloc = 512, fc_warn_mem_alloc = 400 });
			ProtocolPorts ports = new ProtocolPorts(trans);
			ports.Add(new ProtocolPortsData { server_id = serverId, protocol = "RTSP", port = 554 });
			ports.Add(new ProtocolPortsData { server_id = serverId, protocol = "HTTP", port = 80 });

			ServerGroupsData group = groups.Get(groupId);
			group.name = "West";
			group.enabled = false;
			groups.Update(group);
			Assert.Equal("West", groups.Get(groupId).name);
			Assert.False(groups.Get(groupId).enabled);
			ServersData server = servers.Get(serverId);
			Assert.Equal((byte)50, server.num_threads);
			Assert.Equal(short.MinValue, server.http_max_header_size);
			Assert.Equal(groupId, new DallaDexServers(trans).Get(serverId).server_group_id);
			Assert.Equal(2, ports.GetListBy__server_id(serverId).Length);

			servers.Delete(serverId);
			Assert.Empty(ports.GetListBy__server_id(serverId));
			Assert.Empty(new DallaDexServers(trans).GetListBy__server_group_id(groupId));
			groups.Delete(groupId);
			Assert.Throws<OleDbException>(() => groups.Get(groupId));
		}
	}
}
