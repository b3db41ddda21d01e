// Stand-in for the Unity engine's UI and scene manager, not Unity itself: what src/ uses of them.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>A load takes effect at the end of the frame (see Engine).</summary>
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.scenes.Count;

        public static Scene GetActiveScene() =>
            new Scene { name = Engine.scenes[Engine.activeScene].name, buildIndex = Engine.activeScene };

        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Engine.scenes.FindIndex(s => s.name == sceneName));
    }
}
