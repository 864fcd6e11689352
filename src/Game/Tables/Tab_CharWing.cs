/*
 * a CharWing row: MountModel, BindPoint, Dummy and AnimPath strings, plus a float scale per axis
 * in ScaleX, ScaleY and ScaleZ.
 */
namespace Shark
{
    public class Tab_CharWing
    {
        public int Id { get; set; }
        public string MountModel { get; set; }
        public string BindPoint { get; set; }
        public string Dummy { get; set; }
        public float ScaleX { get; set; }
        public float ScaleY { get; set; }
        public float ScaleZ { get; set; }
        public string AnimPath { get; set; }
    }
}
