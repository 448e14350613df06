/*
 * Sends a follow request for one EndPlayer and, when the server answers with a body, marks that
 * player as followed and runs an optional callback from the caller. The player and the callback
 * wait in fields between the request and the reply, so a second request made before the first
 * reply replaces them.
 */
using System;
using UnityEngine;
using usercmd;

public class FriendDataFollowCommon:SingletonBase<FriendDataFollowCommon>

{
    private RetSearchUser SEARCHUISER;

    private EndPlayer ENDPLAYER;

    private Action Call; 

    public void RequestFollow(EndPlayer _data,Action _call = null)
    {
        Call = _call;
        ENDPLAYER = _data;
        HttpManager.AddCmdListener(MsgType.AddFollow, ServerFollowCallback);
        WWWForm w = HttpManager.CreateWWWForm(MsgType.AddFollow);
        w.AddField("u", ENDPLAYER.Id.ToString());
        w.AddField("a", ENDPLAYER.UName);
        w.AddField("ft", 0);
        HttpManager.Request(w, EnumHTTPHead.Message);
    }

    private void ServerFollowCallback(BaseEvent evt)
    {
        // The listener is removed before the reply is read, so it handles one reply per request.
        HttpManager.RemoveCmdListener(MsgType.AddFollow, ServerFollowCallback);
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            RetAddFollow p = e.GetData<RetAddFollow>();
            PopManager.ShowSimpleItem("关注成功", POP_TYPE.INFO, 1.5f);
            if(ENDPLAYER!=null)
            {
                ENDPLAYER.IsFollow = true;
            }
            if(Call!=null)
            {
                Call();
                // The callback is cleared after it runs, so it fires at most once.
                Call = null;
            }
        }
        else
        {
            Debug.Log("关注附近玩家出问题, 空消息");
        }
    }

}
