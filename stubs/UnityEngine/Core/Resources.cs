// Stand-in for the Unity engine's Resources, written for this project's build (not the maker's code).
// Serves the assets that the host registered with Host.RegisterResource under a path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static object As(Object asset, Type type)
        {
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            foreach (KeyValuePair<string, Object> r in Host.Resources)
                if (r.Key == path && As(r.Value, systemTypeInstance) is Object found) return found;
            return null;
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.TrimEnd('/');
            List<T> found = new List<T>();
            foreach (KeyValuePair<string, Object> r in Host.Resources)
                if ((folder.Length == 0 || r.Key.StartsWith(folder + "/")) && As(r.Value, typeof(T)) is T t) found.Add(t);
            return found.ToArray();
        }
    }
}
