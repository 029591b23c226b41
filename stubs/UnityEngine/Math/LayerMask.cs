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

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask m;
            m.m_Mask = intVal;
            return m;
        }

        /// <summary>The layer index with this name, or -1.</summary>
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

        /// <summary>The name of the layer, or "" when it has none.</summary>
        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            lock (s_Lock)
            {
                return s_Names[layer] ?? "";
            }
        }

        /// <summary>Mask with the bits of the named layers set; unknown names are skipped.</summary>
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

        /// <summary>Host side: names a layer (as the project's settings would). Replaces any name it had.</summary>
        internal static void RegisterLayer(int layer, string layerName)
        {
            if (layer < 0 || layer > 31) throw new ArgumentOutOfRangeException("layer");
            lock (s_Lock)
            {
                for (int i = 0; i < 32; i++)
                {
                    if (i != layer && s_Names[i] == layerName) s_Names[i] = null;
                }
                s_Names[layer] = layerName;
            }
        }

        /// <summary>Host side: gives the name the first free user layer (8..31) unless it has one; returns its index.</summary>
        internal static int RegisterLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) throw new ArgumentException("layerName");
            lock (s_Lock)
            {
                for (int i = 0; i < 32; i++)
                {
                    if (s_Names[i] == layerName) return i;
                }
                for (int i = 8; i < 32; i++)
                {
                    if (s_Names[i] == null)
                    {
                        s_Names[i] = layerName;
                        return i;
                    }
                }
            }
            throw new InvalidOperationException("No free layer for '" + layerName + "'.");
        }

        /// <summary>Host side: forgets the registered names, keeping the built-in ones.</summary>
        internal static void ResetLayers()
        {
            lock (s_Lock)
            {
                SetBuiltinNames();
            }
        }
    }
}
