/*
 * OnPong stores the server's offset from the local millisecond clock, and CurServerTime adds it
 * until the next pong.
 */
using System;

namespace Shark
{
    public class ServerTimeHelper
    {
        static long s_ServerOffset;

        public static long CurLocalTime
        {
            get { return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; }
        }

        public static long CurServerTime
        {
            get { return CurLocalTime + s_ServerOffset; }
        }

        public static DateTime GetCurDateTime()
        {
            return new DateTime(CurServerTime * TimeSpan.TicksPerMillisecond);
        }

        public static long GetPingTime(long sendPingTime)
        {
            return CurLocalTime - sendPingTime;
        }

        public static void OnPong(long sendPingTime, long sendPongTime)
        {
            // Ping sent at local 1000, pong stamped 5000, now 1040: half the round trip is 20, so
            // offset = 5000 + 20 − 1040 = 3980.
            s_ServerOffset = sendPongTime + GetPingTime(sendPingTime) / 2 - CurLocalTime;
        }
    }
}
