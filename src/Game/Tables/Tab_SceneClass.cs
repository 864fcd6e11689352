/*
 * Table row for a scene: its resource path and name, light maps, background music, type, entry x
 * and z, and loading screen path. It also carries flags for camera recovery, the fly effect, the
 * boss movie and copy-scene entry.
 */
namespace Shark
{
    public class Tab_SceneClass
    {
        public int Id { get; set; }
        public string Path { get; set; }
        public string ResName { get; set; }
        public bool RecoverCamera { get; set; }
        public string FirstLightMap { get; set; }
        public string SecondLightMap { get; set; }
        public int BGMusic { get; set; }
        public int Type { get; set; }
        public float Entry_x { get; set; }
        public float Entry_z { get; set; }
        public string LoadingPath { get; set; }
        public int CopySceneID { get; set; }
        public bool ChangeSceneFlyEffect { get; set; }
        public bool IsShowBossMov { get; set; }
        public bool CanEnterCopyScene { get; set; }

        /// <summary>
        /// SceneID is not a column of its own; it returns CopySceneID.
        /// </summary>
        public int SceneID
        {
            get { return CopySceneID; }
        }
    }
}
