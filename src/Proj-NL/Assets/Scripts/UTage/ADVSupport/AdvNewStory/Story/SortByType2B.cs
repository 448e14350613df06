/*
 * Orders fans by FollowTime, largest first: 300 sorts ahead of 200, and equal times compare as
 * equal.
 */
using System.Collections;
using System.Collections.Generic;

public class SortByType2B : IComparer<usercmd.RetFansList.FanUser>
{
    public int Compare(usercmd.RetFansList.FanUser a, usercmd.RetFansList.FanUser b)
    {
        uint followTime1 = a.FollowTime;
        uint followTime2 = b.FollowTime;
        if (followTime1 > followTime2)
        {
            return -1;
        }
        else if (followTime1 == followTime2)
        {
            return 0;
        }
        return 1;
    }
}
