/*
 * Holds the blacklist entries fetched by FriendPageBlacklistData and serves them in fixed-size
 * pages. The list is replaced on each fetch and trimmed by RemoveData after a successful removal.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendBlacklistData : SingletonBase<FriendBlacklistData>
{
    public List<usercmd.RetBanInfoList.BanInfoMsg> PLAYERS = new List<usercmd.RetBanInfoList.BanInfoMsg>();

    /// <summary>
    /// Ceiling division: 25 entries at 10 per page step i through 0, 10 and 20, giving 3. An empty
    /// list gives 0.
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

    /// <summary>
    /// Matches on ToId and removes only the first hit.
    /// </summary>
    public void RemoveData(ulong PlayerToId)
    {
        for (int i = 0; i < PLAYERS.Count; i++)
        {
            if (PLAYERS[i].ToId.Equals(PlayerToId))
            {
                PLAYERS.RemoveAt(i);
                break;
            }
        }
    }

    public List<usercmd.RetBanInfoList.BanInfoMsg> GetData(int PageIndex, int PageCount)
    {
        List<usercmd.RetBanInfoList.BanInfoMsg> ret = new List<usercmd.RetBanInfoList.BanInfoMsg>();

        if (PLAYERS == null)
        {
            return ret;
        }

        // Page 2 at 10 per page starts at 20, so with 25 entries it returns entries 20 to 24. A
        // start past the end returns an empty list.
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
}
