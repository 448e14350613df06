/*
 * Searches for a user by account with an HTTP request and opens the result dialog of
 * FriendDataFindPlayer's UI with the first player returned. Setup stores this page's own UI, but
 * the callback goes through the other singleton's UI.
 */
using UnityEngine;
using usercmd;

public class FriendDataPageFind : SingletonBase<FriendDataPageFind>
{
    private FriendPageFind MAINUI;

    public void Setup(FriendPageFind _MAINUI)
    {
        MAINUI = _MAINUI;
    }

    public void RequestSearch(string AcountID)
    {
        HttpManager.AddCmdListener(MsgType.SearchUser, ServerSearchCallback);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.SearchUser);
        w.AddField("account", AcountID);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerSearchCallback(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.SearchUser, ServerSearchCallback);
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            RetSearchUsers p = e.GetData<RetSearchUsers>();

            // Only the first match is shown. An empty player list shows nothing, while a reply
            // with no body shows the not-found popup.
            if (p.Players.Count > 0)
            {
                RetSearchUser data = p.Players[0];
                SingletonBase<FriendDataFindPlayer>.Ins.MAINUI.LOGFINDRESULT.Open(data);
            }

            
        }
        else
        {
            PopManager.ShowSimpleItem("搜索的用户名不存在",POP_TYPE.INFO,1.5f);
        }
    }

}
