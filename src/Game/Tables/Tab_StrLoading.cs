/*
 * a StrLoading row: a Text with a SceneID, a Weight and three min and max pairs, LvlMin and
 * LvlMax, AdvanceMin and AdvanceMax, VIPMin and VIPMax.
 */
namespace Shark
{
    public class Tab_StrLoading
    {
        public int Id { get; set; }
        public int SceneID { get; set; }
        public int LvlMin { get; set; }
        public int LvlMax { get; set; }
        public int AdvanceMin { get; set; }
        public int AdvanceMax { get; set; }
        public int VIPMin { get; set; }
        public int VIPMax { get; set; }
        public int Weight { get; set; }
        public string Text { get; set; }
    }
}
