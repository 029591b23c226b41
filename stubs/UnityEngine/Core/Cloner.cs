// Part of the Unity engine stand-in (Object.Instantiate), written for this project's build (not the maker's code).
// Clones a GameObject with its children and components; references that point inside the original hierarchy
// are pointed at the clone. Game scripts keep their serialized fields (public or [SerializeField]);
// engine stand-in components keep all their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
            if (sourceGo == null)
            {
                // This is a shallow memberwise copy, so a list or array field is shared with the
                // original. Unity's Instantiate copies such an object's serialized data, giving
                // the copy its own lists and arrays.
                Object copy = (Object)MemberwiseCopy(original);
                copy.instanceId = new Object().instanceId;
                copy.name = original.name + "(Clone)";
                copy.OnCloned();
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = CloneTree(sourceGo, map);
            clone.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component src && !(src is Transform))
                {
                    CopyFields(src, pair.Value, map, src.GetType());
                    if (!(src is MonoBehaviour)) ((Component)pair.Value).OnCloned();
                }

            // Placed while held inactive, so that Awake and OnEnable see the final place.
            bool active = clone.activeSelfFlag;
            clone.activeSelfFlag = false;
            Transform t = clone.transform;
            if (parent != null) t.SetParent(parent, false);
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            if (parent != null && worldSpace && !position.HasValue)
            {
                t.position = sourceGo.transform.position;
                t.rotation = sourceGo.transform.rotation;
            }
            clone.activeSelfFlag = active;
            Host.HierarchyActivationChanged(clone);
            return original is GameObject ? clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.activeSelfFlag = src.activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPos = src.transform.localPos;
            go.transform.localRot = src.transform.localRot;
            go.transform.localScl = src.transform.localScl;
            if (src.transform is RectTransform sr && go.transform is RectTransform dr)
            {
                dr.sizeDelta = sr.sizeDelta;
                dr.anchorMin = sr.anchorMin;
                dr.anchorMax = sr.anchorMax;
                dr.pivot = sr.pivot;
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(go);
                go.components.Add(copy);
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledSilently(b.enabled);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children.ToList())
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTransform = go.transform;
                go.transform.children.Add(childClone.transform);
            }
            return go;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, Type type)
        {
            bool engine = IsEngineType(type);
            foreach (FieldInfo f in Fields(type))
            {
                if (!engine && !IsEngineType(f.DeclaringType) && !Serialized(f)) continue;
                f.SetValue(dst, Remap(f.GetValue(src), map, !engine));
            }
        }

        static object Remap(object value, Dictionary<object, object> map, bool deep)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Events.UnityEventBase ev) return ev.CloneWithoutListeners();
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is Delegate) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map, deep), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(Remap(item, map, deep));
                return copy;
            }
            if (deep && (t.IsSerializable || t.IsValueType) && !IsEngineType(t) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) f.SetValue(copy, Remap(f.GetValue(value), map, deep));
                return copy;
            }
            // An instance of a class without [Serializable], or of one with no parameterless
            // constructor, is shared by reference with the original. Unity's serializer skips a
            // field whose class lacks [Serializable], so there the clone keeps the value its own
            // initializer gives.
            return value;
        }

        static object MemberwiseCopy(object o)
        {
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return clone.Invoke(o, null);
        }
    }
}
