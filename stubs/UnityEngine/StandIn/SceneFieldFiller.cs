// Stand-in for what a Unity scene file holds in a script's serialized fields, and for the copy of
// those fields that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static class SceneFieldFiller
    {
        static readonly HashSet<(Component, string)> keptEmpty = new HashSet<(Component, string)>();

        /// <summary>Fields that the scene leaves empty (set while the game runs), for the scene being built.</summary>
        public static void KeepEmpty(Component c, params string[] fields)
        {
            foreach (string f in fields) keptEmpty.Add((c, f));
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        static bool IsGameScript(Type t) { return t.Assembly != typeof(Engine).Assembly; }

        /// <summary>
        /// Serialized fields that the host left empty get what the scene would hold: "" for strings, empty
        /// arrays and lists, a new object named after a GameObject field, the scene's own game script of a
        /// field's type (else a new object with that script), a new object with an engine component, and a
        /// blank asset for the other Unity objects.
        /// </summary>
        public static void Fill(IList<GameObject> scene)
        {
            List<GameObject> all = scene.ToList();
            for (int i = 0; i < all.Count; i++)
                foreach (Component c in all[i].components.ToList())
                {
                    if (!IsGameScript(c.GetType())) continue;
                    foreach (FieldInfo f in Fields(c.GetType()).Where(Serialized))
                        if (f.GetValue(c) == null && !keptEmpty.Contains((c, f.Name))) f.SetValue(c, Value(f.FieldType, f.Name, all));
                }
            keptEmpty.Clear();
        }

        /// <summary>What Unity's serialization gives a prefab's script: "" for strings, empty arrays and lists.</summary>
        internal static void Defaults(Component c)
        {
            if (!IsGameScript(c.GetType())) return;
            foreach (FieldInfo f in Fields(c.GetType()).Where(Serialized))
                if (f.GetValue(c) == null && (f.FieldType == typeof(string) || f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
                    f.SetValue(c, Value(f.FieldType, f.Name, null));
        }

        static object Value(Type type, string name, List<GameObject> scene)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) { GameObject go = new GameObject(name); scene.Add(go); return go; }
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                if (IsGameScript(type))
                    foreach (GameObject o in scene)
                        foreach (Component c in o.components)
                            if (type.IsInstanceOfType(c)) return c;
                GameObject holder = typeof(Transform).IsAssignableFrom(type) ? new GameObject(name, type) : new GameObject(name);
                scene.Add(holder);
                return holder.AddComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                Object asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            return null;
        }

        /// <summary>After Instantiate: references into the copied objects point at the copies; arrays and lists are copied.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                else if (v is Array a)
                {
                    Array b = (Array)a.Clone();
                    for (int i = 0; i < b.Length; i++)
                        if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object ec)) b.SetValue(ec, i);
                    f.SetValue(c, b);
                }
                else if (v is IList list && v.GetType().IsGenericType)
                {
                    IList copyList = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in list) copyList.Add(e is Object eo && map.TryGetValue(eo, out Object ec) ? ec : e);
                    f.SetValue(c, copyList);
                }
            }
        }
    }
}
