/*
 * A world boss row: its scene, type, refresh level and refresh type with a parameter, class, tired
 * value, and EquipOrder as text.
 */
namespace Shark
{
    public class Tab_WorldBoss
    {
        public int Id { get; set; }
        public int SceneID { get; set; }
        public int Type { get; set; }
        public int RefreshLevel { get; set; }
        public int RefreshType { get; set; }
        public int Param { get; set; }
        public int Class { get; set; }
        public int Tired { get; set; }
        public string EquipOrder { get; set; }
    }
}
