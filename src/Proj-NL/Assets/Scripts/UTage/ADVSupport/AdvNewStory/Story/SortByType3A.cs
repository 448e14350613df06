/*
 * Orders blacklist users by BeEatNum, largest first: 5 sorts ahead of 3, and equal counts compare
 * as equal.
 */
using System.Collections;
using System.Collections.Generic;

public class SortByType3A : IComparer<usercmd.RetBlackList.BlackUser>
{
    public int Compare(usercmd.RetBlackList.BlackUser a, usercmd.RetBlackList.BlackUser b)
    {
        uint beEatNum1 = a.BeEatNum;
        uint beEatNum2 = b.BeEatNum;
        if (beEatNum1 > beEatNum2)
        {
            return -1;
        }
        else if (beEatNum1 == beEatNum2)
        {
            return 0;
        }
        return 1;
    }
}
