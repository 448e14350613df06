/*
 * Keeps all fans in TOTAL and a subset in FILTER. CurrentFilter decides which list PLAYERS
 * exposes, so paging, counting, removal and sorting act on the active view. SearchBox and
 * CheckMark(true) both rebuild FILTER from TOTAL, so whichever ran last decides its contents.
 * CheckMark(false) only switches back to TOTAL and leaves FILTER as it was.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public class FriendFansData : SingletonBase<FriendFansData>
{
    public List<usercmd.RetFansList.FanUser> TOTAL = new List<usercmd.RetFansList.FanUser>();
    public List<usercmd.RetFansList.FanUser> FILTER = new List<usercmd.RetFansList.FanUser>();
    public FilterType CurrentFilter;
    public SortType2 CurrentSortType;

    /// <summary>
    /// Type1 and Type2 both map to FILTER. They only record whether CheckMark or SearchBox built
    /// it.
    /// </summary>
    public List<usercmd.RetFansList.FanUser> PLAYERS
    {
        get
        {
            switch (CurrentFilter)
            {
                case FilterType.All: return TOTAL;
                case FilterType.Type1: return FILTER;
                case FilterType.Type2: return FILTER;
                default: return TOTAL;
            }
        }
    }

    public void SetFilter(FilterType type)
    {
        CurrentFilter = type;
    }

    /// <summary>
    /// Ceiling page count: 11 entries at 5 per page gives 3.
    /// </summary>
    public int GetMaxPage(int PageCount)
    {
        int m = 0;
        for (int i = 0; i < PLAYERS.Count; i += PageCount)
        {
            m++;
        }
        return m;
    }

    public void RemoveData(ulong PlayerId)
    {
        for (int i = 0; i < PLAYERS.Count; i++)
        {
            if (PLAYERS[i].Id.Equals(PlayerId))
            {
                // In a filtered view the same object is also removed from TOTAL, keeping both
                // lists in step. Only the first match is removed.
                if (PLAYERS != TOTAL) TOTAL.Remove(PLAYERS[i]);
                PLAYERS.RemoveAt(i);
                break;
            }
        }
    }

    public List<usercmd.RetFansList.FanUser> GetData(int PageIndex, int PageCount)
    {
        List<usercmd.RetFansList.FanUser> ret = new List<usercmd.RetFansList.FanUser>();

        if (PLAYERS == null)
        {
            return ret;
        }

        int index = PageIndex * PageCount;
        if (index >= PLAYERS.Count)
        {
            return ret;
        }

        for (int i = index; i < index + PageCount; i++)
        {
            if (i < PLAYERS.Count)
            {
                ret.Add(PLAYERS[i]);
            }
        }

        return ret;
    }

    /// <summary>
    /// Under the All filter PLAYERS is TOTAL, so both lists get sorted. Under a filter PLAYERS is
    /// FILTER, which is then sorted twice, and TOTAL keeps its order.
    /// </summary>
    public void Sort(SortType2 _type)
    {
        CurrentSortType = _type;
        switch (CurrentSortType)
        {
            case SortType2.TypeA:
                {
                    PLAYERS.Sort(new SortByType2A());
                    FILTER.Sort(new SortByType2A());
                }
                break;
            case SortType2.TypeB:
                {
                    PLAYERS.Sort(new SortByType2B());
                    FILTER.Sort(new SortByType2B());
                }
                break;
            case SortType2.TypeC:
                {
                    PLAYERS.Sort(new SortByType2C());
                    FILTER.Sort(new SortByType2C());
                }
                break;
        }
    }

    public void SearchBox(string source)
    {
        // Escaping turns the input into a literal, case-insensitive substring match on Account. An
        // empty string matches every fan.
        Regex s = new Regex(Regex.Escape(source), RegexOptions.IgnoreCase);
        SetFilter(FilterType.Type2);
        FILTER.Clear();
        for (int i = 0; i < TOTAL.Count; i++)
        {
            if (s.IsMatch(TOTAL[i].Account))
            {
                FILTER.Add(TOTAL[i]);
            }
        }
    }

    public void CheckMark(bool isMark)
    {
        if (isMark)
        {
            FILTER.Clear();
            for (int i = 0; i < TOTAL.Count; i++)
            {
                // RelType 4 is the value FriendPageFansData sets on a fan after a follow request.
                if (TOTAL[i].RelType == 4)
                {
                    FILTER.Add(TOTAL[i]);
                }
            }
            SetFilter(FilterType.Type1);
        }
        else
        {
            SetFilter(FilterType.All);
        }
    }
}
