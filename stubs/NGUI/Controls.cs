// Stand-in for NGUI: EventDelegate, UIButton, UIButtonScale, UIEventListener, UIEventTrigger, UIInput, UIProgressBar, UISlider and UICamera.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public delegate void CallbackWithGO(GameObject go);

    private readonly Callback m_Callback;

    public EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    public EventDelegate(CallbackWithGO call, GameObject go)
    {
        m_Callback = () => call(go);
    }

    public void Execute()
    {
        if (m_Callback != null)
        {
            m_Callback();
        }
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate d = new EventDelegate(callback);
        list.Add(d);
        return d;
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool m_IsEnabled = true;

    /// <summary>
    /// Only a flag here; NGUI's setter also enables or disables the button's collider and visual
    /// state.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled && m_IsEnabled; }
        set { m_IsEnabled = value; }
    }

    private void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

/// <summary>
/// Empty here; NGUI's UIButtonScale tweens the target's scale on hover and press.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    private void OnPress(bool isPressed)
    {
        EventDelegate.Execute(isPressed ? onPress : onRelease);
    }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;

    private string m_Value = "";

    public string value
    {
        get { return m_Value; }
        set
        {
            m_Value = value ?? "";
            if (label != null)
            {
                label.text = m_Value;
            }
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    private float m_Value;

    public float value
    {
        get { return m_Value; }
        // Stores the clamped value only; NGUI's progress bar also redraws its foreground and fires
        // onChange.
        set { m_Value = value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}

public class UISlider : UIProgressBar
{
}

public class UICamera : MonoBehaviour
{
    public static Vector3 lastWorldPosition;
}
