/*
 * Declares five protobuf-net enumerations whose members carry fixed integer codes: MsgType,
 * MsgTypeCmd, SystemMsgType, TeamCmd and PlayerType. The ProtoContract and ProtoEnum attributes
 * make the serializer write a member as its Value number and expose the given Name in the
 * contract. The numbers are what other code, and anything exchanging these values, depends on, not
 * the declaration order. The same number recurs across enums under different names, so a raw code
 * means something only together with the enum type it is read as.
 */
using ProtoBuf;

namespace usercmd
{
    /// <summary>
    /// Codes start at 1 and have gaps, for example 58, 76 to 89, 106 to 109 and 113 to 199. An
    /// integer from a gap cast to MsgType is still a legal C# value but has no name, so ToString
    /// returns its digits and a switch falls to its default branch. No member is 0, so
    /// default(MsgType) matches no name here.
    /// </summary>
    [ProtoContract(Name = @"MsgType")]
    public enum MsgType
    {
        /// <summary>
        /// Each member states its number twice, as the ProtoEnum Value and as the C# constant, and
        /// the members here keep the two equal. Give both the same number when adding or changing a
        /// member. As a protobuf varint, code 1 is the single byte 0x01, and any code up to 127
        /// also fits in one byte.
        /// </summary>
        [ProtoEnum(Name = @"Login", Value = 1)]
        Login = 1,
        [ProtoEnum(Name = @"GateAddr", Value = 2)]
        GateAddr = 2,
        [ProtoEnum(Name = @"ReqIntoFRoom", Value = 3)]
        ReqIntoFRoom = 3,
        [ProtoEnum(Name = @"ErrorMsg", Value = 4)]
        ErrorMsg = 4,
        [ProtoEnum(Name = @"DetailInfo", Value = 5)]
        DetailInfo = 5,
        [ProtoEnum(Name = @"SearchUser", Value = 6)]
        SearchUser = 6,
        [ProtoEnum(Name = @"AddFollow", Value = 7)]
        AddFollow = 7,
        [ProtoEnum(Name = @"UnFollow", Value = 8)]
        UnFollow = 8,
        [ProtoEnum(Name = @"FollowList", Value = 9)]
        FollowList = 9,
        [ProtoEnum(Name = @"FansList", Value = 10)]
        FansList = 10,
        [ProtoEnum(Name = @"BlackList", Value = 11)]
        BlackList = 11,
        [ProtoEnum(Name = @"RelationStat", Value = 12)]
        RelationStat = 12,
        [ProtoEnum(Name = @"CheckFollows", Value = 13)]
        CheckFollows = 13,
        [ProtoEnum(Name = @"AddBanList", Value = 14)]
        AddBanList = 14,
        [ProtoEnum(Name = @"GetBanList", Value = 15)]
        GetBanList = 15,
        [ProtoEnum(Name = @"DelBanList", Value = 16)]
        DelBanList = 16,
        [ProtoEnum(Name = @"AddRemark", Value = 17)]
        AddRemark = 17,
        [ProtoEnum(Name = @"GetTopScore", Value = 18)]
        GetTopScore = 18,
        [ProtoEnum(Name = @"CheckConnect", Value = 19)]
        CheckConnect = 19,
        [ProtoEnum(Name = @"JoinUserRoom", Value = 20)]
        JoinUserRoom = 20,
        [ProtoEnum(Name = @"FriendList", Value = 21)]
        FriendList = 21,
        [ProtoEnum(Name = @"RespAddFriend", Value = 22)]
        RespAddFriend = 22,
        [ProtoEnum(Name = @"BatchAddFollow", Value = 23)]
        BatchAddFollow = 23,
        [ProtoEnum(Name = @"AddStar", Value = 24)]
        AddStar = 24,
        [ProtoEnum(Name = @"AuthCode", Value = 25)]
        AuthCode = 25,
        [ProtoEnum(Name = @"BindTel", Value = 26)]
        BindTel = 26,
        [ProtoEnum(Name = @"ReqResetPassword", Value = 27)]
        ReqResetPassword = 27,
        [ProtoEnum(Name = @"SetAccount", Value = 28)]
        SetAccount = 28,
        [ProtoEnum(Name = @"SetPasswd", Value = 29)]
        SetPasswd = 29,
        [ProtoEnum(Name = @"SetIcon", Value = 30)]
        SetIcon = 30,
        [ProtoEnum(Name = @"CheckBindTel", Value = 31)]
        CheckBindTel = 31,
        [ProtoEnum(Name = @"SetAge", Value = 32)]
        SetAge = 32,
        [ProtoEnum(Name = @"SetSex", Value = 33)]
        SetSex = 33,
        [ProtoEnum(Name = @"ChangePasswd", Value = 34)]
        ChangePasswd = 34,
        [ProtoEnum(Name = @"ReqAuthCode", Value = 35)]
        ReqAuthCode = 35,
        [ProtoEnum(Name = @"ChangeBindTelSubmitCode", Value = 36)]
        ChangeBindTelSubmitCode = 36,
        [ProtoEnum(Name = @"ChangeBindTelSubmitOk", Value = 37)]
        ChangeBindTelSubmitOk = 37,
        [ProtoEnum(Name = @"CheckOldPassword", Value = 38)]
        CheckOldPassword = 38,
        [ProtoEnum(Name = @"ShareData", Value = 39)]
        ShareData = 39,
        [ProtoEnum(Name = @"FansNumRank", Value = 40)]
        FansNumRank = 40,
        [ProtoEnum(Name = @"ScoreNumRank", Value = 41)]
        ScoreNumRank = 41,
        [ProtoEnum(Name = @"AchievementList", Value = 42)]
        AchievementList = 42,
        [ProtoEnum(Name = @"ReqScoreNumRankGift", Value = 43)]
        ReqScoreNumRankGift = 43,
        [ProtoEnum(Name = @"NotifyMoneyMessage", Value = 44)]
        NotifyMoneyMessage = 44,
        [ProtoEnum(Name = @"AddIcon", Value = 45)]
        AddIcon = 45,
        [ProtoEnum(Name = @"GetIcons", Value = 46)]
        GetIcons = 46,
        [ProtoEnum(Name = @"CheckSeason", Value = 47)]
        CheckSeason = 47,
        [ProtoEnum(Name = @"Questionnaire", Value = 48)]
        Questionnaire = 48,
        [ProtoEnum(Name = @"PreTeamMemList", Value = 49)]
        PreTeamMemList = 49,
        [ProtoEnum(Name = @"BuySkin", Value = 50)]
        BuySkin = 50,
        [ProtoEnum(Name = @"UseSkin", Value = 51)]
        UseSkin = 51,
        [ProtoEnum(Name = @"UnUseSkin", Value = 52)]
        UnUseSkin = 52,
        [ProtoEnum(Name = @"SkinShopList", Value = 53)]
        SkinShopList = 53,
        [ProtoEnum(Name = @"GetActivityInfos", Value = 54)]
        GetActivityInfos = 54,
        [ProtoEnum(Name = @"GetActivityAward", Value = 55)]
        GetActivityAward = 55,
        [ProtoEnum(Name = @"GetDailyTaskAward", Value = 56)]
        GetDailyTaskAward = 56,
        [ProtoEnum(Name = @"GetDailyTaskInfos", Value = 57)]
        GetDailyTaskInfos = 57,
        /// <summary>
        /// The sequence skips 58, so SnsDetailInfo follows GetDailyTaskInfos at 59 rather than 58.
        /// </summary>
        [ProtoEnum(Name = @"SnsDetailInfo", Value = 59)]
        SnsDetailInfo = 59,
        [ProtoEnum(Name = @"SetUserSign", Value = 60)]
        SetUserSign = 60,
        [ProtoEnum(Name = @"AddAudience", Value = 61)]
        AddAudience = 61,
        [ProtoEnum(Name = @"GetPhotoList", Value = 62)]
        GetPhotoList = 62,
        [ProtoEnum(Name = @"ShowPhoto", Value = 63)]
        ShowPhoto = 63,
        [ProtoEnum(Name = @"Praise", Value = 64)]
        Praise = 64,
        [ProtoEnum(Name = @"DelPraise", Value = 65)]
        DelPraise = 65,
        [ProtoEnum(Name = @"DelPhoto", Value = 66)]
        DelPhoto = 66,
        [ProtoEnum(Name = @"AddReport", Value = 67)]
        AddReport = 67,
        [ProtoEnum(Name = @"MatchList", Value = 68)]
        MatchList = 68,
        [ProtoEnum(Name = @"HonorList", Value = 69)]
        HonorList = 69,
        [ProtoEnum(Name = @"GLevelRank", Value = 70)]
        GLevelRank = 70,
        [ProtoEnum(Name = @"TodayTicketInfo", Value = 71)]
        TodayTicketInfo = 71,
        [ProtoEnum(Name = @"IsReport", Value = 72)]
        IsReport = 72,
        [ProtoEnum(Name = @"GetReportMsg", Value = 73)]
        GetReportMsg = 73,
        [ProtoEnum(Name = @"ExchangeActCode", Value = 74)]
        ExchangeActCode = 74,
        [ProtoEnum(Name = @"ShareDailyTask", Value = 75)]
        ShareDailyTask = 75,
        /// <summary>
        /// EquList, EquLevUp and EquOnOff take 90 to 92 here and the same names and numbers in
        /// MsgTypeCmd. They are still two distinct C# types, so moving a value from one to the
        /// other needs an explicit cast.
        /// </summary>
        [ProtoEnum(Name = @"EquList", Value = 90)]
        EquList = 90,
        [ProtoEnum(Name = @"EquLevUp", Value = 91)]
        EquLevUp = 91,
        [ProtoEnum(Name = @"EquOnOff", Value = 92)]
        EquOnOff = 92,
        [ProtoEnum(Name = @"CardList", Value = 93)]
        CardList = 93,
        [ProtoEnum(Name = @"CardCompose", Value = 94)]
        CardCompose = 94,
        [ProtoEnum(Name = @"RecipeComp", Value = 95)]
        RecipeComp = 95,
        [ProtoEnum(Name = @"MailList", Value = 96)]
        MailList = 96,
        [ProtoEnum(Name = @"ReadMail", Value = 97)]
        ReadMail = 97,
        [ProtoEnum(Name = @"DelMail", Value = 98)]
        DelMail = 98,
        [ProtoEnum(Name = @"RecvMail", Value = 99)]
        RecvMail = 99,
        [ProtoEnum(Name = @"QuickRecvMail", Value = 100)]
        QuickRecvMail = 100,
        [ProtoEnum(Name = @"QuickRecvSysMail", Value = 101)]
        QuickRecvSysMail = 101,
        [ProtoEnum(Name = @"DelAllSysMail", Value = 102)]
        DelAllSysMail = 102,
        [ProtoEnum(Name = @"UpdateReqMail", Value = 103)]
        UpdateReqMail = 103,
        [ProtoEnum(Name = @"DelAllReqMail", Value = 104)]
        DelAllReqMail = 104,
        [ProtoEnum(Name = @"GetMailState", Value = 105)]
        GetMailState = 105,
        /// <summary>
        /// FriendMail, SystemMail and RequestMail begin a block at 110, after GetMailState at 105
        /// with 106 to 109 unnamed.
        /// </summary>
        [ProtoEnum(Name = @"FriendMail", Value = 110)]
        FriendMail = 110,
        [ProtoEnum(Name = @"SystemMail", Value = 111)]
        SystemMail = 111,
        [ProtoEnum(Name = @"RequestMail", Value = 112)]
        RequestMail = 112,
        /// <summary>
        /// Codes jump here from 112 to 200, then 201 and 203, leaving 202 unnamed. Codes of 128 and
        /// above take two varint bytes: 200 is written as 0xC8 0x01, its low seven bits 72 with the
        /// continuation bit set, then 200 &gt;&gt; 7 = 1.
        /// </summary>
        [ProtoEnum(Name = @"GiftGiving", Value = 200)]
        GiftGiving = 200,
        [ProtoEnum(Name = @"AskingGift", Value = 201)]
        AskingGift = 201,
        [ProtoEnum(Name = @"CheckIdCard", Value = 203)]
        CheckIdCard = 203,
        /// <summary>
        /// GetSignin through CheckAccPwBind fill 750 to 755 with no gap.
        /// </summary>
        [ProtoEnum(Name = @"GetSignin", Value = 750)]
        GetSignin = 750,
        [ProtoEnum(Name = @"AddSignin", Value = 751)]
        AddSignin = 751,
        [ProtoEnum(Name = @"RecvSReward", Value = 752)]
        RecvSReward = 752,
        [ProtoEnum(Name = @"BindChannl", Value = 753)]
        BindChannl = 753,
        [ProtoEnum(Name = @"CheckBindChannl", Value = 754)]
        CheckBindChannl = 754,
        [ProtoEnum(Name = @"CheckAccPwBind", Value = 755)]
        CheckAccPwBind = 755,
        /// <summary>
        /// As a varint, 1000 becomes 0xE8 0x07: its low seven bits give 104 with the continuation
        /// bit set, then 1000 &gt;&gt; 7 = 7.
        /// </summary>
        [ProtoEnum(Name = @"UpdateLocation", Value = 1000)]
        UpdateLocation = 1000,
        [ProtoEnum(Name = @"GetUsersNearby", Value = 1001)]
        GetUsersNearby = 1001,
        [ProtoEnum(Name = @"UpdateLocalDesc", Value = 1002)]
        UpdateLocalDesc = 1002,
        /// <summary>
        /// 1003 has no member, and neither do 1007 to 1009 or 1013 to 1019.
        /// </summary>
        [ProtoEnum(Name = @"GetNearRoom", Value = 1004)]
        GetNearRoom = 1004,
        [ProtoEnum(Name = @"GetInviteNearby", Value = 1005)]
        GetInviteNearby = 1005,
        [ProtoEnum(Name = @"GetRecentTeamFriend", Value = 1006)]
        GetRecentTeamFriend = 1006,
        [ProtoEnum(Name = @"ShakeOpen", Value = 1010)]
        ShakeOpen = 1010,
        [ProtoEnum(Name = @"ShakeGetUser", Value = 1011)]
        ShakeGetUser = 1011,
        [ProtoEnum(Name = @"ShakeUpdateTime", Value = 1012)]
        ShakeUpdateTime = 1012,
        [ProtoEnum(Name = @"RadarOpen", Value = 1020)]
        RadarOpen = 1020,
        [ProtoEnum(Name = @"RadarGetUser", Value = 1021)]
        RadarGetUser = 1021,
        [ProtoEnum(Name = @"RadarClosed", Value = 1022)]
        RadarClosed = 1022,
        /// <summary>
        /// 1023 is the largest MsgType code. Its low seven bits are all ones and 1023 &gt;&gt; 7 =
        /// 7, so it still encodes in two varint bytes, 0xFF 0x07.
        /// </summary>
        [ProtoEnum(Name = @"FFJoinGame", Value = 1023)]
        FFJoinGame = 1023
    }

