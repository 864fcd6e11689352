/*
 * Gives the game one shared event manager, created on first use, whose typed register, unregister
 * and fire methods all pass straight to the base class's Add, Remove and Fire. The base matches a
 * fire to handlers by argument count and types, so a handler registered through RegisterEvent<int>
 * is reached only by a fire that passes one int.
 */
using System;

public class CEventManager : EventManagerBase<EEventType>
{
    static CEventManager s_Instance;
    public static CEventManager Instance
    {
        get { return s_Instance ?? (s_Instance = new CEventManager()); }
    }

    public void AddResidentEventList(EEventType type)
    {
    }

    public void RegisterEvent(EEventType type, Action handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T>(EEventType type, Action<T> handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T1, T2>(EEventType type, Action<T1, T2> handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T1, T2, T3>(EEventType type, Action<T1, T2, T3> handler)
    {
        Add(type, handler);
    }

    public void UnRegisterEvent(EEventType type, Action handler)
    {
        Remove(type, handler);
    }

    public void UnRegisterEvent<T>(EEventType type, Action<T> handler)
    {
        Remove(type, handler);
    }

    public void UnRegisterEvent<T1, T2>(EEventType type, Action<T1, T2> handler)
    {
        Remove(type, handler);
    }

    public void UnRegisterEvent<T1, T2, T3>(EEventType type, Action<T1, T2, T3> handler)
    {
        Remove(type, handler);
    }

    public void FireEvent(EEventType type)
    {
        Fire(type);
    }

    public void FireEvent<T>(EEventType type, T arg, object sender = null)
    {
        Fire(type, arg);
    }

    public void FireEvent<T1, T2>(EEventType type, T1 arg1, T2 arg2)
    {
        Fire(type, arg1, arg2);
    }

    public void FireEvent<T1, T2, T3>(EEventType type, T1 arg1, T2 arg2, T3 arg3)
    {
        Fire(type, arg1, arg2, arg3);
    }

    /// <summary>
    /// A null array becomes a single null argument, which reaches only handlers with one parameter
    /// that is not a value type; a non-null array is spread out as the handler's arguments.
    /// </summary>
    public void FireEvent(EEventType type, params object[] args)
    {
        Fire(type, args ?? new object[1]);
    }
}
