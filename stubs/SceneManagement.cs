// Stand-in for the Unity engine's scene loading: the host builds the scene requested.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string requested;

    public static void LoadScene(string sceneName) => requested = sceneName;
}
