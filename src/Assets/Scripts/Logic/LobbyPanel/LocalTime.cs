/*
 * Turns the current time, or a given DateTime, into seconds or milliseconds since 1970-01-01 plus
 * eight hours, with no adjustment for the value's kind or time zone.
 */
using System;

public class LocalTime
{
    public static double Now
    {
        get
        {
            TimeSpan span = DateTime.Now - DateTime.Parse("1970-1-1").AddHours(8d);
            return span.TotalSeconds;
        }
    }

    public static double MilliNow
    {
        get
        {
            TimeSpan span = DateTime.Now - DateTime.Parse("1970-1-1").AddHours(8d);
            return span.TotalMilliseconds;
        }
    }

    public static double GetSeconds(DateTime dateTime)
    {
        TimeSpan span = dateTime - DateTime.Parse("1970-1-1").AddHours(8d);
        return span.TotalSeconds;
    }
}
