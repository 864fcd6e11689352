/*
 * Keeps a list of handlers of any delegate type for each event, and calls those whose signature
 * fits the arguments of a fire. Add ignores null and duplicate handlers, and Remove takes out one
 * matching delegate. Fire iterates over a copy of the list, so handlers may register or unregister
 * during a fire. A handler's exception is rethrown as itself with its original stack, and the
 * handlers after it are not called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

// handlers keyed on the event and their signature: a fire reaches the handlers whose parameters take its arguments
public class EventManagerBase<TEvent>
{
    readonly Dictionary<TEvent, List<Delegate>> m_Events = new Dictionary<TEvent, List<Delegate>>();

    protected void Add(TEvent type, Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        List<Delegate> list;
        if (!m_Events.TryGetValue(type, out list))
        {
            m_Events[type] = list = new List<Delegate>();
        }
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    protected void Remove(TEvent type, Delegate handler)
    {
        List<Delegate> list;
        if (handler != null && m_Events.TryGetValue(type, out list))
        {
            list.Remove(handler);
        }
    }

    protected void Fire(TEvent type, params object[] args)
    {
        List<Delegate> list;
        if (!m_Events.TryGetValue(type, out list))
        {
            return;
        }
        foreach (var handler in list.ToArray())
        {
            if (!Takes(handler.Method.GetParameters(), args))
            {
                continue;
            }
            try
            {
                handler.DynamicInvoke(args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    static bool Takes(ParameterInfo[] ps, object[] args)
    {
        if (ps.Length != args.Length)
        {
            return false;
        }
        for (int i = 0; i < args.Length; i++)
        {
            var t = ps[i].ParameterType;
            // A null argument fits only a parameter that is not a value type. Any other argument
            // must be an instance of the parameter's type, so a boxed int does not reach a long or
            // float parameter.
            if (args[i] == null ? t.IsValueType : !t.IsInstanceOfType(args[i]))
            {
                return false;
            }
        }
        return true;
    }
}
