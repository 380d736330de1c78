/*
 * Converts between DateTime values and long timestamps through Helper, and checks whether the
 * local clock is inside a daily hour window.
 */
using System;

namespace Spring;

public static class TimeHelper
{
    public static DateTime GetTimestamp(long value) => Helper.ToTimestampTime(value);

    public static long GetTimestamp() => Helper.GetTimestamp(DateTime.UtcNow);

    public static long GetTimestamp(DateTime time) => Helper.GetTimestamp(time);

    public static bool InExecuteTime(double time1, double time2, bool equelDefault = false)
    {
        // Equal bounds give an empty window, so the caller's default is returned.
        if (time1 == time2) return equelDefault;
        bool inTime = false;
        // Fractional local hour: 13:30:00 gives 13.5.
        float hourOfDay = DateTime.Now.Second / 3600f + (DateTime.Now.Minute / 60f) + DateTime.Now.Hour;
        if (time1 != time2)
        {
            if (time2 > time1)
            {
                if (hourOfDay > time1 && hourOfDay < time2)
                    inTime = true;
            }
            else
            {
                // A start after the end wraps past midnight, so for 22 to 6 both 23.0 and 3.0
                // count; bounds are exclusive.
                if (hourOfDay > time1 && hourOfDay < 24f)
                    inTime = true;
                else if (hourOfDay > 0f && hourOfDay < time2)
                    inTime = true;
            }
        }

        return inTime;
    }
}
