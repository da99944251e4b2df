// Stand-in for the Unity engine: the active scene and scene loading. It is not Unity's code.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    internal Scene(string name, int buildIndex)
    {
        this.name = name;
        this.buildIndex = buildIndex;
    }

    public string name { get; }
    public int buildIndex { get; }

    public GameObject[] GetRootGameObjects() => Engine.objects.Where(o => o.transform.parent == null).ToArray();
}

public static class SceneManager
{
    /// <summary>The scenes in build order, and the host's code that creates a scene's objects by name.</summary>
    public static string[] buildList;
    public static Action<string> builder;
    static Scene active;
    static int? pending;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(string sceneName)
    {
        if (Array.IndexOf(buildList, sceneName) < 0) Console.WriteLine($"Scene '{sceneName}' couldn't be loaded: it is not in the build list");
        else LoadScene(Array.IndexOf(buildList, sceneName));
    }

    /// <summary>Loads at the end of the frame; asked for between frames, by the host, it loads at once.</summary>
    public static void LoadScene(int sceneBuildIndex)
    {
        pending = sceneBuildIndex;
        if (!Engine.inFrame) LoadPending();
    }

    internal static void LoadPending()
    {
        if (pending is not int index) return;
        pending = null;
        Engine.Clear();
        active = new Scene(buildList[index], index);
        builder(active.name);
    }
}