    /// <summary>
    /// Members are not declared in numeric order. After ClientPackage, AddEntity and RemoveEntity
    /// at 2000 to 2002 come 35 to 38, 73 to 77 and 500 to 507, then 1000 to 1002. The compiler and
    /// the serializer use only the assigned numbers, so reordering the declarations changes nothing
    /// on the wire, but renumbering does. No member is 0.
    /// </summary>
    [ProtoContract(Name = @"MsgTypeCmd")]
    public enum MsgTypeCmd
    {
        /// <summary>
        /// Login is 1 in MsgType, MsgTypeCmd and TeamCmd alike, so the number alone does not tell
        /// the three apart.
        /// </summary>
        [ProtoEnum(Name = @"Login", Value = 1)]
        Login = 1,
        [ProtoEnum(Name = @"Top", Value = 2)]
        Top = 2,
        [ProtoEnum(Name = @"AddPlayer", Value = 3)]
        AddPlayer = 3,
        [ProtoEnum(Name = @"RemovePlayer", Value = 4)]
        RemovePlayer = 4,
        [ProtoEnum(Name = @"Scene", Value = 5)]
        Scene = 5,
        [ProtoEnum(Name = @"Move", Value = 6)]
        Move = 6,
        [ProtoEnum(Name = @"SpeedUp", Value = 7)]
        SpeedUp = 7,
        [ProtoEnum(Name = @"Feed", Value = 8)]
        Feed = 8,
        [ProtoEnum(Name = @"ReLife", Value = 9)]
        ReLife = 9,
        [ProtoEnum(Name = @"Death", Value = 10)]
        Death = 10,
        [ProtoEnum(Name = @"EndRoom", Value = 11)]
        EndRoom = 11,
        [ProtoEnum(Name = @"Rename", Value = 12)]
        Rename = 12,
        [ProtoEnum(Name = @"RefreshPlayer", Value = 13)]
        RefreshPlayer = 13,
        [ProtoEnum(Name = @"AsyncPlayerAnimal", Value = 14)]
        AsyncPlayerAnimal = 14,
        /// <summary>
        /// HeartBeat sits at 16 because 15 has no member. TeamCmd has its own HeartBeat at 10, so
        /// the two share a name but not a number.
        /// </summary>
        [ProtoEnum(Name = @"HeartBeat", Value = 16)]
        HeartBeat = 16,
        [ProtoEnum(Name = @"UpdatePlayerArea", Value = 17)]
        UpdatePlayerArea = 17,
        [ProtoEnum(Name = @"UnderWater", Value = 18)]
        UnderWater = 18,
        [ProtoEnum(Name = @"UnderLand", Value = 19)]
        UnderLand = 19,
        [ProtoEnum(Name = @"SceneChat", Value = 20)]
        SceneChat = 20,
        [ProtoEnum(Name = @"ActCloseSocket", Value = 21)]
        ActCloseSocket = 21,
        [ProtoEnum(Name = @"SelectAnimal", Value = 22)]
        SelectAnimal = 22,
        [ProtoEnum(Name = @"NotifyExpUpSelectAnimal", Value = 23)]
        NotifyExpUpSelectAnimal = 23,
        [ProtoEnum(Name = @"NotifyRefreshTree", Value = 24)]
        NotifyRefreshTree = 24,
        [ProtoEnum(Name = @"ErrorMsg", Value = 25)]
        ErrorMsg = 25,
        [ProtoEnum(Name = @"LiveGameOver", Value = 26)]
        LiveGameOver = 26,
        /// <summary>
        /// After LiveGameOver at 26 the run resumes at 40. Codes 27 to 34 and 39 have no member,
        /// and 35 to 38 are declared further down.
        /// </summary>
        [ProtoEnum(Name = @"TeamRankList", Value = 40)]
        TeamRankList = 40,
        [ProtoEnum(Name = @"TeamMemPos", Value = 41)]
        TeamMemPos = 41,
        [ProtoEnum(Name = @"TeamNotice", Value = 42)]
        TeamNotice = 42,
        [ProtoEnum(Name = @"CastSkill", Value = 50)]
        CastSkill = 50,
        [ProtoEnum(Name = @"CancelSkill", Value = 51)]
        CancelSkill = 51,
        [ProtoEnum(Name = @"BufEffect", Value = 52)]
        BufEffect = 52,
        [ProtoEnum(Name = @"SkillCDNty", Value = 53)]
        SkillCDNty = 53,
        [ProtoEnum(Name = @"SkillHitNty", Value = 54)]
        SkillHitNty = 54,
        [ProtoEnum(Name = @"SkillAirNty", Value = 55)]
        SkillAirNty = 55,
        [ProtoEnum(Name = @"NotifySkillAnimal", Value = 56)]
        NotifySkillAnimal = 56,
        [ProtoEnum(Name = @"SkillSelectAnimal", Value = 57)]
        SkillSelectAnimal = 57,
        [ProtoEnum(Name = @"RetSkillSelectAnimal", Value = 58)]
        RetSkillSelectAnimal = 58,
        [ProtoEnum(Name = @"QuickRankList", Value = 63)]
        QuickRankList = 63,
        [ProtoEnum(Name = @"QuickDeath", Value = 64)]
        QuickDeath = 64,
        [ProtoEnum(Name = @"EndQRoom", Value = 65)]
        EndQRoom = 65,
        /// <summary>
        /// PlayerState is 72 and BeJoined is 75. AddComment (73), AddWatcher (74) and
        /// UpdateWatcherNum (76) fall between and around them numerically but are declared later.
        /// </summary>
        [ProtoEnum(Name = @"PlayerState", Value = 72)]
        PlayerState = 72,
        [ProtoEnum(Name = @"BeJoined", Value = 75)]
        BeJoined = 75,
        [ProtoEnum(Name = @"AccBanned", Value = 79)]
        AccBanned = 79,
        [ProtoEnum(Name = @"DebugCMD", Value = 80)]
        DebugCMD = 80,
        [ProtoEnum(Name = @"SNK_PlayerSnap", Value = 83)]
        SNK_PlayerSnap = 83,
        /// <summary>
        /// These three repeat MsgType's numbers 90 to 92, so (int)MsgType.EquList equals
        /// (int)MsgTypeCmd.EquList even though the two values belong to different types.
        /// </summary>
        [ProtoEnum(Name = @"EquList", Value = 90)]
        EquList = 90,
        [ProtoEnum(Name = @"EquLevUp", Value = 91)]
        EquLevUp = 91,
        [ProtoEnum(Name = @"EquOnOff", Value = 92)]
        EquOnOff = 92,
        /// <summary>
        /// ClientPackage at 2000 is the highest MsgTypeCmd code. As a varint it is 0xD0 0x0F: its
        /// low seven bits give 80 with the continuation bit set, then 2000 &gt;&gt; 7 = 15.
        /// </summary>
        [ProtoEnum(Name = @"ClientPackage", Value = 2000)]
        ClientPackage = 2000,
        [ProtoEnum(Name = @"AddEntity", Value = 2001)]
        AddEntity = 2001,
        [ProtoEnum(Name = @"RemoveEntity", Value = 2002)]
        RemoveEntity = 2002,
        /// <summary>
        /// BeWatched goes back to the low range after the 2000s. Only its number, 35, matters, not
        /// its place after RemoveEntity.
        /// </summary>
        [ProtoEnum(Name = @"BeWatched", Value = 35)]
        BeWatched = 35,
        [ProtoEnum(Name = @"VoiceInfo", Value = 36)]
        VoiceInfo = 36,
        [ProtoEnum(Name = @"ToSpeak", Value = 37)]
        ToSpeak = 37,
        [ProtoEnum(Name = @"SpeakUser", Value = 38)]
        SpeakUser = 38,
        [ProtoEnum(Name = @"AddComment", Value = 73)]
        AddComment = 73,
        [ProtoEnum(Name = @"AddWatcher", Value = 74)]
        AddWatcher = 74,
        [ProtoEnum(Name = @"UpdateWatcherNum", Value = 76)]
        UpdateWatcherNum = 76,
        [ProtoEnum(Name = @"UpdateTeamInfo", Value = 77)]
        UpdateTeamInfo = 77,
        /// <summary>
        /// SendBarrage through GetPlayerList fill 500 to 507 with no gap. AddBanList here is 502,
        /// while MsgType's AddBanList is 14.
        /// </summary>
        [ProtoEnum(Name = @"SendBarrage", Value = 500)]
        SendBarrage = 500,
        [ProtoEnum(Name = @"WatcherOffLine", Value = 501)]
        WatcherOffLine = 501,
        [ProtoEnum(Name = @"AddBanList", Value = 502)]
        AddBanList = 502,
        [ProtoEnum(Name = @"NewSendBarrage", Value = 503)]
        NewSendBarrage = 503,
        [ProtoEnum(Name = @"PlayerAnchor", Value = 504)]
        PlayerAnchor = 504,
        [ProtoEnum(Name = @"PlayerUnAnchor", Value = 505)]
        PlayerUnAnchor = 505,
        [ProtoEnum(Name = @"WatcherOnLine", Value = 506)]
        WatcherOnLine = 506,
        [ProtoEnum(Name = @"GetPlayerList", Value = 507)]
        GetPlayerList = 507,
        /// <summary>
        /// GiftToAnchor, GiveGift and InnerOpenBox use 1000 to 1002, the same numbers MsgType gives
        /// UpdateLocation, GetUsersNearby and UpdateLocalDesc. So 1000 reads as UpdateLocation
        /// under MsgType and as GiftToAnchor under MsgTypeCmd.
        /// </summary>
        [ProtoEnum(Name = @"GiftToAnchor", Value = 1000)]
        GiftToAnchor = 1000,
        [ProtoEnum(Name = @"GiveGift", Value = 1001)]
        GiveGift = 1001,
        [ProtoEnum(Name = @"InnerOpenBox", Value = 1002)]
        InnerOpenBox = 1002
    }

