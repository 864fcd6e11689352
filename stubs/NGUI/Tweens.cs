// Stand-in for NGUI: the tweens (TweenPosition, TweenAlpha) moving their value from 'from' to 'to' over 'duration', after 'delay', while enabled; onFinished runs at the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private float m_Factor;
    private float m_Delayed;

    public void ResetToBeginning()
    {
        m_Factor = 0f;
        m_Delayed = 0f;
        Sample(0f);
    }

    public void SetOnFinished(EventDelegate.Callback callback)
    {
        onFinished.Clear();
        onFinished.Add(new EventDelegate(callback));
    }

    public void PlayForward()
    {
        enabled = true;
    }

    private void Update()
    {
        if (m_Delayed < delay)
        {
            m_Delayed += Time.deltaTime;
            return;
        }
        // Scaled Time.deltaTime only, with a linear curve and one forward run; NGUI by default
        // ignores time scale and applies its animation curve and loop style.
        m_Factor = duration > 0f ? System.Math.Min(1f, m_Factor + Time.deltaTime / duration) : 1f;
        Sample(m_Factor);
        if (m_Factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.alpha : 1f; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = value; }
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}
