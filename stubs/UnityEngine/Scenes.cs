// A plain stand-in for the Unity engine's scenes.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // The host's code that builds each scene
    public static readonly Dictionary<string, Action> scenes = new();
    public static string loadedScene;
    static string next;

    // Takes effect at the end of the frame, or at once outside a frame
    public static void LoadScene(string sceneName)
    {
        next = sceneName;
        if (!Engine.inFrame)
        {
            Apply();
        }
    }

    internal static void Apply()
    {
        if (next != null)
        {
            Engine.objects.Clear();
            Engine.invokes.Clear();
            loadedScene = next;
            next = null;
            scenes[loadedScene]();
        }
    }
}
