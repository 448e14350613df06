/*
 * Holds the four relation counts shown on the friend main UI. ServerSendInfo fills them from the
 * RelationStat reply. The Update and Change methods let list pages overwrite or shift a count, and
 * each call redraws MAINUI, so MAINUI must be set, normally by Setup, before any of them run.
 */
using UnityEngine;

//包含关注，粉丝， 对手，黑名单

public class FriendManagerData : SingletonBase<FriendManagerData>
{
    //持有
    private usercmd.RetRelationStat DATA;

    //主界面
    public FriendUIRelation MAINUI;
    public int m_DefaultIndex = 0;

    /// <summary>
    /// Read-once value: after setting 2, the first read returns 2 and resets the field to 0, so a
    /// second read gives 0.
    /// </summary>
    public int DEFAULTINDEX
    {
        get
        {
            int temp = m_DefaultIndex;
            m_DefaultIndex = 0;
            return temp;
        }
        set
        {
            m_DefaultIndex = value;
        }
    }
    public int FollowNum;
    public int FansNum;
    public int OpponentNum;
    public int BlacklistNum;
    public FriendPage PAGEONCHOOSE;

    public void Setup(FriendUIRelation _MAINUI)
    {
        MAINUI = _MAINUI;
    }

    public void OnChoose(FriendPage page)
    {
        PAGEONCHOOSE = page;
    }

    public void RequestGetInfo()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.RelationStat, ServerSendInfo);

        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.RelationStat);
        postData.AddField("u", LoginManager.playerId.ToString());
        HttpManager.Request(postData);
    }

    private void ServerSendInfo(BaseEvent evt)
    {
        HttpEvent ev = (HttpEvent)evt;
        if (ev.HasBody())
        {
            DATA = ev.GetData<usercmd.RetRelationStat>();

            FollowNum = (int)DATA.FollowNum;
            FansNum = (int)DATA.FansNum;
            // The reply's BlackNum feeds the opponent count and BansNum the blacklist count. Each
            // value is cast to int.
            OpponentNum = (int)DATA.BlackNum;
            BlacklistNum = (int)DATA.BansNum;
        }
        else
        {
            Debug.Log("服务器发送的关注列表协议内容是空的");
        }

        // Runs even when the body is empty, so the UI redraws with the previous counts.
        MAINUI.Refresh();
    }

    #region 个数修改

    /// <summary>
    /// Update methods set an absolute count, as done after a list is refetched.
    /// </summary>
    public void UpdateFolowNum(int num)
    {
        FollowNum = num;
        MAINUI.RefreshUI();
    }

    public void UpdateFansNum(int num)
    {
        FansNum = num;
        MAINUI.RefreshUI();
    }

    public void UpdateOpponentNum(int num)
    {
        OpponentNum = num;
        MAINUI.RefreshUI();
    }

    public void UpdateBlacklistNum(int num)
    {
        BlacklistNum = num;
        MAINUI.RefreshUI();
    }

    /// <summary>
    /// Change methods add a delta, for example -1 after one entry is removed.
    /// </summary>
    public void ChangeFolowNum(int num)
    {
        FollowNum += num;
        MAINUI.RefreshUI();
    }

    public void ChangeFansNum(int num)
    {
        FansNum += num;
        MAINUI.RefreshUI();
    }

    public void ChangeOpponentNum(int num)
    {
        OpponentNum += num;
        MAINUI.RefreshUI();
    }

    public void ChangeBlacklistNum(int num)
    {
        BlacklistNum += num;
        MAINUI.RefreshUI();
    }

    #endregion

    public void ErrorMsg()
    {
    }
}
