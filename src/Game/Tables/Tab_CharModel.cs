/*
 * a CharModel row: ResPath and AnimPath strings plus three float camera values, CamZDis, CamYDis
 * and CamYRota.
 */
namespace Shark
{
    public class Tab_CharModel
    {
        public int Id { get; set; }
        public string ResPath { get; set; }
        public string AnimPath { get; set; }
        public float CamZDis { get; set; }
        public float CamYDis { get; set; }
        public float CamYRota { get; set; }
    }
}
