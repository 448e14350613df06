/*
 * Holds the opponent list the way the fan list is held. TOTAL is the full list from
 * FriendPageOpponentData, FILTER is the SearchBox result, and PLAYERS returns one or the other by
 * CurrentFilter. Paging, removal and sorting therefore act on the visible view.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

// 对手列表
public class FriendOpponentData : SingletonBase<FriendOpponentData>
{
    public List<usercmd.RetBlackList.BlackUser> TOTAL = new List<usercmd.RetBlackList.BlackUser>();
    public List<usercmd.RetBlackList.BlackUser> FILTER = new List<usercmd.RetBlackList.BlackUser>();
    public FilterType CurrentFilter;
    public SortType3 CurrentSortType;

    public List<usercmd.RetBlackList.BlackUser> PLAYERS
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
    /// Ceiling page count: 0 entries give 0 pages, 10 entries at 10 per page give 1, and 11 give 2.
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
                // Removing from the filtered view also removes the same object from TOTAL. Only
                // the first entry with the id goes.
                if (PLAYERS != TOTAL) TOTAL.Remove(PLAYERS[i]);
                PLAYERS.RemoveAt(i);
                break;
            }
        }
    }

    public List<usercmd.RetBlackList.BlackUser> GetData(int PageIndex, int PageCount)
    {
        List<usercmd.RetBlackList.BlackUser> ret = new List<usercmd.RetBlackList.BlackUser>();

        if (PLAYERS == null)
        {
            return ret;
        }

        // Page 1 at 8 per page on 12 entries returns entries 8 to 11. A page past the end returns
        // an empty list.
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
    /// Only TypeA and TypeB sort; any other value just records the type. Under the All filter both
    /// lists are sorted, and under a filter only FILTER is.
    /// </summary>
    public void Sort(SortType3 _type)
    {
        CurrentSortType = _type;
        switch (CurrentSortType)
        {
            case SortType3.TypeA:
                {
                    PLAYERS.Sort(new SortByType3A());
                    FILTER.Sort(new SortByType3A());
                }
                break;
            case SortType3.TypeB:
                {
                    PLAYERS.Sort(new SortByType3B());
                    FILTER.Sort(new SortByType3B());
                }
                break;
        }
    }

    public void SearchBox(string source)
    {
        // The escaped text matches literally, ignoring case, as a substring of Account. FILTER is
        // rebuilt from TOTAL on every call.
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
}
