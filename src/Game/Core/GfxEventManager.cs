/// <summary>
/// Typed front for EventManagerBase keyed by GfxEventType: the delegates fix a handler's shape at
/// zero to three arguments. RegisterEvent and UnRegisterEvent pass the handler to the base's Add
/// and Remove, and FireEvent passes the event type with its arguments to the base's Fire. The
/// static GfxLogicBrige.GfxEventManager is the shared instance the engine side fires through.
/// </summary>
public delegate void GfxMyEventHandler();
public delegate void GfxMyEventHandler<T>(T arg);
public delegate void GfxMyEventHandler<T1, T2>(T1 arg1, T2 arg2);
public delegate void GfxMyEventHandler<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

public class GfxEventManager : EventManagerBase<GfxEventType>
{
    public void RegisterEvent(GfxEventType type, GfxMyEventHandler handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T>(GfxEventType type, GfxMyEventHandler<T> handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T1, T2>(GfxEventType type, GfxMyEventHandler<T1, T2> handler)
    {
        Add(type, handler);
    }

    public void RegisterEvent<T1, T2, T3>(GfxEventType type, GfxMyEventHandler<T1, T2, T3> handler)
    {
        Add(type, handler);
    }

    public void UnRegisterEvent(GfxEventType type, GfxMyEventHandler handler)
    {
        Remove(type, handler);
    }

    public void UnRegisterEvent<T>(GfxEventType type, GfxMyEventHandler<T> handler)
    {
        Remove(type, handler);
    }

    public void FireEvent(GfxEventType type)
    {
        Fire(type);
    }

    /// <summary>
    /// T is inferred from the argument's static type: SdkCallBack passes a string, so it fires with
    /// T = string.
    /// </summary>
    public void FireEvent<T>(GfxEventType type, T arg)
    {
        Fire(type, arg);
    }

    public void FireEvent<T1, T2>(GfxEventType type, T1 arg1, T2 arg2)
    {
        Fire(type, arg1, arg2);
    }

    public void FireEvent<T1, T2, T3>(GfxEventType type, T1 arg1, T2 arg2, T3 arg3)
    {
        Fire(type, arg1, arg2, arg3);
    }
}
