/*
 * a Ladder row: an Id with two integers, DIdShenQi and SIdShenQi.
 */
namespace Shark
{
    public class Tab_Ladder
    {
        public int Id { get; set; }
        public int DIdShenQi { get; set; }
        public int SIdShenQi { get; set; }
    }
}
