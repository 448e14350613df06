/*
 * Prompt shown at the end of a level. OnShow takes its text from the EndLevelDef for the current
 * map. The reward shown is the smaller of the rank reward for the current exp and the money left
 * for the day. Confirm only hides the panel. Cancel asks the server to close the socket, then
 * closes it and returns to the UI stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopRemindPanel : AppModule
{
    private Text _rewardTxt;
    private Button _confirmBtn;
    private Button _cancelBtn;
    private Text _contentTxt;
    private EndLevelDef _endLevelDef;

    protected override void OnInit()
    {
        base.OnInit();
        _contentTxt = transform.FindChild("Content/Text").GetComponent<Text>();
        _rewardTxt = transform.FindChild("Reward/TxtReward").GetComponent<Text>();
        _confirmBtn = transform.FindChild("SureBtn").GetComponent<Button>();
        _cancelBtn = transform.FindChild("CancelBtn").GetComponent<Button>();
        _confirmBtn.onClick.AddListener(OnConfirm);
        _cancelBtn.onClick.AddListener(OnCancel);
    }

    protected override void OnShow()
    {
        base.OnShow();
        _endLevelDef = LevelConfig.GetEndLevelDef(BattleModel.Instance.mapID);
        _contentTxt.text = _endLevelDef.endText;
        // Stays 0 when no rank def matches the exp, so the reward then shows "x0" unless the daily
        // limit text applies.
        uint wMoney = 0;
        RankDef r = RankConfig.GetRankDefByScore(BattleModel.Ins.MyInfo.curexp);
        if (r != null)
        {
            wMoney = r.num;
        }
        // E.g. rank reward 50 with 30 left shows "x30"; 0 left shows the daily-limit text instead.
        if (BattleModel.Ins.leftRewardMoney == 0)
        {
            _rewardTxt.text = "今日已达上限";
        }
        else {
            _rewardTxt.text = "x" + Mathf.Min(wMoney, BattleModel.Ins.leftRewardMoney);
        }
    }

    private void OnConfirm()
    {
        Hide();
    }

    private void OnCancel()
    {
        ExitHandler();
    }
    /// <summary>
    /// 退出游戏操作
    /// </summary>
    private void ExitHandler()
    {
        // The listener is registered before the send, and the socket is closed only once the
        // server's reply arrives.
        SocketManager.AddCmdListener(usercmd.MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Send(usercmd.MsgTypeCmd.ActCloseSocket);
    }

    void OnExitConfirm(object obj)
    {
        // The listener is removed first so a second reply does not trigger another close.
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Close(false);
        StageManager.Show(EnumStageType.UI);
    }
}
