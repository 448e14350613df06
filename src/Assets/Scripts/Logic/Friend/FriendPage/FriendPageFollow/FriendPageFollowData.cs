/*
 * Handles the follow page's server calls: loading the follow list, unfollowing, blacklisting and
 * joining a followed user's room. Each request registers a one-shot listener, and the matching
 * callback removes it before it reads the reply. Replies update the shared FriendFollowData lists
 * and the counters in FriendManagerData and then ask MAINUI to redraw, so Setup must have run
 * before any reply arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using usercmd;

public class FriendPageFollowData : SingletonBase<FriendPageFollowData>
{
    public enum Action
    {
        Open,
        Refresh,
    }

    public Action CurrentAct;

    public FriendPageFollow MAINUI;

    /// <summary>
    /// Holds the user from the latest blacklist request so that the reply can mark that user as
    /// banned.
    /// </summary>
    private RelationUser CurrentAddToBlacklist;

    public void Setup(FriendPageFollow _ui)
    {
        MAINUI = _ui;
    }

    public void RequestOpen(Action act,int min = 0,int max = 9999)
    {
        CurrentAct = act;
        HttpManager.AddCmdListener(MsgType.FollowList, ServerOpen);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.FollowList);
        w.AddField("u", LoginManager.playerId.ToString());
        // The range is sent as a single "min,max" field. With the default arguments it sends
        // "0,9999".
        w.AddField("p", min + "," + max);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    public void ServerOpen(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.FollowList, ServerOpen);

        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            RetFollowList data = e.GetData<RetFollowList>();
            // A reply with a body replaces TOTAL with the server's list. An empty reply resets
            // both lists and sets the stored coordinates to -1.
            SingletonBase<FriendFollowData>.Ins.TOTAL = data.Players;
        }
        else
        {
            SingletonBase<FriendFollowData>.Ins.TOTAL = new List<RelationUser>();
            SingletonBase<FriendFollowData>.Ins.FILTER = new List<RelationUser>();
            SingletonBase<FriendFollowData>.Ins.MyLongi = -1;
            SingletonBase<FriendFollowData>.Ins.MyLati = -1;
        }
        // After either branch, the follow count is updated from TOTAL, and then the stored sort
        // and filter are applied again before the redraw. This way the page shows the new list in
        // the order the user chose.
        SingletonBase<FriendManagerData>.Ins.UpdateFolowNum(SingletonBase<FriendFollowData>.Ins.TOTAL.Count);
        SingletonBase<FriendFollowData>.Ins.Sort(SingletonBase<FriendFollowData>.Ins.CurrentSortType);
        SingletonBase<FriendFollowData>.Ins.SetFilter(SingletonBase<FriendFollowData>.Ins.CurrentFilter);
        MAINUI.Refresh();
    }

    public void RequestCancelFollow(RelationUser playerOnChoose)
    {
        HttpManager.AddCmdListener(MsgType.UnFollow, ServerCancelFollow);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.UnFollow);
        w.AddField("u", playerOnChoose.Id.ToString());
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    public void ServerCancelFollow(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.UnFollow, ServerCancelFollow);

        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            RetUnFollow data = e.GetData<RetUnFollow>();
            // Ret 0 counts as success. The id echoed in the reply is removed locally, and the
            // follow count drops by one.
            if (data.Ret == 0 )
            {
                SingletonBase<FriendFollowData>.Ins.RemoveData(data.Uid);
                SingletonBase<FriendManagerData>.Ins.ChangeFolowNum(-1);
            }
            else
            {
                PopManager.ShowSimpleItem("取消关注失败", POP_TYPE.ERROR, 1.5f);
            }
        }
        else
        {
            Debug.Log("--------------------------------> 取消关注反馈空数据");
        }
        // The page redraws whatever the outcome.
        MAINUI.Refresh();
    }

    public void RequestAddToBlacklist(RelationUser player)
    {
        CurrentAddToBlacklist = player;
        HttpManager.AddCmdListener(MsgType.AddBanList, ServerAddToBlacklist);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.AddBanList);
        w.AddField("toid", player.Id.ToString());
        w.AddField("admin", "0");
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    public void ServerAddToBlacklist(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.AddBanList, ServerAddToBlacklist);

        HttpEvent e = evt as HttpEvent;

        if (e.HasBody())
        {
            RetBanList p =  e.GetData<RetBanList>();
            if (p.Ret == 0)
            {
                PopManager.ShowSimpleItem("加入黑名单成功", POP_TYPE.INFO, 1.5f);
                // IsBan is set on the user that RequestAddToBlacklist stored.
                CurrentAddToBlacklist.IsBan = 1;
                SingletonBase<FriendManagerData>.Ins.ChangeBlacklistNum(1);
            }
            else
            {
                PopManager.ShowSimpleItem("加入黑名单失败 Ret: " + p.Ret, POP_TYPE.ERROR, 1.5f);
            }
        }

        // The follow list is requested again whatever the reply. RefreshCurrentPage runs at once
        // with the current data, before that new list arrives.
        RequestOpen(Action.Refresh);
        MAINUI.RefreshCurrentPage();
    }

    public void RequestJoinRoom(RelationUser player)
    {
        HttpManager.AddCmdListener(MsgType.JoinUserRoom, ServerJoinRoomCallBack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.JoinUserRoom);
        w.AddField("u", player.Id.ToString());
        // The client's version time is sent along with the join request.
        w.AddField("ver", Global.VersionTime);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerJoinRoomCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.JoinUserRoom, ServerJoinRoomCallBack);
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            RetIntoFRoom data = e.GetData<RetIntoFRoom>();
            // A reply with a body goes to LoginManager.TryInRoom. An empty reply is ignored.
            LoginManager.TryInRoom(data);
        }
    }



}
