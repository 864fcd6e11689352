// Stand-in for the Unity player loop: frames, lifecycle calls, coroutines and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame advances time by a fixed 1/30 second, whatever real time passed. It then works
    /// over the behaviours on live objects found at its start, in this order: Start for enabled
    /// ones not yet started, Update, pending async operations, coroutines waiting on the frame,
    /// LateUpdate, coroutines waiting for its end, and finally destroys deferred during the frame.
    /// Lifecycle and message methods are found by reflection on the component's own classes below
    /// MonoBehaviour and cached per name and argument count. Exceptions they throw are logged, not
    /// propagated. Reset destroys every root and clears the shared lists, caches, time and quit
    /// flag.
    /// </summary>
    public static class Player
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<Transform> s_Roots = new List<Transform>();
        internal static readonly List<AsyncOperation> s_Operations = new List<AsyncOperation>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        public static bool QuitRequested { get; internal set; }

        public static void Frame()
        {
            Time.Advance(1.0 / 30.0);
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_OnEnabled && !mb.m_Started)
                {
                    mb.m_Started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_OnEnabled && mb.m_Started)
                {
                    Call(mb, "Update");
                }
            }
            foreach (AsyncOperation op in s_Operations.ToArray())
            {
                op.Step();
            }
            s_Operations.RemoveAll(op => op.isDone);
            RunCoroutines(false);
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_OnEnabled && mb.m_Started)
                {
                    Call(mb, "LateUpdate");
                }
            }
            RunCoroutines(true);
            ProcessDestroys();
        }

        public static void Reset()
        {
            foreach (Transform root in s_Roots.ToArray())
            {
                DestroyNow(root.gameObject);
            }
            s_Roots.Clear();
            s_Coroutines.Clear();
            s_Operations.Clear();
            s_PendingDestroy.Clear();
            Prefab.ClearCache();
            SceneManagement.SceneManager.s_ActiveScene = SceneManagement.SceneManager.BootScene;
            Time.Reset();
            QuitRequested = false;
        }

        internal static IEnumerable<Transform> AllLive()
        {
            Stack<Transform> stack = new Stack<Transform>();
            for (int i = s_Roots.Count - 1; i >= 0; i--)
            {
                stack.Push(s_Roots[i]);
            }
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t;
                for (int i = t.m_Children.Count - 1; i >= 0; i--)
                {
                    stack.Push(t.m_Children[i]);
                }
            }
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> result = new List<MonoBehaviour>();
            foreach (Transform t in new List<Transform>(AllLive()))
            {
                foreach (Component c in t.gameObject.m_Components)
                {
                    if (c is MonoBehaviour mb)
                    {
                        result.Add(mb);
                    }
                }
            }
            return result;
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    mb.RefreshState();
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                RefreshTree(child.gameObject);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (s_Methods.TryGetValue((type, name + args), out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && m.GetParameters().Length == args && !m.ContainsGenericParameters)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Methods[(type, name + args)] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m != null)
            {
                Invoke(mb, m, null);
            }
        }

        private static void Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException.ToString());
            }
        }

        internal static bool SendMessage(GameObject go, string methodName, object value)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour))
                {
                    continue;
                }
                MethodInfo m = FindMethod(c.GetType(), methodName, 1);
                if (m != null)
                {
                    Invoke(c, m, new object[] { value });
                    received = true;
                    continue;
                }
                m = FindMethod(c.GetType(), methodName, 0);
                if (m != null)
                {
                    Invoke(c, m, null);
                    received = true;
                }
            }
            return received;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (c.m_Owner == owner && (which == null || which == c || which == c.m_Routine))
                {
                    c.m_Done = true;
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && (Object.IsNull(c.m_Owner) || !c.m_Owner.gameObject.activeInHierarchy))
                {
                    c.m_Done = true;
                }
                if (!c.m_Done && c.Ready(endOfFrame))
                {
                    c.Step();
                }
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (!s_PendingDestroy.Contains(obj))
            {
                s_PendingDestroy.Add(obj);
            }
        }

        private static void ProcessDestroys()
        {
            while (s_PendingDestroy.Count > 0)
            {
                Object obj = s_PendingDestroy[0];
                s_PendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components)
                    {
                        if (c is MonoBehaviour mb && mb.m_OnEnabled)
                        {
                            mb.m_OnEnabled = false;
                            Call(mb, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components)
                    {
                        if (c is MonoBehaviour mb && mb.m_Awoken)
                        {
                            Call(mb, "OnDestroy");
                        }
                    }
                }
                Transform t = go.transform;
                if (t.m_Parent != null)
                {
                    t.m_Parent.m_Children.Remove(t);
                }
                else
                {
                    s_Roots.Remove(t);
                }
                foreach (GameObject g in tree)
                {
                    g.m_Destroyed = true;
                    foreach (Component c in g.m_Components)
                    {
                        c.m_Destroyed = true;
                    }
                }
            }
            else if (obj is Transform tr)
            {
                DestroyNow(tr.gameObject);
            }
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.m_OnEnabled)
                    {
                        mb.m_OnEnabled = false;
                        Call(mb, "OnDisable");
                    }
                    if (mb.m_Awoken)
                    {
                        Call(mb, "OnDestroy");
                    }
                }
                comp.gameObject.m_Components.Remove(comp);
                comp.m_Destroyed = true;
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.gameObject, tree);
            }
        }
    }
}
