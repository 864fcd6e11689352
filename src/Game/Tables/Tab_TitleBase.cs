/*
 * a TitleBase row under its ID: Name, AtlasId, EffectName and Icon.
 */
namespace Shark
{
    public class Tab_TitleBase
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int AtlasId { get; set; }
        public string EffectName { get; set; }
        public string Icon { get; set; }
    }
}
