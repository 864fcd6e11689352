/*
 * Timing samples nest: BeginSample pushes a named running stopwatch and EndSample pops the most
 * recent one, logging its elapsed milliseconds through LogModule.
 */
using System.Collections.Generic;
using System.Diagnostics;

// named timing samples, logged when they end
public class ProfilerUtil
{
    static readonly Stack<KeyValuePair<string, Stopwatch>> s_Samples = new Stack<KeyValuePair<string, Stopwatch>>();

    public static void BeginSample(string name)
    {
        s_Samples.Push(new KeyValuePair<string, Stopwatch>(name, Stopwatch.StartNew()));
    }

    public static void EndSample()
    {
        // An EndSample with no open sample does nothing.
        if (s_Samples.Count == 0)
        {
            return;
        }
        var sample = s_Samples.Pop();
        LogModule.DebugLog("Profiler " + sample.Key + ": " + sample.Value.Elapsed.TotalMilliseconds.ToString("F2") + " ms");
    }
}
