namespace Shark
{
    public class Tab_WorldBoss
    {
        public int Id { get; set; }
        public int SceneID { get; set; }
    }
}
