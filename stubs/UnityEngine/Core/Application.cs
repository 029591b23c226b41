// Stand-in for the Unity engine's Application, written for this project's build (not the maker's code).
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get { return Host.DataPath; } }

        // Opens nothing: the host records the URL (Host.OpenedUrls).
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
    }
}
