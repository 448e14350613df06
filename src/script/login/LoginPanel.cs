/*
 * Drives the main lobby screen shown after login. OnInit runs once: it binds the children under
 * "ModeUI" to buttons, red points and one map selector view per unlock config entry, and keeps
 * those views and their backgrounds in two parallel lists. OnShow fires the HTTP and team-socket
 * requests for the player's data, registers the reply handlers, restores the saved nickname and
 * map tab, and re-arms the reconnect checks. OnHide and OnDestroy remove those registrations
 * again. Replies arrive asynchronously and write into LoginManager and BattleModel before
 * refreshing the UI, and a few static flags persist across repeated shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// AppModule subclass that overrides the OnInit, OnShow, OnHide and OnDestroy lifecycle hooks; most
/// fields are filled in OnInit and then read by the asynchronous reply handlers.
/// </summary>
public class LoginPanel : AppModule {
	private Button _refreshNameBtn;
	private InputField _userNameTxt;
	private Text _accountTxt;
	private Transform _modelUI;
	private Text _versionTxt;
	private Button _helpBtn;
	private Button _contactBtn;
	private Button _surveyBtn;
	private Button _VehicleBtn;

	/// <summary>
	/// Index into both mapSelectViewList and mapSelectViewBgList. It is -1 until OnShow reads the
	/// saved value, and a negative value selects the forest fallback view.
	/// </summary>
	private int lastSelectMapView = -1;

	/// <summary>
	/// Static, so other code can reach the relation button without a panel reference; each OnInit
	/// overwrites it.
	/// </summary>
	public static RelationButton BtnRelation;
	private GameObject buttonGroup;
	private HeadIcon headIcon;

	private MapSelectView forestMapSelectView;
	private GameObject forestBg;

	/// <summary>
	/// The view currently shown. OnHide, UpdateNewTag, the turn handlers and OnGetTopScore
	/// dereference it, and OnShow assigns it.
	/// </summary>
	private MapSelectView currentMapSelectView;

	/// <summary>
	/// Recomputed by UpdateNewTag. nextRightMapSelectView is the following index, which onTurnRight
	/// moves to; nextLeftMapSelectView is the preceding index, which onTurnLeft moves to.
	/// </summary>
	private MapSelectView nextRightMapSelectView;
	private MapSelectView nextLeftMapSelectView;

	/// <summary>
	/// Parallel lists filled in the same loop: entry i of each belongs to
	/// MapUnlockConfig.mapUnlockDefList[i], so one index addresses both a view and its background.
	/// </summary>
	private List<MapSelectView> mapSelectViewList;
	private List<GameObject> mapSelectViewBgList;

	private Button leftBtn, rightBtn;
	/// <summary>
	/// "New" badges on the arrow buttons; UpdateNewTag switches them on only for an open neighbour
	/// whose tag has not been shown yet.
	/// </summary>
	private GameObject leftBtnNewTag, rightBtnNewTag;

	private GameObject leftBtnEffect, rightBtnEffect;

	/// <summary>
	/// Effect instances created lazily from a loaded prefab and parented under
	/// leftBtnEffect/rightBtnEffect, so toggling the parent toggles them.
	/// </summary>
	private GameObject leftBtnNewTagEffect, rightBtnNewTagEffect;

	private LoginRankView loginRankView;
	/// <summary>
	/// Room returned by a BReConnect reply whose EndTime is positive; ContinueTeamBattle and
	/// onContinueTeamBattle send it back in a JoinTeam request.
	/// </summary>
	private uint roomId;

	// SIGN
	public static string ALREADY_PLAYED = "alreadyPlayed";
	private Button btnSign;
	//TEAM BATTLE
	private Button teamBtn, teamActivityBtn;

	private readonly string headIconRedPointShow = "HeadIconRedPointShow";

	private Button survivalBtn;
	private Button shopBtn;

	private Button _btnSuvivalTest;
	private Button _btnLimitTest;	
	private RedPoint headIconRedPoint;
	//sign redpoint
	private RedPoint signRedPoint;
	private RedPoint footRedPoint;
	private RedPoint activityRedPoint;
	private RedPoint ticketRedPoint;
	/// <summary>
	/// Static, so the daily panel opens on its own at most once for the lifetime of the class, on
	/// the first sign push that has IsShow set.
	/// </summary>
	private static bool isShowSignPanelByRedPoint = true;

	/// <summary>
	/// Last ticket red point state pushed by the server; it selects argument 1 or 0 when
	/// OnCheckSurvivalBattleConnect opens the survival enter panel.
	/// </summary>
	private bool _isShowTicketRedPoint;

	//chat preview
	private ChatPreviewPanel chatPreviewPanel;

	//shop redpoint
	private RedPoint shopRedPoint;

	//TeamBattle Red Point
	private RedPoint teamBattleRedPoint;

	/// <summary>
	/// PlayerPrefs key holding the saved map view index that OnShow reads.
	/// </summary>
	public static readonly string mapSelectViewType = "mapSelectViewType";

	/// <summary>
	/// Compared against RetErrorCmd.RetCode in onInviteInTeamError after a cast to uint.
	/// </summary>
	private readonly int ErrorCodeTeamFull = 28; 
	private readonly int ErrorCodeLeader = 30;  //非队长点开始游戏
	private readonly int ErrorCodeInTeam = 27; //已经在队伍中（退出房间流程没有走完）
	private readonly int ErrorCodeInvFail = 29; //被邀请的队伍已解散（队伍已经解散，被邀请的玩家点击接受要加入此队伍）
	private readonly int ErrorCodeJoinTeam = 26; //组队模式暂不能加入（队伍正在匹配或者游戏中，此时玩家点击加入其他玩家组队）
	private readonly int ErrorCodeOutTeam = 31; //不在组队状态

	/// <summary>
	/// Static gates for the reconnect checks. onUpdateAccount sets both back to true,
	/// TryReConnectInTeamBattleRoom clears the team flag as soon as it sends, and the survival flag
	/// is cleared only when the CheckConnect reply is handled.
	/// </summary>
	public static bool isShowTeamReAlertWhenLogin = true;
	public static bool isShowSurvivalReAlertWhenLogin = true;

	/// <summary>
	/// One dispatcher shared by every instance and independent of the panel's lifecycle; the static
	/// wrappers at the end of the class are its only access path.
	/// </summary>
	private static EventDispatcher _dispatcher = new EventDispatcher();


	/// <summary>
	/// Transform.FindChild returns null for a missing path, so a renamed child in the prefab makes
	/// the chained GetComponent or gameObject call throw here.
	/// </summary>
	protected override void OnInit () {

		_modelUI = transform.FindChild("ModeUI");
		// AddComponent attaches the view scripts at runtime instead of expecting them in the
		// prefab.
		loginRankView = _modelUI.FindChild("visitor/Rank").gameObject.AddComponent<LoginRankView>();
		leftBtn = _modelUI.FindChild("LeftBtn").gameObject.GetComponent<Button>();
		leftBtnNewTag = leftBtn.transform.FindChild("New").gameObject;
		leftBtnEffect  = leftBtn.transform.FindChild("Effect").gameObject;

		rightBtn = _modelUI.FindChild("RightBtn").gameObject.GetComponent<Button>();
		rightBtnNewTag = rightBtn.transform.FindChild("New").gameObject;
		rightBtnEffect = rightBtn.transform.FindChild("Effect").gameObject;

		chatPreviewPanel = new ChatPreviewPanel(_modelUI.FindChild("ChatPreview"));

		// Badges and effects start hidden; UpdateNewTag decides which ones to turn on.
		leftBtnNewTag.SetActive(false);
		rightBtnNewTag.SetActive(false);

		leftBtnEffect.SetActive(false);
		rightBtnEffect.SetActive(false);

		mapSelectViewList = new List<MapSelectView>();
		mapSelectViewBgList = new List<GameObject> ();

		// One view per unlock definition, in config order. The same mapSelectorTypeIndex is stored
		// both as the int mapType and as the MapSelectorType enum, and the background found by
		// bgName is added at the matching index.
		for(int i =0;i<MapUnlockConfig.mapUnlockDefList.Count;i++)
		{
			MapUnlockDef mapUnlockDef = MapUnlockConfig.mapUnlockDefList[i];
			int mapSelectType = mapUnlockDef.mapSelectorTypeIndex;
			string tabName =  mapUnlockDef.uiTabName;

			MapSelectView mapSelectView =  _modelUI.FindChild(tabName).gameObject.AddComponent<MapSelectView>();
			mapSelectView.mapType = mapSelectType;
			mapSelectView.MapSelectorType = (MapSelectorType)mapSelectType;
			mapSelectViewList.Add(mapSelectView);
			GameObject bg = _modelUI.FindChild(mapUnlockDef.bgName).gameObject;
			mapSelectViewBgList.Add( bg);
		}

		// Entry 0 serves as the fallback view and background, so the config list needs at least
		// one entry or this indexing throws.
		forestMapSelectView = mapSelectViewList[0];
		forestBg = mapSelectViewBgList [0];
		_refreshNameBtn = _modelUI.FindChild("refreshNameBtn").GetComponent<Button>();
		// The refresh button replaces the nickname with a generated one, while end of editing goes
		// through the validation in OnNameEndEidtor.
		_refreshNameBtn.onClick.AddListener(OnChangeName);
		_userNameTxt = _modelUI.FindChild("namebg/nameTxt").GetComponent<InputField>();
		_userNameTxt.onEndEdit.AddListener(OnNameEndEidtor);

		headIcon = _modelUI.FindChild("visitor").gameObject.AddComponent<HeadIcon>();
		_accountTxt = _modelUI.FindChild("visitor/accountTxt").GetComponent<Text>();
		// The head icon takes clicks through EventTriggerHandler rather than a Button; OnDestroy
		// resets this callback to null.
		EventTriggerHandler.Get(headIcon.gameObject).onClick = onShowSharePanel;
		// Created once here. Its visibility follows LoginManager.headIconRedPointShow through
		// UpdateHeadIconRedPoint.
		headIconRedPoint = RedPointManager.Instance.AddRedPoint (headIcon.gameObject);

		buttonGroup = _modelUI.FindChild("ButtonGroup").gameObject;

		//用现金购买道具按钮
		shopBtn = _modelUI.FindChild("BtnShop").GetComponent<Button>();
		shopBtn.onClick.AddListener(OnOpenUIShop);

		//打开排行界面按钮
		Button rankBtn = _modelUI.FindChild("BtnRank").GetComponent<Button>();
		rankBtn.onClick.AddListener(()=>
			{ 
				ModuleManager.Show(ModuleType.GLOBALRANKUI, null);
			} );

		//打开分享界面按钮
		Button shareBtn = _modelUI.FindChild("ButtonGroup/BtnShare").GetComponent<Button>();
		shareBtn.onClick.AddListener(()=>
			{ 
				ModuleManager.Show(ModuleType.SHARE_PANEL,null);
			} );

		//打开签到每日活动界面按钮
		btnSign = _modelUI.FindChild("ButtonGroup/BtnSign").GetComponent<Button>();
		btnSign.onClick.AddListener(()=>
			{
            ModuleManager.Show(ModuleType.DAILY_PANEL,null);
			} );
        //帝国模式
        _VehicleBtn = _modelUI.FindChild("ButtonGroup/BtnVehicle").GetComponent<Button>();
        _VehicleBtn.onClick.AddListener(() =>
            {
                ModuleManager.Show(ModuleType.VEHICLE_PANEL, null);
            });
		
		_versionTxt = _modelUI.FindChild("txtVersion").GetComponent<Text>();
		this._versionTxt.text = "版本号:" + VersionManager.localVersion;

		//打开联系我们界面按钮
		_contactBtn = _modelUI.FindChild("ButtonGroup/BtnContact").GetComponent<Button>();
		_contactBtn.onClick.AddListener(ShowAddGroupPanel);

		//打开帮助界面按钮
		_helpBtn = _modelUI.FindChild("ButtonGroup/BtnHelp").GetComponent<Button>();
		_helpBtn.onClick.AddListener(ShowHelpPanel);

		//调查按钮
		_surveyBtn = _modelUI.FindChild("ButtonGroup/BtnSurvey").GetComponent<Button>();
		_surveyBtn.onClick.AddListener(OnOpenSurveyPanel);
		// The survey button starts hidden even though its listener is wired.
		_surveyBtn.gameObject.SetActive(false);

		//打开团队/小队界面按钮
		teamBtn = _modelUI.FindChild("TeamBtn").GetComponent<Button>();
		teamBtn.onClick.AddListener(onShowTeamPanel);

		survivalBtn = _modelUI.FindChild("BtnSurvival").GetComponent<Button>();
		survivalBtn.onClick.AddListener(OnShowSurvivalEnterPanel);

		//打开活动界面按钮
		teamActivityBtn = _modelUI.FindChild ("ButtonGroup/BtnActivity").GetComponent<Button> ();
		teamActivityBtn.onClick.AddListener (OnShowTeamActivityPanel);

		BtnRelation = _modelUI.FindChild("BtnRelation").gameObject.AddComponent<RelationButton>();
		// The friend entry module is shown once at init rather than on every OnShow.
		ModuleManager.Show(ModuleType.FRIEND_ENTRY, null);

		// Appends the default icons to the active list each time OnInit runs;
		// OnGetActivedHeadIcons later replaces the whole list when the server replies with a body.
		LoginManager.activedHeadIconList.AddRange (LoginManager.defaultActivedHeadIconList);

		// Both test buttons open SURVIVAL_ENTER_PANEL with a null argument and skip the reconnect
		// check.
		_btnSuvivalTest = _modelUI.FindChild ("ButtonSuvivalTest").GetComponent<Button> ();
		_btnLimitTest = _modelUI.FindChild ("ButtonLimitTest").GetComponent<Button> ();
		_btnSuvivalTest.onClick.AddListener (OnStartSurvivalTest);
		_btnLimitTest.onClick.AddListener (OnStartLimitTest);
	}

	//Redpoint
	private void HeadIconRedPointShow_OnValueChange(){

		UpdateHeadIconRedPoint ();
	}
	//Team battle
	private void onTryInLastTeamRoomByClick(object obj) {
		TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
		usercmd.RetBReConnect retBReConnect = obj as usercmd.RetBReConnect;

		if (retBReConnect.EndTime > 0)
		{
			roomId = retBReConnect.RoomId;

			AlertWithTitleAndContent.ShowReconnectAlert(ContinueTeamBattle , TeamReconnectAlertType.withTime , (int)retBReConnect.EndTime);
		}
		else
		{
			ModuleManager.Show(ModuleType.Team_Panel, null);
		}
	}

	/// <summary>
	/// Sends JoinTeam for the room stored by the reconnect reply.
	/// </summary>
	private void ContinueTeamBattle(){
		usercmd.ReqJoinTeamGame reqJoinTeam = new usercmd.ReqJoinTeamGame ();
		reqJoinTeam.RoomId = roomId;
		TeamSocketManager.Send (usercmd.TeamCmd.JoinTeam, reqJoinTeam);
	}
	//Team battle
	private void onShowTeamPanel() {
		bool unlock = MapUnlockConditon.GetMapUnlockable (MapSelectorType.Mix);

		if (!unlock)
		{
			PopManager.ShowSimpleItem ("天空主题中任意模式下达到海鸥即可解锁团战模式", POP_TYPE.NORMAL, 1.5f);
			return;
		}

        if (teamBattleRedPoint != null) {
            UnityEngine.Object.Destroy(teamBattleRedPoint.gameObject);
            teamBattleRedPoint = null;
            PlayerPrefs .SetInt(PersistentUtil.TEAM_BATTLE_OPEN_KEY, 1);
        }
		TeamSocketManager.AddCmdListener<usercmd.RetBReConnect>(usercmd.TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
		TeamSocketManager.Send (usercmd.TeamCmd.BReConnect);
	}

	//Team battle
	private void OnShowSurvivalEnterPanel() {
		HttpManager.AddCmdListener(usercmd.MsgType.CheckConnect, OnCheckSurvivalBattleConnect);
		WWWForm data = HttpManager.CreateWWWForm(usercmd.MsgType.CheckConnect);
		HttpManager.Request(data, EnumHTTPHead.Message);
	}

	/// <summary>
	/// Lets other code open the survival flow by dispatching "ENTER_SURVIVAL" on LoginManager.
	/// </summary>
	private void onEnterSurvival(BaseEvent evt){
		OnShowSurvivalEnterPanel ();
	}

	//Team battle
	private void OnShowTeamActivityPanel() {
		// HasData is filled by OnGetTeamActivityInfos; until that reply arrives the button shows
		// the "not open" toast.
		if (SingletonBase<TeamActivityModel>.Ins.HasData) {
			ModuleManager.Show(ModuleType.ACTIVITY_PANEL, null);
		} else {
			PopManager.ShowSimpleItem("活动暂未开启", POP_TYPE.NORMAL, 1.5f);
		}
	}
	/// <summary>
	/// Runs on ModuleManager "show": arrow effects are hidden while another module opens, and
	/// onUpdateShowNewTagEffect switches them back on at "hide".
	/// </summary>
	private void onUpdateHideNewTagEffect(BaseEvent obj)
	{
		leftBtnEffect.SetActive(false);
		rightBtnEffect.SetActive(false);
	}

	/// <summary>
	/// Neighbours wrap around. With three views and the current one at 0, the previous index -1
	/// becomes 2 and goes to nextLeftMapSelectView, while index 1 goes to nextRightMapSelectView.
	/// </summary>
	private void UpdateNewTag()
	{

        rightBtnNewTag.SetActive (false);
		leftBtnNewTag.SetActive (false);

		leftBtnEffect.SetActive (false);
		rightBtnEffect.SetActive (false);

		int rightIndex = mapSelectViewList.IndexOf (currentMapSelectView);
		int currentRightIndex =  rightIndex-1;
		int currentLeftIndex = rightIndex + 1;
		currentRightIndex = currentRightIndex >= 0 ? currentRightIndex : mapSelectViewList.Count - 1;
		currentLeftIndex = currentLeftIndex <= mapSelectViewList.Count - 1 ? currentLeftIndex : 0;

		nextLeftMapSelectView = mapSelectViewList [currentRightIndex];
		nextRightMapSelectView = mapSelectViewList [currentLeftIndex];


		// A neighbour earns the badge only when it is open and its tag has not been shown. The
		// effect prefab is requested only while no instance exists, and its callback parents the
		// instance.
		if (nextRightMapSelectView.isOpen && !nextRightMapSelectView.IsNewTagShown) 
		{
			rightBtnNewTag.SetActive (true);
			rightBtnEffect.SetActive (true);
			string effectPath = AssetPathUtil.GetEffectPath ("UI005");
			if (rightBtnNewTagEffect == null) {
				ResourceManager.GetResource (effectPath, onGetRightEffect, false);
			}
		}

		// The extra mapType test stops both arrows from badging the same view. With two views at
		// index 0, both neighbours are view 1, so only the right arrow is marked.
		if (nextLeftMapSelectView.isOpen && !nextLeftMapSelectView.IsNewTagShown && nextLeftMapSelectView.mapType != nextRightMapSelectView.mapType) 
		{
			leftBtnNewTag.SetActive (true);
			leftBtnEffect.SetActive (true);
			if (leftBtnNewTagEffect == null) {
				string effectPath = AssetPathUtil.GetEffectPath ("UI005");
				ResourceManager.GetResource (effectPath, onGetLeftEffect, false);
			}
		}
	}

	/// <summary>
	/// Parenting under rightBtnEffect means UpdateNewTag's SetActive on that object also shows or
	/// hides this instance.
	/// </summary>
	private void onGetRightEffect(object obj)
	{
		GameObject go = (GameObject)Instantiate ((GameObject)obj);
		go.name = "RightMapOpenEffect";
		rightBtnNewTagEffect = go;
		go.transform.parent = rightBtnEffect.transform;
		rightBtnNewTagEffect.transform.localPosition = Vector3.zero + new Vector3(0, 0, -1000);	
	}

	private void onGetLeftEffect(object obj)
	{
		GameObject go = (GameObject)Instantiate ((GameObject)obj);
		go.name = "LeftMapOpenEffect";
		leftBtnNewTagEffect = go;
		go.transform.parent = leftBtnEffect.transform;
		// Turned 180 degrees about Y, so it faces opposite to the right-side effect.
		leftBtnNewTagEffect.transform.localPosition = Vector3.zero;	
		leftBtnNewTagEffect.transform.localRotation = Quaternion.Euler (0, 180, 0);
	}

	private void ShowAddfirendsPanel()
	{
		ModuleManager.Show(ModuleType.FRIEND_FINDPLAYER, null);
	}

    /// <summary>
    /// Called from OnShow. It registers HTTP handlers and fires the icon, money, achievement and
    /// detail requests. The CheckSeason handler is only registered here, because OnGetTopScore
    /// sends that request after the detail reply. These HTTP handlers are removed only in
    /// OnDestroy.
    /// </summary>
    private void RequestData()
    {
        Debug.Log("========>requset login game data<========");
        HttpManager.AddCmdListener(usercmd.MsgType.GetIcons, OnGetActivedHeadIcons);
        WWWForm getIconForm = HttpManager.CreateWWWForm(usercmd.MsgType.GetIcons);
        HttpManager.Request(getIconForm, EnumHTTPHead.Message);

        //发送领取虚拟蛋糕钱的协议
        HttpManager.AddCmdListener(usercmd.MsgType.NotifyMoneyMessage, OnGetRewardMoneyInfo);
        WWWForm rewardMoneyReq = HttpManager.CreateWWWForm(usercmd.MsgType.NotifyMoneyMessage);
        HttpManager.Request(rewardMoneyReq, EnumHTTPHead.Message);

        HttpManager.AddCmdListener(usercmd.MsgType.AchievementList, OnGetAchievementList);
        WWWForm achievementListForm = HttpManager.CreateWWWForm(usercmd.MsgType.AchievementList);
        HttpManager.Request(achievementListForm, EnumHTTPHead.Message);

        //获取玩家最高记录
        HttpManager.AddCmdListener(usercmd.MsgType.DetailInfo, OnGetTopScore);
        WWWForm detailForm = HttpManager.CreateWWWForm(usercmd.MsgType.DetailInfo);
        // The detail request names the player through field "u".
        detailForm.AddField("u", LoginManager.playerId.ToString());
        HttpManager.Request(detailForm, EnumHTTPHead.Message);

        HttpManager.AddCmdListener(usercmd.MsgType.CheckSeason, onCheckSeason);

        RequestTeamActivityData();

        //重连判断
        TryReConnectInTeamBattleRoom();
        TryReConnectInSurvivalBattleRoom();
    }

	/// <summary>
	/// Runs after an account switch. It re-requests icons, achievements and details using handlers
	/// already registered by RequestData, and re-arms both reconnect flags so the new account is
	/// checked again.
	/// </summary>
	private void onUpdateAccount(BaseEvent obj)
	{
		_accountTxt.text = LoginManager.Account;
		SetHeadIcon();

		WWWForm getIconForm = HttpManager.CreateWWWForm(usercmd.MsgType.GetIcons);
		HttpManager.Request(getIconForm, EnumHTTPHead.Message);

		WWWForm achievementListForm = HttpManager.CreateWWWForm(usercmd.MsgType.AchievementList);
		HttpManager.Request(achievementListForm, EnumHTTPHead.Message);

		WWWForm detailForm = HttpManager.CreateWWWForm(usercmd.MsgType.DetailInfo);
		detailForm.AddField("u", LoginManager.playerId.ToString());
		HttpManager.Request(detailForm, EnumHTTPHead.Message);

		isShowTeamReAlertWhenLogin = true;
		isShowSurvivalReAlertWhenLogin = true;

		//重连判断
		TryReConnectInTeamBattleRoom();
		TryReConnectInSurvivalBattleRoom();
	}

	/// <summary>
	/// Reply to the CheckSeason request sent from OnGetTopScore; the season result overwrites the
	/// rank level and score that the detail reply set shortly before, and the rank view is redrawn
	/// with hidden score 0.
	/// </summary>
	private void onCheckSeason(BaseEvent obj)
	{
		HttpEvent httpEvent = obj as HttpEvent;
		if (httpEvent.HasBody())
		{
			usercmd.RetCheckSeason retCheckSeason = httpEvent.GetData<usercmd.RetCheckSeason>();
			LoginManager.playerRankLv = retCheckSeason.NewLevel;
			LoginManager.playerRankScore = retCheckSeason.NewScores;

			ModuleManager.Show(ModuleType.RANKSTAR_PANEL, retCheckSeason.Objs);
			loginRankView.Show((int)LoginManager.playerRankLv, (int)LoginManager.playerRankScore, 0);
		}
	}

	/// <summary>
	/// Each view recomputes its lock state from the new achievement list before UpdateNewTag reads
	/// isOpen, so this order matters.
	/// </summary>
	private void OnGetAchievementList(BaseEvent evt)
	{
		HttpEvent httpEvent = evt as HttpEvent;
		if (httpEvent.HasBody())
		{
			usercmd.RetAchievementList retAchievementList = httpEvent.GetData<usercmd.RetAchievementList>();
			LoginManager.achlistList = retAchievementList.achlist;

			for(int i=0;i<mapSelectViewList.Count;i++)
			{
				MapSelectView v = mapSelectViewList[i];
				v.UpdateLockable();
			}
            
			UpdateNewTag();

			// The team red point is added only if team mode was never opened, Mix is unlocked, and
			// no point exists yet.
			if (!PlayerPrefs.HasKey(PersistentUtil.TEAM_BATTLE_OPEN_KEY) && MapUnlockConditon.GetMapUnlockable (MapSelectorType.Mix)) {
				if (teamBattleRedPoint == null) {
					teamBattleRedPoint = RedPointManager.Instance.AddRedPoint (teamBtn.gameObject);
					teamBattleRedPoint.Show ();
				}
			}
		}      
	}

	/// <summary>
	/// Without a body the previous list, including the appended defaults, stays in place.
	/// </summary>
	private void OnGetActivedHeadIcons(BaseEvent obj)
	{
		HttpEvent evt = obj as HttpEvent;
		if (evt.HasBody())
		{
			usercmd.RetGetIcons retGetIcons = evt.GetData<usercmd.RetGetIcons>();
			LoginManager.activedHeadIconList = retGetIcons.icons;
		}
	}

	private void onShowSharePanel(PointerEventData eventData)
	{
		ProfileManager.ShowPanel(LoginManager.playerId);
	}

	/// <summary>
	/// leftnum is stored on every reply with a body; the reward panel appears only when itemnum is
	/// positive, carrying that count.
	/// </summary>
	private void OnGetRewardMoneyInfo(BaseEvent evt)
	{
		HttpEvent httpEvent = evt as HttpEvent;
		if (httpEvent.HasBody())
		{
			usercmd.RetNotifyMoneyMessage ret = httpEvent.GetData<usercmd.RetNotifyMoneyMessage>();
			//剩余玩家自己提前结束游戏并且丢失的蛋糕数量
			BattleModel.Instance.leftRewardMoney = ret.leftnum;
			//此时玩家可以在玩游戏界面获取到额外奖励
			if (ret.itemnum > 0)
			{
				RewardPanelInfo info = new RewardPanelInfo();
				info.rewardCount = ret.itemnum;
				info.content = "你在上一局游戏中意外结束，根据你上一局游戏中的成绩可获取奖励：";
				ModuleManager.Show(ModuleType.REWARD_PANEL, info);
			}
		}
	}

	/// <summary>
	/// Unhooks most of what OnShow registered. The StartGame and "ENTER_SURVIVAL" handlers and the
	/// HTTP handlers stay until OnDestroy. The invite timer is cleared and the alert hidden so it
	/// does not outlive the panel.
	/// </summary>
	protected override void OnHide()
	{
		base.OnHide();
		currentMapSelectView.Hide();
		leftBtn.onClick.RemoveListener (onTurnLeft);
		rightBtn.onClick.RemoveListener(onTurnRight);
		LoginManager.RemoveEventListener("SELECT_MAP", onSelectMap);
		LoginManager.RemoveEventListener("UpdateAccount", onUpdateAccount);
		LoginManager.RemoveEventListener("UpdateName", onUpdateName);
        ModuleManager.RemoveEventListener("show", onUpdateHideNewTagEffect);
		ModuleManager.RemoveEventListener("hide", onUpdateShowNewTagEffect);
		TeamSocketManager.RemoveCmdListener (usercmd.TeamCmd.PushMsgCmd, onPushRedPointMsg);

		//组队
		TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.InviteList, onInviteInTeamSucess);
		TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.TeamInvite, onShowInviteInTeamAlert);
		TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.ErrorCmd, onInviteInTeamError);
		TeamSocketManager.RemoveCmdListener (usercmd.TeamCmd.BReConnect, onTryInLastTeamRoomByClick);
		LoginManager.headIconRedPointShow.OnValueChange -= HeadIconRedPointShow_OnValueChange;
		SetTimeout.Clear (HideInviteInTeamAlert);
		HideInviteInTeamAlert ();

		//shop new tab
		GlobalEventDispatcher.RemoveEventListener (ShopEvent.NEWTAB_CLICK, OnShopNewTabClick);
	}

	/// <summary>
	/// An InviteList reply opens the team panel only if TeamPanel does not report itself as open
	/// already.
	/// </summary>
	private void onInviteInTeamSucess(object obj)
	{
		if (!TeamPanel.isTeamPanelIn)
		{
			ModuleManager.Show (ModuleType.Team_Panel, true);
		}
	}
	/// <summary>
	/// Runs on every show. It requests data before registering the socket handlers, then restores
	/// the nickname and map tab. A missing LOCAL_NAME key triggers OnChangeName, which also tells
	/// the server; a stored empty name is regenerated and saved locally but not sent.
	/// </summary>
	protected override void OnShow () {

        base.OnShow();
        RequestData();
        Debug.Log("========>On Show Login Panel<========");
		TeamSocketManager.AddCmdListener<usercmd.RetPushMsgCmd> (usercmd.TeamCmd.PushMsgCmd, onPushRedPointMsg);
		TeamSocketManager.AddCmdListener<usercmd.RetStartGame>(usercmd.TeamCmd.StartGame, onStartGame);

		//组队相关

		TeamSocketManager.AddCmdListener(usercmd.TeamCmd.InviteList, onInviteInTeamSucess);
		TeamSocketManager.AddCmdListener<usercmd.RetErrorCmd>(usercmd.TeamCmd.ErrorCmd, onInviteInTeamError);
		TeamSocketManager.AddCmdListener<usercmd.RetTeamInvite>(usercmd.TeamCmd.TeamInvite, onShowInviteInTeamAlert);

		LoginManager.headIconRedPointShow.OnValueChange += HeadIconRedPointShow_OnValueChange;
        ModuleManager.AddEventListener("show", onUpdateHideNewTagEffect);
		ModuleManager.AddEventListener("hide", onUpdateShowNewTagEffect);
		LoginManager.AddEventListener("UpdateAccount", onUpdateAccount);
		LoginManager.AddEventListener("UpdateName", onUpdateName);
        LoginManager.AddEventListener("SELECT_MAP", onSelectMap);
		LoginManager.AddEventListener ("ENTER_SURVIVAL", onEnterSurvival);

        _accountTxt.text = LoginManager.Account;
		SetHeadIcon();

		if (PlayerPrefs.HasKey("LOCAL_NAME"))
		{
			string nameStr = PlayerPrefs.GetString("LOCAL_NAME");
			if (string.IsNullOrEmpty(nameStr))
			{
				nameStr = StringUtil.GetName();
				PlayerPrefs.SetString("LOCAL_NAME", nameStr);
			}
			_userNameTxt.text = nameStr;
			LoginManager.Name = _userNameTxt.text;
		}
		else
		{
			OnChangeName();
		}
			
			
		// Every background and view is hidden first so that exactly one pair is active after the
		// restore.
		for(int i =0;i<mapSelectViewBgList.Count;i++)
		{
			GameObject go = mapSelectViewBgList[i];
			go.SetActive (false);
		}

		for (int i= 0; i < mapSelectViewList.Count; i++) {
			MapSelectView mapSelectView = mapSelectViewList [i];
			mapSelectView.Hide ();
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so a first show selects index 0; only a
		// stored negative value reaches the forest branch. A stored index must be below the list
		// count.
		lastSelectMapView = PlayerPrefs.GetInt (mapSelectViewType);

		if (lastSelectMapView >=0 ) {
			currentMapSelectView = mapSelectViewList [lastSelectMapView];
			currentMapSelectView.Show ();

			mapSelectViewBgList[lastSelectMapView].SetActive(true);

		} else {
			currentMapSelectView = forestMapSelectView;
			currentMapSelectView.Show ();

			forestBg.gameObject.SetActive(true);
		}

		leftBtn.onClick.AddListener (onTurnLeft);
		rightBtn.onClick.AddListener (onTurnRight);

		// One-shot flag: leaving a battle through a team invite opens the team panel once and is
		// then cleared.
		if (LoginManager.isLeaveBattleByTeamInvite) 
		{
			ModuleManager.Show (ModuleType.Team_Panel, true);
			LoginManager.isLeaveBattleByTeamInvite = false;
		}

		// The head red point shows while no phone number is bound and hides once one exists.
		if (!String.IsNullOrEmpty (LoginManager.phoneNum.Value)) {
			LoginManager.headIconRedPointShow.Value = false;
		} else {
			LoginManager.headIconRedPointShow.Value = true;
		}

		CheckShopHasNew ();
	}

    /// <summary>
    /// EventObj must be a boxed int. Any negative index selects the forest view and leaves
    /// lastSelectMapView unchanged.
    /// </summary>
    private void onSelectMap(BaseEvent evt)
    {
        int viewIndex = (int) evt.EventObj;

		for (int i= 0; i < mapSelectViewList.Count; i++) {
			MapSelectView mapSelectView = mapSelectViewList [i];
			mapSelectView.Hide ();
		}

		if (viewIndex >= 0) {
			lastSelectMapView = viewIndex;
			currentMapSelectView = mapSelectViewList [lastSelectMapView];
			currentMapSelectView.Show ();
			mapSelectViewBgList [lastSelectMapView].SetActive (true);
		}
		else {
			currentMapSelectView = forestMapSelectView;
			currentMapSelectView.Show ();
			forestBg.gameObject.SetActive (true);
		}
    }
    
    
    
    /// <summary>
    /// 开关红点方法
    /// </summary>
    private void UpdateHeadIconRedPoint(){
		// headIconRedPoint is created in OnInit, so it is non-null whenever this runs.
		if (LoginManager.headIconRedPointShow.Value) {
			headIconRedPoint.Show ();
		} else {
			headIconRedPoint.Hide ();
		}
	}

	/// <summary>
	/// 设置头像
	/// </summary>
	private void SetHeadIcon()
	{
        //更新头像
        Debug.Log("设置头象：" + LoginManager.headPassIcon);
		headIcon.ShowIcon(LoginManager.headPassIcon, LoginManager.headIconIndex, LoginManager.playerId);
        
    }

	/// <summary>
	/// Each pushed entry is handled by RedType, and unknown types are ignored. A red point is
	/// created on the first entry that shows it and is only hidden afterwards. The sign and daily
	/// types share signRedPoint on btnSign, so whichever comes last in Infos decides its state.
	/// </summary>
	private void onPushRedPointMsg(object obj){
		usercmd.RetPushMsgCmd retPushMsgCmd = obj as usercmd.RetPushMsgCmd;

		Debug.Log ("=====> red point ==>" + retPushMsgCmd.Infos.Count);
		for (int i = 0; i < retPushMsgCmd.Infos.Count;i++)
		{
			usercmd.RedPointData redPushData = retPushMsgCmd.Infos[i];

			switch (redPushData.RedType)
			{
			case (int)RedPointType.sign:
				//用户显示每日签到红点
				DailyActivityModel.IsShowRedPointForSign = redPushData.IsShow;
				if (redPushData.IsShow)
				{
					if (signRedPoint == null)
					{
						signRedPoint = RedPointManager.Instance.AddRedPoint(btnSign.gameObject);
					}
					signRedPoint.Show();
					if (isShowSignPanelByRedPoint) {
						isShowSignPanelByRedPoint = false;
						// The daily panel receives this panel's sibling index plus one as its
						// argument.
						ModuleManager.Show (ModuleType.DAILY_PANEL, transform.GetSiblingIndex () + 1);
					}
				}
				else
				{
					if (signRedPoint != null) {
						signRedPoint.Hide ();
					}
				}
				break;
			case (int)RedPointType.foot:
				if (redPushData.IsShow)
				{
					if (footRedPoint == null)
					{
						footRedPoint = RedPointManager.Instance.AddRedPoint(_helpBtn.gameObject);
					}
					footRedPoint.Show();
				}
				else
				{
					if (footRedPoint != null) {
						footRedPoint.Hide ();
					}
				}
				break;
			case (int)RedPointType.activity:
				if (redPushData.IsShow)
				{
					if (activityRedPoint == null)
					{
						activityRedPoint = RedPointManager.Instance.AddRedPoint(teamActivityBtn.gameObject);
					}
					activityRedPoint.Show();
				}
				else
				{
					if (activityRedPoint != null) {
						activityRedPoint.Hide ();
					}
				}
				break;
			case (int)RedPointType.ticket:
				// When the ticket point clears while the survival enter panel is open, the panel
				// is shown again with 0 to refresh it.
				_isShowTicketRedPoint = redPushData.IsShow;
				if (redPushData.IsShow)
				{
					if (ticketRedPoint == null)
					{
						ticketRedPoint = RedPointManager.Instance.AddRedPoint(survivalBtn.gameObject);
					}
					ticketRedPoint.Show();
				}
                else
                {
                    if (ticketRedPoint != null)
                    {
                        ticketRedPoint.Hide();
                    }
					//刷新门票面板
					if (ModuleManager.IsShow (ModuleType.SURVIVAL_ENTER_PANEL)) {
						ModuleManager.Show (ModuleType.SURVIVAL_ENTER_PANEL , 0);
					}
                }
				break;
			case (int)RedPointType.daily:
				if (redPushData.IsShow)
				{
					if (signRedPoint == null)
					{
						signRedPoint = RedPointManager.Instance.AddRedPoint(btnSign.gameObject);
					}
					signRedPoint.Show();
				}
				else
				{
					if (signRedPoint != null) {
						signRedPoint.Hide ();
					}
				}
				break;
			default:
				break;
			}
		}
	}

	//Team battle
	private void onTryInLastTeamRoom(object obj)
	{
		TeamSocketManager.RemoveCmdListener (usercmd.TeamCmd.BReConnect, onTryInLastTeamRoom);
		usercmd.RetBReConnect retBReConnect = obj as usercmd.RetBReConnect;

		if (retBReConnect.EndTime > 0)
		{
			roomId = retBReConnect.RoomId;

			AlertWithTitleAndContent.ShowReconnectAlert (onContinueTeamBattle, TeamReconnectAlertType.normal, 0);
		}
	}

	private void onContinueTeamBattle(){
		usercmd.ReqJoinTeamGame reqJoinTeam = new usercmd.ReqJoinTeamGame ();
		reqJoinTeam.RoomId = roomId;
		TeamSocketManager.Send (usercmd.TeamCmd.JoinTeam, reqJoinTeam);
	}
	/// <summary>
	/// 组队模式重连
	/// </summary>
	private void TryReConnectInTeamBattleRoom()
	{
		if (isShowTeamReAlertWhenLogin) {
			TeamSocketManager.AddCmdListener<usercmd.RetBReConnect> (usercmd.TeamCmd.BReConnect, onTryInLastTeamRoom);
			TeamSocketManager.Send (usercmd.TeamCmd.BReConnect);

			isShowTeamReAlertWhenLogin = false;
		}
	}
	//Survival battle
	private void TryReConnectInSurvivalBattleRoom()
	{
		if (isShowSurvivalReAlertWhenLogin) {
			HttpManager.AddCmdListener(usercmd.MsgType.CheckConnect, OnCheckSurvivalBattleConnect);
			WWWForm data = HttpManager.CreateWWWForm(usercmd.MsgType.CheckConnect);
			HttpManager.Request(data, EnumHTTPHead.Message);
		}
	}

	/// <summary>
	/// Trace: at login with no room, the flag is true, so no panel opens and the flag becomes
	/// false. On a later click the flag is false, so the enter panel opens with 1 or 0 from
	/// _isShowTicketRedPoint. A positive RoomId on a SPACE_SURVIVAL map always opens the reconnect
	/// panel and returns.
	/// </summary>
	private void OnCheckSurvivalBattleConnect(BaseEvent evt)
	{
		HttpEvent httpEvt = evt as HttpEvent;
		if (httpEvt.HasBody())
		{
			usercmd.RetCheckConnect retCheckConnect = httpEvt.GetData<usercmd.RetCheckConnect>();
			if (retCheckConnect.RoomId > 0)
			{
				int mapType = GameConfig.GetMapType(retCheckConnect.Sceneid);
				if (mapType == MapType.SPACE_SURVIVAL) {
					ModuleManager.Show(ModuleType.BATTLE_RECONNECT_PANEL , retCheckConnect);
					isShowSurvivalReAlertWhenLogin = false;
					return;
				}
			}
		}  
		if (!isShowSurvivalReAlertWhenLogin) {
			ModuleManager.Show (ModuleType.SURVIVAL_ENTER_PANEL , _isShowTicketRedPoint ? 1 : 0);
		}
		isShowSurvivalReAlertWhenLogin = false;
	}
	//Team
	private void onInviteInTeamError(object obj)
	{
		usercmd.RetErrorCmd retErrorCmdJoinRoom = obj as usercmd.RetErrorCmd;
		if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeTeamFull)
		{
			PopManager.ShowSimpleItem("队伍已满", POP_TYPE.NORMAL, 1.5f);
		}
		else  if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeLeader)
		{
			PopManager.ShowSimpleItem("只有队长才能点开始游戏", POP_TYPE.NORMAL, 1.5f);
		}
		else  if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeInTeam)
		{
			PopManager.ShowSimpleItem("已在组队游戏中", POP_TYPE.NORMAL, 1.5f); 
		}
		else  if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeInvFail)
		{
			PopManager.ShowSimpleItem("目标队伍已解散，请加入其他队伍", POP_TYPE.NORMAL, 1.5f); 
		}
		else  if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeJoinTeam)
		{
			PopManager.ShowSimpleItem("组队模式暂不能加入", POP_TYPE.NORMAL, 1.5f); 
		}
		else  if (retErrorCmdJoinRoom.RetCode == (uint)ErrorCodeOutTeam)
		{
			PopManager.ShowSimpleItem("不在组队状态", POP_TYPE.NORMAL, 1.5f); 
		}
	}
	/// <summary>
	/// Copies LoginManager.Name into the field without validating or persisting it.
	/// </summary>
	private void onUpdateName(BaseEvent obj)
	{
		_userNameTxt.text = LoginManager.Name;
	}

	private void onShowInviteInTeamAlert(object obj){
		usercmd.RetTeamInvite retTeamInvite = obj as usercmd.RetTeamInvite;

		// The leader id is kept on LoginManager so the accept and refuse handlers and JoinUserTeam
		// can read it later.
		LoginManager.currentTeamInviteId = retTeamInvite.LeaderId;

        TeamInviteAlert.ShowTeamInviteAlert(retTeamInvite.InvName + "邀请你加入队伍", onJoinInTeam, EnumAlertStyle.Default, onRefuseJoinInTeam, "接受", "拒绝");
		// The alert closes itself after 15 seconds unless accept or refuse clears the timer first.
		SetTimeout.Start (HideInviteInTeamAlert, 15.0f, true);
	}

	private void HideInviteInTeamAlert(){
        TeamInviteAlert.HideTeamInviteAlert();
	}

	/// <summary>
	/// Refusing sends nothing to the server; it only cancels the timer and warns if the player is
	/// already in that team.
	/// </summary>
	private void onRefuseJoinInTeam(){
		SetTimeout.Clear (HideInviteInTeamAlert);
		if (TeamPanel.teamPlayers.ContainsKey (LoginManager.currentTeamInviteId)) {
			PopManager.ShowSimpleItem ("已在当前队伍中", POP_TYPE.NORMAL, 1.5f);
		}
	}

	/// <summary>
	/// A leader with teammates confirms disbanding and a member with teammates confirms leaving. A
	/// player with no teammates joins directly. Both confirm dialogs call JoinUserTeam and pass no
	/// cancel callback.
	/// </summary>
	private void onJoinInTeam(){
		SetTimeout.Clear (HideInviteInTeamAlert);

		if (TeamPanel.teamPlayers.ContainsKey (LoginManager.currentTeamInviteId)) {
			PopManager.ShowSimpleItem ("已在当前队伍中", POP_TYPE.NORMAL, 1.5f);
			return;
		}

		if (TeamPanel.isTeamLeader && TeamPanel.isHasOtherPlayer)
		{
			AlertUI.Show ("确定解散队伍么？", JoinUserTeam, EnumAlertStyle.Default, null, "确定", "取消");
		}
		else if (!TeamPanel.isTeamLeader && TeamPanel.isHasOtherPlayer)
		{
			AlertUI.Show ("确定离开队伍么？", JoinUserTeam, EnumAlertStyle.Default, null, "确定", "取消");
		}
		else
		{
			JoinUserTeam();
		}
	}

	/// <summary>
	/// Reads currentTeamInviteId when sending, so the target is the most recently received invite.
	/// </summary>
	private void JoinUserTeam(){
		usercmd.ReqJoinUserTeam reqJoinUserTeam = new usercmd.ReqJoinUserTeam ();
		reqJoinUserTeam.LeaderId = LoginManager.currentTeamInviteId;
		TeamSocketManager.Send (usercmd.TeamCmd.JoinUserTeam, reqJoinUserTeam);
	}

	private void RequestTeamActivityData() {
		HttpManager.AddCmdListener (usercmd.MsgType.GetActivityInfos, OnGetTeamActivityInfos);
		WWWForm data = HttpManager.CreateWWWForm(usercmd.MsgType.GetActivityInfos);
		HttpManager.Request(data, EnumHTTPHead.Message);
	}

	/// <summary>
	/// One-shot: the handler removes itself. The activity button is only ever activated here, never
	/// hidden.
	/// </summary>
	private void OnGetTeamActivityInfos(BaseEvent evt) {
		HttpManager.RemoveCmdListener (usercmd.MsgType.GetActivityInfos, OnGetTeamActivityInfos);

		HttpEvent httpEvt = evt as HttpEvent;
		if (httpEvt.HasBody())
		{
			usercmd.RetActivityInfos retActivityInfos = httpEvt.GetData<usercmd.RetActivityInfos> ();
			SingletonBase<TeamActivityModel>.Ins.SetData (retActivityInfos.infos);
			if (SingletonBase<TeamActivityModel>.Ins.HasData) {
				teamActivityBtn.gameObject.SetActive (true);
			}
		}
	}

	private void onUpdateShowNewTagEffect(BaseEvent obj)
	{
		leftBtnEffect.SetActive(true);
		rightBtnEffect.SetActive(true);
	}

	/// <summary>
	/// Moves to the previous index with wraparound: with four views at index 0 it goes to 3. All
	/// backgrounds are hidden before the matching one is shown, then the badges are recomputed.
	/// </summary>
	private void onTurnLeft()
	{
		currentMapSelectView.Hide ();


		int rightIndex = mapSelectViewList.IndexOf (currentMapSelectView);
		int currentRightIndex =  rightIndex-1;
		currentRightIndex = currentRightIndex >= 0 ? currentRightIndex : mapSelectViewList.Count - 1;
		currentMapSelectView = mapSelectViewList [currentRightIndex];
		currentMapSelectView.Show ();

		for (int i =0; i < mapSelectViewBgList.Count; i++)
		{	
			GameObject go = mapSelectViewBgList[i];
			go.SetActive (false);
		}
		mapSelectViewBgList[currentRightIndex].SetActive(true);


		UpdateNewTag();
	}

	/// <summary>
	/// Moves to the next index, wrapping from the last index back to 0.
	/// </summary>
	private void onTurnRight()
	{
		currentMapSelectView.Hide ();


		int rightIndex = mapSelectViewList.IndexOf (currentMapSelectView);
		int currentLeftIndex = rightIndex + 1;
		currentLeftIndex = currentLeftIndex <= mapSelectViewList.Count - 1 ? currentLeftIndex : 0;

		currentMapSelectView = mapSelectViewList [currentLeftIndex];
		currentMapSelectView.Show ();

		for (int i =0; i < mapSelectViewBgList.Count; i++)
		{	
			GameObject go = mapSelectViewBgList[i];
			go.SetActive (false);
		}
		mapSelectViewBgList[currentLeftIndex].SetActive(true);


		UpdateNewTag();
	}


	private void OnShowGameSettingPanel()
	{
		ModuleManager.Show(ModuleType.GAMESETTING_PANEL, null);
	}

	/// <summary>
	/// Copies each returned best score into BattleModel under its numeric key, then updates rank,
	/// currencies and the reward flag.
	/// </summary>
	private void OnGetTopScore(BaseEvent evt)
	{
		HttpEvent httpEvent = evt as HttpEvent;
		if (httpEvent.HasBody())
		{
			usercmd.RetDetailInfo ret = httpEvent.GetData<usercmd.RetDetailInfo>();
			BattleModel.Instance.SetHighestScore(1001u, ret.free1001);
			BattleModel.Instance.SetHighestScore(1002u, ret.quick1002);
			BattleModel.Instance.SetHighestScore(1003u, ret.free1003);
			BattleModel.Instance.SetHighestScore(1004u, ret.quick1004);

			BattleModel.Instance.SetHighestScore(1005u, ret.sky1005);
			BattleModel.Instance.SetHighestScore(1006u, ret.sky1006);



			BattleModel.Instance.SetHighestScore(1007u, ret.cross1007);
			BattleModel.Instance.SetHighestScore(1008u, ret.cross1008);
			BattleModel.Instance.SetHighestScore(1009u, ret.insect1009);
			BattleModel.Instance.SetHighestScore(1010u, ret.insect1010);

			BattleModel.Instance.SetHighestScore(1201u, ret.live1201);

			// A level of zero or less is stored as 1. playerMaxRank only rises: with max 5 and
			// level 3 it stays 5, and with level 7 it becomes 7.
			LoginManager.playerRankLv = ret.Level <= 0 ? 1u : ret.Level;
			LoginManager.playerMaxRank = LoginManager.playerRankLv <= LoginManager.playerMaxRank ? LoginManager.playerMaxRank : LoginManager.playerRankLv;
			LoginManager.playerRankScore = ret.Scores;
			LoginManager.jiangguo.Value = ret.JiangGuo;
			LoginManager.mushRoom.Value = ret.MushRoom;
            LoginManager.speeker.Value = ret.Speaker;

			// True only when ActCodeFigt equals 1.
			LoginManager.pubWechatRQCodeReward = ret.ActCodeFigt == 1;
			currentMapSelectView.UpateScore();

			loginRankView.Show((int)LoginManager.playerRankLv, (int)LoginManager.playerRankScore, (int)ret.HideScores);
		}

		//获取玩家赛季分数
		WWWForm data = HttpManager.CreateWWWForm(usercmd.MsgType.CheckSeason);
		HttpManager.Request(data, EnumHTTPHead.Message);
	}

	/// <summary>
	/// Unity raises onEndEdit when editing ends, including loss of focus. An empty or dirty-word
	/// entry reverts the field to the current name; a valid one is stored in LoginManager, saved
	/// under LOCAL_NAME and sent to the server.
	/// </summary>
	private void OnNameEndEidtor(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			PopManager.ShowSimpleItem("昵称不能为空", POP_TYPE.NORMAL, 1.5f);
			_userNameTxt.text = LoginManager.Name;
		}
		else if (DirtyWordConfig.CheckIsDirtyWord(str))
		{
			PopManager.ShowSimpleItem("请不要在昵称中输入敏感的词汇哦!", POP_TYPE.NORMAL, 1.5f);
			_userNameTxt.text = LoginManager.Name;
		}
		else
		{
			LoginManager.Name = _userNameTxt.text;
			PlayerPrefs.SetString("LOCAL_NAME", LoginManager.Name);

			usercmd.ReqRefreshName reqRefreshName = new usercmd.ReqRefreshName ();
			reqRefreshName.Name = LoginManager.Name;
			TeamSocketManager.Send (usercmd.TeamCmd.RefreshName, reqRefreshName);
		}

	}

	private void ShowAddGroupPanel()
	{
		ModuleManager.Show(ModuleType.USER_FEEDBACK_PANEL, null);
	}

	private void ShowHelpPanel()
	{
		ModuleManager.Show(ModuleType.GAME_GUIDE_PANEL, null);
	}

	/// <summary>
	/// Calls OnHide first to reuse its unsubscriptions, then removes what only OnDestroy covers:
	/// the StartGame, "ENTER_SURVIVAL" and HTTP handlers and the head icon click. Some of these
	/// removals repeat ones OnHide already made.
	/// </summary>
	protected override void OnDestroy ()
	{
		OnHide ();

		headIcon.Hide();
        chatPreviewPanel.OnDestroy();

        leftBtn.onClick.RemoveListener(onTurnLeft);
        rightBtn.onClick.RemoveListener(onTurnRight);
		TeamSocketManager.RemoveCmdListener (usercmd.TeamCmd.StartGame, onStartGame);
		LoginManager.RemoveEventListener("UpdateAccount", onUpdateAccount);
		LoginManager.RemoveEventListener ("ENTER_SURVIVAL", onEnterSurvival);
		ModuleManager.RemoveEventListener("hide", onUpdateShowNewTagEffect);
		ModuleManager.RemoveEventListener("show", onUpdateHideNewTagEffect);
		HttpManager.RemoveCmdListener(usercmd.MsgType.GetIcons, OnGetActivedHeadIcons);
		HttpManager.RemoveCmdListener(usercmd.MsgType.NotifyMoneyMessage, OnGetRewardMoneyInfo);
		HttpManager.RemoveCmdListener(usercmd.MsgType.AchievementList, OnGetAchievementList);
		HttpManager.RemoveCmdListener(usercmd.MsgType.DetailInfo, OnGetTopScore);
		HttpManager.RemoveCmdListener(usercmd.MsgType.CheckSeason, onCheckSeason);
		HttpManager.RemoveCmdListener (usercmd.MsgType.GetActivityInfos, OnGetTeamActivityInfos);
		HttpManager.RemoveCmdListener (usercmd.MsgType.CheckConnect, OnCheckSurvivalBattleConnect);
		EventTriggerHandler.Get(headIcon.gameObject).onClick = null;
	}

	/// <summary>
	/// Hands the address and key from the StartGame push to LoginManager.TryInTeamRoom.
	/// </summary>
	private void onStartGame(object obj) {
		usercmd.RetStartGame retStartGame = obj as usercmd.RetStartGame;
		LoginManager.TryInTeamRoom (retStartGame.Address, retStartGame.Key);
	}

	private void OnOpenUIShop()
	{
		ModuleManager.Show(ModuleType.SHOPUI, null);
	}
	/// <summary>
	/// Unlike OnNameEndEidtor, the generated name skips the dirty-word check and is saved and sent
	/// straight away.
	/// </summary>
	private void OnChangeName()
	{
		_userNameTxt.text = StringUtil.GetName();
		LoginManager.Name = _userNameTxt.text;
		PlayerPrefs.SetString("LOCAL_NAME", LoginManager.Name);

		usercmd.ReqRefreshName reqRefreshName = new usercmd.ReqRefreshName ();
		reqRefreshName.Name = LoginManager.Name;
		TeamSocketManager.Send (usercmd.TeamCmd.RefreshName, reqRefreshName);
	}


	/// <summary>
	/// The shop point hides only when every kind in NewKindList has a stored tab key. With kinds a
	/// and b and only a's key present, it stays visible.
	/// </summary>
	private void OnShopNewTabClick(BaseEvent evt)
	{
		bool allTabRead = true;
		for (int i = 0, count = ShopItemConfig.NewKindList.Count; i < count; i++) {
			if (!PlayerPrefs.HasKey(PersistentUtil.GetShopTabKey(ShopItemConfig.NewKindList[i]))) {
				allTabRead = false;
				break;
			}
		}
		if (allTabRead && shopRedPoint != null) {
			shopRedPoint.Hide ();
		}
	}


	/// <summary>
	/// Listens for tab clicks only when the shop has new items. The red point is created and shown
	/// once, for the first unread kind; if it already exists, this method does not show it again.
	/// </summary>
	private void CheckShopHasNew()
	{
		if (ShopItemConfig.HasNew) {
			GlobalEventDispatcher.AddEventListener (ShopEvent.NEWTAB_CLICK, OnShopNewTabClick);
			for (int i = 0, count = ShopItemConfig.NewKindList.Count; i < count; i++) {
				if (!PlayerPrefs.HasKey(PersistentUtil.GetShopTabKey(ShopItemConfig.NewKindList[i])) && shopRedPoint == null) {
					shopRedPoint = RedPointManager.Instance.AddRedPoint (shopBtn.gameObject);
					shopRedPoint.Show ();
					break;
				}
			}
		}
	}

	private void OnOpenSurveyPanel() {
		ModuleManager.Show(ModuleType.SURVEY_PANEL, null);
	}

	private void OnStartSurvivalTest () {
		ModuleManager.Show (ModuleType.SURVIVAL_ENTER_PANEL , null);
	}

	private void OnStartLimitTest () {
		ModuleManager.Show (ModuleType.SURVIVAL_ENTER_PANEL , null);
	}

	/// <summary>
	/// Static wrappers that forward to the shared _dispatcher, so callers can use them without an
	/// instance.
	/// </summary>
	public static void RemoveAllEventListener()
	{
		_dispatcher.RemoveAllEventListender();
	}

	public static bool HasEventListener(string type)
	{
		return _dispatcher.HasEventListener(type);
	}

	public static void AddEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.AddEventListener(type, listener);
	}

	public static void RemoveEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.RemoveEventListener(type, listener);
	}

	public static void DispatchEvent(string type, object eventObj = null)
	{
		_dispatcher.DispatchEvent(type, eventObj);
	}
}
