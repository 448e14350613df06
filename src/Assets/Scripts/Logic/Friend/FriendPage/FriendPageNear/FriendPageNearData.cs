/*
 * Fetches nearby players in pages. RequestGetNearPlayer asks GPSInfo for a location, its callback
 * sends the request, and the reply either replaces PLAYERS in Refresh mode or is appended to it in
 * Append mode. CurrentPage is the skip value sent with the next request, and CurrentMode decides
 * how the next reply is used. Both are fields, so a second fetch made before the first reply
 * changes how that first reply is handled. The class also sends follow requests for these players.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using usercmd;
using System;

public class FriendPageNearData : SingletonBase<FriendPageNearData>
{
    public enum Mode
    {
        First,
        Append,
        Refresh
    }

    public FriendPageNear MAINUI;

    /// <summary>
    /// Sent as "skip". Refresh sets it to 0 for the request and to 1 after the reply, and each
    /// non-empty Append reply adds 1.
    /// </summary>
    private int CurrentPage;

    public List<RetUser> PLAYERS = new List<RetUser>();

    private Mode CurrentMode = Mode.Refresh;

    public void Setup(FriendPageNear _MAINUI)
    {
        MAINUI = _MAINUI;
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
            RetAddFollow p = e.GetData<RetAddFollow>();
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
        // The list is redrawn after every follow reply.
        MAINUI.RefreshOnly();
    }

    public void RequestGetNearPlayer(Mode mode,int Max = 10)
    {
        GPSInfo.Ins.GetGPS(GPSInfo.Tips.Location, SDKGetGPSInfoCallBack);
        CurrentMode = mode;
        switch (CurrentMode)
        {
            case Mode.Refresh:
                // Only Refresh resets the page. Append keeps the current page, and First changes
                // nothing.
                CurrentPage = 0;
                break;
        }
    }

    private void SDKGetGPSInfoCallBack()
    {
        HttpManager.AddCmdListener(MsgType.GetUsersNearby, ServerSendNearPlayer);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.GetUsersNearby);
        // GPSInfo.Ins.args must hold at least four entries here, because indexes 0 to 3 are read.
        w.AddField("Longitude", GPSInfo.Ins.args[0]);
        w.AddField("Latitude", GPSInfo.Ins.args[1]);
        w.AddField("City", GPSInfo.Ins.args[2]);
        w.AddField("CityCode", GPSInfo.Ins.args[3]);
        w.AddField("skip", CurrentPage.ToString());
        w.AddField("limit", "10");
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerSendNearPlayer(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.GetUsersNearby, ServerSendNearPlayer);
        HttpEvent e = evt as HttpEvent;

        if (e.HasBody())
        {
            UsersNearby data = e.GetData<UsersNearby>();

            Debug.Log(CurrentPage + "页玩家数量: " + data.Users.Count);
            // Mode.First falls through to default, so its reply changes no data, though the UI
            // still refreshes below.
            switch (CurrentMode)
            {
                case Mode.Refresh:
                    RefreshMode(data);
                    CurrentPage = 1;
                    break;
                case Mode.Append:
                    if (data.Users.Count.Equals(0))
                    {
                        // An empty Append reply shows a popup and leaves the page unchanged, so
                        // the next Append sends the same skip again.
                        PopManager.ShowSimpleItem("附近没有玩家", POP_TYPE.INFO, 1.5f);
                    }
                    else
                    {
                        CurrentPage += 1;
                    }
                    AppendMode(data);
                    break;
                default:
                    break;
            }
        }
        else
        {
            Debug.Log("服务器发送的关注列表协议内容是空的");
        }
        MAINUI.Refresh();
    }

    private void RefreshMode(UsersNearby data)
    {
        // Clearing first empties the old list object before the field moves to the reply's list,
        // so anything still holding the old list sees it empty.
        PLAYERS.Clear();
        PLAYERS = data.Users;
        MAINUI.Clear();
    }

    private void AppendMode(UsersNearby data)
    {
        for (int i = 0; i < data.Users.Count; i++)
        {
            PLAYERS.Add(data.Users[i]);
        }
    }

    public void Clear()
    {
        PLAYERS.Clear();
    }
}
