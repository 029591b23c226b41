// Stand-in for the Unity engine's Gizmos, written for this project's build; not the maker's code.
// Gizmos draw only in the editor's scene view, so the drawing calls do nothing here.
using System;

namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
