/*
 * a Sounds row: a FullPathName with float FadeInTime and FadeOutTime values.
 */
namespace Shark
{
    public class Tab_Sounds
    {
        public int Id { get; set; }
        public string FullPathName { get; set; }
        public float FadeOutTime { get; set; }
        public float FadeInTime { get; set; }
    }
}