    /// <summary>
    /// Besides PlayerType, this is the only enum here with a zero member, so default(SystemMsgType)
    /// is SMNone. Its codes 0 to 7 are contiguous.
    /// </summary>
    [ProtoContract(Name = @"SystemMsgType")]
    public enum SystemMsgType
    {
        /// <summary>
        /// A field of this type that is never assigned holds 0, which reads back as SMNone rather
        /// than as an unnamed value.
        /// </summary>
        [ProtoEnum(Name = @"SMNone", Value = 0)]
        SMNone = 0,
        [ProtoEnum(Name = @"SMKilled", Value = 1)]
        SMKilled = 1,
        [ProtoEnum(Name = @"SMEat", Value = 2)]
        SMEat = 2,
        /// <summary>
        /// SMEat and SMEat1 are separate codes, 2 and 3, so a comparison against one does not match
        /// the other.
        /// </summary>
        [ProtoEnum(Name = @"SMEat1", Value = 3)]
        SMEat1 = 3,
        [ProtoEnum(Name = @"SMBreak", Value = 4)]
        SMBreak = 4,
        [ProtoEnum(Name = @"SMFirst", Value = 5)]
        SMFirst = 5,
        [ProtoEnum(Name = @"SMInTop", Value = 6)]
        SMInTop = 6,
        /// <summary>
        /// SMBeBreak at 7 is distinct from SMBreak at 4 and is the largest code in this enum.
        /// </summary>
        [ProtoEnum(Name = @"SMBeBreak", Value = 7)]
        SMBeBreak = 7
    }

