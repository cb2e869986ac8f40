// Stand-in for the Unity engine's UnityEngine.SceneManagement: the active scene is the one Application loaded last.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
}

public static class SceneManager
{
    public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
}
