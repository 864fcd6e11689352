/*
 * Passes a text straight to Unity's debug log.
 */
using UnityEngine;

public class GameDebuger
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}
