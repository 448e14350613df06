/*
 * Fetches the opponent list and stores it as FriendOpponentData.TOTAL. It then publishes the size
 * to FriendManagerData, re-applies the current sort and redraws MAINUI.
 */
using UnityEngine;


//对手 协议数据
public class FriendPageOpponentData : SingletonBase<FriendPageOpponentData>
{
    public FriendPageOpponent MAINUI;

    public void Setup(FriendPageOpponent _ui)
    {
        MAINUI = _ui;
    }

    public void RequestGetOpponent()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.BlackList, ServerGetOpponent);
        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.BlackList);
        postData.AddField("u", LoginManager.playerId.ToString());
        HttpManager.Request(postData);
    }

    private void ServerGetOpponent(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.BlackList, ServerGetOpponent);
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            usercmd.RetBlackList _data = ev.GetData<usercmd.RetBlackList>();
            // The reply's list replaces TOTAL. An empty body gives an empty list, so the count
            // becomes 0.
            FriendOpponentData.Ins.TOTAL = _data.players;
        }
        else
        {
            FriendOpponentData.Ins.TOTAL = new System.Collections.Generic.List<usercmd.RetBlackList.BlackUser>();
            Debug.Log("消息体空");
        }
        FriendManagerData.Ins.UpdateOpponentNum(FriendOpponentData.Ins.TOTAL.Count);
        // Sorting runs after TOTAL is replaced so the new list follows the chosen order before the
        // page is drawn.
        FriendOpponentData.Ins.Sort(FriendOpponentData.Ins.CurrentSortType);
        MAINUI.Refresh();
    }
}
