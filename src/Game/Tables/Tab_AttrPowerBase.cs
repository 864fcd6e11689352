/*
 * an AttrPowerBase row: an integer Id and a float Ratio.
 */
namespace Shark
{
    public class Tab_AttrPowerBase
    {
        public int Id { get; set; }
        public float Ratio { get; set; }
    }
}
