/*
 * Runs the radar feature. It opens the radar at the current GPS position, asks the server for
 * users near that position, picks one of them at random for FriendUIRadar, and can follow the
 * picked user. The open and get-user requests use the AddFriend HTTP head and are skipped when
 * GPSInfo has no coordinates. Each callback removes its own listener, and Clear removes the close,
 * get-user and follow listeners for requests that may still be pending.
 */
using UnityEngine;
using System.Collections.Generic;
using usercmd;
using DG.Tweening;

public class FriendDataRadar : SingletonBase<FriendDataRadar>
{
    public FriendUIRadar MAINUI;
    public UsersNearby DATA;
    public List<RetUser> PLAYERS;
    public RetUser PLAYER;

    public void Setup(FriendUIRadar _MAINUI)
    {
        MAINUI = _MAINUI;
    }

    public void Clear()
    {
        HttpManager.RemoveCmdListener(MsgType.RadarClosed, ServerCloseRadarCallBack);
        HttpManager.RemoveCmdListener(MsgType.RadarGetUser, ServerSendUserCallBack);
        HttpManager.RemoveCmdListener(MsgType.AddFollow, ServerFollowCallback);
    }

    public void RequestOpenRadar()
    {

        // When the GPS args are null or empty, no request is sent and so no UI call follows.
        // Otherwise args[0] and args[1] are sent as x and y.
        if (GPSInfo.Ins.args == null)
        {
            return;
        }

        if (GPSInfo.Ins.args.Length == 0)
        {
            return;
        }

        HttpManager.AddCmdListener(MsgType.RadarOpen, ServerOpenRadarCallBack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.RadarOpen);
        w.AddField("x", GPSInfo.Ins.args[0]);
        w.AddField("y", GPSInfo.Ins.args[1]);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }

    private void ServerOpenRadarCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.RadarOpen, ServerOpenRadarCallBack);
        // The radar UI opens on any reply, without reading its body.
        MAINUI.Open();
    }

    public void RequestCloseRadar()
    {
        HttpManager.AddCmdListener(MsgType.RadarClosed, ServerCloseRadarCallBack);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.RadarClosed);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }

    private void ServerCloseRadarCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.RadarClosed, ServerCloseRadarCallBack);
    }

    public void RequestGetUser()
    {
        if (GPSInfo.Ins.args == null)
        {
            return;
        }

        if (GPSInfo.Ins.args.Length == 0)
        {
            return;
        }

        HttpManager.AddCmdListener(MsgType.RadarGetUser, ServerSendUserCallBack);
        Debuger.Log("经度:" + GPSInfo.Ins.args[0] + ",维度:" + GPSInfo.Ins.args[1] + " 高能反应 <color=#0000ff>type blue</color>");
        WWWForm w = HttpManager.CreateWWWForm(MsgType.RadarGetUser);
        w.AddField("x", GPSInfo.Ins.args[0]);
        w.AddField("y", GPSInfo.Ins.args[1]);
        HttpManager.Request(w, EnumHTTPHead.AddFriend);
    }

    private void ServerSendUserCallBack(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.RadarGetUser, ServerSendUserCallBack);
        HttpEvent e = evt as HttpEvent;
        // PLAYER is reset first, so the UI receives null when the reply is empty or has no users.
        PLAYER = null;
        if (e.HasBody())
        {
            DATA = e.GetData<UsersNearby>();
            PLAYERS = DATA.Users;
            if (PLAYERS.Count > 0)
            {
                // Random.Range with int bounds excludes the upper bound, so the index always lies
                // between 0 and Count - 1. With 3 users it is 0, 1 or 2.
                int randomVar = UnityEngine.Random.Range(0, PLAYERS.Count);
                PLAYER = PLAYERS[randomVar];
            }
        }
        else
        {
            Debug.Log("雷达扫描消息体空");
        }
        MAINUI.Refresh(PLAYER);
    }

    public void RequestFollow(RetUser _data)
    {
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
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
        // FollowOver is called on both branches, with or without a body.
        MAINUI.FollowOver();
    }
}
