/*
 * Orders blacklist users by BeEatTime, largest first: 500 sorts ahead of 400, and equal times
 * compare as equal.
 */
using System.Collections;
using System.Collections.Generic;

public class SortByType3B : IComparer<usercmd.RetBlackList.BlackUser>
{
    public int Compare(usercmd.RetBlackList.BlackUser a, usercmd.RetBlackList.BlackUser b)
    {
        uint beEatTime1 = a.BeEatTime;
        uint beEatTime2 = b.BeEatTime;
        if (beEatTime1 > beEatTime2)
        {
            return -1;
        }
        else if (beEatTime1 == beEatTime2)
        {
            return 0;
        }
        return 1;
    }
}
