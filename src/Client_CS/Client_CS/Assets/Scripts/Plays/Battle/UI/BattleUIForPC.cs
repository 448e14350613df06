/*
 * Builds and runs the PC battle HUD. The constructor requests the UI prefab, and OnGetMainUI later
 * instantiates it, finds child widgets by path, wraps them in bar and panel helpers, and
 * subscribes to socket commands, BattleModel updates and BattleInputManager input. Input handlers
 * turn mouse and key presses into server messages for speed-up, skill, feed, team call and exit.
 * Socket callbacks refresh the rank lists, the radar and the countdowns. The owner must call
 * Update each frame for per-frame work, while one-second work runs through TimeManager.OnTimer
 * handlers that unsubscribe themselves once their counters run out.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BattleUIForPC : EventDispatcher, IBattleUI
{
    #region UI
    private Button _exitBtn;
    private GameObject _speedUpBtn;
    private GameObject _feedBtn;
    private Image _skillBtn;
    private Image _skillBtnMask;
    private Transform _mainUI;
    private MouseJoyStick _joyStick;
    private DeathUI _deathUI;
    private RankUI _rankUI;

    /// <summary>
    /// Seconds gathered since the last move message while dragging. Update sends a move only after
    /// this passes 0.08 and then resets it, which limits move messages to about twelve per second.
    /// </summary>
    private float _joystickInterval;
    /// <summary>
    /// Only OnChangeDir assigns this, setting it to true. Once it is true, Update keeps sending the
    /// current joystick direction on every interval.
    /// </summary>
    private bool _isDraging;

    private Text _expTxt;
    private RectTransform _expBar;

    private RectTransform _waterBar;

    private EmotionUI _EmoManager;
    public UIDiveInWater DiveManager { get { return _DiveManager; } }
    public UIBarExp ExpBar { get { return _ExpBar; } }
    public EmotionUI EmoManager { get { return _EmoManager; } }
    private UIBarWater _WaterBar;
    private MicPhoneUI _micphoneUI;
    private UIBarAir _AirBar;
    private UIDiveInWater _DiveManager;
    private UIBarExp _ExpBar;
    private PingUI _PingUI;
    public PingUI pingUI
    {
        get
        {
            return _PingUI;
        }
    }

    private NewEatUI _EvoTips;
    public NewEatUI EvoTips
    {
        get
        {
            return _EvoTips;
        }
    }
    private RadarUI _radarUI;
    public UIBarAir AirBar { get { return _AirBar; } }
    public UIBarWater WaterBar { get { return _WaterBar; } }
    private RectTransform _popUI;
    private Text _popTxt;
    /// <summary>
    /// Countdown for the sliding pop panel, lowered by one on each TimeManager.OnTimer tick.
    /// </summary>
    float _popShowTime;

    private Transform _warnPopUI;
    private Text _warnPopTxt;
    float _warnPopShowTime;
    /// <summary>
    /// Number of timer ticks the warning pop stays up. ShowWarning copies it into _warnPopShowTime.
    /// </summary>
    float _popHideTime = 3f;
    /// <summary>
    /// While water is low, Update moves this alpha back and forth between 0.3 and 1 at
    /// _warningBreathSpeed units per second, and writes it into _warningColor.
    /// </summary>
    float _warningAlpha = 1f;
    float _warningBreathSpeed = 1f;
    float _clickResponseTime = 0.1f;

    private Text _waterTitle;

    private Text _timeTxt;
    /// <summary>
    /// Seconds left in a timed match. OnGameTimer lowers it by one per tick and stops at zero.
    /// </summary>
    private uint _leftTime;
    /// <summary>
    /// Kept so that a Hide call made before the prefab has loaded is still applied in OnGetMainUI.
    /// </summary>
    private bool _isShow = true;

    private Color _normalColor;
    private Color _warningColor;
    /// <summary>
    /// Starts at 0. On the first low-water frame the alpha stays at 1, takes the &gt;= 1 branch,
    /// and the speed turns to -1. From then on the alpha falls for 0.7 s down to 0.3, then rises
    /// again.
    /// </summary>
    private float _curWarningBreathSpeed;
    private float _pointDownTime;

    /// <summary>
    /// One message object reused for every move send. Power and way are overwritten before each
    /// send.
    /// </summary>
    usercmd.MsgMove _moveMsg;
    private Button _callBtn;
    private Transform _togetherTips;
    private Text _callTogetherTxt;
    private BattleLifeUI _lifeUI;
    #endregion UI

    #region

    /// <summary>
    /// Ticks left until a team call may be sent again. OnCallToghter only sends while this is zero
    /// or below.
    /// </summary>
    private int _callTogetherLeftTime = 0;

    /// <summary>
    /// Full cooldown of the current skill, taken from SkillDef.cd in ChangeAnimal. It is the
    /// denominator for the cooldown mask fill.
    /// </summary>
    private float _cdTime;
    private float _currCdTime;
    /// <summary>
    /// Level last applied by ChangeAnimal. It starts at 0, so the first call with a nonzero level
    /// always runs.
    /// </summary>
    private uint _currLevel;

    /// <summary>
    /// Built on the first exit click and reused for every later exit confirmation panel.
    /// </summary>
    private RewardPanelInfo _rewardInfo;
    /// <summary>
    /// Time of the last exit request. ExitHandler ignores confirmations that come within 1 s of it.
    /// </summary>
    private float _lastExitReqTime = 0;

    #endregion

    Vector2 _scaleHelp = Vector2.zero;
    /// <summary>
    /// Scratch vector that UpdateTeamTag fills with the target's world coordinates.
    /// </summary>
    private Vector3 _posHelp = Vector3.zero;

    /// <summary>
    /// The prefab loads through a callback, so every widget field stays null until OnGetMainUI
    /// runs. The move message is created here so that it exists before the UI loads.
    /// </summary>
    public BattleUIForPC()
    {
        ResourceManager.GetResource(AssetPathUtil.GetUI("BattleUIForPC"), OnGetMainUI);
        _moveMsg = new usercmd.MsgMove();
    }

    /// <summary>
    /// Moves the HUD off-screen instead of deactivating it, so its components and Update logic keep
    /// running. If the prefab is not loaded yet, the flag makes OnGetMainUI place it off-screen.
    /// </summary>
    public void Hide()
    {
        _isShow = false;
        if (_mainUI != null)
        {
            _mainUI.localPosition = new Vector3(-1000, -1000, 0);
        }
    }

    /// <summary>
    /// Resets the position only when the HUD was hidden, so repeated Show calls change nothing.
    /// </summary>
    public void Show()
    {
        if (!_isShow)
        {
            if (_mainUI != null)
            {
                _mainUI.transform.localPosition = Vector3.zero;
            }
        }
        _isShow = true;
    }

    public MouseJoyStick joystick
    {
        get
        {
            return _joyStick;
        }
    }

    /// <summary>
    /// The bar shows progress inside the current level, measured from the previous level's
    /// threshold. For example, with a previous upgradeExp of 100, a next upgradeExp of 300 and 180
    /// exp, the bar gets 80 of 200.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        uint exp = SingletonBase<BattleModel>.Instance.MyInfo.curexp;
        LevelDef def = LevelConfig.GetDef(SingletonBase<BattleModel>.Instance.MyInfo.animalid);
        uint nextExp = 0;
        if (def != null)
        {
            nextExp = def.upgradeExp;
            // The text is refreshed only when a LevelDef exists for the current animal id.
            // Otherwise it keeps its old value.
            _expTxt.text = StringUtil.NumToKString(exp) + " (" + StringUtil.NumToKString(nextExp) + " 经验进化)";
        }
        uint preExp = 0;
        LevelDef preDef;
        // Animal id 1 has no lower level, so preExp stays 0 and progress counts from zero.
        if (SingletonBase<BattleModel>.Instance.MyInfo.animalid > 1)
        {
            preDef = LevelConfig.GetDef(SingletonBase<BattleModel>.Instance.MyInfo.animalid - 1);
            if (preDef != null)
            {
                preExp = preDef.upgradeExp;
            }
        }

        float nowExp = 0;
        nowExp = (float)exp - (float)preExp;
        if (nowExp < 0)
        {
            nowExp = 0;
        }
        float needExp = 0;
        needExp = (float)nextExp - (float)preExp;
        // If the next threshold is missing (nextExp stays 0) or not above the previous one, the
        // denominator is forced to 1 so the bar gets a positive maximum.
        if (needExp <= 0)
        {
            needExp = 1;
        }

        _ExpBar.Set(nowExp, needExp);

        // 显示水
        _WaterBar.Change(SingletonBase<BattleModel>.Instance.MyInfo.water, 240);

        // The same low-water threshold of 50 drives the alpha breathing in Update.
        if (SingletonBase<BattleModel>.Instance.MyInfo.water < 50)
        {
            _WaterBar.LowWater(true);
            if (PetManager.hero != null)
            {
                PetManager.hero.ShowWaterLakeEffect();
            }
        }
        else
        {
            _WaterBar.LowWater(false);
            if (PetManager.hero != null)
            {
                PetManager.hero.HideWaterLakeEffect();
            }
        }
    }

    /// <summary>
    /// Closes the emotion panel before the death panel appears.
    /// </summary>
    public void ShowDeathUI(usercmd.MsgDeath data)
    {
        _EmoManager.Close();
        _deathUI.Show(data);
    }

    /// <summary>
    /// Stops and hides the match countdown, then opens the team or solo result panel depending on
    /// the battle mode.
    /// </summary>
    public void ShowResultUI(usercmd.MsgEndRoom data)
    {
        _EmoManager.Close();
        _deathUI.gameObject.SetActive(false);
        TimeManager.OnTimer -= OnGameTimer;
        _timeTxt.gameObject.SetActive(false);
        if (SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM)
        {
            ModuleManager.Show(ModuleType.TEAM_BATTLE_RESULT_PANEL, data);
        }
        else
        {
            ModuleManager.Show(ModuleType.BATTLE_RESULT_PANEL, data);
        }
    }
    public void UpdateMyPosInRadar(Vector3 pos)
    {
        if (_radarUI != null)
        {
            _radarUI.UpdateMyPos(pos);
        }
    }
    /// <summary>
    /// Expects the loaded content to be a GameObject prefab. The copy is parented to the UI layer
    /// with worldPositionStays false, so it keeps its prefab-local layout.
    /// </summary>
    private void OnGetMainUI(object content)
    {
        _mainUI = (UnityEngine.Object.Instantiate(content as GameObject) as GameObject).transform;
        _mainUI.SetParent(LayerManager.uiLayer, false);
        if (!_isShow)
        {
            _mainUI.localPosition = new Vector3(-1000, -1000, 0);
        }

        // Every FindChild path must match the prefab hierarchy. A missing child returns null, and
        // the following GetComponent call then throws NullReferenceException.
        _exitBtn = _mainUI.FindChild("ExitBtn").GetComponent<Button>();
        _exitBtn.onClick.AddListener(OnExit);

        _joyStick = _mainUI.gameObject.AddComponent<MouseJoyStick>();
        _joyStick.Online();
        _joyStick.Drag.AddListener(OnChangeDir);
        _joyStick.Stop.AddListener(OnStopMove);

        _speedUpBtn = _mainUI.FindChild("SpeedUpBtn").gameObject;

        _skillBtn = _mainUI.FindChild("SkillBtn").GetComponent<Image>();
        _skillBtnMask = _skillBtn.transform.FindChild("Mask").GetComponent<Image>();
        // A fill of 0 means no cooldown is showing.
        _skillBtnMask.fillAmount = 0;

        _deathUI = _mainUI.FindChild("DeathUI").gameObject.AddComponent<DeathUI>();
        _rankUI = _mainUI.FindChild("RankUI").gameObject.AddComponent<RankUI>();

        _expBar = _mainUI.FindChild("ExpBar/Bar") as RectTransform;
        _expTxt = _mainUI.FindChild("ExpBar/Text").GetComponent<Text>();

        _timeTxt = _mainUI.FindChild("TxtTime").GetComponent<Text>();

        var expGo = _mainUI.FindChild("ExpBar").gameObject;
        // The bar helpers are created only when null, so a repeated load reuses them and only
        // binds them to the new GameObject through Online.
        if (_ExpBar == null)
        {
            _ExpBar = new UIBarExp("经验条");
        }
        _ExpBar.Online(expGo, null);
        _ExpBar.Start(0f, 1f);

        var AirGo = _mainUI.FindChild("AirBar").gameObject;
        if (_AirBar == null)
        {
            _AirBar = new UIBarAir("空气条");
        }
        // When the air bar runs empty it calls OnAirEmpty, which cancels diving and the skill.
        _AirBar.Online(AirGo, OnAirEmpty);
        _AirBar.Set(100, 100);

        var WaterGo = _mainUI.FindChild("WaterBar").gameObject;
        if (_WaterBar == null)
        {
            _WaterBar = new UIBarWater("水条");
        }
        _WaterBar.Online(WaterGo, null);
        _WaterBar.Change(240, 240);

        var pingGo = _mainUI.FindChild("PingUI");
        _PingUI = new PingUI();
        _PingUI.Online(pingGo);
        _PingUI.SetPing(0);

        var emotionGo = _mainUI.FindChild("EmotionUI").gameObject;
        _EmoManager = new EmotionUI(emotionGo);

        var diveGo = _mainUI.FindChild("DiveInBtn").gameObject;
        _DiveManager = new UIDiveInWater(diveGo);
        _DiveManager.Online();

        var evoGo = _mainUI.transform.Find("EvoTips").gameObject;
        _EvoTips = new NewEatUI(evoGo);

        var micGo = _mainUI.transform.Find("MicPhoneUI").gameObject;
        _micphoneUI = micGo.AddComponent<MicPhoneUI>();
        micGo.SetActive(false);
        // The alpha of this red is later changed by the low-water breathing in Update.
        _warningColor = Color.red;

        _radarUI = _mainUI.FindChild("RadarUI").gameObject.AddComponent<RadarUI>();

        _popUI = _mainUI.FindChild("PopUI") as RectTransform;
        _popTxt = _popUI.FindChild("Text").GetComponent<Text>();

        _warnPopUI = _mainUI.FindChild("WarnPopUI");
        _warnPopTxt = _warnPopUI.FindChild("Text").GetComponent<Text>();
        // Stays hidden until ShowWarning turns it on.
        _warnPopUI.gameObject.SetActive(false);

        _lifeUI = _mainUI.FindChild("LifeUI").gameObject.AddComponent<BattleLifeUI>();
        // Turned on only in space-survival maps. In other modes it keeps the state it has in the
        // prefab.
        if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _lifeUI.gameObject.SetActive(true);
        }
        _callBtn = _mainUI.FindChild("CallBtn").GetComponent<Button>();
        _togetherTips = _mainUI.FindChild("CallTogetherTips");
        _callTogetherTxt = _togetherTips.FindChild("TimeTxt").GetComponent<Text>();
        _feedBtn = _mainUI.FindChild("FeedBtn").gameObject;
        // In team mode, if the call cooldown counted from match start has not ended, the remaining
        // whole seconds start a countdown. For example, teamNoticCD 30 and 12.7 s passed give 30 -
        // 12 = 18, because each value is cut to an int.
        if (BattleModeType.TEAM == SingletonBase<BattleModel>.Ins.battleMode)
        {
            _feedBtn.SetActive(true);
            _callBtn.gameObject.SetActive(true);
            float passTime = Time.time - SingletonBase<BattleModel>.Ins.startTime;
            if (SingletonBase<BattleModel>.Ins.teamNoticCD > passTime)
            {
                _callTogetherLeftTime = (int)SingletonBase<BattleModel>.Ins.teamNoticCD - (int)passTime;
                TimeManager.OnTimer += OnTeamNoticeTimer;
                _callBtn.image.color = Color.gray;
            }
        }
        else if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _feedBtn.SetActive(true);
        }
        // Listeners are registered last, after every widget field is assigned, so callbacks never
        // find unset widgets.
        UpdateOperateArea();
        AddEventListener();
    }

    /// <summary>
    /// Pairs with RemoveEventListener. The ActCloseSocket listener is not added here but in
    /// ExitHandler, only when an exit is requested.
    /// </summary>
    private void AddEventListener()
    {
        SocketManager.AddCmdListener<usercmd.MsgTop>(usercmd.MsgTypeCmd.Top, OnRankListUpdate);
        SocketManager.AddCmdListener<usercmd.RetTeamRankList>(usercmd.MsgTypeCmd.TeamRankList, OnTeamRankListUpdate);
        SocketManager.AddCmdListener<usercmd.UpdateTeamInfoMsg>(usercmd.MsgTypeCmd.UpdateTeamInfo, OnUpdateTeamInfo);
        SingletonBase<BattleModel>.Instance.AddEventListener(BaseEvent.UPDATE, OnHeroInfoUpdate);
        SocketManager.AddCmdListener<usercmd.TeamNoticeMsg>(usercmd.MsgTypeCmd.TeamNotice, OnTeamNoticeNotify);
        BattleInputManager.OnMouseDown += OnSpeedUp;
        BattleInputManager.OnMouseUp += OnSpeedRevert;
        BattleInputManager.OnRightMouseDown += OnSkillStart;
        BattleInputManager.OnRightMouseUp += OnSkillEnd;
        BattleInputManager.OnCall += OnCallToghter;
        BattleInputManager.OnFeedDown += OnFeedStart;
        BattleInputManager.OnFeedUp += OnFeedEnd;
    }

    /// <summary>
    /// Also removes the ActCloseSocket listener that ExitHandler may have added for a pending exit.
    /// </summary>
    private void RemoveEventListener()
    {
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.Top, OnRankListUpdate);
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.TeamRankList, OnTeamRankListUpdate);
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.UpdateTeamInfo, OnUpdateTeamInfo);
        SingletonBase<BattleModel>.Instance.RemoveEventListener(BaseEvent.UPDATE, OnHeroInfoUpdate);
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.TeamNotice, OnTeamNoticeNotify);
        BattleInputManager.OnMouseDown -= OnSpeedUp;
        BattleInputManager.OnMouseUp -= OnSpeedRevert;
        BattleInputManager.OnRightMouseDown -= OnSkillStart;
        BattleInputManager.OnRightMouseUp -= OnSkillEnd;
        BattleInputManager.OnCall -= OnCallToghter;
        BattleInputManager.OnFeedDown -= OnFeedStart;
        BattleInputManager.OnFeedUp -= OnFeedEnd;
    }

    /// <summary>
    /// Stores the player's rank on the model. The match countdown is refreshed from this list only
    /// in LIMIT_TIME mode.
    /// </summary>
    private void OnRankListUpdate(object obj)
    {
        usercmd.MsgTop msg = obj as usercmd.MsgTop;
        SingletonBase<BattleModel>.Ins.myRank = msg.Rank;
        _rankUI.SetTopList(msg);
        if (SingletonBase<BattleModel>.Instance.battleMode == BattleModeType.LIMIT_TIME)
        {
            ShowTime(msg.EndTime);
        }
    }

    /// <summary>
    /// Team rank lists always carry the end time, so the countdown is refreshed on every update.
    /// </summary>
    private void OnTeamRankListUpdate(object obj)
    {
        usercmd.RetTeamRankList msg = obj as usercmd.RetTeamRankList;
        ShowTime(msg.EndTime);
        _rankUI.SetTeamTopList(msg);
    }
    /// <summary>
    /// 基于系统的广播MsgUpdateTeamInfo
    /// </summary>
    private void OnUpdateTeamInfo(object obj)
    {
        // The radar exists only after the prefab loads. Messages that arrive earlier are dropped.
        if (_radarUI == null)
        {
            return;
        }
        usercmd.UpdateTeamInfoMsg msg = obj as usercmd.UpdateTeamInfoMsg;
        if (msg.members == null)
        {
            return;
        }
        int len = msg.members.Count;
        for (int i = 0; i < len; i++)
        {
            // Skips the player's own entry. The player's own radar position comes through
            // UpdateMyPosInRadar.
            if (msg.members[i].playerid == SingletonBase<BattleModel>.Ins.myID)
            {
                continue;
            }
            _radarUI.UpdateTeamPos(msg.members[i].playerid, msg.members[i].x, msg.members[i].y);
        }

        // Only the first entry of topPlayers is shown as the king marker.
        if (msg.topPlayers != null && msg.topPlayers.Count > 0)
        {
            _radarUI.UpdateKingPos(msg.topPlayers[0]);
        }
    }

    public void RemoveTeamMember(ulong uid)
    {
        if (_radarUI != null)
        {
            _radarUI.RemoveTeamMember(uid);
        }
    }

    /// <summary>
    /// Runs on the model's UPDATE event, refreshing the bars and, in space survival, the life
    /// count.
    /// </summary>
    private void OnHeroInfoUpdate(BaseEvent evt)
    {
        UpdatePlayerInfo();
        if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _lifeUI.SetLife((int)SingletonBase<BattleModel>.Instance.MyInfo.leftNum);
        }
    }

    public void SetLife(int life)
    {
        if (_lifeUI != null)
        {
            _lifeUI.SetLife(life);
        }
    }

    /// <summary>
    /// Only sends the request. The cooldown starts when the server broadcasts TeamNotice back to
    /// OnTeamNoticeNotify.
    /// </summary>
    private void OnCallToghter()
    {
        if (_callTogetherLeftTime <= 0)
        {
            usercmd.TeamNoticeMsg msg = new usercmd.TeamNoticeMsg();
            msg.playerid = SingletonBase<BattleModel>.Ins.myID;
            SocketManager.Send<usercmd.TeamNoticeMsg>(usercmd.MsgTypeCmd.TeamNotice, msg);
        }
    }

    /// <summary>
    /// Runs for any member's call, including the player's own, and starts the shared 5-tick
    /// cooldown. Unsubscribing before subscribing keeps a single timer handler even when notices
    /// overlap.
    /// </summary>
    private void OnTeamNoticeNotify(object obj)
    {
        usercmd.TeamNoticeMsg msg = obj as usercmd.TeamNoticeMsg;
        _togetherTips.gameObject.SetActive(true);
        _radarUI.ShowCallTogetherEff(msg.playerid);
        _callTogetherLeftTime = 5;
        _callTogetherTxt.text = "(" + _callTogetherLeftTime + ")";
        TimeManager.OnTimer -= OnTeamNoticeTimer;
        TimeManager.OnTimer += OnTeamNoticeTimer;
        _callBtn.image.color = Color.gray;
    }

    /// <summary>
    /// The counter is lowered before it is tested, so from 5 the cleanup runs on the sixth tick,
    /// when it reaches -1. It is then reset to 0, which lets OnCallToghter send again, and the
    /// button turns white.
    /// </summary>
    private void OnTeamNoticeTimer()
    {
        _callTogetherLeftTime--;
        _callTogetherTxt.text = "(" + _callTogetherLeftTime + ")";
        if (_callTogetherLeftTime < 0)
        {
            TimeManager.OnTimer -= OnTeamNoticeTimer;
            _togetherTips.gameObject.SetActive(false);
            _callTogetherLeftTime = 0;
            _callBtn.image.color = Color.white;
        }
    }

    /// <summary>
    /// Runs on left mouse down. It marks the hero as dashing on the water bar, tells the server to
    /// speed up and greys the button. OnSpeedRevert undoes all three on mouse up.
    /// </summary>
    private void OnSpeedUp()
    {
        WaterBar.HeroOnDush(true);
        usercmd.MsgSNKSpeedUp msg = new usercmd.MsgSNKSpeedUp();
        msg.IsOn = true;
        SocketManager.Send<usercmd.MsgSNKSpeedUp>(usercmd.MsgTypeCmd.SpeedUp, msg);
        _speedUpBtn.GetComponent<Image>().color = Color.gray;
    }

    private void OnSpeedRevert()
    {
        WaterBar.HeroOnDush(false);
        usercmd.MsgSNKSpeedUp msg = new usercmd.MsgSNKSpeedUp();
        msg.IsOn = false;
        SocketManager.Send<usercmd.MsgSNKSpeedUp>(usercmd.MsgTypeCmd.SpeedUp, msg);
        _speedUpBtn.GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// Feeding lasts while the key is held: IsOn true on key down here, false on key up in
    /// OnFeedEnd.
    /// </summary>
    private void OnFeedStart()
    {
        usercmd.MsgFeed msg = new usercmd.MsgFeed();
        msg.IsOn = true;
        SocketManager.Send<usercmd.MsgFeed>(usercmd.MsgTypeCmd.Feed, msg);
    }

    private void OnFeedEnd()
    {
        usercmd.MsgFeed msg = new usercmd.MsgFeed();
        msg.IsOn = false;
        SocketManager.Send<usercmd.MsgFeed>(usercmd.MsgTypeCmd.Feed, msg);
    }
    /// <summary>
    /// Called by the air bar when air runs out. It ends the dive and sends a skill cancel.
    /// </summary>
    protected void OnAirEmpty()
    {
        _DiveManager.Cancel();
        OnSkillEnd();
    }

    /// <summary>
    /// Sends a command with no body. The cooldown display is driven separately through ShowSkillCD.
    /// </summary>
    private void OnSkillStart()
    {
        SocketManager.Send(usercmd.MsgTypeCmd.CastSkill);
    }

    private void OnSkillEnd()
    {
        SocketManager.Send(usercmd.MsgTypeCmd.CancelSkill);
    }

    /// <summary>
    /// The mask fill is the remaining time over the full cooldown. For example, 4 s left of a 10 s
    /// cooldown gives 0.4. It relies on ChangeAnimal having set _cdTime.
    /// </summary>
    public void ShowSkillCD(float cdTime, uint skillIndex = 0)
    {
        _currCdTime = cdTime;
        _skillBtnMask.fillAmount = _currCdTime / _cdTime;
    }

    /// <summary>
    /// Runs every frame while a cooldown is active. Remaining time is clamped at 0 so the mask ends
    /// exactly empty.
    /// </summary>
    private void UpdateSkillCD()
    {
        if (_currCdTime > 0)
        {
            _currCdTime -= Time.deltaTime;
            if (_currCdTime < 0)
            {
                _currCdTime = 0;
            }
            float value = _currCdTime / _cdTime;
            _skillBtnMask.fillAmount = value;
        }
    }

    /// <summary>
    /// Returns early for an unchanged level, so HERO_UPGRADE is dispatched only on a real change.
    /// The skill button is hidden when the level has no SkillDef or its icon is 0. The cooldown
    /// resets either way.
    /// </summary>
    public void ChangeAnimal(uint level)
    {
        if (_currLevel == level)
        {
            return;
        }
        SingletonBase<BattleModel>.Ins.DispatchEvent(BattleEvent.HERO_UPGRADE, null);
        _DiveManager.ChangeAnimal(level);
        _currLevel = level;

        SkillDef def = SkillConfig.GetDef(level);
        if (def == null || def.icon == 0)
        {
            _skillBtn.gameObject.SetActive(false);
        }
        else
        {
            _cdTime = def.cd;
            _skillBtn.gameObject.SetActive(true);
            _skillBtn.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("SKill/" + def.icon));
        }

        _currCdTime = 0;
        _skillBtnMask.fillAmount = 0;
        // The feed button follows PetDef.canFeed only in team mode or space survival, the same
        // modes SwitchFeedBtn checks.
        if (SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM || SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            PetDef petDef = PetConfig.GetDef(level);
            if (petDef != null)
            {
                _feedBtn.SetActive(petDef.canFeed);
            }
        }
    }


    private void OnChangeDir()
    {
        _isDraging = true;
    }

    /// <summary>
    /// Sends a move with zero power and direction when the joystick's Stop event fires.
    /// </summary>
    private void OnStopMove()
    {
        _moveMsg.power = 0;
        _moveMsg.way = 0;
        SocketManager.Send<usercmd.MsgMove>(usercmd.MsgTypeCmd.Move, _moveMsg);
    }

    /// <summary>
    /// Evolution tips and emotions update even while the hero is missing or dead. Everything after
    /// the hero check pauses until a live hero exists.
    /// </summary>
    public void Update()
    {
        EvoTips.Update();
        _EmoManager.Update();

        #region 更新
        if (PetManager.hero == null || PetManager.hero.IsDead)
        {
            return;
        }
        _ExpBar.Update();
        _AirBar.Update();
        _WaterBar.Update();
        _DiveManager.Update();
        UpdateSkillCD();

        // 低水状态检查
        if (SingletonBase<BattleModel>.Instance.MyInfo.water < 50)
        {
            _warningAlpha += _curWarningBreathSpeed * Time.deltaTime;
            _warningColor.a = _warningAlpha;

            if (_warningAlpha >= 1)
            {
                _warningAlpha = 1;
                _curWarningBreathSpeed = -1 * _warningBreathSpeed;
            }
            else if (_warningAlpha <= 0.3f)
            {
                _warningAlpha = 0.3f;
                _curWarningBreathSpeed = _warningBreathSpeed;
            }
        }
        #endregion
        #region 摇杆
        // 控制当前方向
        if (_isDraging)
        {
            // Throttles direction sends. _joystickInterval grows after this check, so each send
            // waits until more than 0.08 s has gathered.
            if (_joystickInterval > 0.08f)
            {
                Vector2 vector = _joyStick.DIRECTION;
                int dir = DirectionUtil.Vec3ToAngle(vector);
                if (PetManager.hero != null)
                {
                    PetManager.hero.SetArrowDir(dir);
                }

                // Joystick magnitude is scaled to an integer power. For example, a magnitude of
                // 0.756 gives 75.
                _moveMsg.power = (int)(vector.magnitude * 100);
                _moveMsg.way = dir;
                if (
                    SingletonBase<BattleModel>.Ins.mapType == MapType.SKY ||
                    SingletonBase<BattleModel>.Ins.mapType == MapType.MIX ||
                    SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL
                    )
                {
                    // On these map types the REVERSE buff turns the direction around. For example,
                    // 270 + 180 = 450, and 450 % 360 = 90.
                    if (PetManager.hero != null && PetManager.hero.HasBuff(BuffType.REVERSE))
                    {
                        _moveMsg.way += 180;
                        _moveMsg.way %= 360;
                    }
                }
                SocketManager.Send<usercmd.MsgMove>(usercmd.MsgTypeCmd.Move, _moveMsg);
                _joystickInterval = 0;
            }
            _joystickInterval += Time.deltaTime;
        }
        #endregion
    }

    /// <summary>
    /// Hides the exit button while a timed match runs. Unsubscribing before subscribing keeps one
    /// OnGameTimer handler when rank updates call this repeatedly.
    /// </summary>
    public void ShowTime(uint time)
    {
        _timeTxt.gameObject.SetActive(true);
        _exitBtn.gameObject.SetActive(false);
        _leftTime = time;
        TimeManager.OnTimer -= OnGameTimer;
        TimeManager.OnTimer += OnGameTimer;
        _timeTxt.text = StringUtil.WatchFormat(_leftTime);
    }

    /// <summary>
    /// Turns a literal backslash-n from config text into real line breaks. LevelConfig.showTime is
    /// divided by 1000 to get the number of ticks, and the panel slides to y = -155 until
    /// OnPopTimer moves it back to 155.
    /// </summary>
    public void ShowPop(string txt)
    {
        _popTxt.text = txt;
        _popTxt.text = _popTxt.text.Replace("\\n", "\n");
        _popShowTime = LevelConfig.showTime / 1000;
        TimeManager.OnTimer -= OnPopTimer;
        TimeManager.OnTimer += OnPopTimer;
        var pos = _popUI.anchoredPosition;
        pos.Set(pos.x, -155f);
        _popUI.anchoredPosition = pos;
    }

    /// <summary>
    /// Each call restarts the countdown at _popHideTime ticks and shows the warning panel.
    /// </summary>
    public void ShowWarning(string txt)
    {
        _warnPopTxt.text = txt;
        _warnPopShowTime = _popHideTime;
        TimeManager.OnTimer -= OnWarnPopTimer;
        TimeManager.OnTimer += OnWarnPopTimer;
        _warnPopUI.gameObject.SetActive(true);
    }

    void UpdateOperateArea()
    {

    }

    public void SetSkill2(uint id)
    {
    }

    /// <summary>
    /// Counts down to zero, then hides on the next tick. A value of 3 therefore keeps the pop on
    /// screen for four ticks.
    /// </summary>
    private void OnPopTimer()
    {
        if (_popShowTime > 0)
        {
            _popShowTime--;
        }
        else
        {
            _popShowTime = 0;
            TimeManager.OnTimer -= OnPopTimer;
            var pos = _popUI.anchoredPosition;
            pos.Set(pos.x, 155f);
            _popUI.anchoredPosition = pos;
        }
    }

    private void OnWarnPopTimer()
    {
        if (_warnPopShowTime > 0)
        {
            _warnPopShowTime--;
        }
        else
        {
            _warnPopShowTime = 0;
            TimeManager.OnTimer -= OnWarnPopTimer;
            _warnPopUI.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// At zero the handler unsubscribes but still redraws the text once. Below 10 seconds the text
    /// takes the warning color, with its current breathing alpha, and pulses to 1.5 scale over 0.1
    /// s before TimerTxtResume shrinks it back.
    /// </summary>
    private void OnGameTimer()
    {
        if (_leftTime > 0)
        {
            _leftTime--;
        }
        else
        {
            TimeManager.OnTimer -= OnGameTimer;
        }
        if (_timeTxt != null)
        {
            _timeTxt.text = StringUtil.WatchFormat(_leftTime);
            if (_leftTime < 10)
            {
                _timeTxt.color = _warningColor;
                _timeTxt.rectTransform.DOScale(Vector2.one * 1.5f, 0.1f).OnComplete(TimerTxtResume);
            }
        }
    }

    /// <summary>
    /// Places an edge-of-screen marker pointing toward a world position relative to the hero. The
    /// world offset is multiplied by 100 into UI units and clamped to half the screen on each axis.
    /// If both axes fit inside the screen, the marker is hidden. Otherwise it sits at the clamped
    /// position.
    /// </summary>
    private void UpdateTeamTag(RectTransform rect, float x, float y)
    {
        if (PetManager.hero == null)
        {
            return;
        }
        _posHelp.Set(x, y, 0);

        Vector3 selfPos = PetManager.hero.Position;
        Vector3 otherPos = _posHelp - selfPos;
        int angle = DirectionUtil.Vec3ToAngle(otherPos);
        rect.localRotation = Quaternion.Euler(0, 0, angle * -1);
        otherPos *= 100;
        bool flagX = false;
        bool flagY = false;
        if (otherPos.x > UIUtil.SCREEN_WIDTH / 2)
        {
            otherPos.x = UIUtil.SCREEN_WIDTH / 2;
        }
        else if (otherPos.x < -UIUtil.SCREEN_WIDTH / 2)
        {
            otherPos.x = -UIUtil.SCREEN_WIDTH / 2;
        }
        else
        {
            flagX = true;
        }

        if (otherPos.y > UIUtil.SCREEN_HEIGHT / 2)
        {
            otherPos.y = UIUtil.SCREEN_HEIGHT / 2;
        }
        else if (otherPos.y < -UIUtil.SCREEN_HEIGHT / 2)
        {
            otherPos.y = -UIUtil.SCREEN_HEIGHT / 2;
        }
        else
        {
            flagY = true;
        }
        if (flagX && flagY == true)
        {
            rect.gameObject.SetActive(false);
        }
        else
        {
            rect.gameObject.SetActive(true);
            rect.localPosition = otherPos;
        }
    }

    /// <summary>
    /// Second half of the countdown pulse: scales back to normal over 0.7 s.
    /// </summary>
    private void TimerTxtResume()
    {
        _timeTxt.rectTransform.DOScale(Vector2.one, 0.7f);
    }

    /// <summary>
    /// Opens the confirmation panel. Its confirm callback, ExitHandler, performs the actual exit.
    /// </summary>
    private void OnExit()
    {
        if (_rewardInfo == null)
        {
            _rewardInfo = new RewardPanelInfo();
            _rewardInfo.confirmCallback = ExitHandler;
            _rewardInfo.content = "是否退出本局游戏并返回主界面？";
            _rewardInfo.isInRoom = true;
            _rewardInfo.isShowScore = true;
        }
        ModuleManager.Show(ModuleType.REWARD_PANEL, _rewardInfo);
    }

    /// <summary>
    /// Ignores repeat confirmations within 1 s. The listener is registered before sending so the
    /// server's reply is not missed.
    /// </summary>
    private void ExitHandler()
    {
        if (Time.time - _lastExitReqTime < 1f)
        {
            return;
        }
        _lastExitReqTime = Time.time;
        SocketManager.AddCmdListener(usercmd.MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Send(usercmd.MsgTypeCmd.ActCloseSocket);
    }

    /// <summary>
    /// Runs on the server's reply. It removes its own listener, closes the socket and switches to
    /// the UI stage.
    /// </summary>
    private void OnExitConfirm(object obj)
    {
        SocketManager.RemoveCmdListener(usercmd.MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Close();
        StageManager.Show(EnumStageType.UI);
    }

    /// <summary>
    /// Removes every socket, model, input and timer subscription made by this class. It reads
    /// _joyStick directly, which is set only in OnGetMainUI.
    /// </summary>
    public void Dispose()
    {
        ResourceManager.Release(AssetPathUtil.GetUI("BattleUIForPC"), OnGetMainUI);
        if (_DiveManager != null)
        {
            _DiveManager.Offline();
        }
        RemoveEventListener();
        TimeManager.OnTimer -= OnPopTimer;
        TimeManager.OnTimer -= OnWarnPopTimer;
        TimeManager.OnTimer -= OnGameTimer;
        TimeManager.OnTimer -= OnTeamNoticeTimer;
        _joyStick.Drag.RemoveListener(OnChangeDir);
        _joyStick.Stop.RemoveListener(OnStopMove);
    }

    #region
    /// <summary>
    /// The feed button can only be toggled in team mode or space survival. In other modes the call
    /// has no effect.
    /// </summary>
    public void SwitchFeedBtn(bool value)
    {
        if (BattleModeType.TEAM == SingletonBase<BattleModel>.Ins.battleMode || SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _feedBtn.SetActive(value);
        }
    }
    #endregion
}
