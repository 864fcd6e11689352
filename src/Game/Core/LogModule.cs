/*
 * Sends messages to Unity's console at three levels through one shared formatting step.
 */
using UnityEngine;

public class LogModule
{
    public static void DebugLog(string msg, params object[] args)
    {
        Debug.Log(Format(msg, args));
    }

    public static void WarningLog(string msg, params object[] args)
    {
        Debug.LogWarning(Format(msg, args));
    }

    public static void ErrorLog(string msg, params object[] args)
    {
        Debug.LogError(Format(msg, args));
    }

    static string Format(string msg, object[] args)
    {
        // Without args the message goes out as is, braces included; with args it must be a valid
        // string.Format pattern.
        return args.Length > 0 ? string.Format(msg, args) : msg;
    }
}
