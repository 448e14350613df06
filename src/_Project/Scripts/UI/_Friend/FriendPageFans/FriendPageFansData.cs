/*
 * Fetches fans in ranges and follows a fan back. RequestGetFans sends the range and records the
 * REQUEST kind. ServerGetFans appends the reply to FriendFansData.TOTAL, then acts by that kind:
 * New re-sorts and fully redraws, Refresh redraws the current page, and Get leaves the UI alone.
 * Following a fan refetches the first range with Refresh so the page shows the new relation.
 */
using UnityEngine;


//粉丝 协议数据
public class FriendPageFansData : SingletonBase<FriendPageFansData>
{
    public FriendPageFans MAINUI;

    public void Setup(FriendPageFans _ui)
    {
        MAINUI = _ui;
    }

    public enum REQUEST
    {
        New, Refresh, Get
    }

    REQUEST CURRENTREQUEST;
    int min = 0;
    int max = 99;
    /// <summary>
    /// True from sending a fan request until its reply is handled.
    /// </summary>
    public bool isRequestGetFans = false;

    public void RequestGetFans(int min = 0, int max = 99, REQUEST action = REQUEST.New)
    {
        isRequestGetFans = true;

        this.min = min;
        this.max = max;

        // A range starting at 0 rebuilds the list from scratch. A later range appends to what is
        // already loaded.
        if (min <= 0 && FriendFansData.Ins.TOTAL != null)
        {
            FriendFansData.Ins.TOTAL.Clear();
        }
        CURRENTREQUEST = action;

        HttpManager.AddCmdListener(usercmd.MsgType.FansList, ServerGetFans);

        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.FansList);
        postData.AddField("u", LoginManager.playerId.ToString());
        // The range goes as one field: min 0 and max 99 become "0,99".
        postData.AddField("p", min + "," + max);
        HttpManager.Request(postData);
    }

    private void ServerGetFans(BaseEvent evt)
    {
        isRequestGetFans = false;
        HttpManager.RemoveCmdListener(usercmd.MsgType.FansList, ServerGetFans);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            usercmd.RetFansList d = ev.GetData<usercmd.RetFansList>();
            if (d.players.Count > 0)
            {
                FriendFansData.Ins.TOTAL.AddRange(d.players);
            }
            else
            {
                // An empty reply replaces TOTAL with a new empty list, dropping ranges loaded
                // earlier.
                FriendFansData.Ins.TOTAL = new System.Collections.Generic.List<usercmd.RetFansList.FanUser>();
            }
        }
        else
        {
            FriendFansData.Ins.TOTAL = new System.Collections.Generic.List<usercmd.RetFansList.FanUser>();
        }

        switch (CURRENTREQUEST)
        {
            case REQUEST.New:
                FriendFansData.Ins.Sort(FriendFansData.Ins.CurrentSortType);
                MAINUI.Refresh();
                break;
            case REQUEST.Refresh:
                MAINUI.RefreshCurrentPage();
                break;
        }
    }

    public void ChangeSort(SortType2 type2, bool UpdateUI = false)//更改排序
    {
        FriendFansData.Ins.CurrentSortType = type2;
    }

    //关注玩家
    private usercmd.RetFansList.FanUser CurrentPlayer;
    public void RequestFollow(usercmd.RetFansList.FanUser _data)
    {
        CurrentPlayer = _data;
        HttpManager.AddCmdListener(usercmd.MsgType.AddFollow, ServerFollowCallback);

        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.AddFollow);
        postData.AddField("u", _data.Id.ToString());
        postData.AddField("a", _data.Account);
        postData.AddField("ft", 0);
        HttpManager.Request(postData);
    }

    private void ServerFollowCallback(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.AddFollow, ServerFollowCallback);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            PopManager.ShowSimpleItem("关注成功");
            FriendManagerData.Ins.ChangeFolowNum(1);
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
        // Set whether or not the reply had a body. RelType 4 is the value FriendFansData.CheckMark
        // filters on.
        if (CurrentPlayer != null)
        {
            CurrentPlayer.RelType = 4;
        }
        RequestGetFans(0, 100, REQUEST.Refresh);
    }
}
