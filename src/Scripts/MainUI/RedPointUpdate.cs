/*
 * Red-point refresh entry: a named callback, either an Action or a bool Func with a frame mode,
 * plus timing and a needUpdate flag.
 */
using System;

public class RedPointUpdate
{
    public Action func;
    public Func<bool> func2;
    public string funcName;
    public float UpdateTime;
    public int frameMode;
    public bool needUpdate = true;
    public RedPointUpdate(Action func, string funcName)
    {
        this.func = func;
        this.funcName = funcName;
    }

    /// <summary>
    /// Only func2 is set here; func stays null.
    /// </summary>
    public RedPointUpdate(Func<bool> func, string funcName, int frameMode)
    {
        this.func2 = func;
        this.funcName = funcName;
        this.frameMode = frameMode;
    }
}
