// Stand-in for UnityEngine: Resources.Load of JSON prefabs and Instantiate's deep clone of a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Prefabs load here from JSON files in a Resources folder beside the program rather than from
    /// built assets. Each loaded tree is cached by path until Player.Reset. A node gives an
    /// optional name and active flag, components keyed by class name with member values, and
    /// children; the tree is made of asset objects outside the live scene. References to objects or
    /// components are paths from the prefab root, set only after the whole tree is built.
    /// Instantiate deep-copies a tree and points references inside it at the copies.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Prefab.Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Prefab.Load(path, typeof(T)) as T;
        }
    }

    internal static class Prefab
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, GameObject> s_Cache = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static void ClearCache()
        {
            s_Cache.Clear();
        }

        internal static Object Load(string path, Type type)
        {
            bool wantsObject = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (!wantsObject)
            {
                // Any other requested type, such as a texture or text asset, gives null here
                // without reading a file, where Unity would load that asset.
                return null;
            }
            if (!s_Cache.TryGetValue(path, out GameObject go))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
                if (!File.Exists(file))
                {
                    // Unity returns null silently for a missing resource; this warns with the full
                    // file path first.
                    Debug.LogWarning("Resources.Load: no prefab " + file);
                    return null;
                }
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    List<Action> links = new List<Action>();
                    go = Build(doc.RootElement, Path.GetFileName(path), null, links);
                    foreach (Action link in links)
                    {
                        link();
                    }
                }
                s_Cache[path] = go;
            }
            return type == typeof(Object) || type == typeof(GameObject) ? go : go.GetComponent(type);
        }

        private static GameObject Build(JsonElement e, string defaultName, GameObject root, List<Action> links)
        {
            string name = e.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName;
            GameObject go = new GameObject(name, true);
            root = root ?? go;
            if (e.TryGetProperty("active", out JsonElement a))
            {
                go.m_ActiveSelf = a.GetBoolean();
            }
            if (e.TryGetProperty("components", out JsonElement comps))
            {
                foreach (JsonProperty cp in comps.EnumerateObject())
                {
                    Type t = FindType(cp.Name);
                    if (t == null)
                    {
                        Debug.LogWarning("Prefab " + root.name + ": no component class " + cp.Name);
                        continue;
                    }
                    // A component named twice, or already present like the Transform, is reused,
                    // so later entries only set more members.
                    Component c = t == typeof(Transform) ? go.transform : go.GetComponent(t) ?? go.AddComponent(t);
                    foreach (JsonProperty mp in cp.Value.EnumerateObject())
                    {
                        SetMember(c, mp.Name, mp.Value.Clone(), root, links);
                    }
                }
            }
            if (e.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement ce in children.EnumerateArray())
                {
                    Link(Build(ce, "GameObject", root, links), go);
                }
            }
            return go;
        }

        private static void Link(GameObject child, GameObject parent)
        {
            child.transform.m_Parent = parent.transform;
            parent.transform.m_Children.Add(child.transform);
        }

        private static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found))
            {
                return found;
            }
            for (int pass = 0; pass < 2 && found == null; pass++)
            {
                if (pass == 1)
                {
                    try
                    {
                        // On the second pass, the Hotfix assembly is loaded in case the class
                        // lives there. A load failure is ignored, and unresolved names are not
                        // cached, so they are searched again next time.
                        Assembly.Load("Hotfix");
                    }
                    catch (Exception)
                    {
                    }
                }
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types = Array.FindAll(ex.Types, x => x != null);
                    }
                    foreach (Type t in types)
                    {
                        if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                        {
                            found = t;
                            break;
                        }
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
            }
            if (found != null)
            {
                s_Types[name] = found;
            }
            return found;
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null)
                {
                    return f;
                }
                PropertyInfo p = t.GetProperty(name, Members);
                if (p != null && p.SetMethod != null)
                {
                    return p;
                }
            }
            return null;
        }

        private static Type ElementType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetElementType();
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return t.GetGenericArguments()[0];
            }
            return null;
        }

        private static bool IsRef(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        private static void SetMember(Component c, string name, JsonElement value, GameObject root, List<Action> links)
        {
            MemberInfo m = FindMember(c.GetType(), name);
            if (m == null)
            {
                Debug.LogWarning("Prefab " + root.name + ": " + c.GetType().Name + " has no member " + name);
                return;
            }
            Type t = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
            Type elem = ElementType(t);
            if (IsRef(t) || (elem != null && IsRef(elem)))
            {
                links.Add(() => Assign(c, m, value, t, root));
                return;
            }
            Assign(c, m, value, t, root);
        }

        private static void Assign(Component c, MemberInfo m, JsonElement value, Type t, GameObject root)
        {
            try
            {
                if (m is FieldInfo f)
                {
                    f.SetValue(c, Convert(value, t, root));
                }
                else
                {
                    ((PropertyInfo)m).SetValue(c, Convert(value, t, root));
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("Prefab: cannot set " + c.GetType().Name + "." + m.Name + ": " + (ex.InnerException ?? ex).Message);
            }
        }

        private static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            Type elem = ElementType(t);
            if (elem != null && v.ValueKind == JsonValueKind.Array)
            {
                List<object> items = new List<object>();
                foreach (JsonElement item in v.EnumerateArray())
                {
                    items.Add(Convert(item, elem, root));
                }
                IList result = t.IsArray ? (IList)Array.CreateInstance(elem, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                {
                    if (t.IsArray)
                    {
                        result[i] = items[i];
                    }
                    else
                    {
                        result.Add(items[i]);
                    }
                }
                return result;
            }
            if (IsRef(t))
            {
                return Resolve(root, v.GetString(), t);
            }
            string s = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(string))
            {
                return s;
            }
            if (t.IsEnum)
            {
                // Enum values may be given as a number or as a case-insensitive name.
                return long.TryParse(s, out long number) ? Enum.ToObject(t, number) : Enum.Parse(t, s, true);
            }
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        private static object Resolve(GameObject root, string path, Type t)
        {
            // Reference paths are relative to the prefab root; "" or "." names the root itself.
            Transform found = path == "" || path == "." ? root.transform : root.transform.Find(path);
            if (found == null)
            {
                Debug.LogWarning("Prefab " + root.name + ": no object at path " + path);
                return null;
            }
            if (t == typeof(GameObject))
            {
                return found.gameObject;
            }
            Component c = found.gameObject.GetComponent(t);
            if (c == null)
            {
                Debug.LogWarning("Prefab " + root.name + ": no " + t.Name + " on " + path);
            }
            return c;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                return original.CloneRaw();
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component c && !(c is Transform))
                {
                    Remap(c, map);
                }
            }
            copy.name = src.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                if (o is GameObject g)
                {
                    g.m_IsAsset = false;
                }
            }
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            else
            {
                Player.s_Roots.Add(copy.transform);
                Player.RefreshTree(copy);
            }
            return original is Component ? map[original] : copy;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.m_ActiveSelf = src.m_ActiveSelf;
            dst.layer = src.layer;
            map[src] = dst;
            Transform st = src.transform;
            Transform dt = dst.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            map[st] = dt;
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component sc = src.m_Components[i];
                if (sc.m_Destroyed)
                {
                    continue;
                }
                Component dc = (Component)sc.CloneRaw();
                dc.m_GameObject = dst;
                if (dc is MonoBehaviour mb)
                {
                    mb.m_Awoken = mb.m_Started = mb.m_OnEnabled = false;
                }
                dst.m_Components.Add(dc);
                map[sc] = dc;
            }
            foreach (Transform child in st.m_Children)
            {
                Link(CloneTree(child.gameObject, map), dst);
            }
            return dst;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members))
                {
                    // Set to null or zero here. Unity leaves [NonSerialized] fields of a clone at
                    // their field-initializer values, and does the same for delegates, which this
                    // code also clears.
                    if (f.IsNotSerialized)
                    {
                        f.SetValue(c, null);
                        continue;
                    }
                    object value = f.GetValue(c);
                    object copy = RemapValue(value, map);
                    if (!ReferenceEquals(copy, value))
                    {
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        private static object RemapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : value;
            }
            if (value is Delegate)
            {
                return null;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(RemapItem(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value == null || !value.GetType().IsGenericType)
            {
                return value;
            }
            Type def = value.GetType().GetGenericTypeDefinition();
            if (def == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                {
                    copy.Add(RemapItem(item, map));
                }
                return copy;
            }
            // Unity does not serialize dictionaries, so a clone's dictionary starts from its
            // initializer there; here it is a new dictionary with remapped values.
            if (def == typeof(Dictionary<,>))
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    copy.Add(entry.Key, RemapItem(entry.Value, map));
                }
                return copy;
            }
            return value;
        }

        private static object RemapItem(object item, Dictionary<Object, Object> map)
        {
            return item is Object o && map.TryGetValue(o, out Object mapped) ? mapped : item;
        }
    }
}
