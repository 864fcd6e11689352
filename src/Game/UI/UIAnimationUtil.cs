using System;
using UnityEngine;

// the screens' open and close animations; with no tweens here a window shows and closes at once
public class UIAnimationUtil
{
    public static void AddPopUIAnimation(int animationType, GameObject go, bool bAnimation = true, Action<object> onFinished = null, object param = null)
    {
        go.SetActive(true);
        if (onFinished != null)
        {
            onFinished(param);
        }
    }

    public static void CommonCloseUI(GameObject go, Action onFinished)
    {
        if (onFinished != null)
        {
            onFinished();
        }
        else
        {
            go.SetActive(false);
        }
    }
}
