/*
 * One row of the team activity list. Awake caches the child widgets and wires the three buttons.
 * SetDef must run before SetData, because SetData reads _def. SetData then shows exactly one of
 * the go, get or already-claimed buttons. The go button checks the map unlock, then asks the team
 * socket whether an unfinished room exists, and either offers to rejoin it or opens the team
 * panel. The get button posts an award request over HTTP with the def id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamActivityItem : MonoBehaviour {
    private Button _goBtn;
    private Button _getBtn;
    private Button _alreadyGetBtn;//已领取
    private Text _infoTxt;
    private Text _progressTxt;
    private Text _rewardCountTxt0;
    private GameObject _rewardContent;
    private ActivityDef _def;
    /// <summary>
    /// Captured in Awake so the in-progress state can restore the original colour after a row has
    /// been shown green.
    /// </summary>
    private Color _progressColor;
    /// <summary>
    /// Room id from the last reconnect reply, read by ContinueTeamBattle if the player accepts the
    /// alert.
    /// </summary>
    private uint roomId;
    public void Awake() {
        _goBtn = transform.FindChild("BtnGo").GetComponent<Button>();
        _getBtn = transform.FindChild("BtnGet").GetComponent<Button>();
        _alreadyGetBtn = transform.FindChild("BtnAlreadyGet").GetComponent<Button>();
        _infoTxt = transform.FindChild("TxtInfo").GetComponent<Text>();
        _progressTxt = transform.FindChild("TxtProgress").GetComponent<Text>();
        _progressColor = _progressTxt.color;
        _rewardContent = transform.FindChild("Reward").gameObject;
        _rewardCountTxt0 = transform.FindChild("Reward/Text").GetComponent<Text>();
        _goBtn.onClick.AddListener(OnGoto);
        _alreadyGetBtn.onClick.AddListener(OnAlreadyGetBtnPrompt);
        _getBtn.onClick.AddListener(OnGetReward);
    }
    public void SetData(usercmd.RetActivityInfos.ActiviInfo data) {
        // Progress is clamped to the target, e.g. progress 7 with typeValue 5 shows "5/5".
        _progressTxt.text = Mathf.Min(data.Progress, _def.typeValue) + "/" + _def.typeValue;
        if (data.Reward)//达到
        {
            _goBtn.gameObject.SetActive(false);
            _getBtn.gameObject.SetActive(false);
            _alreadyGetBtn.gameObject.SetActive(true);
            _progressTxt.color = new Color(0, 128 / 255f, 0);
        }
        else if (data.Progress >= _def.typeValue)//没有领取
        {
            _progressTxt.color = new Color(0, 128 / 255f, 0);
            _goBtn.gameObject.SetActive(false);
            _getBtn.gameObject.SetActive(true);
            _alreadyGetBtn.gameObject.SetActive(false);
        }
        else {
            _goBtn.gameObject.SetActive(true);
            _getBtn.gameObject.SetActive(false);
            _alreadyGetBtn.gameObject.SetActive(false);
            _progressTxt.color = _progressColor;
        }
    }
    void Update() { }
    /// <summary>
    /// 赋初值
    /// </summary>
    public void SetDef(ActivityDef def) {
        _def = def;
        _infoTxt.text = _def.tip;
        _rewardCountTxt0.text = "x" + _def.rewardCount;
        _progressTxt.text = "0/" + def.typeValue;
    }
    void OnGoto() {
        bool bResult = MapUnlockConditon.GetMapUnlockable(MapSelectorType.Mix);
        if (!bResult) {
            PopManager.ShowSimpleItem("天空主题中任意模式下达到海鸥即可解锁团战模式", POP_TYPE.TEXT, 1.5f);
            return;
        }
        // The listener is registered before the send so the reply cannot be missed, and the
        // handler removes it so each click handles one reply.
        TeamSocketManager.AddCmdListener<usercmd.RetBReConnect>(usercmd.TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
        TeamSocketManager.Send(usercmd.TeamCmd.BReConnect);
    }
    private void onTryInLastTeamRoomByClick(object obj) {
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
        usercmd.RetBReConnect retBReConnect = obj as usercmd.RetBReConnect;
        // A positive EndTime means there is a room to return to; it is cast to int for the
        // countdown in the alert.
        if (retBReConnect.EndTime > 0) {
            roomId = retBReConnect.RoomId;
            AlertWithTitleAndContent.ShowReconnectAlert(ContinueTeamBattle, TeamReconnectAlertType.withTime, (int)retBReConnect.EndTime);
        } else {
            ModuleManager.Show(ModuleType.Team_Panel);
        }
    }
    private void ContinueTeamBattle() {
        usercmd.ReqJoinTeamGame reqJoinTeamGame = new usercmd.ReqJoinTeamGame();
        reqJoinTeamGame.RoomId = roomId;
        TeamSocketManager.Send(usercmd.TeamCmd.JoinTeam, reqJoinTeamGame);
    }
    void OnAlreadyGetBtnPrompt() {
        PopManager.ShowSimpleItem("您已领取过该奖励", POP_TYPE.TEXT, 1.5f);
    }
    void OnGetReward() {
        WWWForm data = HttpManager.CreateWWWForm(usercmd.MsgType.GetActivityAward);
        // The award is identified only by the def id; the response is not handled here.
        data.AddField("id", (int)_def.id);
        HttpManager.Request(data, EnumHTTPHead.Message);
    }
}
