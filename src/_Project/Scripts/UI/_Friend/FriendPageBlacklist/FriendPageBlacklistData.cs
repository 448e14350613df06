/*
 * Server calls for the blacklist page. One fetches the whole list into FriendBlacklistData and
 * publishes its size. Another removes one player and, on success, trims the local list and lowers
 * the count by one. Each reply handler unregisters itself first and ends by refreshing MAINUI.
 */
using UnityEngine;
using System.Collections.Generic;


//黑名单 协议数据
public class FriendPageBlacklistData : SingletonBase<FriendPageBlacklistData>
{
    public FriendPageBlacklist MAINUI;

    public void Setup(FriendPageBlacklist _ui)
    {
        MAINUI = _ui;
    }

    public void RequestGetBlacklist()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.GetBanList, ServerGetBlacklist);

        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.GetBanList);
        HttpManager.Request(postData);
    }

    private void ServerGetBlacklist(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.GetBanList, ServerGetBlacklist);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            usercmd.RetBanInfoList _data = ev.GetData<usercmd.RetBanInfoList>();
            // The reply's list is stored directly. An empty body instead yields an empty list, so
            // the count below becomes 0.
            FriendBlacklistData.Ins.PLAYERS = _data.Data;
        }
        else
        {
            Debug.Log("ERROR：服务器发送的黑名单列表协议是空的！！！");
            FriendBlacklistData.Ins.PLAYERS = new List<usercmd.RetBanInfoList.BanInfoMsg>();
        }
        FriendManagerData.Ins.UpdateBlacklistNum(FriendBlacklistData.Ins.PLAYERS.Count);
        MAINUI.Refresh();
    }

    /// <summary>
    /// Kept so the reply handler knows which entry to remove. A second request before the reply
    /// overwrites it.
    /// </summary>
    private ulong CurrentRemoveFromBlacklist;
    public void RequestRemoveFromBlacklist(ulong playerid)
    {
        CurrentRemoveFromBlacklist = playerid;
        HttpManager.AddCmdListener(usercmd.MsgType.DelBanList, ServerRemoveFromBlacklist);
        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.DelBanList);
        postData.AddField("toid", playerid.ToString());
        postData.AddField("admin", "0");
        HttpManager.Request(postData);
    }

    private void ServerRemoveFromBlacklist(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.DelBanList, ServerRemoveFromBlacklist);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            usercmd.RetDelBanList _data = ev.GetData<usercmd.RetDelBanList>();
            // Ret 0 counts as success. Any other value leaves the list and count unchanged and
            // shows a failure toast.
            if (_data.Ret == 0)
            {
                FriendBlacklistData.Ins.RemoveData(CurrentRemoveFromBlacklist);
                FriendManagerData.Ins.ChangeBlacklistNum(-1);
                PopManager.ShowSimpleItem("移除黑名单成功");
            }
            else
            {
                PopManager.ShowSimpleItem("移除黑名单失败", POP_TYPE.IMPORTANT, 1.5f);
            }
        }
        // Also reached when the body is empty, in which case nothing changes locally.
        MAINUI.Refresh();
    }
}
