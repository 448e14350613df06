using System.Collections;
using System.Collections.Generic;

public class SortByType2C : IComparer<usercmd.RetFansList.FanUser>
{
    public int Compare(usercmd.RetFansList.FanUser a, usercmd.RetFansList.FanUser b)
    {
        uint q = a.State;
        uint v = b.State;
        if (q > v)
        {
            return -1;
        }
        else if (q < v)
        {
            return 1;
        }
        return 0;
    }
}
