/*
 * Holds one row of per-server numeric tuning settings, keyed by server_id and server_group_id, as
 * public fields with no behaviour of its own.
 */
namespace DallaDex.Management.DataAccess
{
	using System.Data.OleDb;

	public class DallaDexServersData
	{
		public int server_id;
		public int server_group_id;
		public byte core_procs;
		public short core_timeout;
		public int rtp_min_port;
		public int rtp_max_port;
		public short rtsp_max_header_size;
		public short rtsp_max_body_size;
		public int fc_max_chunk_size;
		public int fc_max_block_size;
		public short fc_max_mem_alloc;
		public short fc_warn_mem_alloc;
	}
}
