using System;

namespace Shark
{
    // the stamp of the current refresh period (days, weeks from Monday, or months since 1970), as the
    // server stores it in mission data (stamp * 100 + count) for limited purchases
    public class TimeCheckHelp
    {
        public static int CheckRefreshTime(int nLastTime, ERefreshType type)
        {
            DateTime now = ServerTimeHelper.GetCurDateTime();
            int days = (int)(now.Date - new DateTime(1970, 1, 1)).TotalDays;
            switch (type)
            {
                case ERefreshType.Weekly:
                    return (days + 3) / 7;
                case ERefreshType.Month:
                    return (now.Year - 1970) * 12 + now.Month - 1;
                default:
                    return days;
            }
        }

        // whether the server's today is vDays or more days after vStart
        public static bool IsAfterDays(DateTime vStart, int vDays)
        {
            return ServerTimeHelper.GetCurDateTime() >= vStart.AddDays(vDays);
        }
    }
}
