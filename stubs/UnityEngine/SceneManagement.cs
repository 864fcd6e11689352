// Stand-in for UnityEngine.SceneManagement: a scene is only a name (the first is "Boot"); loading one takes a few frames.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }

        public int buildIndex
        {
            get { return name == SceneManager.BootScene ? 0 : -1; }
        }
    }

    public static class SceneManager
    {
        internal const string BootScene = "Boot";
        internal static string s_ActiveScene = BootScene;

        public static event System.Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene(s_ActiveScene);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            SceneLoad op = new SceneLoad(sceneName);
            Player.s_Operations.Add(op);
            return op;
        }

        private sealed class SceneLoad : AsyncOperation
        {
            private readonly string m_Name;

            public SceneLoad(string name)
            {
                m_Name = name;
            }

            internal override void Step()
            {
                if (progress < 0.9f)
                {
                    // From 0, progress goes to 0.45 and then 0.9, so with activation allowed the
                    // load finishes on the third Step.
                    progress = progress + 0.45f > 0.9f ? 0.9f : progress + 0.45f;
                }
                else if (allowSceneActivation)
                {
                    s_ActiveScene = m_Name;
                    progress = 1f;
                    isDone = true;
                    Debug.Log("Scene loaded: " + m_Name);
                    sceneLoaded?.Invoke(new Scene(m_Name));
                }
            }
        }
    }
}
