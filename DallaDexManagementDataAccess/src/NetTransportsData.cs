/*
 * Plain record pairing a provider_id with a net_transport string.
 */
namespace DallaDex.Management.DataAccess {
  public class NetTransportsData {
    public int provider_id;
    public string net_transport;
  }
}
