/*
 * a CopySceneLimit row: a SceneId with a CostItemID and a CostNum.
 */
namespace Shark
{
    public class Tab_CopySceneLimit
    {
        public int Id { get; set; }
        public int SceneId { get; set; }
        public int CostItemID { get; set; }
        public int CostNum { get; set; }
    }
}
