using System;

namespace Spring;

public static class TimeHelper
{
    public static DateTime GetTimestamp(long value) => ___Helper.ToTimestampTime(value);

    public static long GetTimestamp() => ___Helper.GetTimestamp(DateTime.UtcNow);

    public static long GetTimestamp(DateTime time) => ___Helper.GetTimestamp(time);

    public static bool InExecuteTime(double time1, double time2, bool equelDefault = false)
    {
        // Equal ends return the caller's choice instead of an empty or full-day window.
        if (time1 == time2) return equelDefault;
        bool flag = false;
        // Fractional hour of day, e.g. 14:30:36 gives 14 + 0.5 + 0.01 = 14.51. DateTime.Now is
        // read three times, so the parts can come from different instants across a second
        // boundary.
        float num = DateTime.Now.Second / 3600f + (DateTime.Now.Minute / 60f) + DateTime.Now.Hour;
        var val2 = time1;
        var val3 = time2;
        if (val2 != val3)
        {
            if (val3 > val2)
            {
                if (num > val2 && num < val3)
                    flag = true;
            }
            else
            {
                if (num > val2 && num < 24f)
                    flag = true;
                else if (num > 0f && num < val3)
                    flag = true;
            }
        }

        return flag;
    }
}
