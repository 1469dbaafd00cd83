// Stand-in for Unity's scene manager (UnityEngine.SceneManagement). The host says how a build index is made
// (build) and names the scenes (sceneNames); a load asked during a frame takes effect at its end.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] sceneNames = new string[0];
        public static Action<int> build;
        static int active = -1;
        static int? asked;
        static AsyncOperation loading;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = active >= 0 && active < sceneNames.Length ? sceneNames[active] : "" };
        public static void LoadScene(int sceneBuildIndex) => asked = sceneBuildIndex;
        public static void LoadScene(string sceneName) => asked = Array.IndexOf(sceneNames, sceneName);

        /// <summary>Progress rises to 0.9 over three frames; the scene loads once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => loading = new AsyncOperation { scene = sceneBuildIndex };

        internal static void Begin(int index)
        {
            active = index;
            asked = null;
            loading = null;
        }

        internal static void EndFrame()
        {
            if (loading != null)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                if (loading.progress >= 0.9f && loading.allowSceneActivation)
                {
                    loading.progress = 1;
                    loading.isDone = true;
                    asked = loading.scene;
                }
            }
            if (asked is int index) Engine.Load(index);
        }
    }
}
