// Stand-in for Unity's scene loading: buildSettings holds each scene's name and the code that lays it out.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static readonly Dictionary<string, Action> buildSettings = new();

    public static void LoadScene(string sceneName)
    {
        if (!buildSettings.TryGetValue(sceneName, out var layout))
            Console.Error.WriteLine($"Scene '{sceneName}' is not in the build settings.");
        else
        {
            PlayerLoop.scene.Clear();
            layout();
        }
    }
}
