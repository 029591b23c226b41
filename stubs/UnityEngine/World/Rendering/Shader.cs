// Stand-in for the Unity engine's Shader, written for this project's build; not the maker's code.
// Shaders are assets, not code: Find hands out one Shader object per name; PropertyToID gives each
// property name a stable number.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> byName = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly List<string> idNames = new List<string>();

        public int renderQueue = 2000;

        public Shader() { }

        public Shader(string name) { this.name = name; }

        public bool isSupported { get { return true; } }

        public static Shader Find(string name)
        {
            if (name == null) return null;
            Shader shader;
            if (!byName.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader(name);
                byName[name] = shader;
            }
            return shader;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id))
            {
                id = idNames.Count + 1;
                ids[name] = id;
                idNames.Add(name);
            }
            return id;
        }

        internal static string IDToName(int id)
        {
            return id >= 1 && id <= idNames.Count ? idNames[id - 1] : "#" + id;
        }
    }
}
