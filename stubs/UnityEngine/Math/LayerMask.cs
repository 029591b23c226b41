// Stand-in for the Unity engine's LayerMask (UnityEngine), written for this project's build; not the maker's code.
using System;

namespace UnityEngine
{
    // A 32-bit set of layers (bit n = layer n). The layer names are Unity's built-in ones
    // (0 Default, 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI) plus the names the host
    // registers at run time (a project's own layers come from its settings, which are not code).
    [Serializable]
    public struct LayerMask
    {
        private int m_Mask;

        private static readonly object s_Lock = new object();
        private static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            SetBuiltinNames();
        }

        private static void SetBuiltinNames()
        {
            for (int i = 0; i < 32; i++) s_Names[i] = null;
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }

        public static int NameToLayer(string layerName)
        {
            if (layerName == null) return -1;
            lock (s_Lock)
            {
                for (int i = 0; i < 32; i++)
                {
                    if (s_Names[i] == layerName) return i;
                }
            }
            return -1;
        }

        internal static void RegisterLayer(int layer, string layerName)
        {
            lock (s_Lock) s_Names[layer] = layerName;
        }

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new ArgumentNullException("layerNames");
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
