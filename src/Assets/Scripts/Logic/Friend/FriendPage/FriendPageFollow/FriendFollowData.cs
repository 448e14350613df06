/*
 * Holds the client-side follow list and hands it to the UI in pages. TOTAL keeps every followed
 * user. FILTER holds a subset built either by a case-insensitive account search or by the
 * marked-user check, and PLAYERS returns one of the two according to CurrentFilter. Sort orders
 * both lists in place with one of the comparers declared here, and each of them puts larger values
 * first. Paging, removal and filtering all read the same lists, so callers load TOTAL, sort, set
 * the filter and then request pages.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using usercmd;

/// <summary>
/// Orders users by State, highest first. Equal states compare as 0, and List.Sort is not stable, so
/// users with the same State may change places.
/// </summary>
public class SortByType1A : IComparer<RelationUser>
{
    public int Compare(RelationUser a, RelationUser b)
    {
        uint status1 = a.State;
        uint status2 = b.State;
        if (status1 > status2)
        {
            return -1;
        }
        else if (status1 < status2)
        {
            return 1;
        }
        else if (status1 == status2)
        {
            return 0;
        }
        return 0;
    }
}

/// <summary>
/// Orders users by FollowTime, largest first.
/// </summary>
public class SortByType1B : IComparer<RelationUser>
{
    public int Compare(RelationUser a, RelationUser b)
    {
        uint status1 = a.FollowTime;
        uint status2 = b.FollowTime;
        if (status1 > status2)
        {
            return -1;
        }
        else if (status1 < status2)
        {
            return 1;
        }
        else if (status1 == status2)
        {
            return 0;
        }
        return 0;
    }
}

/// <summary>
/// Orders users by Fans, highest first, and users with equal Fans by Follows, highest first. For
/// example, (10 fans, 3 follows) sorts before (10, 1), which sorts before (9, 50).
/// </summary>
public class SortByType1C : IComparer<RelationUser>
{
    public int Compare(RelationUser a, RelationUser b)
    {
        uint fans1 = a.Fans;
        uint fans2 = b.Fans;
        uint following1 = a.Follows;
        uint following2 = b.Follows;
        if (fans1 > fans2)
        {
            return -1;
        }
        else if (fans1 < fans2)
        {
            return 1;
        }
        else if (fans1 == fans2)
        {
            if (following1 > following2)
            {
                return -1;
            }
            else if (following1 < following2)
            {
                return 1;
            }
            else if (following1 == following2)
            {
                return 0;
            }
            return 0;
        }
        return 0;
    }
}

/// <summary>
/// Orders fan-list users by Fans, highest first, and returns 0 for a tie.
/// </summary>
public class SortByType2A : IComparer<RetFansList.FanUser>
{
    public int Compare(RetFansList.FanUser a, RetFansList.FanUser b)
    {
        uint fans1 = a.Fans;
        uint fans2 = b.Fans;
        if (fans1 > fans2)
        {
            return -1;
        }
        else if (fans1 == fans2)
        {
            return 0;
        }
        else
        {
            return 1;
        }

    }
}

public class FriendFollowData : SingletonBase<FriendFollowData>
{
    public FilterType CurrentFilter;

    /// <summary>
    /// MyLati and MyLongi are set to -1 when the follow-list reply has no body.
    /// </summary>
    public double MyLati;

    public double MyLongi;

    public SortType1 CurrentSortType;

    public List<RelationUser> TOTAL = new List<RelationUser>();

    /// <summary>
    /// FILTER holds references copied from TOTAL by search and mark mode, which is why RemoveData
    /// removes the user from both lists.
    /// </summary>
    public List<RelationUser> FILTER = new List<RelationUser>();

    public List<RelationUser> PLAYERS
    {
        get
        {
            // Type1 and Type2 both read FILTER. All, and any other value, read TOTAL.
            switch (CurrentFilter)
            {
                case FilterType.All:
                    return TOTAL;
                case FilterType.Type1:
                    return FILTER;
                case FilterType.Type2:
                    return FILTER;
                default:
                    return TOTAL;
            }
        }
    }

    /// <summary>
    /// Counts pages by stepping through PLAYERS in steps of PageCount, which gives the count
    /// divided by PageCount rounded up. For example, 25 users at 10 per page give 3 pages, and an
    /// empty list gives 0.
    /// </summary>
    public int GetMaxPage(int PageCount)
    {
        int max = 0;
        for (int i = 0; i < PLAYERS.Count; i += PageCount)
        {
            max += 1;
        }
        return max;
    }

    /// <summary>
    /// 移除关注列表的一个人的数据
    /// </summary>
    /// <param name="PlayerId"></param>
    public void RemoveData(ulong PlayerId)
    {

        // Only the first entry with this id is removed from each list. The loop breaks right after
        // RemoveAt, so the shifted indexes are never read.
        for (int i = 0; i < FILTER.Count; i++)
        {
            ulong iiid = FILTER[i].Id;
            if (iiid.Equals(PlayerId))
            {
                FILTER.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < TOTAL.Count; i++)
        {
            if (TOTAL[i].Id.Equals(PlayerId))
            {
                TOTAL.RemoveAt(i);
                break;
            }
        }
    }

    public List<RelationUser> GetData(int PageIndex, int PageCount)
    {
        List<RelationUser> data = new List<RelationUser>();
        if (PLAYERS == null)
        {
            return data;
        }

        // The page starts at PageIndex * PageCount. A negative start, or one at or past the end of
        // the list, returns an empty list.
        int Cur = PageIndex * PageCount;
        if (Cur < 0)
        {
            return data;
        }

        if (Cur >= PLAYERS.Count)
        {
            Debug.Log("PageIndex: " + PageIndex + ",out of range ! ! !");
            return data;
        }

        // The last page may be short. With 25 users, page 2 of size 10 returns items 20 to 24.
        for (int i = Cur; i < Cur + PageCount; i++)
        {
            if (i < PLAYERS.Count)
            {
                data.Add(PLAYERS[i]);
            }
        }
        return data;
    }

    public void Sort(SortType1 _type)
    {
        // The type is stored even when it matches no case. Both lists are sorted so the order
        // holds whichever list PLAYERS returns.
        CurrentSortType = _type;
        switch (CurrentSortType)
        {
            case SortType1.TypeA:
                TOTAL.Sort(new SortByType1A());
                FILTER.Sort(new SortByType1A());
                break;
            case SortType1.TypeB:
                TOTAL.Sort(new SortByType1B());
                FILTER.Sort(new SortByType1B());
                break;
            case SortType1.TypeC:
                TOTAL.Sort(new SortByType1C());
                FILTER.Sort(new SortByType1C());
                break;
        }
    }

    public void SetFilter(FilterType type)
    {
        CurrentFilter = type;
    }

    /// <summary>
    /// 进入搜索模式
    /// </summary>
    /// <param name="source"></param>
    public void SearchBox(string source)
    {
        // Regex.Escape makes the search text literal, so characters such as '.' or '*' match only
        // themselves. A null source becomes empty text, which matches every account.
        Regex R = new Regex(Regex.Escape(source ?? string.Empty), RegexOptions.IgnoreCase);
        SetFilter(FilterType.Type2);
        FILTER.Clear();
        // FILTER is rebuilt in TOTAL's current order, so the last Sort still applies to the
        // results.
        for (int j = 0; j < TOTAL.Count; j++)
        {
            if (R.IsMatch(TOTAL[j].Account))
            {
                FILTER.Add(TOTAL[j]);
            }
        }
    }

    /// <summary>
    /// 进入标记模式
    /// </summary>
    /// <param name="isMark"></param>
    public void CheckMark(bool isMark)
    {
        if (isMark)
        {
            FILTER.Clear();
            //开
            for (int i = 0; i < TOTAL.Count; i++)
            {
                // Marked mode keeps the entries whose RelType equals 4, in TOTAL's order.
                if (TOTAL[i].RelType.Equals((uint)4))
                {
                    FILTER.Add(TOTAL[i]);
                }
            }
            SetFilter(FilterType.Type1);
        }
        else
        {
            // Turning marking off only switches PLAYERS back to TOTAL. FILTER keeps its entries.
            SetFilter(FilterType.All);
        }
    }

    public void SetRemark(ref RelationUser target, string remark)
    {
        target.Remark = remark;
    }

}
