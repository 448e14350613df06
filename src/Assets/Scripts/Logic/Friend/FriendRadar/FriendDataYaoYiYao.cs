/*
 * Runs the shake feature. Opening sends the current GPS position to the server, each shake asks
 * for candidate users and picks one at random into PLAYER, closing sends an update request, and
 * following marks the chosen user as a friend. Every request except the follow uses the AddFriend
 * HTTP head. The open and close callbacks only remove their listeners and do not read the reply.
 */
using System.Collections.Generic;
using UnityEngine;
using usercmd;
using DG.Tweening;

public class FriendDataYaoYiYao : SingletonBase<FriendDataYaoYiYao>
{
    private FriendUIYaoYiYao MAINUI;

    public UsersNearby DATA;

    public RetUser PLAYER;

    /// <summary>
    /// 需要关注的人
    /// </summary>
    public RetUser CurrentPlayer;

    /// <summary>
    /// Replaced by the reply's list on each shake reply that has a body, and cleared when the reply
    /// is empty.
    /// </summary>
    public List<RetUser> PLAYERS = new List<RetUser>();

    public void Setup(FriendUIYaoYiYao _MAINUI)
    {
        MAINUI = _MAINUI;
    }

    public void RequestOpenYaoYiYao()
    {

        // Without GPS args no open request is sent, so the open callback never runs.
        if (GPSInfo.Ins.args == null)
        {
            return;
        }

        if (GPSInfo.Ins.args.Length == 0)
        {
            return;
        }
        HttpManager.AddCmdListener(MsgType.ShakeOpen, ServerOpenYaoYiYaoCallBack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.ShakeOpen);
        w.AddField("x", GPSInfo.Ins.args[0]);
        w.AddField("y", GPSInfo.Ins.args[1]);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }

    private void ServerOpenYaoYiYaoCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ShakeOpen, ServerOpenYaoYiYaoCallBack);
    }

    public void RequestShake()
    {
        HttpManager.AddCmdListener(MsgType.ShakeGetUser, ServerShakeCallBack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.ShakeGetUser);
        w.AddField("ts", string.Empty);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }

    private void ServerShakeCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ShakeGetUser, ServerShakeCallBack);
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            DATA = e.GetData<UsersNearby>();
            PLAYERS = DATA.Users;

            // PLAYER is reset before the pick, so a body with no users leaves PLAYER null.
            PLAYER = null;
            //搞定玩家数据
            if (PLAYERS.Count > 0)
            {
                // The upper bound is excluded, so the random index always fits the list.
                int randomVar = UnityEngine.Random.Range(0, PLAYERS.Count);
                PLAYER = PLAYERS[randomVar];
            }
            else
            {
                PopManager.ShowSimpleItem("没有搜索到玩家", POP_TYPE.INFO, 1.5f);
            }

            Debug.Log("摇一摇返回玩家数量: "+DATA.Users.Count);

        }
        else
        {
            PLAYERS.Clear();
            PopManager.ShowSimpleItem("没有搜索到玩家", POP_TYPE.INFO, 1.5f);
        }
        MAINUI.Refresh();
    }

    public void RequestCloseYaoYiYao()
    {
        HttpManager.AddCmdListener(MsgType.ShakeUpdateTime, ServerCloseYaoYiYao);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.ShakeUpdateTime);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }


    private void ServerCloseYaoYiYao(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ShakeUpdateTime, ServerCloseYaoYiYao);
    }

    public void RequestFollow(RetUser _data)
    {
        // Stored so that the reply can set IsFriend on this same user. A second follow made before
        // the reply replaces it.
        CurrentPlayer = _data;
        HttpManager.AddCmdListener(MsgType.AddFollow, ServerFollowCallback);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.AddFollow);
        w.AddField("u", _data.Id.ToString());
        w.AddField("a", _data.Account);
        w.AddField("ft", 0);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerFollowCallback(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.AddFollow, ServerFollowCallback);
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            PopManager.ShowSimpleItem("关注成功", POP_TYPE.INFO, 1.5f);
            CurrentPlayer.IsFriend = true;
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
        // FollowOver runs whether or not the reply had a body.
        MAINUI.FollowOver();
    }
}
