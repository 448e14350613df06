/*
 * Text formatting: compact thousands, minute-second clocks, elapsed time since a server timestamp,
 * random names from NameConfig and a Chinese-only check.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public static class StringUtil
{
    public static string NumToKString(uint num)
    {
        if (num < 1000)
            return num.ToString();
        // Truncates to one decimal: 1234 gives 12 then 1.2, so 1.2K; 1999 gives 1.9K and 1000
        // gives 1K.
        return (num / 100 / 10f).ToString("0.#") + "K";
    }

    public static string WatchFormat(uint seconds, bool isColon = true)
    {
        if (isColon)
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        return seconds / 60 + "分" + seconds % 60 + "秒";
    }

    public static string WXTimeFormat(uint time)
    {
        // Age of the timestamp against current server time; each branch truncates, so 119 seconds
        // reads as 1 minute.
        double seconds = TimeManager.ServerTime - time;
        if (seconds < 60)
            return (int)seconds + "秒";
        if (seconds < 3600)
            return (int)(seconds / 60) + "分钟";
        if (seconds < 86400)
            return (int)(seconds / 3600) + "小时";
        return (int)(seconds / 86400) + "天";
    }

    public static string GetName()
    {
        return NameConfig.firstNames[Random.Range(0, NameConfig.firstNames.Count)] + NameConfig.lastNames[Random.Range(0, NameConfig.lastNames.Count)];
    }

    public static bool IsChinese(string str)
    {
        // Only basic CJK ideographs match, and empty text fails.
        return Regex.IsMatch(str, "^[\u4e00-\u9fa5]+$");
    }
}
