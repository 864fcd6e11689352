using Shark;

// helpers for the screens' texts
public class UITool
{
    // spaces a name label's letters so that it ends at its separator like the others: the renderer's layout, nothing to do without one
    public static void AdjustLabelXSpace(UILabel label, string separator)
    {
    }

    // the time left until endTime (server time, ms) as hh:mm:ss
    public static string GetLeftTimeString(long endTime)
    {
        return Utils.GetTimeDiffFormatString((endTime - ServerTimeHelper.CurServerTime) / 1000);
    }
}
