using Shark;

// helpers for the screens' texts
public class UITool
{
    // the time left until endTime (server time, ms) as hh:mm:ss
    public static string GetLeftTimeString(long endTime)
    {
        return Utils.GetTimeDiffFormatString((endTime - ServerTimeHelper.CurServerTime) / 1000);
    }
}
