// Stand-in for the Unity engine's scene loading: a load waits for the end of the frame, when the
// frame loop (Engine.cs) removes the old scene's objects and hands the scene's name to the host.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene;

        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        /// <summary>The scene loaded last.</summary>
        public static Scene GetActiveScene()
        {
            return new Scene { name = activeScene };
        }
    }
}
