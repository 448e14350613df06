/*
 * Sends follow, unfollow, blacklist, join-room and follow-list requests over HTTP and handles each
 * reply once. Each public request method stores its callback in a field, registers a listener for
 * its command, builds a form and sends it. The matching Server handler removes that listener
 * first, stops on an empty body, checks the Ret code, shows a popup and runs the stored callback.
 * Only the follow-list reply changes state: it replaces the cached follows list that CheckIsFollow
 * searches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using usercmd;

/// <summary>
/// 关注、黑名单、进入好友游戏
/// </summary>
public class FriendsManager
{
    /// <summary>
    /// Cache of followed users, replaced as a whole by each follow-list reply; it stays empty until
    /// UpdateFollows has been answered.
    /// </summary>
    private List<RelationUser> follows = new List<RelationUser>();
    /// <summary>
    /// One pending callback per action, so a second request of the same kind sent before the reply
    /// overwrites the first callback.
    /// </summary>
    private Action followCall;
    private Action cancelFollowCall;
    private Action addBlackCall;
    private Action cancelBlackCall;
    private Action updateCall;

    public void FollowPlayer(ulong id, Action call)
    {
        followCall = call;
        // The listener is added before the request is sent, and the handler removes it, so it
        // serves a single reply.
        HttpManager.AddCmdListener(MsgType.AddFollow, ServerFollow);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.AddFollow);
        w.AddField("u", id.ToString());
        w.AddField("ft", 0);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerFollow(BaseEvent evt)
    {
        // Removing the listener first keeps the handler one-shot even when it returns early on an
        // empty body or an error code.
        HttpManager.RemoveCmdListener(MsgType.AddFollow, ServerFollow);
        HttpEvent e = evt as HttpEvent;
        if (!e.HasBody())
        {
            Debug.Log("关注玩家出问题, 空消息");
            return;
        }
        // Only code 0x45 is treated as a failure here; every other Ret, including other nonzero
        // codes, falls through to the success popup and the callback.
        if (e.GetData<RetAddFollow>().Ret == 0x45)//关注上限了
        {
            PopManager.ShowSimpleItem("对方今日受关注数已达上限", POP_TYPE.NORMAL);
            return;
        }
        PopManager.ShowSimpleItem("关注成功", POP_TYPE.INFO, 1.5f);
        if (followCall != null)
            followCall();
    }

    public void CancelFollow(ulong id, Action call)
    {
        cancelFollowCall = call;
        HttpManager.AddCmdListener(MsgType.UnFollow, ServerCancelFollow);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.UnFollow);
        w.AddField("u", id.ToString());
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerCancelFollow(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.UnFollow, ServerCancelFollow);
        HttpEvent e = evt as HttpEvent;
        if (!e.HasBody())
        {
            Debug.Log("取消关注反馈空数据");
            return;
        }
        // Any nonzero Ret ends here without running the callback.
        if (e.GetData<RetUnFollow>().Ret != 0)
        {
            PopManager.ShowSimpleItem("取消关注失败", POP_TYPE.ERROR, 1.5f);
            return;
        }
        if (cancelFollowCall != null)
            cancelFollowCall();
    }

    public void AddBlackList(ulong id, Action call)
    {
        addBlackCall = call;
        HttpManager.AddCmdListener(MsgType.AddBanList, ServerAddBlack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.AddBanList);
        w.AddField("toid", id.ToString());
        w.AddField("admin", "0");
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerAddBlack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.AddBanList, ServerAddBlack);
        HttpEvent e = evt as HttpEvent;
        // An empty body ends the handler silently, with no popup and no callback.
        if (!e.HasBody())
            return;
        RetBanList p = e.GetData<RetBanList>();
        if (p.Ret != 0)
        {
            PopManager.ShowSimpleItem("加入黑名单失败 Ret: " + p.Ret, POP_TYPE.ERROR, 1.5f);
            return;
        }
        PopManager.ShowSimpleItem("加入黑名单成功", POP_TYPE.INFO, 1.5f);
        if (addBlackCall != null)
            addBlackCall();
    }

    public void CancelBlack(ulong id, Action call)
    {
        cancelBlackCall = call;
        HttpManager.AddCmdListener(MsgType.DelBanList, ServerCancelBlack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.DelBanList);
        w.AddField("toid", id.ToString());
        w.AddField("admin", "0");
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerCancelBlack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.DelBanList, ServerCancelBlack);
        HttpEvent e = evt as HttpEvent;
        if (!e.HasBody())
            return;
        if (e.GetData<RetDelBanList>().Ret != 0)
        {
            PopManager.ShowSimpleItem("移除黑名单失败", POP_TYPE.IMPORTANT, 1.5f);
            return;
        }
        PopManager.ShowSimpleItem("移除黑名单成功");
        if (cancelBlackCall != null)
            cancelBlackCall();
    }

    public void JoinFriendGame(ulong id)
    {
        HttpManager.AddCmdListener(MsgType.JoinUserRoom, ServerJoinRoom);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.JoinUserRoom);
        w.AddField("u", id.ToString());
        w.AddField("ver", Global.VersionTime);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerJoinRoom(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.JoinUserRoom, ServerJoinRoom);
        HttpEvent e = evt as HttpEvent;
        // Without a body nothing happens; otherwise the room reply is passed to
        // LoginManager.TryInRoom.
        if (e.HasBody())
            LoginManager.TryInRoom(e.GetData<RetIntoFRoom>());
    }

    public bool CheckIsFollow(ulong id)
    {
        // This is a linear search of the cache, so it returns false for every id until a follow
        // list has arrived.
        return follows.Exists(p => p.Id == id);
    }

    /// <summary>
    /// Requests the logged-in player's follows in the range min to max, sent as the single field
    /// "min,max"; the defaults give "0,9999".
    /// </summary>
    public void UpdateFollows(Action call = null, int min = 0, int max = 9999)
    {
        updateCall = call;
        HttpManager.AddCmdListener(MsgType.FollowList, ServerFollowList);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.FollowList);
        w.AddField("u", LoginManager.playerId.ToString());
        w.AddField("p", min + "," + max);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerFollowList(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.FollowList, ServerFollowList);
        HttpEvent e = evt as HttpEvent;
        // An empty body resets the cache to an empty list instead of keeping the old one, and the
        // callback still runs.
        follows = e.HasBody() ? e.GetData<RetFollowList>().Players : new List<RelationUser>();
        if (updateCall != null)
            updateCall();
    }
}
