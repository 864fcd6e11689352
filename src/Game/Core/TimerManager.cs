using System.Collections.Generic;
using UnityEngine;

public enum UpdateTimerType
{
    NotTimer,
    FRAME,
    OneThousand,
}

// drives the screens' Update: every frame, or once a second
public class TimerManager
{
    static TimerManager s_Inst;
    public static TimerManager Inst
    {
        get { return s_Inst ?? (s_Inst = new TimerManager()); }
    }

    readonly Dictionary<UpdateTimerType, List<ComponentBase>> m_UpdateTimers = new Dictionary<UpdateTimerType, List<ComponentBase>>();
    float m_NextSecond;

    public void Init()
    {
        m_UpdateTimers.Clear();
        m_NextSecond = Time.time + 1f;
    }

    public void AddUpdateTimer(UpdateTimerType type, ComponentBase comp)
    {
        List<ComponentBase> list;
        if (!m_UpdateTimers.TryGetValue(type, out list))
            m_UpdateTimers[type] = list = new List<ComponentBase>();
        if (!list.Contains(comp))
            list.Add(comp);
    }

    public void RemoveUpdateTimer(UpdateTimerType type, ComponentBase comp)
    {
        List<ComponentBase> list;
        if (m_UpdateTimers.TryGetValue(type, out list))
            list.Remove(comp);
    }

    public void Update()
    {
        Run(UpdateTimerType.FRAME);
        if (Time.time >= m_NextSecond)
        {
            m_NextSecond += 1f;
            Run(UpdateTimerType.OneThousand);
        }
    }

    void Run(UpdateTimerType type)
    {
        List<ComponentBase> list;
        if (!m_UpdateTimers.TryGetValue(type, out list))
            return;
        foreach (var comp in list.ToArray())
        {
            if (comp.gameObject != null && comp.gameObject.activeInHierarchy)
                comp.Update();
        }
    }
}
