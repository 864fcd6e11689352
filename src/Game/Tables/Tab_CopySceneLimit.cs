namespace Shark
{
    public class Tab_CopySceneLimit
    {
        public int Id { get; set; }
        public int SceneId { get; set; }
    }
}
