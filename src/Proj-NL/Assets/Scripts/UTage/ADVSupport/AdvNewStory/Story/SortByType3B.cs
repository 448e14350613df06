using System.Collections;
using System.Collections.Generic;

public class SortByType3B : IComparer<usercmd.RetBlackList.BlackUser>
{
    public int Compare(usercmd.RetBlackList.BlackUser a, usercmd.RetBlackList.BlackUser b)
    {
        uint q = a.BeEatTime;
        uint v = b.BeEatTime;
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
