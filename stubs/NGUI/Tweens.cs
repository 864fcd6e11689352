// Stand-in for NGUI: the tweens (TweenPosition, TweenAlpha) moving their value from 'from' to 'to' over 'duration' while enabled.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    private float m_Factor;

    public void ResetToBeginning()
    {
        m_Factor = 0f;
        Sample(0f);
    }

    public void PlayForward()
    {
        enabled = true;
    }

    private void Update()
    {
        m_Factor = duration > 0f ? System.Math.Min(1f, m_Factor + Time.deltaTime / duration) : 1f;
        Sample(m_Factor);
        if (m_Factor >= 1f)
        {
            enabled = false;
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
