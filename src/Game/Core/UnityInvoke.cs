/*
 * Unity's update, late update, quit and pause callbacks on this component each call the matching
 * Action field when one is set, so code that is not a MonoBehaviour hooks them by assigning a
 * delegate. Instance is set in Awake, so it is null before the component exists.
 */
using System;
using UnityEngine;

// the engine's callbacks handed to the game's code
public class UnityInvoke : MonoBehaviour
{
    public static UnityInvoke Instance;

    public Action ActUpdate;
    public Action ActLateUpdate;
    public Action ActOnApplicationQuit;
    public Action<bool> ActOnApplicationPause;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (ActUpdate != null)
        {
            ActUpdate();
        }
    }

    void LateUpdate()
    {
        if (ActLateUpdate != null)
        {
            ActLateUpdate();
        }
    }

    void OnApplicationQuit()
    {
        if (ActOnApplicationQuit != null)
        {
            ActOnApplicationQuit();
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (ActOnApplicationPause != null)
        {
            ActOnApplicationPause(pause);
        }
    }
}
