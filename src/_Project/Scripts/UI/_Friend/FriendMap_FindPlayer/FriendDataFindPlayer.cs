/*
 * Sends a follow request for a player found by search. On a reply with a body, it marks that
 * player as followed and reopens the find-result panel with it.
 */
using UnityEngine;

public class FriendDataFindPlayer : SingletonBase<FriendDataFindPlayer>
{
    public FriendUIFindPlayer MAINUI;

    public void Setup(FriendUIFindPlayer _MAINUI)
    {
        MAINUI = _MAINUI;
    }

    //关注玩家
    private usercmd.RetSearchUser CurrentPlayer;

    /// <summary>
    /// Only one request is tracked at a time: each call overwrites CurrentPlayer, and the reply
    /// applies to whichever player was set last.
    /// </summary>
    public void RequestFollow(usercmd.RetSearchUser _data)
    {
        CurrentPlayer = _data;
        HttpManager.AddCmdListener(usercmd.MsgType.AddFollow, ServerFollowCallback);

        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.AddFollow);
        postData.AddField("u", CurrentPlayer.Id.ToString());
        postData.AddField("a", CurrentPlayer.Account);
        postData.AddField("ft", 0);
        HttpManager.Request(postData);
    }

    private void ServerFollowCallback(BaseEvent evt)
    {
        // The listener is removed first so each request's reply is handled once.
        HttpManager.RemoveCmdListener(usercmd.MsgType.AddFollow, ServerFollowCallback);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            usercmd.RetAddFollow d = ev.GetData<usercmd.RetAddFollow>();
            PopManager.ShowSimpleItem("关注成功");
            if (CurrentPlayer != null)
            {
                CurrentPlayer.IsFriend = true;
            }
            FriendDataFindPlayer.Ins.MAINUI.LOGFINDRESULT.Open(CurrentPlayer);
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
    }
}
