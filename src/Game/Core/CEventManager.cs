using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

public class CEventManager
{
    static CEventManager s_Instance;
    public static CEventManager Instance
    {
        get { return s_Instance ?? (s_Instance = new CEventManager()); }
    }

    readonly Dictionary<EEventType, List<Delegate>> m_Events = new Dictionary<EEventType, List<Delegate>>();
    readonly HashSet<EEventType> m_ResidentEvents = new HashSet<EEventType>();

    public void AddResidentEventList(EEventType type)
    {
        m_ResidentEvents.Add(type);
    }

    void Add(EEventType type, Delegate handler)
    {
        if (handler == null)
            return;
        List<Delegate> list;
        if (!m_Events.TryGetValue(type, out list))
            m_Events[type] = list = new List<Delegate>();
        if (!list.Contains(handler))
            list.Add(handler);
    }

    void Remove(EEventType type, Delegate handler)
    {
        List<Delegate> list;
        if (handler != null && m_Events.TryGetValue(type, out list))
            list.Remove(handler);
    }

    void Fire(EEventType type, params object[] args)
    {
        List<Delegate> list;
        if (!m_Events.TryGetValue(type, out list))
            return;
        foreach (var handler in list.ToArray())
        {
            var ps = handler.Method.GetParameters();
            if (ps.Length != args.Length)
                continue;
            var values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                var t = ps[i].ParameterType;
                values[i] = args[i] == null || t.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], t);
            }
            try
            {
                handler.DynamicInvoke(values);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public void RegisterEvent(EEventType type, Action handler) { Add(type, handler); }
    public void RegisterEvent<T>(EEventType type, Action<T> handler) { Add(type, handler); }
    public void RegisterEvent<T1, T2>(EEventType type, Action<T1, T2> handler) { Add(type, handler); }
    public void RegisterEvent<T1, T2, T3>(EEventType type, Action<T1, T2, T3> handler) { Add(type, handler); }

    public void UnRegisterEvent(EEventType type, Action handler) { Remove(type, handler); }
    public void UnRegisterEvent<T>(EEventType type, Action<T> handler) { Remove(type, handler); }
    public void UnRegisterEvent<T1, T2>(EEventType type, Action<T1, T2> handler) { Remove(type, handler); }
    public void UnRegisterEvent<T1, T2, T3>(EEventType type, Action<T1, T2, T3> handler) { Remove(type, handler); }

    public void FireEvent(EEventType type) { Fire(type); }
    public void FireEvent<T>(EEventType type, T arg) { Fire(type, arg); }
    public void FireEvent<T1, T2>(EEventType type, T1 arg1, T2 arg2) { Fire(type, arg1, arg2); }
    public void FireEvent<T1, T2, T3>(EEventType type, T1 arg1, T2 arg2, T3 arg3) { Fire(type, arg1, arg2, arg3); }
}
