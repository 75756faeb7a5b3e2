// Stand-in for Unity's UnityEngine.SceneManagement: the active scene is the one the player loaded last.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Application.loadedLevel, name = Application.loadedLevelName }; }
    }
}
