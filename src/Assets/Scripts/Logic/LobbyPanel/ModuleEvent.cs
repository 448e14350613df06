/*
 * Defines the event used for module notifications, which adds a module name to BaseEvent's type
 * and data. Also holds the table of module name strings that callers such as ModuleManager.Show
 * take to pick a panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ModuleEvent:BaseEvent {
	/// <summary>
	/// These are event type strings for the first constructor argument; SHOW and HIDE hold
	/// lower-case values, while the others equal their constant names.
	/// </summary>
	public const string TEAM_PUSH = "TEAM_PUSH";
	public const string SHOW = "show";
	public const string HIDE = "hide";
	public const string SELECT = "SELECT";
	
	public string moduleType;
	/// <summary>
	/// type and the optional data, which defaults to null, go to BaseEvent; moduleType is kept here
	/// so a listener can tell which module the event concerns.
	/// </summary>
	public	ModuleEvent(string type,string moduleType,object data = null):base(type,data) {
		this.moduleType = moduleType;
	}
}
/// <summary>
/// The values are static readonly strings, not const, so they are read at run time and cannot serve
/// as switch case labels or attribute arguments. Some, such as NoticePanel, MarkStarPanel and
/// MixAnimalSelectPanel, equal the names of panel classes shown alongside them.
/// </summary>
public class ModuleType
{
    public static readonly string LOGIN_PANEL = "LoginPanel";
    public static readonly string NOTICE_PANEL = "NoticePanel";
    /// <summary>
    /// The constant name and its value differ here: SHARE_PANEL holds ShareGamePanel.
    /// </summary>
    public static readonly string SHARE_PANEL = "ShareGamePanel";
    public static readonly string ACCOUNTSETTING_PANEL = "AccountSettingPanel";
    public static readonly string ACCOUNTLOGIN_PANEL = "AccountLoginPanel";
    public static readonly string GAMESETTING_PANEL = "GameSettingPanel";

    /// <summary>
    /// Some values carry a folder prefix such as shop/, rank/ or Profile/ in front of the panel
    /// name.
    /// </summary>
    public static readonly string SHOPUI = "shop/ShopPanel";

    public static readonly string GLOBALRANKUI = "rank/GlobalRankPanel";
    public static readonly string WEEKLYAWARDUI = "rank/WeeklyAwardPanel";

    public static readonly string FRIEND_ENTRY = "FriendUIEntry";
    public static readonly string FRIEND_RADAR = "FriendUIRadar";
    public static readonly string FRIEND_YAOYIYAO = "FriendUIYaoYiYao";
    public static readonly string FRIEND_RELATION = "FriendUIRelation";
    public static readonly string FRIEND_FINDPLAYER = "FriendUIFindPlayer";
    public static readonly string FRIEND_QRCODE = "FriendQRCode";


    public static readonly string DAILY_PANEL = "DailyPanel";

    public static readonly string REWARD_PANEL = "RewardPanel";

    public static readonly string SURVEY_PANEL = "SurveyPanel";

    public static readonly string TOP_REMIND_PANEL = "TopRemindPanel";

    public static readonly string SHARESCREENSHOT_PANEL = "ShareScreenshotPanel";

    public static readonly string RANKSTAR_PANEL = "RankStarPanel";

    /// <summary>
    /// These two use mixed-case constant names, unlike the upper-case names around them, and must
    /// be spelled as declared.
    /// </summary>
    public static readonly string TeamInvite_Panel = "TeamInvitePanel";

    public static readonly string Team_Panel = "TeamPanel";

    public static readonly string GAME_EXIT_PANEL = "GameExitPanel";
    public static readonly string BATTLE_RESULT_PANEL = "BattleResultPanel";
    public static readonly string TEAM_BATTLE_RESULT_PANEL = "TeamBattleResultPanel";

    public static readonly string MIX_ANIMAL_SELECT_PANEL = "MixAnimalSelectPanel";


    public static readonly string ACCOUNT_HEADICON_SELECT_PANEL = "AccountSelectHeadIconPanel";
    public static readonly string PROFILE_PANEL = "Profile/ProfilePanel";

	public static readonly string ACTIVITY_PANEL = "ActivityPanel";

    public static readonly string RANK_SHOW_PANEL = "rank/RankShowPanel";
    public static readonly string RANK_DESC_PANEL = "rank/RankDescPanel";
    public static readonly string USER_FEEDBACK_PANEL = "UserFeedbackPanel";

    public static readonly string SELECT_PHOTO_PANEL = "Profile/SelectPhotoPanel";

    public static readonly string JUBAO_PANEL = "Profile/JubaoPanel";

    public static readonly string SURVIVAL_ENTER_PANEL = "SurvivalEnterPanel";
    public static readonly string VEHICLE_PANEL = "VehiclePanel";
    public static readonly string SURVIVAL_DEATH_PANEL = "SurvivalDeathPanel"; 
    public static readonly string SURVIVAL_RESULT_PANEL = "SurvivalResultPanel";

    public static readonly string BATTLE_RECONNECT_PANEL = "BattleReconnectPanel"; //战斗中客户端掉线重连提示

    public static readonly string RULESOFJIANGUO_PANEL = "RulesOfGetJiangGuoPanel"; //酱果的规则

    public static readonly string BAIDU_BBS_PANEL = "BaiduBBSPanel"; //百度贴吧论坛列表

    public static readonly string GAME_GUIDE_PANEL = "GameGuidePanel"; //游戏指南

    /// <summary>
    /// MarkManager.ShowPanel passes this to ModuleManager.Show to open the star-rating prompt.
    /// </summary>
    public static readonly string MARK_STAR_PANEL = "MarkStarPanel"; //五星好评
    public static readonly string CHAT_PANEL = "ChatPanel";
}
