/*
 * Once Setup has run, listens for pushed messages on the team socket and keeps the latest one in
 * DATA. It stores in NEWINFO the first entry whose RedType is 1.
 */
using UnityEngine;
using usercmd;


public class FriendDataEntry : SingletonBase<FriendDataEntry>
{
    public FriendUIEntry MAINUI;
    public RetPushMsgCmd DATA;
    public RedPointData NEWINFO;

    public void Setup(FriendUIEntry _MAINUI)
    {
        MAINUI = _MAINUI;
        TeamSocketManager.AddCmdListener<RetPushMsgCmd>(TeamCmd.PushMsgCmd, ServerFollowCallBack);
    }

    private void ServerFollowCallBack(object obj)
    {
        DATA = obj as RetPushMsgCmd;
        if(DATA != null)
        {
            for (int i = 0; i < DATA.Infos.Count; i++)
            {
                RedPointData p = DATA.Infos[i];
                if (p.RedType == 1)
                {
                    // If no entry has RedType 1, NEWINFO keeps its earlier value until Clear sets
                    // it to null.
                    NEWINFO = p;
                    break;
                }
            }
        }
        else
        {
            Debug.Log("DATA 不存在");
        }
    }

    public void Clear()
    {
        NEWINFO = null;
    }

}
