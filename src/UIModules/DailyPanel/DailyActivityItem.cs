/*
 * Drives one row of the daily task list. Awake finds the row's buttons, texts and reward icons by
 * child path and wires the click handlers. SetDef has to run before SetData, because SetData reads
 * the definition's target, jump type and icon. SetData shows one of three states: claimed, ready
 * to claim, or in progress, and it may load a head icon asynchronously. The go button routes by
 * jump type to other modules or global events. In the team case, it first asks the team socket
 * whether an earlier room can be rejoined.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using usercmd;

public class DailyActivityItem : MonoBehaviour
{
    // ------------------DATA-------------------------
    private DailyDef _def;
    /// <summary>
    /// The progress text's original colour, captured in Awake so the in-progress state can restore
    /// it after a completed state turned it green.
    /// </summary>
    private Color _progressColor;

    // ------------------UI-------------------------
    private Button _uncompleteBtn;
    private Button _goBtn;
    private Button _getBtn;
    private Button _alreadyGetBtn;
    private Text _infoTxt;
    private Text _progressTxt;
    private Text _rewardCountTxt0;
    private Image _rewardContent;

    /// <summary>
    /// Source icons whose sprites SetDef copies into the reward image for reward ids 2001 and 2002.
    /// </summary>
    private Image _icon2001;
    private Image _icon2002;

    private RawImage _icon;

    public void Awake()
    {
        _uncompleteBtn = transform.FindChild("BtnUncomplete").GetComponent<Button>();
        _goBtn = transform.FindChild("BtnGo").GetComponent<Button>();
        _getBtn = transform.FindChild("BtnGet").GetComponent<Button>();
        _alreadyGetBtn = transform.FindChild("BtnAlreadyGet").GetComponent<Button>();
        _infoTxt = transform.FindChild("TxtInfo").GetComponent<Text>();
        _progressTxt = transform.FindChild("TxtProgress").GetComponent<Text>();
        _progressColor = _progressTxt.color;
        _rewardContent = transform.FindChild("Reward").GetComponent<Image>();
        _rewardCountTxt0 = transform.FindChild("Reward/Text").GetComponent<Text>();

        _icon2001 = transform.FindChild("Reward/icon2001").GetComponent<Image>();
        _icon2002 = transform.FindChild("Reward/icon2002").GetComponent<Image>();

        // Image0 is optional. When it is missing, _icon stays null and SetData skips every icon
        // load.
        _icon = transform.FindChild("Image0") == null ? null : transform.FindChild("Image0").GetComponent<RawImage>();

        _goBtn.onClick.AddListener(OnGoto);
        _alreadyGetBtn.onClick.AddListener(OnAlreadyGetBtnPrompt);
        _getBtn.onClick.AddListener(OnGetReward);
        _uncompleteBtn.onClick.AddListener(OnUncompleteClick);
    }

    protected void OnDestroy()
    {

        _goBtn.onClick.RemoveListener(OnGoto);
        _alreadyGetBtn.onClick.RemoveListener(OnAlreadyGetBtnPrompt);
        _getBtn.onClick.RemoveListener(OnGetReward);
        _uncompleteBtn.onClick.RemoveListener(OnUncompleteClick);
    }

    private void OnUncompleteClick()
    {
        PopManager.ShowSimpleItem("你还没有完成这个任务", POP_TYPE.OK, 1.5f);
    }

    /// <summary>
    /// Progress is capped at the target, so a progress of 7 toward 5 reads 5/5.
    /// </summary>
    public void SetData(usercmd.RetActivityInfos.ActiviInfo data)
    {
        _progressTxt.text = Mathf.Min(data.Progress, _def.typeValue) + "/" + _def.typeValue;

        // A claimed reward takes priority over progress: only the already-claimed button stays
        // visible, and the text turns a fixed green.
        if (data.Reward)
        {
            _uncompleteBtn.gameObject.SetActive(false);
            _goBtn.gameObject.SetActive(false);
            _getBtn.gameObject.SetActive(false);
            _alreadyGetBtn.gameObject.SetActive(true);
            _progressTxt.color = new Color(0, 0.5019608f, 0);

            if (_icon != null && _def.showIcon > 0)
            {
                uint tIconId = AnimalExConfig.Instance.GetHeadIcon(_def.showIcon);
                ResourceManager.GetResource(AssetPathUtil.GetUI("HeadIcons/" + tIconId), OnIconLoadComplete, false);
            }
        }
        else if (data.Progress >= _def.typeValue)
        {
            // The target is reached but not yet claimed, so the get button is shown.
            _uncompleteBtn.gameObject.SetActive(false);
            _progressTxt.color = new Color(0, 0.5019608f, 0);
            _goBtn.gameObject.SetActive(false);
            _getBtn.gameObject.SetActive(true);
            _alreadyGetBtn.gameObject.SetActive(false);
            if (_icon != null && _def.showIcon > 0)
            {
                uint tIconId = AnimalExConfig.Instance.GetHeadIcon(_def.showIcon);
                ResourceManager.GetResource(AssetPathUtil.GetUI("HeadIcons/" + tIconId), OnIconLoadComplete, false);
            }
        }
        else
        {
            // Still in progress. The jump type decides whether a click shows the not-done popup or
            // jumps somewhere.
            if (_def.jumpType == DailyDef.EnumJumpType.UNCOMPLETE)
            {
                _uncompleteBtn.gameObject.SetActive(true);
                _goBtn.gameObject.SetActive(false);
            }
            else
            {
                _uncompleteBtn.gameObject.SetActive(false);
                _goBtn.gameObject.SetActive(true);
            }

            _alreadyGetBtn.gameObject.SetActive(false);
            _progressTxt.color = _progressColor;
            if (_icon != null && _def.showIcon > 0)
            {
                uint tIconId = AnimalExConfig.Instance.GetHeadIcon(_def.showIcon);
                // Unfinished rows load a different head icon, whose id is the configured one plus
                // 900000. For example, 12 becomes HeadIcons/900012.
                ResourceManager.GetResource(AssetPathUtil.GetUI("HeadIcons/" + (900000u + tIconId)), OnIconLoadComplete, false);
            }
        }
    }

    private void Update()
    {

    }

    /// <summary>
    /// Stores the definition and fills the fixed texts. Progress reads 0 of the target until
    /// SetData supplies real values. Reward ids other than 2001 and 2002 keep the reward image's
    /// current sprite.
    /// </summary>
    public void SetDef(DailyDef def)
    {
        _def = def;

        _infoTxt.text = _def.tip;

        _rewardCountTxt0.text = "x" + _def.rewardCount;

        if (_def.reward == 2001)
            _rewardContent.sprite = _icon2001.sprite;
        else if (_def.reward == 2002)
            _rewardContent.sprite = _icon2002.sprite;

        _progressTxt.text = "0/" + def.typeValue;
    }

    /// <summary>
    /// Expects the loaded asset to be a GameObject with a SpriteRenderer, and puts that sprite's
    /// texture on the raw image.
    /// </summary>
    private void OnIconLoadComplete(object content)
    {
        GameObject tPrefab = content as GameObject;
        _icon.texture = tPrefab.GetComponent<SpriteRenderer>().sprite.texture;
    }



    private void OnGoto()
    {
        // The forest, sea, sky, hybrid and bug jumps dispatch SELECT_MAP with 0 to 4. UNIVERSE and
        // SIGN leave the daily panel open. SIGN shows it again with -1; in DailyPanel.OnShow,
        // non-null data below 1 picks the sign page without moving the panel.
        switch (_def.jumpType)
        {
            case DailyDef.EnumJumpType.TEAM:

                // Team play stays locked until the mixed map is unlockable. After that, the panel
                // hides and a reconnect query is sent, which onTryInLastTeamRoomByClick answers.
                bool data = MapUnlockConditon.GetMapUnlockable(MapSelectorType.Mix);

                if (data != true)
                {
                    PopManager.ShowSimpleItem("天空主题中任意模式下达到海鸥即可解锁团战模式", POP_TYPE.OK, 1.5f);
                    return;
                }

                ModuleManager.Hide(ModuleType.DAILY_PANEL);

                TeamSocketManager.AddCmdListener<usercmd.RetBReConnect>(TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
                TeamSocketManager.Send(TeamCmd.BReConnect);
                break;
            case DailyDef.EnumJumpType.UNIVERSE:
                LoginManager.DispatchEvent("ENTER_SURVIVAL", null);
                break;

            case DailyDef.EnumJumpType.FOREST:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                LoginManager.DispatchEvent("SELECT_MAP", 0);
                break;
            case DailyDef.EnumJumpType.SEA:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                LoginManager.DispatchEvent("SELECT_MAP", 1);
                break;
            case DailyDef.EnumJumpType.SKY:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                LoginManager.DispatchEvent("SELECT_MAP", 2);
                break;
            case DailyDef.EnumJumpType.HYBRID:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                LoginManager.DispatchEvent("SELECT_MAP", 3);
                break;
            case DailyDef.EnumJumpType.BUG:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                LoginManager.DispatchEvent("SELECT_MAP", 4);
                break;
            case DailyDef.EnumJumpType.CHAT:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                ModuleManager.Show(ModuleType.CHAT_PANEL, null);
                break;
            case DailyDef.EnumJumpType.SHARE:
                ModuleManager.Hide(ModuleType.DAILY_PANEL);
                ModuleManager.Show(ModuleType.SHARE_PANEL, null);
                LoginManager.DispatchEvent("START_SHARE", null);
                break;
            case DailyDef.EnumJumpType.SIGN:
                ModuleManager.Show(ModuleType.DAILY_PANEL, -1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The room from the last reconnect reply, kept for ContinueTeamBattle, the callback handed to
    /// the reconnect alert.
    /// </summary>
    private uint roomId;

    /// <summary>
    /// Unregisters first, so one reply serves one click. A positive EndTime stores the room and
    /// shows the alert with that time; otherwise the team panel opens.
    /// </summary>
    private void onTryInLastTeamRoomByClick(object obj)
    {
        TeamSocketManager.RemoveCmdListener(TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
        usercmd.RetBReConnect data = obj as usercmd.RetBReConnect;

        if (data.EndTime > 0)
        {
            roomId = data.RoomId;
            AlertWithTitleAndContent.ShowReconnectAlert(ContinueTeamBattle, TeamReconnectAlertType.withTime, (int)data.EndTime);
        }
        else
        {
            ModuleManager.Show(ModuleType.Team_Panel, null);
        }
    }

    private void ContinueTeamBattle()
    {
        usercmd.ReqJoinTeamGame ReqProgressHttpVO = new usercmd.ReqJoinTeamGame();
        ReqProgressHttpVO.RoomId = roomId;
        TeamSocketManager.Send<usercmd.ReqJoinTeamGame>(TeamCmd.JoinTeam, ReqProgressHttpVO);
    }

    private void OnAlreadyGetBtnPrompt()
    {
        PopManager.ShowSimpleItem("您已领取过该奖励", POP_TYPE.OK, 1.5f);
    }

    /// <summary>
    /// Sends the claim with the definition id, and no reply handler is registered here. The row's
    /// buttons change only when SetData is called again.
    /// </summary>
    private void OnGetReward()
    {
        WWWForm wwwform = HttpManager.CreateWWWForm(MsgType.GetDailyTaskAward);
        wwwform.AddField("id", (int)_def.id);
        HttpManager.Request(wwwform, EnumHTTPHead.Message);
    }
}
