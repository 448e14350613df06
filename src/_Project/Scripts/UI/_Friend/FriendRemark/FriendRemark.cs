/*
 * Posts a remark for a player id as fields u and t. No reply listener is registered here, and
 * ServerSet does nothing.
 */
using UnityEngine;

//好友备注 协议数据
public class FriendRemark : SingletonBase<FriendRemark>
{
    public DialogSetRemark MAINUI;

    public void Setup(DialogSetRemark _ui)
    {
        MAINUI = _ui;
    }

    public void RequestSet(ulong playerID, string remark)
    {
        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.AddRemark);
        postData.AddField("u", playerID.ToString());
        postData.AddField("t", remark);
        HttpManager.Request(postData);
    }

    private void ServerSet()
    {
        //不再进行其他操作
    }
}
