// Stand-in for Unity's asset side: Resources.Load reads <output>/Resources/<path>.json (Unity's
// serialized fields, asset references as resource paths, prefabs as object trees; art is a blank
// placeholder named after its path), and Instantiate clones whole object trees the way Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        static Object Load(string path, Type type)
        {
            if (!cache.TryGetValue(path, out var asset) || asset == null)
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (File.Exists(file))
                    asset = Read(Path.GetFileName(path), JsonDocument.Parse(File.ReadAllText(file)).RootElement, type);
                else if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Mesh)
                    || type == typeof(AudioMixer) || type == typeof(AudioMixerGroup))
                    asset = (Object)Activator.CreateInstance(type, true);
                else
                    return null;
                asset.name = Path.GetFileName(path);
                cache[path] = asset;
            }
            return asset is GameObject go && typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : asset;
        }

        /// <summary>
        /// Unity's UnloadAsset rejects GameObjects and components with an error; in this stub any
        /// object, prefabs included, is simply removed from the cache.
        /// </summary>
        public static void UnloadAsset(Object asset)
        {
            foreach (var key in new List<string>(cache.Keys)) if (ReferenceEquals(cache[key], asset)) cache.Remove(key);
        }

        /// <summary>
        /// Unity unloads only assets that nothing references, and finishes later; this stub drops
        /// every cached asset at once, so the next Load reads the file again and gives a new
        /// object. The returned operation is already done, with progress 1.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            cache.Clear();
            return new AsyncOperation { isDone = true, progress = 1 };
        }

        static Object Read(string name, JsonElement json, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var pending = new List<(object, JsonElement)>();
                var root = Build(json, null, pending);
                foreach (var (target, e) in pending) Fill(target, e, root);
                return root;
            }
            var asset = ScriptableObject.CreateInstance(type);
            Fill(asset, json, null);
            return asset;
        }

        static GameObject Build(JsonElement e, Transform parent, List<(object, JsonElement)> pending)
        {
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject", true);
            if (e.TryGetProperty("tag", out var tag)) go.tag = tag.GetString();
            if (e.TryGetProperty("active", out var active)) go.m_Active = active.GetBoolean();
            var t = go.transform;
            if (e.TryGetProperty("position", out var p)) t.m_LocalPosition = (Vector3)Value(typeof(Vector3), p, null);
            if (e.TryGetProperty("rotation", out var r)) t.m_LocalRotation = Quaternion.Euler((Vector3)Value(typeof(Vector3), r, null));
            if (e.TryGetProperty("scale", out var s)) t.m_LocalScale = (Vector3)Value(typeof(Vector3), s, null);
            if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
            if (e.TryGetProperty("components", out var components))
                foreach (var c in components.EnumerateArray())
                {
                    var component = (Component)Activator.CreateInstance(FindType(c.GetProperty("type").GetString()), true);
                    go.Attach(component);
                    pending.Add((component, c));
                }
            if (e.TryGetProperty("children", out var children))
                foreach (var c in children.EnumerateArray()) Build(c, t, pending);
            return go;
        }

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var found)) return found;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in a.GetTypes())
                    if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
            throw new ArgumentException("No component type " + name);
        }

        static void Fill(object target, JsonElement e, GameObject root)
        {
            foreach (var f in Serialization.Fields(target.GetType()))
            {
                if (e.ValueKind == JsonValueKind.Object && e.TryGetProperty(f.Name, out var v)) f.SetValue(target, Value(f.FieldType, v, root));
                else if (f.GetValue(target) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(target, Value(f.FieldType, default, root));
            }
        }

        // A missing value gives what Unity's serializer gives: "", an empty list or array, a new object.
        static object Value(Type t, JsonElement v, GameObject root)
        {
            bool none = v.ValueKind == JsonValueKind.Undefined || v.ValueKind == JsonValueKind.Null;
            if (t == typeof(string)) return none ? "" : v.GetString();
            if (t == typeof(int)) return none ? 0 : v.GetInt32();
            if (t == typeof(float)) return none ? 0f : (float)v.GetDouble();
            if (t == typeof(bool)) return !none && v.GetBoolean();
            if (t.IsEnum) return none ? Enum.ToObject(t, 0) : v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (none) return null;
                if (v.ValueKind == JsonValueKind.Object)
                {
                    var path = v.GetProperty("ref").GetString();
                    var found = path.Length == 0 ? root.transform : root.transform.Find(path);
                    return t == typeof(GameObject) ? found.gameObject : (object)found.GetComponent(t);
                }
                return Load(v.GetString(), t);
            }
            if (t.IsArray)
            {
                var items = none ? new List<JsonElement>() : new List<JsonElement>(v.EnumerateArray());
                var array = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(Value(t.GetElementType(), items[i], root), i);
                return array;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                if (!none) foreach (var item in v.EnumerateArray()) list.Add(Value(t.GetGenericArguments()[0], item, root));
                return list;
            }
            var o = Serialization.Create(t);
            Fill(o, v, root);
            return o;
        }
    }

    static class Serialization
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The fields Unity serializes: public or [SerializeField], of a serializable type.</summary>
        internal static List<FieldInfo> Fields(Type type)
        {
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All))
                    if (!f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        && Serializable(f.FieldType)) list.Add(f);
            return list;
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Jagged and multidimensional arrays, and lists of lists, count as serializable here,
            // but Unity's serializer skips such nested and multilevel containers.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>As Unity: the parameterless constructor where there is one, else no constructor at all.</summary>
        internal static object Create(Type t) =>
            t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
    }

    static class Cloner
    {
        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root;
            Host.Suspend(true);
            try
            {
                root = Copy(source, parent, map, pairs, source.name + "(Clone)");
                foreach (var (from, to) in pairs)
                    foreach (var f in Serialization.Fields(from.GetType())) f.SetValue(to, Value(f.GetValue(from), map));
            }
            finally { Host.Suspend(false); }
            Host.AwakeTree(root);
            return root;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs, string name)
        {
            var go = new GameObject(name, true) { isAsset = false, tag = source.tag, m_Active = source.m_Active };
            var t = source.transform is RectTransform ? new RectTransform() : new Transform();
            t.CopyFrom(source.transform);
            t.m_GameObject = go;
            go.m_Transform = t;
            map[source] = go;
            map[source.transform] = t;
            if (parent == null) Host.roots.Add(go);
            else { t.m_Parent = parent; parent.m_Children.Add(t); }
            foreach (var c in source.components)
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in source.transform.m_Children) Copy(child.gameObject, t, map, pairs, child.name);
            return go;
        }

        static object Value(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (v is Array a)
            {
                var array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) array.SetValue(Value(a.GetValue(i), map), i);
                return array;
            }
            if (v is IList list)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(Value(item, map));
                return copy;
            }
            var clone = Serialization.Create(v.GetType());
            foreach (var f in Serialization.Fields(v.GetType())) f.SetValue(clone, Value(f.GetValue(v), map));
            return clone;
        }
    }
}
