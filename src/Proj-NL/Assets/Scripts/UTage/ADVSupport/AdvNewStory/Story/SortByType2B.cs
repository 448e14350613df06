using System.Collections;
using System.Collections.Generic;

public class SortByType2B : IComparer<usercmd.RetFansList.FanUser>
{
    public int Compare(usercmd.RetFansList.FanUser a, usercmd.RetFansList.FanUser b)
    {
        uint q = a.FollowTime;
        uint v = b.FollowTime;
        if (q > v)
        {
            return -1;
        }
        else if (q == v)
        {
            return 0;
        }
        return 1;
    }
}
