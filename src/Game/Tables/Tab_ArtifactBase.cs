/*
 * an ArtifactBase row holding its Id, Class, Index and LevelUpType.
 */
namespace Shark
{
    public class Tab_ArtifactBase
    {
        public int Id { get; set; }
        public int Class { get; set; }
        public int Index { get; set; }
        public int LevelUpType { get; set; }
    }
}
