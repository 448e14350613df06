/*
 * Orders fans by State, highest first: 2 sorts ahead of 1, and equal states compare as equal.
 */
using System.Collections;
using System.Collections.Generic;

public class SortByType2C : IComparer<usercmd.RetFansList.FanUser>
{
    public int Compare(usercmd.RetFansList.FanUser a, usercmd.RetFansList.FanUser b)
    {
        uint state1 = a.State;
        uint state2 = b.State;
        if (state1 > state2)
        {
            return -1;
        }
        else if (state1 < state2)
        {
            return 1;
        }
        return 0;
    }
}
