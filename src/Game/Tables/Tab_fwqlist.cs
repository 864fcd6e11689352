/*
 * A server-list row: its name, the Ip and Port to connect to, world id, state, IsTuiJian, weight,
 * and start time as long.
 */
namespace Shark
{
    public class Tab_fwqlist
    {
        public int Id { get; set; }
        public string ServerName { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public int WorldId { get; set; }
        public int ServerState { get; set; }
        public int IsTuiJian { get; set; }
        public int Weight { get; set; }
        public long ServerStartTime { get; set; }
    }
}
