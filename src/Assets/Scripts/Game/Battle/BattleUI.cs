/*
 * Builds and drives the in-match HUD. The constructor requests the BattleUI prefab, and only when
 * OnGetMainUI receives it are the widgets found, input handlers attached and socket and model
 * listeners registered. Joystick and button presses become move, speed-up, feed and skill messages
 * sent through SocketManager. Server messages and BattleModel updates flow back into the bars,
 * radar, rank list and skill buttons. Match clock, pop-ups, team call cooldown and skill auto-pick
 * all count down on TimeManager.OnTimer, and the host must call Update every frame and Dispose
 * when leaving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;
using usercmd;

/// <summary>
/// 功能描述：对局玩法
/// </summary>
public class BattleUI : EventDispatcher, IBattleUI
{
    private Vector2 _scaleHelp = Vector2.zero;

    //各ui组件
    private Button _exitBtn;
    private GameObject _speedUpBtn;
    private GameObject _feedBtn;
    private Image _skillBtn;
    private Image _skillBtnMask;
    private Transform _mainUI;
    private HRYJoyStick _joyStick;
    private ControlArea _touchArea;
    private DeathUI _deathUI;
    private RankUI _rankUI;
    /// <summary>
    /// Seconds since the last move message while dragging; Update sends a new one only after this
    /// passes 0.08, which throttles move packets to roughly one per 0.08 s plus a frame.
    /// </summary>
    private float _joystickInterval;
    /// <summary>
    /// Set on joystick press (free type only) or on drag, and cleared on release; while true,
    /// Update keeps streaming move messages.
    /// </summary>
    private bool _isDraging;
    private Text _expTxt;
    private RectTransform _expBar;
    private RectTransform _waterBar;
    private EmotionUI _EmoManager;
    private UIBarWater _WaterBar;
    private MicPhoneUI _micphoneUI;
    private UIBarAir _AirBar;
    private UIDiveInWater _DiveManager;
    private UIBarExp _ExpBar;
    private PingUI _PingUI;
    private NewEatUI _EvoTips;
    private RadarUI _radarUI;
    //tip
    private RectTransform _popUI;
    private Text _popTxt;
    /// <summary>
    /// Used as the tick count for warning pop-ups in ShowWarning; the normal pop-up takes its
    /// duration from LevelConfig.showTime instead.
    /// </summary>
    private float _popHideTime = 3f;
    /// <summary>
    /// Remaining timer ticks before OnPopTimer slides the normal pop-up back off screen.
    /// </summary>
    private float _popShowTime = 0f;
    private Transform _warnPopUI;
    private Text _warnPopTxt;
    private float _warnPopShowTime = 0f;

    /// <summary>
    /// Alpha of the red warning colour, swung between 0.3 and 1 by Update while water is below 50;
    /// OnGameTimer applies that colour to the clock in its final ten ticks.
    /// </summary>
    private float _warningAlpha = 1;
    //水素低警告呼吸
    private Text _waterTitle;
    private Text _timeTxt;
    /// <summary>
    /// Match time left in timer ticks, taken from the server end time and counted down by
    /// OnGameTimer; it is unsigned, so the countdown stops at zero instead of wrapping.
    /// </summary>
    private uint _leftTime;
    private Color _normalColor;
    private Color _warningColor;
    private float _warningBreathSpeed = 1;
    /// <summary>
    /// Starts at 0, so on the first low-water frame the alpha stays 1, hits the upper bound and the
    /// speed flips to -1, starting the fade.
    /// </summary>
    private float _curWarningBreathSpeed = 0;

    private float _clickResponseTime = 0.1f;
    private float _pointDownTime;

    //自动发包需要用到的参数,new一次,之后一直修改
    private MsgMove _moveMsg;

    private Button _callBtn;
    private Transform _togetherTips;
    private Text _callTogetherTxt;
    private BattleLifeUI _lifeUI;

    private Button _skillBtn2;
    private Image _skillBtn2Mask;
    private Button _skillSelectBtn1;
    private Button _skillSelectBtn2;
    private Image _skillSelectImg1;
    private Image _skillSelectImg2;
    /// <summary>集结计数</summary>
    private int _callTogetherLeftTime = 0;

    /// <summary>主技能CD</summary>
    private float _cdTime = 0;
    /// <summary>主技能当前CD</summary>
    private float _currCdTime = 0;
    /// <summary>次技能CD</summary>
    private float _cdTime2 = 0;
    /// <summary>次技能当前CD</summary>
    private float _currCdTime2 = 0;
    
    /// <summary>当前等级</summary>
    private uint _currLevel = 0;
    /// <summary>技能选择头像列表</summary>
    private List<uint> _skillSelectAnimals;
    /// <summary>自动选择剩余时间0:不需要自动选择</summary>
    private int _autoSelectTime = 0;
    /// <summary>按摇杆的位置</summary>
    private Vector2 _downPos;

    /// <summary>退出的请求时间</summary>
    private float _lastExitReqTime = 0;

    /// <summary>
    /// Built on the first exit click and reused afterwards, so the confirm callback and text are
    /// set only once.
    /// </summary>
    private RewardPanelInfo _rewardInfo;

    /// <summary>
    /// The prefab arrives asynchronously in OnGetMainUI, so until then _mainUI and every widget
    /// field are null. The move message is allocated once here and its fields are overwritten on
    /// each send.
    /// </summary>
    public BattleUI()
    {
        ResourceManager.GetResource(AssetPathUtil.GetUI("BattleUI"), OnGetMainUI);
        _moveMsg = new MsgMove();
    }

    public UIDiveInWater DiveManager
    {
        get
        {
            return _DiveManager;
        }
    }
    public UIBarExp ExpBar
    {
        get
        {
            return _ExpBar;
        }
    }
    public EmotionUI EmoManager
    {
        get
        {
            return _EmoManager;
        }
    }
    public PingUI pingUI
    {
        get
        {
            return _PingUI;
        }
    }
    public NewEatUI EvoTips
    {
        get
        {
            return _EvoTips;
        }
    }
    public UIBarAir AirBar
    {
        get
        {
            return _AirBar;
        }
    }
    public UIBarWater WaterBar
    {
        get
        {
            return _WaterBar;
        }
    }

    private bool _isShow = true;
    private Vector3 _posHelp = Vector3.zero;
    /// <summary>
    /// Moves the root off screen to (-1000, -1000) rather than deactivating it, and disables the
    /// joystick so it stops taking input. _isShow is recorded first so OnGetMainUI can apply the
    /// same hidden state if the prefab loads later.
    /// </summary>
    public void Hide()
    {
        _isShow = false;

        if (_mainUI != null)
        {
            _mainUI.localPosition = new Vector3(-1000f, -1000f, 0f);
            _joyStick.gameObject.SetActive(false);
        }
    }
    public void Show()
    {
        // Only a previously hidden HUD is moved back, so repeated Show calls do nothing.
        if (!_isShow)
        {
            if (_mainUI != null)
            {
                _mainUI.transform.localPosition = Vector3.zero;
                _joyStick.gameObject.SetActive(true);
            }
        }
        _isShow = true;

    }


    public HRYJoyStick joystick
    {
        get
        {
            return _joyStick;
        }
    }

    /// <summary>
    /// Fills the experience bar with progress inside the current stage. The upgrade threshold of
    /// the previous animal id is the floor and that of the current id is the ceiling.
    /// </summary>
    public void UpdatePlayerInfo()
    {
        uint exp = BattleModel.Instance.MyInfo.curexp;
        LevelDef currLevel = LevelConfig.GetDef(BattleModel.Instance.MyInfo.animalid);

        uint requireExp = 0;
        if (currLevel != null)
        {
            requireExp = currLevel.upgradeExp;
            _expTxt.text = StringUtil.NumToKString(exp) + " (" + StringUtil.NumToKString(requireExp) + " 经验进化)";
        }

        uint linitExp = 0;
        // Animal id 1 has no previous stage, so its floor stays 0.
        if (BattleModel.Instance.MyInfo.animalid > 1)
        {
            LevelDef preLevel = LevelConfig.GetDef(BattleModel.Instance.MyInfo.animalid - 1);
            if (preLevel != null)
            {
                linitExp = preLevel.upgradeExp;
            }
        }
        // Example: floor 100, ceiling 250, curexp 160 gives Set(60, 150). Negative progress is
        // clamped to 0 and a span of zero or less becomes 1, so the bar neither runs backwards nor
        // divides by zero.
        float exNow = (float)exp - (float)linitExp;
        if (exNow < 0) exNow = 0;
        float extotal = (float)requireExp - (float)linitExp;
        if (extotal <= 0) extotal = 1;
        _ExpBar.Set(exNow, extotal);
        // Water is drawn against a fixed maximum of 240, the same full value OnGetMainUI starts
        // the bar with.
        _WaterBar.Change(BattleModel.Instance.MyInfo.water, 240);

        // Below 50 water the bar switches to its low-water state and the hero shows its effect;
        // Update uses the same threshold for the breathing warning alpha.
        if (BattleModel.Instance.MyInfo.water < 50)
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
    /// The emotion panel is closed first so it does not sit over the death panel.
    /// </summary>
    public void ShowDeathUI(MsgDeath data)
    {
        _EmoManager.Close();
        _deathUI.Show(data);
    }

    /// <summary>
    /// Stops the match clock by unsubscribing OnGameTimer and hides it before opening the result
    /// panel; team mode opens its own result panel with the same end-room data.
    /// </summary>
    public void ShowResultUI(MsgEndRoom data)
    {
        {
            _EmoManager.Close();
            _deathUI.gameObject.SetActive(false);
            TimeManager.OnTimer -= OnGameTimer;
            _timeTxt.gameObject.SetActive(false);

            if (BattleModel.Ins.battleMode == BattleModeType.TEAM)
            {
                ModuleManager.Show(ModuleType.TEAM_BATTLE_RESULT_PANEL, data);
            }
            else
            {
                ModuleManager.Show(ModuleType.BATTLE_RESULT_PANEL, data);
            }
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
    /// Only team mode and space-survival maps use a feed button. It can be toggled only when the
    /// pet definition for the current level allows feeding; otherwise its state is left as it was.
    /// </summary>
    public void SwitchFeedBtn(bool value)
    {
        if (BattleModeType.TEAM == BattleModel.Ins.battleMode || BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            PetDef def = PetConfig.GetDef(_currLevel);
            if (def != null && def.canFeed)
            {
                _feedBtn.SetActive(value && def.canFeed);
            }
        }
    }

    /// <summary>
    /// Load callback for the constructor's request. It releases the request, then instantiates the
    /// prefab under the UI layer with worldPositionStays false so it keeps its prefab layout.
    /// </summary>
    private void OnGetMainUI(object content)
    {
        ResourceManager.Release(AssetPathUtil.GetUI("BattleUI"), OnGetMainUI);
        _mainUI = GameObject.Instantiate(content as GameObject).transform;
        _mainUI.SetParent(LayerManager.uiLayer, false);
        // Hide may have run before the prefab arrived, so the hidden position is reapplied here.
        if (!_isShow)
        {
            _mainUI.localPosition = new Vector3(-1000f, -1000f, 0f);
        }
        _exitBtn = _mainUI.FindChild("ExitBtn").GetComponent<Button>();
        _exitBtn.onClick.AddListener(OnExit);

        // The joystick, touch area, death, rank, radar, mic and life components are added at
        // runtime with AddComponent, so the prefab itself does not carry them.
        _joyStick = _mainUI.FindChild("Joystick").gameObject.AddComponent<HRYJoyStick>();
        _joyStick.Online();

        if (!_isShow) _joyStick.gameObject.SetActive(false);

        _touchArea = _mainUI.FindChild("LeftTouchArea").gameObject.AddComponent<ControlArea>();
        // The touch area is given the joystick so touches on the left area drive the same stick.
        _touchArea.STICK = _joyStick;

        _speedUpBtn = _mainUI.FindChild("SpeedUpBtn").gameObject;
        EventTriggerHandler.Get(_speedUpBtn).onPointerDown += OnSpeedUp;
        EventTriggerHandler.Get(_speedUpBtn).onPointerUp += OnSpeedRevert;

        _skillBtn = _mainUI.FindChild("SkillBtn").GetComponent<Image>();
        _skillBtnMask = _skillBtn.transform.FindChild("Mask").GetComponent<Image>();
        _skillBtnMask.fillAmount = 0;
        EventTriggerHandler.Get(_skillBtn.gameObject).onPointerDown += OnSkillStart;
        EventTriggerHandler.Get(_skillBtn.gameObject).onPointerUp += OnSkillEnd;

        _deathUI = _mainUI.FindChild("DeathUI").gameObject.AddComponent<DeathUI>();
        _rankUI = _mainUI.FindChild("RankUI").gameObject.AddComponent<RankUI>();
        // These three joystick events set the drag state that Update reads to decide when to send
        // move messages.
        _joyStick.PointerDown.AddListener(OnStartChangeDir);
        _joyStick.Drag.AddListener(OnChangeDir);
        _joyStick.PointerUp.AddListener(OnStopChangeDir);



        _expBar = _mainUI.FindChild("ExpBar/Bar") as RectTransform;
        _expTxt = _mainUI.FindChild("ExpBar/Text").GetComponent<Text>();
        _timeTxt = _mainUI.FindChild("TxtTime").GetComponent<Text>();

        //经验条
        GameObject obj = _mainUI.FindChild("ExpBar").gameObject;
        // An existing bar instance is reused if one is already set, and then bound to the newly
        // created objects.
        if (_ExpBar == null)
        {
            _ExpBar = new UIBarExp("经验条");
        }
        _ExpBar.Online(obj, null);
        _ExpBar.Start(0, 1);

        //氧气条
        GameObject tmpair = _mainUI.FindChild("AirBar").gameObject;
        if (_AirBar == null)
        {
            _AirBar = new UIBarAir("空气条");
        }
        // The air bar calls OnAirEmpty when it runs out, which ends diving and cancels the main
        // skill.
        _AirBar.Online(tmpair, new UIBar.Call(OnAirEmpty));
        _AirBar.Set(100f, 100f);

        //水条
        GameObject tmpwater = _mainUI.FindChild("WaterBar").gameObject;
        if (_WaterBar == null)
        {
            _WaterBar = new UIBarWater("水条");
        }
        _WaterBar.Online(tmpwater);
        _WaterBar.Change(240f, 240f);




        _PingUI = new PingUI();
        _PingUI.Online(_mainUI.FindChild("PingUI"));
        _PingUI.SetPing(0);

        GameObject _EmoPicObj = _mainUI.FindChild("EmotionUI").gameObject;
        _EmoManager = new EmotionUI(_EmoPicObj);

        GameObject _diveInWaterObj = _mainUI.FindChild("DiveInBtn").gameObject;
        _DiveManager = new UIDiveInWater(_diveInWaterObj);
        _DiveManager.Online();

        GameObject evoObj = _mainUI.transform.Find("EvoTips").gameObject;
        _EvoTips = new NewEatUI(evoObj);


        //赋值 麦克风面板
        GameObject _micphoneObj = _mainUI.transform.Find("MicPhoneUI").gameObject;
        _micphoneUI = _micphoneObj.AddComponent<MicPhoneUI>();
        // The mic panel is visible only when both the global flag and the Initiator microphone
        // option are on.
        _micphoneObj.SetActive(Global.IsShowMicphone && Initiator.instance.isOpenMicrophone);


        //呼吸
        _warningColor = Color.red;


        _radarUI = _mainUI.FindChild("RadarUI").gameObject.AddComponent<RadarUI>();

        //tip
        _popUI = _mainUI.FindChild("PopUI") as RectTransform;
        _popTxt = _popUI.FindChild("Text").GetComponent<Text>();
        _warnPopUI = _mainUI.FindChild("WarnPopUI");
        _warnPopTxt = _warnPopUI.FindChild("Text").GetComponent<Text>();
        _warnPopUI.gameObject.SetActive(false);

        _lifeUI = _mainUI.FindChild("LifeUI").gameObject.AddComponent<BattleLifeUI>();
        // The remaining-lives counter is shown only on space-survival maps.
        if (BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _lifeUI.gameObject.SetActive(true);
        }

        _callBtn = _mainUI.FindChild("CallBtn").GetComponent<Button>();
        _callBtn.onClick.AddListener(OnCallToghter);
        _togetherTips = _mainUI.FindChild("CallTogetherTips");
        _callTogetherTxt = _togetherTips.FindChild("TimeTxt").GetComponent<Text>();

        //喂食按钮
        _feedBtn = _mainUI.FindChild("FeedBtn").gameObject;
        EventTriggerHandler.Get(_feedBtn).onPointerDown += OnFeedStart;
        EventTriggerHandler.Get(_feedBtn).onPointerUp += OnFeedEnd;

        //技能2按钮
        _skillBtn2 = _mainUI.FindChild("SkillBtn2").GetComponent<Button>();
        _skillSelectBtn1 = _skillBtn2.transform.FindChild("Select1").GetComponent<Button>();
        _skillSelectBtn2 = _skillBtn2.transform.FindChild("Select2").GetComponent<Button>();
        _skillSelectImg1 = _skillSelectBtn1.transform.FindChild("Image").GetComponent<Image>();
        _skillSelectImg2 = _skillSelectBtn2.transform.FindChild("Image").GetComponent<Image>();
        _skillBtn2Mask = _skillBtn2.transform.FindChild("Mask").GetComponent<Image>();
        _skillBtn2Mask.fillAmount = 0;
        _skillSelectBtn1.gameObject.SetActive(false);
        _skillSelectBtn2.gameObject.SetActive(false);
        _skillBtn2.gameObject.SetActive(false);

        // Team mode shows the feed and call buttons. If the team call cooldown has not passed
        // since match start, the remaining whole seconds start the counter and the button turns
        // grey. Example: teamNoticCD 30, elapsed 12.7 gives 30 - 12 = 18.
        if (BattleModeType.TEAM == BattleModel.Ins.battleMode)
        {
            _feedBtn.SetActive(true);
            _callBtn.gameObject.SetActive(true);

            float elapsedTime = Time.time - BattleModel.Ins.startTime;
            if (BattleModel.Ins.teamNoticCD > elapsedTime)
            {
                _callTogetherLeftTime = (int)BattleModel.Ins.teamNoticCD - (int)elapsedTime;
                TimeManager.OnTimer += OnTeamNoticeTimer;
                _callBtn.image.color = Color.gray;
            }
        }
        else if (BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _feedBtn.SetActive(true);
        }
        else
        {
            _feedBtn.SetActive(false);
        }

        // Two pooled UI016 effects are parented to the two selection buttons, so they are visible
        // only while those buttons are active.
        SceneEffect skillSelectEffect1 = PoolManager.GetEffect(AssetPathUtil.GetModel("Effect/UI016"), 0, 999, "UI");
        skillSelectEffect1.transform.SetParent(_skillSelectBtn1.transform, false);

        SceneEffect skillSelectEffect2 = PoolManager.GetEffect(AssetPathUtil.GetModel("Effect/UI016"), 0, 999, "UI");
        skillSelectEffect2.transform.SetParent(_skillSelectBtn2.transform, false);

        // Layout mirroring needs the widgets found above. Listeners are registered last so socket
        // handlers that touch widgets only start once all widgets are assigned.
        UpdateOperateArea();
        AddEventListener();
    }

    
    /// <summary>
    /// Paired with RemoveEventListener, which Dispose calls for the socket and model subscriptions.
    /// </summary>
    private void AddEventListener()
    {
        SocketManager.AddCmdListener<MsgTop>(MsgTypeCmd.Top, OnRankListUpdate);
        SocketManager.AddCmdListener<RetTeamRankList>(MsgTypeCmd.TeamRankList, OnTeamRankListUpdate);
        SocketManager.AddCmdListener<UpdateTeamInfoMsg>(MsgTypeCmd.UpdateTeamInfo, OnUpdateTeamInfo);
        BattleModel.Instance.AddEventListener(BaseEvent.UPDATE, OnHeroInfoUpdate);
        SocketManager.AddCmdListener<TeamNoticeMsg>(MsgTypeCmd.TeamNotice,OnTeamNoticeNotify);
        SocketManager.AddCmdListener<MessageNotifyExpUpSkillAnimal>(MsgTypeCmd.NotifySkillAnimal, OnSkill2Notify);
        SocketManager.AddCmdListener<MessageRetSkillSelectAnimal>(MsgTypeCmd.RetSkillSelectAnimal, OnSkill2SelectNotify);
        EventTriggerHandler.Get(_skillBtn2.gameObject).onPointerDown += OnSkill2Start;
        EventTriggerHandler.Get(_skillBtn2.gameObject).onPointerUp += OnSkill2End;
        _skillSelectBtn1.onClick.AddListener(OnSelectSkill1);
        _skillSelectBtn2.onClick.AddListener(OnSelectSkill2);

    }

    /// <summary>
    /// Also drops the ActCloseSocket listener that only ExitHandler adds, so a pending exit
    /// confirmation is not handled after Dispose.
    /// </summary>
    private void RemoveEventListener()
    {
        SocketManager.RemoveCmdListener(MsgTypeCmd.Top, OnRankListUpdate);
        SocketManager.RemoveCmdListener(MsgTypeCmd.TeamRankList, OnTeamRankListUpdate);
        SocketManager.RemoveCmdListener(MsgTypeCmd.UpdateTeamInfo, OnUpdateTeamInfo);
        BattleModel.Instance.RemoveEventListener(BaseEvent.UPDATE, OnHeroInfoUpdate);
        SocketManager.RemoveCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.RemoveCmdListener(MsgTypeCmd.TeamNotice, OnTeamNoticeNotify);
        SocketManager.RemoveCmdListener(MsgTypeCmd.NotifySkillAnimal, OnSkill2Notify);
        SocketManager.RemoveCmdListener(MsgTypeCmd.RetSkillSelectAnimal, OnSkill2SelectNotify);
    }

    private void OnRankListUpdate(object obj)
    {
        // Stores the player's rank in BattleModel and refreshes the list. Only limited-time mode
        // starts the clock from this message; team mode gets its end time from the team rank list.
        MsgTop msg = (obj as MsgTop);
        BattleModel.Ins.myRank = msg.Rank;
        _rankUI.SetTopList(msg);
        if (BattleModel.Instance.battleMode == BattleModeType.LIMIT_TIME)
        {
            ShowTime(msg.EndTime);
        }
    }

    private void OnTeamRankListUpdate(object obj)
    {
        RetTeamRankList msg = (obj as RetTeamRankList);
        ShowTime(msg.EndTime);
        _rankUI.SetTeamTopList(msg);
    }

    /// <summary>
    /// Radar marks are placed only for teammates, because the player's own id is skipped. The first
    /// entry of topPlayers becomes the king marker.
    /// </summary>
    private void OnUpdateTeamInfo(object obj)
    {
        if (_radarUI == null)
        {
            return;
        }

        UpdateTeamInfoMsg msg = (obj as UpdateTeamInfoMsg);
        if (msg.members == null)
        {
            return;
        }

        int len = msg.members.Count;
        for (int i = 0; i < len; i++)
        {
            if (msg.members[i].playerid == BattleModel.Ins.myID)
            {
                continue;
            }
            _radarUI.UpdateTeamPos(msg.members[i].playerid, msg.members[i].x, msg.members[i].y);
        }

        if (msg.topPlayers != null && msg.topPlayers.Count > 0)
        {
            _radarUI.UpdateKingPos(msg.topPlayers[0]);
        }
    }

    /// <summary>移除队友坐标提示</summary>
    /// <param name="uid">玩家ID</param>
    public void RemoveTeamMember(ulong uid)
    {
        if (_radarUI != null)
        {
            _radarUI.RemoveTeamMember(uid);
        }
    }

    private void OnHeroInfoUpdate(BaseEvent evt)
    {
        UpdatePlayerInfo();

        if (BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _lifeUI.SetLife(BattleModel.Instance.MyInfo.leftNum);
        }
    }

    /// <summary>设置残机</summary>
    /// <param name="life">残机</param>
    public void SetLife(int life)
    {
        if (_lifeUI != null)
        {
            _lifeUI.SetLife(life);
        }
    }

    /// <summary>
    /// A request goes out only when the cooldown is 0. The cooldown starts when the server's
    /// TeamNotice comes back to OnTeamNoticeNotify, so taps before that reply each send a request.
    /// </summary>
    private void OnCallToghter()
    {
        if (_callTogetherLeftTime <= 0)
        {
            TeamNoticeMsg msg = new TeamNoticeMsg();
            msg.playerid = BattleModel.Ins.myID;
            SocketManager.Send(MsgTypeCmd.TeamNotice, msg);
        }
    }

    /// <summary>
    /// Any teammate's call shows the tips, flashes the caller on the radar and starts a 5-tick
    /// cooldown. Removing the handler before adding it keeps a single subscription even when calls
    /// arrive back to back.
    /// </summary>
    private void OnTeamNoticeNotify(object obj)
    {
        TeamNoticeMsg msg = obj as TeamNoticeMsg;
        _togetherTips.gameObject.SetActive(true);
        _radarUI.ShowCallTogetherEff(msg.playerid);

        _callTogetherLeftTime = 5;

        _callTogetherTxt.text = "(" + _callTogetherLeftTime + ")";

        TimeManager.OnTimer -= OnTeamNoticeTimer;
        TimeManager.OnTimer += OnTeamNoticeTimer;
        _callBtn.image.color = Color.gray;
    }

    /// <summary>
    /// From 5 the ticks display 4, 3, 2, 1, 0 and -1. On that sixth tick the tips hide, the count
    /// resets to 0 and the call button turns white again.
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
    /// Press and release form a pair: the water bar's dash state follows the button, and the server
    /// gets IsOn true on press and false on release.
    /// </summary>
    private void OnSpeedUp(PointerEventData eventData)
    {
        _WaterBar.HeroOnDush(true);
        MsgSNKSpeedUp msg = new MsgSNKSpeedUp();
        msg.IsOn = true;
        SocketManager.Send(MsgTypeCmd.SpeedUp, msg);
    }

    private void OnSpeedRevert(PointerEventData eventData)
    {
        _WaterBar.HeroOnDush(false);
        MsgSNKSpeedUp msg = new MsgSNKSpeedUp();
        msg.IsOn = false;
        SocketManager.Send(MsgTypeCmd.SpeedUp, msg);
    }

    /// <summary>
    /// Feeding works like boosting: true is sent on press and false on release, so the server
    /// treats feeding as held.
    /// </summary>
    private void OnFeedStart(PointerEventData eventData)
    {
        MsgFeed msg = new MsgFeed();
        msg.IsOn = true;
        SocketManager.Send(MsgTypeCmd.Feed, msg);
    }

    private void OnFeedEnd(PointerEventData eventData)
    {
        MsgFeed msg = new MsgFeed();
        msg.IsOn = false;
        SocketManager.Send(MsgTypeCmd.Feed, msg);
    }

    /// <summary>
    /// Running out of air cancels diving and sends the same cancel as releasing the main skill
    /// button.
    /// </summary>
    protected void OnAirEmpty()
    {
        _DiveManager.Cancel();
        OnSkillEnd(null);
    }

    /// <summary>
    /// Skill id 0 is the main slot and 1 the secondary slot; the skill is cast on press and
    /// cancelled on release.
    /// </summary>
    private void OnSkillStart(PointerEventData eventData)
    {
        MsgCastSkill msg = new MsgCastSkill();
        msg.skillid = 0;
        SocketManager.Send(MsgTypeCmd.CastSkill, msg);
    }

    private void OnSkillEnd(PointerEventData eventData)
    {
        MsgCancelSkill msg = new MsgCancelSkill();
        msg.skillid = 0;
        SocketManager.Send(MsgTypeCmd.CancelSkill, msg);
    }

    /// <summary>显示技能CD</summary>
    /// <param name="cdTime">技能CD</param>
    /// <param name="skillIndex">0主技能,1次技能</param>
    public void ShowSkillCD(float cdTime, uint skillIndex = 0)
    {
        // The mask fill is remaining time over total CD, where the totals come from ChangeAnimal
        // and OnSkill2SelectNotify; 2.5 s left of a 10 s CD gives a fill of 0.25.
        if (skillIndex == 1)
        {
            _currCdTime2 = cdTime;
            _skillBtn2Mask.fillAmount = _currCdTime2 / _cdTime2;
        }
        else
        {
            _currCdTime = cdTime;
            _skillBtnMask.fillAmount = _currCdTime / _cdTime;
        }
    }

    /// <summary>
    /// Runs every frame from Update. Each timer loses deltaTime, is clamped at 0 so the mask ends
    /// fully empty, and is skipped once it reaches 0.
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

            float ratio = _currCdTime / _cdTime;
            _skillBtnMask.fillAmount = ratio;
        }

        if (_currCdTime2 > 0)
        {
            _currCdTime2 -= Time.deltaTime;
            if (_currCdTime2 < 0)
            {
                _currCdTime2 = 0;
            }

            float ratio = _currCdTime2 / _cdTime2;
            _skillBtn2Mask.fillAmount = ratio;
        }
    }

    private void OnSkill2Start(PointerEventData eventData)
    {
        // While a secondary skill choice is pending, pressing the button shows a prompt instead of
        // casting.
        if (_autoSelectTime > 0)
        {
            //选择之前提示
            PopManager.ShowSimpleItem("请选择额外技能", POP_TYPE.NONE);
            return;
        }

        MsgCastSkill msg = new MsgCastSkill();
        msg.skillid = 1;
        SocketManager.Send(MsgTypeCmd.CastSkill, msg);
    }

    private void OnSkill2End(PointerEventData eventData)
    {
        MsgCancelSkill msg = new MsgCancelSkill();
        msg.skillid = 1;
        SocketManager.Send(MsgTypeCmd.CancelSkill, msg);
    }

    /// <summary>改变变身动物:与增加按钮</summary>
    /// <param name="level">动物等级(根据对应等级)</param>
    public void ChangeAnimal(uint level)
    {
        // Repeated calls with the same level return here, so the upgrade event and dive change
        // fire only on an actual change.
        if (_currLevel == level)
        {
            return;
        }

        //发送英雄升级事件
        BattleModel.Ins.DispatchEvent(BattleEvent.HERO_UPGRADE, null);

        //变身变化
        _DiveManager.ChangeAnimal(level);

        _currLevel = level;
        SkillDef def = SkillConfig.GetDef(level);

        // A missing definition or icon 0 means no main skill. The button is hidden and the
        // previous _cdTime is kept.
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
        // The cooldown is reset in both cases, so the new form starts with its skill ready.
        _currCdTime = 0;
        _skillBtnMask.fillAmount = 0;

        // In modes that have a feed button, it follows the new pet's canFeed flag.
        if (BattleModel.Ins.battleMode == BattleModeType.TEAM || BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            PetDef petDef = PetConfig.GetDef(level);
            if (petDef != null)
            {
                _feedBtn.SetActive(petDef.canFeed);
            }
        }
    }

    /// <summary>
    /// The server offers two animal ids for the secondary skill, and 0 marks an empty slot. The
    /// list is stored before any checks, so the select handlers can read it.
    /// </summary>
    private void OnSkill2Notify(object content)
    {
        MessageNotifyExpUpSkillAnimal msg = content as MessageNotifyExpUpSkillAnimal;
        _skillSelectAnimals = msg.animalids;

        int len = msg.animalids.Count;
        if (len < 2)
        {
            Debug.Log("skill2 lenth" + len);
            return;
        }

        // If both slots are empty the offer is ignored. If only one is empty, the other is chosen
        // at once without showing any choice UI.
        if (msg.animalids[0] == 0 && msg.animalids[1] == 0)
        {
            Debug.Log("skill2 0, 0");
            return;
        }

        if (msg.animalids[0] == 0)
        {
            MessageSelectSkillAnimal answer = new MessageSelectSkillAnimal();
            answer.animalid = _skillSelectAnimals[1];
            SocketManager.Send(MsgTypeCmd.SkillSelectAnimal, answer);
            return;
        }

        if (msg.animalids[1] == 0)
        {
            MessageSelectSkillAnimal answer = new MessageSelectSkillAnimal();
            answer.animalid = _skillSelectAnimals[0];
            SocketManager.Send(MsgTypeCmd.SkillSelectAnimal, answer);
            return;
        }

        // With two real offers, both choice buttons appear, the skill button greys out and a
        // 10-tick auto-pick countdown starts.
        _autoSelectTime = 10;
        _skillBtn2.gameObject.SetActive(true);
        _skillBtn2.image.color = ColorUtil.BUTTON_GRAY;
        _skillSelectBtn1.gameObject.SetActive(true);
        _skillSelectBtn2.gameObject.SetActive(true);

        SkillDef def1 = SkillConfig.GetDef(msg.animalids[0]);
        if (def1 != null && def1.icon > 0)
        {
            _skillSelectImg1.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("SKill/" + def1.icon));
        }

        SkillDef def2 = SkillConfig.GetDef(msg.animalids[1]);
        if (def2 != null && def2.icon > 0)
        {
            _skillSelectImg2.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("SKill/" + def2.icon));
        }

        // Removing before adding keeps a single auto-pick subscription if a new offer arrives
        // while one is already running.
        TimeManager.OnTimer -= OnAutoSelectSkillTimer;
        TimeManager.OnTimer += OnAutoSelectSkillTimer;
    }

    /// <summary>
    /// Counts 10 down to 0 over ten ticks. On the eleventh tick it unsubscribes and sends the first
    /// offer on the player's behalf.
    /// </summary>
    private void OnAutoSelectSkillTimer()
    {
        if (_autoSelectTime <= 0)
        {
            TimeManager.OnTimer -= OnAutoSelectSkillTimer;
            MessageSelectSkillAnimal answer = new MessageSelectSkillAnimal();
            answer.animalid = _skillSelectAnimals[0];
            SocketManager.Send(MsgTypeCmd.SkillSelectAnimal, answer);
        }
        else
        {
            _autoSelectTime--;
        }
    }

    /// <summary>
    /// A manual pick stops the auto-pick timer but leaves _autoSelectTime as it is. Casting keeps
    /// showing the prompt until OnSkill2SelectNotify confirms the choice.
    /// </summary>
    private void OnSelectSkill1()
    {
        if (_skillSelectAnimals == null || _skillSelectAnimals.Count < 2)
        {
            return;
        }

        TimeManager.OnTimer -= OnAutoSelectSkillTimer;
        MessageSelectSkillAnimal answer = new MessageSelectSkillAnimal();
        answer.animalid = _skillSelectAnimals[0];
        SocketManager.Send(MsgTypeCmd.SkillSelectAnimal, answer);
    }

    private void OnSelectSkill2()
    {
        if (_skillSelectAnimals == null || _skillSelectAnimals.Count < 2)
        {
            return;
        }

        TimeManager.OnTimer -= OnAutoSelectSkillTimer;
        MessageSelectSkillAnimal answer = new MessageSelectSkillAnimal();
        answer.animalid = _skillSelectAnimals[1];
        SocketManager.Send(MsgTypeCmd.SkillSelectAnimal, answer);
    }

    /// <summary>
    /// Only a confirmed skill with an icon completes the choice. It clears the pending state, sets
    /// the CD total and icon, hides the choices, restores the colour and plays the UI017 glow.
    /// Otherwise the choice UI stays.
    /// </summary>
    private void OnSkill2SelectNotify(object obj)
    {
        MessageRetSkillSelectAnimal msg = obj as MessageRetSkillSelectAnimal;
        SkillDef def = SkillConfig.GetDef(msg.animalid);

        Debug.Log("===========skill select:" + msg.animalid + "=========");

        if (def != null && def.icon > 0)
        {
            _autoSelectTime = 0;
            _cdTime2 = def.cd;
            _skillBtn2.gameObject.SetActive(true);
            _skillBtn2.image.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("SKill/" + def.icon));
            
            TimeManager.OnTimer -= OnAutoSelectSkillTimer;
            _skillSelectBtn1.gameObject.SetActive(false);
            _skillSelectBtn2.gameObject.SetActive(false);
            _skillBtn2.image.color = Color.white;

            //播放发光效果
            SceneEffect btnLightEffect = PoolManager.GetEffect(AssetPathUtil.GetModel("Effect/UI017"), 2, 999, "UI");
            btnLightEffect.transform.SetParent(_skillBtn2.transform, false);
        }
    }

    /// <summary>
    /// Records where the stick was pressed. A free-type joystick starts streaming moves on press,
    /// while other types wait for a drag.
    /// </summary>
    private void OnStartChangeDir()
    {
        _pointDownTime = Time.time;
        _downPos = _joyStick.Stick.rectTransform.position;
        if (_joyStick.type == HRYJoyStick.JoyStickType.Free)
        {
            _isDraging = true;
        }
    }

    private void OnChangeDir()
    {
        _isDraging = true;
    }

    /// <summary>
    /// If the stick is released where it was pressed, the touch counts as a tap and a zero-power
    /// stop move is sent.
    /// </summary>
    private void OnStopChangeDir()
    {
        Vector2 curPos = _joyStick.Stick.rectTransform.position;
        float dis = Vector2.Distance(_downPos, curPos);
        if (dis == 0)
        {
            //不是滑动,是点击,确认反向的值为0,发送stop消息
            OnStopMove();
        }

        _isDraging = false;
    }

    private void OnStopMove()
    {
        _moveMsg.power = 0;
        _moveMsg.way = 0;
        SocketManager.Send(MsgTypeCmd.Move, _moveMsg);
    }
    /// <summary>
    /// Emotion and evolution tips update on every frame; everything after the early return runs
    /// only while the hero exists and is alive.
    /// </summary>
    public void Update()
    {
        EvoTips.Update();
        _EmoManager.Update();

        if (PetManager.hero == null || PetManager.hero.IsDead)
        {
            return;
        }

        //刷新经验条
        _ExpBar.Update();
        _AirBar.Update();
        _WaterBar.Update();
        _DiveManager.Update();
        UpdateSkillCD();
        //刷新低水量显示
        if (BattleModel.Instance.MyInfo.water < 50)
        {

            // Alpha moves by speed times deltaTime and bounces between 1 and 0.3. At a speed of 1,
            // each swing of 0.7 takes about 0.7 s.
            _warningAlpha += (_curWarningBreathSpeed * Time.deltaTime);
            _warningColor.a = _warningAlpha;
            if (_warningAlpha >= 1)
            {
                _warningAlpha = 1;
                _curWarningBreathSpeed = (-1 * _warningBreathSpeed);
            }
            else if (_warningAlpha <= 0.3f)
            {
                _warningAlpha = 0.3f;
                _curWarningBreathSpeed = (_warningBreathSpeed);
            }
        }

        if (_isDraging)
        {
            // Power is the stick deflection times 100, so full deflection sends 100. The angle
            // also turns the hero's arrow.
            if (_joystickInterval > 0.08f)
            {
                Vector2 vec = _joyStick.DIRECTION;
                int angle = DirectionUtil.Vec3ToAngle(vec);
                if (PetManager.hero != null)
                {
                    PetManager.hero.SetArrowDir(angle);
                }
                _moveMsg.power = (int)(vec.magnitude * 100);
                _moveMsg.way = angle;
                // On sky, mix and space-survival maps a reverse buff flips the sent direction by
                // 180 modulo 360, so 270 becomes 450 and then 90; the arrow keeps the unflipped
                // angle.
                if (BattleModel.Ins.mapType == MapType.SKY
                    || BattleModel.Ins.mapType == MapType.MIX
                    || BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
                {
                    if (PetManager.hero != null && PetManager.hero.HasBuff(BuffType.REVERSE))
                    {
                        _moveMsg.way += 180;
                        _moveMsg.way = _moveMsg.way % 360;
                    }
                }
                SocketManager.Send(MsgTypeCmd.Move, _moveMsg);
                // The interval is zeroed on a send and then this frame's deltaTime is added, so
                // timing restarts from the current frame.
                _joystickInterval = 0;
            }
            _joystickInterval += Time.deltaTime;
        }
    }

    /// <summary>
    /// Each rank update replaces the remaining time with the server's value. The exit button is
    /// hidden while the clock shows, and remove-then-add keeps one OnGameTimer subscription.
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
    /// Literal backslash-n sequences in the text become line breaks. The tick count is showTime
    /// divided by 1000. The pop-up slides into view at y -115, and OnPopTimer moves it back to 155.
    /// </summary>
    public void ShowPop(string txt)
    {
        _popTxt.text = txt;
        _popTxt.text = _popTxt.text.Replace("\\n", "\n");
        _popShowTime = (float)(LevelConfig.showTime / 1000);
        TimeManager.OnTimer -= OnPopTimer;
        TimeManager.OnTimer += OnPopTimer;

        Vector2 pos = _popUI.anchoredPosition;
        pos.Set(pos.x, -115f);
        _popUI.anchoredPosition = pos;
    }

    /// <summary>显示特定提示</summary>
    /// <param name="txt">提示文本</param> 
    public void ShowWarning(string txt)
    {
        _warnPopTxt.text = txt;
        // Warnings use the fixed _popHideTime of 3 ticks, and each new warning restarts that
        // count.
        _warnPopShowTime = _popHideTime;
        TimeManager.OnTimer -= OnWarnPopTimer;
        TimeManager.OnTimer += OnWarnPopTimer;
        _warnPopUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// When not left-handed, the controls are mirrored to the other side. The touch area starts 560
    /// px from the left, the joystick x becomes SCREEN_WIDTH - x, and each button x becomes -x -
    /// SCREEN_WIDTH; with a width of 1280, a button at -200 moves to -1080. In this class it runs
    /// only from OnGetMainUI.
    /// </summary>
    private void UpdateOperateArea()
    {
        bool isTeam = BattleModel.Ins.battleMode == BattleModeType.TEAM || BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL;

        if (!Global.isLeftHand)
        {
            _touchArea.rectTransform.offsetMin = new Vector2(560f, 0f);
            _touchArea.rectTransform.offsetMax = Vector2.zero;

            Vector2 joyPos = _joyStick.rectTransform.anchoredPosition;
            _joyStick.rectTransform.anchoredPosition = new Vector2(UIUtil.SCREEN_WIDTH - joyPos.x, joyPos.y);

            Vector2 skillPos = _skillBtn.rectTransform.anchoredPosition;
            _skillBtn.rectTransform.anchoredPosition = new Vector2(-skillPos.x - UIUtil.SCREEN_WIDTH, skillPos.y);

            Vector2 speedUpPos = (_speedUpBtn.transform as RectTransform).anchoredPosition;
            (_speedUpBtn.transform as RectTransform).anchoredPosition = new Vector2(-speedUpPos.x - UIUtil.SCREEN_WIDTH, speedUpPos.y);

            Vector2 diveInPos = _DiveManager.rectTransform.anchoredPosition;
            _DiveManager.rectTransform.anchoredPosition = new Vector2(-diveInPos.x - UIUtil.SCREEN_WIDTH, diveInPos.y);

            if (isTeam)
            {
                // The feed button is mirrored only in the modes that show it.
                Vector2 feedPos = (_feedBtn.transform as RectTransform).anchoredPosition;
                (_feedBtn.transform as RectTransform).anchoredPosition = new Vector2(-feedPos.x - UIUtil.SCREEN_WIDTH, feedPos.y);
            }
        }
    }

    /// <summary>
    /// With a count of 3, the pop-up stays for three ticks. On the fourth tick the handler
    /// unsubscribes and slides the pop-up up to y 155.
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

            Vector2 pos = _popUI.anchoredPosition;
            pos.Set(pos.x, 155f);
            _popUI.anchoredPosition = pos;
        }
    }

    /// <summary>
    /// Same countdown as OnPopTimer, but at zero the warning object is deactivated instead of
    /// moved.
    /// </summary>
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
    /// The handler unsubscribes on the tick it finds 0, but the text is still refreshed that tick.
    /// Under 10, the clock takes the red colour with its current breathing alpha and pulses to 1.5
    /// scale over 0.1 s; TimerTxtResume then eases it back over 0.7 s.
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

    private void UpdateTeamTag(RectTransform rect, float x, float y)
    {
        if (PetManager.hero == null)
        {
            return;
        }

        _posHelp.Set(x, y, 0);
        Vector3 myPos = PetManager.hero.Position;
        Vector3 dir = _posHelp - myPos;

        int angle = DirectionUtil.Vec3ToAngle(dir);
        rect.localRotation = Quaternion.Euler(0, 0, angle *  -1);
        dir *= 100;//乘以地图的比例

        bool hide = false;
        bool hide1 = false;

        if (dir.x > UIUtil.SCREEN_WIDTH / 2)
        {
            dir.x = UIUtil.SCREEN_WIDTH / 2 ;
        }
        else if (dir.x < -UIUtil.SCREEN_WIDTH / 2)
        {
            dir.x = -UIUtil.SCREEN_WIDTH / 2 ;
        }
        else
        {
            hide = true;
        }

        if (dir.y > UIUtil.SCREEN_HEIGHT / 2 )
        {
            dir.y = UIUtil.SCREEN_HEIGHT / 2;
        }
        else if (dir.y < -UIUtil.SCREEN_HEIGHT / 2)
        {
            dir.y = -UIUtil.SCREEN_HEIGHT / 2;
        }
        else
        {
            hide1 = true;
        }

        if (hide && hide1 == true)
            rect.gameObject.SetActive(false);
        else
        {
            rect.gameObject.SetActive(true);
            rect.localPosition = dir;
        }
    }

    private void TimerTxtResume()
    {
        _timeTxt.rectTransform.DOScale(Vector2.one, 0.7f);
    }

    /// <summary>
    /// Opens the confirmation panel; only its confirm callback, ExitHandler, starts leaving the
    /// match.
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
    /// Repeated confirmations within 1 s are ignored. The reply listener is added before sending so
    /// the server's ActCloseSocket answer cannot be missed.
    /// </summary>
    private void ExitHandler()
    {
        if (Time.time - _lastExitReqTime < 1)
        {
            return;
        }
        _lastExitReqTime = Time.time;

        SocketManager.AddCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Send(MsgTypeCmd.ActCloseSocket); //长连接请求退出请求确认
        
    }


    /// <summary>
    /// The handler removes itself before closing the socket, then switches to the UI stage.
    /// </summary>
    private void OnExitConfirm(object obj)
    {
        SocketManager.RemoveCmdListener(MsgTypeCmd.ActCloseSocket, OnExitConfirm);
        SocketManager.Close(); //长连接确认退出
        StageManager.Show(EnumStageType.UI);
    }

    /// <summary>
    /// Also releases the load request in case the prefab never arrived. Dispose unsubscribes all
    /// five timer handlers and the listeners, then stops the joystick and destroys the instantiated
    /// root.
    /// </summary>
    public void Dispose()
    {
        ResourceManager.Release(AssetPathUtil.GetUI("BattleUI"), OnGetMainUI);
        if (_DiveManager != null)
        {
            _DiveManager.Offline();
        }
        RemoveEventListener();
        TimeManager.OnTimer -= OnPopTimer;
        TimeManager.OnTimer -= OnWarnPopTimer;
        TimeManager.OnTimer -= OnGameTimer;
        TimeManager.OnTimer -= OnTeamNoticeTimer;
        TimeManager.OnTimer -= OnAutoSelectSkillTimer;
        _joyStick.End();
        GameObject.Destroy(_mainUI.gameObject);
    }
}
