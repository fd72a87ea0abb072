// Stand-in for Unity: a scene load is done by Engine.Flush at the end of the frame.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static Action<string> sceneLoaded;
    internal static string pending;

    public static void LoadScene(string name)
    {
        pending = name;
    }
}
