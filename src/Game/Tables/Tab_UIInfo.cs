/*
 * UIManager.Show loads Path's prefab, attaches Script's class, parents under Root.
 */
namespace Shark
{
    public class Tab_UIInfo
    {
        public int Id { get; set; }
        public string Path { get; set; }
        public string Script { get; set; }
        public string Root { get; set; }
    }
}
