/*
 * a CopySceneTower row: LevelLimit, YuanShenLevelLimit and ConditionType under its Id.
 */
namespace Shark
{
    public class Tab_CopySceneTower
    {
        public int Id { get; set; }
        public int LevelLimit { get; set; }
        public int YuanShenLevelLimit { get; set; }
        public int ConditionType { get; set; }
    }
}
