/*
 * Drives two schedules from one Update call per frame: id-numbered timers that fire callbacks once
 * or repeatedly, and registered screen components updated every frame or once a second. Init
 * empties both and restarts the one-second clock.
 */
using System;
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
    readonly List<Timer> m_Timers = new List<Timer>();
    int m_LastTimerId;

    class Timer
    {
        public int Id;
        public float Due;
        public float Interval;
        public int Times;
        public bool IgnoreTimeScale;
        public Action OnTime;
        public Action OnFinish;
        public Action OnRemove;
    }

    // onTime after delay, then every interval, times in all (0: until removed); onFinish after the last
    public int CreateTimer(float delay, float interval, int times, bool ignoreTimeScale, Action onTime, Action onFinish, Action onRemove, object userData)
    {
        // Due uses the unscaled clock when ignoreTimeScale is set; e.g. delay 2, interval 1, times
        // 3 created at time 10 fires at 12, 13 and 14.
        m_Timers.Add(new Timer { Id = ++m_LastTimerId, IgnoreTimeScale = ignoreTimeScale, Due = (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) + delay, Interval = interval, Times = times, OnTime = onTime, OnFinish = onFinish, OnRemove = onRemove });
        return m_LastTimerId;
    }

    public void RemoveTimer(int id)
    {
        Timer timer = m_Timers.Find(t => t.Id == id);
        if (timer != null && m_Timers.Remove(timer) && timer.OnRemove != null)
        {
            timer.OnRemove();
        }
    }

    public void Init()
    {
        m_UpdateTimers.Clear();
        m_Timers.Clear();
        m_NextSecond = Time.time + 1f;
    }

    public void AddUpdateTimer(UpdateTimerType type, ComponentBase comp)
    {
        List<ComponentBase> list;
        if (!m_UpdateTimers.TryGetValue(type, out list))
        {
            m_UpdateTimers[type] = list = new List<ComponentBase>();
        }
        if (!list.Contains(comp))
        {
            list.Add(comp);
        }
    }

    public void RemoveUpdateTimer(UpdateTimerType type, ComponentBase comp)
    {
        List<ComponentBase> list;
        if (m_UpdateTimers.TryGetValue(type, out list))
        {
            list.Remove(comp);
        }
    }

    public void Update()
    {
        // A copy is walked so callbacks may add or remove timers; the Contains check skips one
        // removed by an earlier callback in this pass.
        foreach (var timer in m_Timers.ToArray())
        {
            if ((timer.IgnoreTimeScale ? Time.realtimeSinceStartup : Time.time) < timer.Due || !m_Timers.Contains(timer))
            {
                continue;
            }
            // Due advances from its old value, so each timer fires at most once per frame and a
            // late one catches up over later frames.
            timer.Due += timer.Interval;
            // Times 0 at creation becomes -1 here and never reaches 0, so it repeats until
            // removed; the last run is unlisted before OnTime runs.
            if (--timer.Times == 0)
            {
                m_Timers.Remove(timer);
            }
            if (timer.OnTime != null)
            {
                timer.OnTime();
            }
            if (timer.Times == 0 && timer.OnFinish != null)
            {
                timer.OnFinish();
            }
            if (timer.Times == 0 && timer.OnRemove != null)
            {
                timer.OnRemove();
            }
        }
        Run(UpdateTimerType.FRAME);
        // Stepping by one second keeps the beat on scaled time; after a long stall it runs once
        // per frame until caught up.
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
        {
            return;
        }
        foreach (var comp in list.ToArray())
        {
            // Components in an inactive hierarchy are skipped but stay registered.
            if (comp.gameObject != null && comp.gameObject.activeInHierarchy)
            {
                comp.Update();
            }
        }
    }
}
