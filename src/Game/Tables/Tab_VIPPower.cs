/*
 * Row of the VIP power table: an Id with its RMBID.
 */
namespace Shark
{
    public class Tab_VIPPower
    {
        public int Id { get; set; }
        public int RMBID { get; set; }
    }
}