    /// <summary>
    /// TeamCmd runs from 1 to 32 without gaps, then more sparsely up to 53, then from 200 to 213.
    /// Its members are declared in rising numeric order.
    /// </summary>
    [ProtoContract(Name = @"TeamCmd")]
    public enum TeamCmd
    {
        /// <summary>
        /// TeamCmd and MsgType both have members named FriendList and AddFollow, but with different
        /// numbers: 2 and 211 here, against 21 and 7 in MsgType.
        /// </summary>
        [ProtoEnum(Name = @"Login", Value = 1)]
        Login = 1,
        [ProtoEnum(Name = @"FriendList", Value = 2)]
        FriendList = 2,
        [ProtoEnum(Name = @"TeamInvite", Value = 3)]
        TeamInvite = 3,
        [ProtoEnum(Name = @"DoInvite", Value = 4)]
        DoInvite = 4,
        [ProtoEnum(Name = @"InviteList", Value = 5)]
        InviteList = 5,
        [ProtoEnum(Name = @"StartGame", Value = 6)]
        StartGame = 6,
        [ProtoEnum(Name = @"ChangeName", Value = 7)]
        ChangeName = 7,
        [ProtoEnum(Name = @"DissTeam", Value = 8)]
        DissTeam = 8,
        [ProtoEnum(Name = @"ErrorCmd", Value = 9)]
        ErrorCmd = 9,
        [ProtoEnum(Name = @"HeartBeat", Value = 10)]
        HeartBeat = 10,
        [ProtoEnum(Name = @"JoinTeam", Value = 11)]
        JoinTeam = 11,
        [ProtoEnum(Name = @"SendNotice", Value = 12)]
        SendNotice = 12,
        [ProtoEnum(Name = @"PushMsgCmd", Value = 13)]
        PushMsgCmd = 13,
        [ProtoEnum(Name = @"CreateTeam", Value = 14)]
        CreateTeam = 14,
        [ProtoEnum(Name = @"NewbieList", Value = 15)]
        NewbieList = 15,
        [ProtoEnum(Name = @"CreateRoom", Value = 16)]
        CreateRoom = 16,
        [ProtoEnum(Name = @"SetRoomData", Value = 17)]
        SetRoomData = 17,
        [ProtoEnum(Name = @"RoomTeamList", Value = 18)]
        RoomTeamList = 18,
        [ProtoEnum(Name = @"RoomInvite", Value = 19)]
        RoomInvite = 19,
        [ProtoEnum(Name = @"DoRoomInvite", Value = 20)]
        DoRoomInvite = 20,
        [ProtoEnum(Name = @"DissRoom", Value = 21)]
        DissRoom = 21,
        [ProtoEnum(Name = @"RChgName", Value = 22)]
        RChgName = 22,
        [ProtoEnum(Name = @"IntoRoom", Value = 23)]
        IntoRoom = 23,
        [ProtoEnum(Name = @"ExitRoom", Value = 24)]
        ExitRoom = 24,
        [ProtoEnum(Name = @"ChangeTeam", Value = 25)]
        ChangeTeam = 25,
        [ProtoEnum(Name = @"SetTeamName", Value = 26)]
        SetTeamName = 26,
        [ProtoEnum(Name = @"StartRGame", Value = 27)]
        StartRGame = 27,
        [ProtoEnum(Name = @"CorpRoutine", Value = 28)]
        CorpRoutine = 28,
        [ProtoEnum(Name = @"TReConnect", Value = 29)]
        TReConnect = 29,
        [ProtoEnum(Name = @"JoinTRoom", Value = 30)]
        JoinTRoom = 30,
        [ProtoEnum(Name = @"JoinUserTeam", Value = 31)]
        JoinUserTeam = 31,
        [ProtoEnum(Name = @"LeaveTeam", Value = 32)]
        LeaveTeam = 32,
        /// <summary>
        /// After LeaveTeam at 32 the next code is 40. Codes 33 to 39, 41, 42 and 44 have no member.
        /// </summary>
        [ProtoEnum(Name = @"TKickUser", Value = 40)]
        TKickUser = 40,
        [ProtoEnum(Name = @"SetTMemPriv", Value = 43)]
        SetTMemPriv = 43,
        [ProtoEnum(Name = @"RandomUserNum", Value = 45)]
        RandomUserNum = 45,
        [ProtoEnum(Name = @"TeamKickUser", Value = 46)]
        TeamKickUser = 46,
        /// <summary>
        /// GiveGift is 47 here but 1001 in MsgTypeCmd. Converting by member name, as Enum.Parse
        /// does, yields 1001, while casting 47 directly to MsgTypeCmd gives an unnamed value.
        /// </summary>
        [ProtoEnum(Name = @"GiveGift", Value = 47)]
        GiveGift = 47,
        [ProtoEnum(Name = @"StopNotice", Value = 48)]
        StopNotice = 48,
        [ProtoEnum(Name = @"MaintainNotice", Value = 49)]
        MaintainNotice = 49,
        [ProtoEnum(Name = @"ChooseSyncTeam", Value = 50)]
        ChooseSyncTeam = 50,
        [ProtoEnum(Name = @"WaitTeamList", Value = 51)]
        WaitTeamList = 51,
        [ProtoEnum(Name = @"RefreshWaitTeamList", Value = 52)]
        RefreshWaitTeamList = 52,
        [ProtoEnum(Name = @"RefreshName", Value = 53)]
        RefreshName = 53,
        /// <summary>
        /// CreateBattle opens the 200 block. Codes 54 to 199 have no member in this enum.
        /// </summary>
        [ProtoEnum(Name = @"CreateBattle", Value = 200)]
        CreateBattle = 200,
        [ProtoEnum(Name = @"BattleMemList", Value = 201)]
        BattleMemList = 201,
        [ProtoEnum(Name = @"BattleInvite", Value = 202)]
        BattleInvite = 202,
        [ProtoEnum(Name = @"DoBattleInvite", Value = 203)]
        DoBattleInvite = 203,
        [ProtoEnum(Name = @"BChgName", Value = 204)]
        BChgName = 204,
        [ProtoEnum(Name = @"DissBattle", Value = 205)]
        DissBattle = 205,
        [ProtoEnum(Name = @"StartBGame", Value = 206)]
        StartBGame = 206,
        [ProtoEnum(Name = @"BReConnect", Value = 207)]
        BReConnect = 207,
        [ProtoEnum(Name = @"AddFriendNotify", Value = 208)]
        AddFriendNotify = 208,
        [ProtoEnum(Name = @"PushAgreeFriend", Value = 209)]
        PushAgreeFriend = 209,
        [ProtoEnum(Name = @"UpdateShake", Value = 210)]
        UpdateShake = 210,
        [ProtoEnum(Name = @"AddFollow", Value = 211)]
        AddFollow = 211,
        [ProtoEnum(Name = @"TeamToGateRoomUserList", Value = 212)]
        TeamToGateRoomUserList = 212,
        /// <summary>
        /// UpdateUserInfo at 213 is the highest TeamCmd code and closes the contiguous run from
        /// 200.
        /// </summary>
        [ProtoEnum(Name = @"UpdateUserInfo", Value = 213)]
        UpdateUserInfo = 213
    }

    /// <summary>
    /// PlayerType starts at 0, so NormalPlayer is both default(PlayerType) and the value of any
    /// field of this type that is never assigned.
    /// </summary>
    [ProtoContract(Name = @"PlayerType")]
    public enum PlayerType
    {
        [ProtoEnum(Name = @"NormalPlayer", Value = 0)]
        NormalPlayer = 0,
        [ProtoEnum(Name = @"Viewer", Value = 1)]
        Viewer = 1,
        /// <summary>
        /// WaitViewer at 2 is the largest code here. Casting 3 or more to PlayerType gives an
        /// unnamed value that ToString renders as its digits.
        /// </summary>
        [ProtoEnum(Name = @"WaitViewer", Value = 2)]
        WaitViewer = 2
    }
}
