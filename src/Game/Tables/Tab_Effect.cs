/*
 * an Effect row: a Path, an EffectID, and float DelayTime and Duration values.
 */
namespace Shark
{
    public class Tab_Effect
    {
        public int Id { get; set; }
        public string Path { get; set; }
        public int EffectID { get; set; }
        public float DelayTime { get; set; }
        public float Duration { get; set; }
    }
}
