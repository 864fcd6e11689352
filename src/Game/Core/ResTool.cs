using System.Collections.Generic;

// the resources a run used, recorded when the build collects them
public class ResTool
{
    public static List<string> RecordedRes = new List<string>();

    public static void RecordRes(string path)
    {
        if (!RecordedRes.Contains(path))
        {
            RecordedRes.Add(path);
        }
    }
}
