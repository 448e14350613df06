/*
 * Drives the team screens end to end against scripted server replies: creating and leading a team,
 * joining or leaving one, invitations, renaming, refused joins and resuming an unfinished team
 * battle. Lobby builds each session from the shared login replies plus the team-mode achievement
 * reply and whatever JSON fragments a test splices in. Each test then clicks, toggles and types
 * through UI paths, waits on shown text or logged requests, and checks the server log. The string
 * constants are partial JSON that the tests join into complete replies. Dispose resets the static
 * state that these tests change, so later tests start from the default lobby.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Xunit;

public class TeamTests : IDisposable
{
	const string TeamBtn = "click UIRoot/UILayer/LoginPanel(Clone)/ModeUI/TeamBtn";
	const string Team = "UIRoot/UILayer/TeamPanel(Clone)";
	const string Invite = "UIRoot/UILayer/TeamInvitePanel(Clone)";
	const string Alert = "UIRoot/TopUILayer/WithBackgroundAlert(Clone)/Btns/";
	/// <summary>
	/// Left unclosed on purpose: every use appends either " }" or ", 'IsLeader': true }", so the
	/// same player can show up as a member or as the leader.
	/// </summary>
	const string Me = "{ 'Id': 7, 'Account': 'guest7', 'Name': '小七', 'Icon': 2, 'Level': 1";
	const string Guest8 = "{ 'Id': 8, 'Account': 'guest8', 'Name': '小八', 'Icon': 3, 'Sex': 1, 'Level': 2, 'Scores': 1 }";
	/// <summary>
	/// Invite list for a team led by guest9 with this player as a plain member; its two players
	/// give the "guest9的队伍(2/5)" title the joining tests wait for.
	/// </summary>
	const string InTeam9 = "{ 'cmd': 'InviteList', 'type': 'RetTeamInviteList', 'fields': { 'Players': [ { 'Id': 9, 'Account': 'guest9', 'Icon': 4, 'Level': 1, 'IsLeader': true }, " + Me + " } ] } }";
	/// <summary>
	/// CreateTeam answers with the creation reply and then an invite list holding this player as
	/// leader plus guest8, which gives the "guest7的队伍(2/5)" title most tests wait for first.
	/// </summary>
	const string Created = "'CreateTeam': { 'replies': [ { 'type': 'RetCreateTeam' }, { 'cmd': 'InviteList', 'type': 'RetTeamInviteList', 'fields': { 'Players': [ " + Me + ", 'IsLeader': true }, " + Guest8 + " ] } } ] }";

	// The lobby with the sky map's seagull reached (team mode unlocked), then the team entries the test adds.
	static Session Lobby(string team, string http = "", string reconnect = "{ 'type': 'RetBReConnect' }")
	{
		// Starts from the login replies and merges on top of them; with MergeArrayHandling.Replace
		// any array given here replaces the base one instead of being appended to it, so the
		// BReConnect replies are exactly the reconnect argument.
		JObject replies = JObject.Parse(LoginTests.Replies);
		// team and http are spliced in raw: http needs its own leading comma, and a team fragment
		// may close the team object early and open 'room' itself, because this string supplies the
		// final closing braces.
		replies.Merge(JObject.Parse("{ 'http': { 'AchievementList': { 'replies': [ { 'type': 'RetAchievementList', 'fields': { 'achlist': [ 1, 1, 1003, 1003, 1102 ] } } ] } " + http
			+ " }, 'team': { 'BReConnect': { 'replies': [ " + reconnect + " ] }, " + team + " } }"), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
		Session game = new Session(replies.ToString());
		// Waits for the achievement request, then advances five ticks before handing the session
		// to the test.
		game.Until(() => game.Received("http AchievementList"));
		game.Player.Tick(5);
		return game;
	}

	// Undoes what these jobs leave in the game's statics: the unlocked team mode and the team battle's map.
	public void Dispose()
	{
		LoginManager.achlistList = new List<uint>();
		SingletonBase<BattleModel>.Ins.battleMode = 0;
		SingletonBase<BattleModel>.Ins.mapID = 1001;
	}


	/// <summary>
	/// Once Until returns this always gives true, so Assert.True(Sent(...)) reads as a check while
	/// Until does the waiting on the logged request.
	/// </summary>
	static bool Sent(Session game, string line)
	{
		game.Until(() => game.Received(line));
		return true;
	}

	[Fact]
	public void J17_the_team_room_creates_a_team_shows_its_members_and_starts_the_team_battle()
	{
		// The team fragment closes the team object and adds a 'room' channel whose Login answers
		// the battle room; StartGame's Key 'rk' is expected again inside that room login.
		using (Session game = Lobby(Created + ", 'ChooseSyncTeam': { 'request': 'ReqChooseSyncTeam', 'replies': [] }, 'StartGame': { 'replies': [ { 'type': 'RetStartGame', 'fields': { 'Address': '{room}', 'Key': 'rk' } } ] } }, 'room': { 'Login': { 'request': 'MsgLogin', 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'name': 'guest7', 'animalid': 1, 'ballId': 70 } ], 'playerballs': [ { 'id': 70, 'own': 7, 'x': 10, 'y': 10 } ] } } ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			string team = game.Tree(Team);
			Assert.Contains("TeamName2 \"小八\"", team);
			Assert.Contains("Rank \"青铜IV\"", team);
			Assert.Contains("InputField <小七>", team);
			Assert.Contains("【guest8】加入组队聊天", team);
			Assert.True(game.Shows("guest8加入了队伍"));
			// Opening the team panel is expected to send ChooseSyncTeam with ChooseType true
			// without any click.
			Assert.True(Sent(game, "team ChooseSyncTeam {\"ChooseType\":true}"));
			game.Run("click " + Team + "/TeamSelf/StartMatchBtn");
			Assert.True(Sent(game, "team StartGame"));
			Assert.True(Sent(game, "room Login"));
			Assert.Contains("\"key\":\"rk\"", game.Server.Log.Find(l => l.StartsWith("room Login")));
			Assert.Equal(1101u, SingletonBase<BattleModel>.Ins.mapID);
			// Lets the battle run ten ticks, then switches the stage back to the UI stage.
			game.Player.Tick(10);
			StageManager.Show(EnumStageType.UI);
		}
	}

	[Fact]
	public void J17_the_leader_confirms_dissolving_kicks_a_member_and_leaves_alone()
	{
		// The kick reply is an invite list holding only this player, which is what produces the
		// "guest8离开了队伍" notice.
		using (Session game = Lobby(Created + ", 'TeamKickUser': { 'request': 'ReqTeamKickUser', 'replies': [ { 'cmd': 'InviteList', 'type': 'RetTeamInviteList', 'fields': { 'Players': [ " + Me + ", 'IsLeader': true } ] } } ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("click " + Team + "/BtnClose");
			Assert.True(game.Shows("确定解散队伍么？"));
			// Cancelling the dissolve alert keeps the team, and then the fire button on the second
			// player row (guest8) asks for kick confirmation.
			game.Run("click " + Alert + "BtnCancel", "click " + Team + "/TeamSelf/TeamGroup/Player (1)/Other/FireBtn");
			Assert.True(game.Shows("是否确认将“guest8”移出队伍"));
			game.Run("click " + Alert + "BtnConfirm");
			Assert.True(Sent(game, "team TeamKickUser {\"Id\":8}"));
			game.Until(() => game.Shows("guest8离开了队伍"));
			// With this player alone in the team, closing sends DissTeam without the alert that
			// appeared while guest8 was still a member.
			game.Run("click " + Team + "/BtnClose");
			Assert.True(Sent(game, "team DissTeam"));
			Assert.False(game.Shows("TeamPanel(Clone)"));
		}
	}

	[Fact]
	public void J17_a_member_joins_a_team_from_the_refreshed_waiting_list_cannot_start_and_leaves()
	{
		// Left unclosed so that WaitTeamList closes it with one team while RefreshWaitTeamList
		// appends a second one; a count of 1 renders green 1/5, and guest10's full count of 5
		// renders grey 5/5.
		const string Waiting = "{ 'type': 'RetWaitTeamList', 'fields': { 'Waitlist': [ { 'TId': 9, 'Account': 'guest9', 'MemNum': 1, 'Icon': 4, 'Level': 1 }";
		using (Session game = Lobby(Created + ", 'WaitTeamList': { 'replies': [ " + Waiting + " ] } } ] }, 'RefreshWaitTeamList': { 'replies': [ " + Waiting
			+ ", { 'TId': 10, 'Account': 'guest10', 'MemNum': 5, 'Icon': 5, 'Level': 1 } ] } } ] }, 'JoinUserTeam': { 'request': 'ReqJoinUserTeam', 'replies': [ " + InTeam9 + " ] }, 'InviteList': { 'replies': [ " + InTeam9 + " ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("toggle " + Team + "/ToggleGroup/TeamListBtn");
			// Both waits pass 600 as Until's second argument, because the second team only arrives
			// with the refreshed list.
			game.Until(() => game.Shows("TeamSize \"<color=#009900FF>1/5</color>\""), 600);
			game.Until(() => game.Shows("guest10的队伍"), 600);
			Assert.Contains("TeamSize \"<color=#323232FF>5/5</color>\"", game.Tree(Team + "/TeamList"));
			game.Run("click " + Team + "/TeamList/TeamGroup/Team (0)/JoinBtn");
			// A leader who joins another team is first asked to dissolve their own team.
			Assert.True(game.Shows("确定解散队伍么？"));
			game.Run("click " + Alert + "BtnConfirm");
			Assert.True(Sent(game, "team JoinUserTeam {\"LeaderId\":9}"));
			game.Until(() => game.Shows("guest9的队伍(2/5)"));
			// Joining also sends a LeaveTeam for the old team, and leaving later sends a second
			// one, which is why the count below is 2.
			Assert.True(game.Received("team LeaveTeam"));
			// A plain member gets no fire buttons on the other rows.
			Assert.DoesNotContain("FireBtn", game.Tree(Team + "/TeamSelf"));
			game.Run("click " + Team + "/TeamSelf/StartMatchBtn");
			Assert.True(game.Shows("只有队长才能点开始游戏"));
			game.Run("click " + Team + "/BtnClose");
			Assert.True(game.Shows("确定离开队伍么？"));
			game.Run("click " + Alert + "BtnConfirm");
			Assert.Equal(2, game.Server.Log.FindAll(l => l.StartsWith("team LeaveTeam")).Count);
			Assert.False(game.Received("team DissTeam"));
		}
	}

	[Theory]
	[InlineData("{ 'cmd': 'TeamKickUser', 'type': 'RetTeamKickUser', 'fields': { 'Id': 7 } }", "你已被队长移出队伍")]
	[InlineData("{ 'cmd': 'DissTeam', 'type': 'RetDissolveTeam' }", "队伍已解散")]
	public void J17_a_member_is_told_when_kicked_or_when_the_team_is_dissolved(string push, string shown)
	{
		// The reconnect argument adds a TeamInvite push after RetBReConnect, so the invitation
		// appears right after login; the kick or dissolve push follows InTeam9 in the InviteList
		// replies, so it arrives once the join has shown the team.
		using (Session game = Lobby("'JoinUserTeam': { 'replies': [ " + InTeam9 + " ] }, 'InviteList': { 'replies': [ " + InTeam9 + ", " + push + " ] }", "",
			"{ 'type': 'RetBReConnect' }, { 'cmd': 'TeamInvite', 'type': 'RetTeamInvite', 'fields': { 'InvName': 'guest9', 'LeaderId': 9 } }"))
		{
			game.Until(() => game.Shows("guest9邀请你加入队伍"));
			game.Run("click UIRoot/TopUILayer/TeamInviteAlertUI(Clone)(Clone)/Btns/BtnConfirm");
			game.Until(() => game.Shows(shown));
			// Either push must also close the team panel.
			game.Until(() => !game.Shows("TeamPanel(Clone)"));
		}
	}

	[Theory]
	[InlineData("新名字", "nameTxt <新名字>")]
	[InlineData("", "昵称不能为空")]
	[InlineData("大笨蛋", "请不要在昵称中输入敏感的词汇哦!")]
	public void J17_renaming_in_the_team_sends_only_a_clean_nonempty_name(string typed, string shown)
	{
		using (Session game = Lobby(Created + ", 'ChangeName': { 'request': 'ReqChangeName', 'replies': [ { 'type': 'RetChangeName' } ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("type \"" + Team + "/TeamSelf/TeamGroup/Player (0)/Self/NameInputField/InputField\" " + typed);
			game.Until(() => game.Shows(shown));
			// Only the first row expects the ChangeName request; the empty and sensitive-word rows
			// expect that exact request not to appear.
			Assert.Equal(shown.StartsWith("nameTxt"), game.Received("team ChangeName {\"Name\":\"新名字\"}"));
		}
	}

	[Fact]
	public void J18_the_leader_invites_an_online_friend_to_the_team()
	{
		using (Session game = Lobby(Created + ", 'FriendList': { 'replies': [ { 'type': 'RetOnlineFriendList', 'fields': { 'Players': [ { 'Id': 11, 'Account': 'friend11', 'State': 2, 'Icon': 1, 'Level': 2, 'Scores': 1 } ] } } ] }, 'TeamInvite': { 'request': 'ReqTeamInvite', 'replies': [] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("click " + Team + "/TeamSelf/InviteBtn");
			game.Until(() => game.Shows("Name \"friend11\""));
			// The friend's State 2 is expected to be shown as "游戏中".
			Assert.Contains("游戏中", game.Tree(Invite));
			game.Run("click " + Invite + "/InviteBtn");
			// Inviting with nobody selected shows a notice, and the request only goes out after a
			// friend row is selected.
			Assert.True(game.Shows("你还没有选择邀请任何人"));
			game.Run("click " + Invite + "/Scroll View/Viewport/Content/FriendItem/SelectBtn", "click " + Invite + "/InviteBtn");
			Assert.True(Sent(game, "team TeamInvite {\"InvType\":0,\"Ids\":[11]}"));
			Assert.False(game.Shows("TeamInvitePanel(Clone)"));
		}
	}

	[Fact]
	public void J18_the_recent_and_nearby_tabs_list_players_or_say_none_is_online()
	{
		// FriendList and PreTeamMemList answer with no fields, which is expected to give the two
		// "none online" messages; the nearby list has two players, and only near21 carries a
		// State.
		using (Session game = Lobby(Created + ", 'FriendList': { 'replies': [ { 'type': 'RetOnlineFriendList' } ] }, 'TeamInvite': { 'request': 'ReqTeamInvite', 'replies': [] }",
			", 'PreTeamMemList': { 'replies': [ { 'type': 'RetPreTeamMemList' } ] }, 'GetInviteNearby': { 'replies': [ { 'type': 'RetUsersInviteNearby', 'fields': { 'InvMems': [ { 'Id': 22, 'Account': 'near22', 'Icon': 1, 'Level': 1 }, { 'Id': 21, 'Account': 'near21', 'Icon': 1, 'Sex': 1, 'State': 3, 'Level': 1 } ] } } ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("click " + Team + "/TeamSelf/InviteBtn");
			game.Until(() => game.Shows("当前您没有任何互相关注的好友在线"));
			game.Run("toggle " + Invite + "/ToggleGroup/Toggle2");
			game.Until(() => game.Shows("当前您没有任何近期好友在线"));
			// The gps line is fed in as the nearby tab opens; its fields are split on '|'.
			game.Run("toggle " + Invite + "/ToggleGroup/Toggle3", "gps 1|0|121.47|31.23|x|y|上海市|021");
			game.Until(() => game.Shows("Name \"near21\""));
			// The posted request pins the fourth gps field as Longitude and the third as Latitude,
			// followed by the city name and code.
			Assert.Contains("\"Longitude\":\"31.23\",\"Latitude\":\"121.47\",\"City\":\"上海市\",\"CityCode\":\"021\"", game.Server.Log.Find(l => l.StartsWith("http GetInviteNearby")));
			game.Run("toggle " + Invite + "/InviteSelectAllBtn", "click " + Invite + "/InviteBtn");
			// Select-all ends with Ids [21] only, so near22, whose entry has no State, is left
			// out.
			Assert.True(Sent(game, "team TeamInvite {\"InvType\":0,\"Ids\":[21]}"));
		}
	}

	[Fact]
	public void J18_the_invite_tabs_switch_as_one_and_each_touch_asks_for_its_list()
	{
		using (Session game = Lobby(Created + ", 'FriendList': { 'replies': [ { 'type': 'RetOnlineFriendList' } ] }", ", 'PreTeamMemList': { 'replies': [ { 'type': 'RetPreTeamMemList' } ] }"))
		{
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest7的队伍(2/5)"));
			game.Run("click " + Team + "/TeamSelf/InviteBtn", "toggle " + Invite + "/ToggleGroup/Toggle2");
			Assert.True(Sent(game, "http PreTeamMemList"));
			game.Run("toggle " + Invite + "/ToggleGroup/Toggle1");
			// The regex requires exactly one toggle on after switching back, so the three tabs act
			// as one group.
			Assert.Matches(@"^ToggleGroup\s+Toggle1 \[on\]\s+Toggle2 \[off\]\s+Toggle3 \[off\]\s*$", game.Tree(Invite + "/ToggleGroup"));
			// Expects FriendList twice, once when the panel opens and once when Toggle1 is touched
			// again.
			game.Until(() => game.Server.Log.FindAll(l => l.StartsWith("team FriendList")).Count == 2);
		}
	}

	[Fact]
	public void J19_an_invitation_pushed_to_the_lobby_is_accepted_and_opens_the_team()
	{
		using (Session game = Lobby("'JoinUserTeam': { 'request': 'ReqJoinUserTeam', 'replies': [ " + InTeam9 + " ] }, 'InviteList': { 'replies': [ " + InTeam9 + " ] }", "",
			"{ 'type': 'RetBReConnect' }, { 'cmd': 'TeamInvite', 'type': 'RetTeamInvite', 'fields': { 'InvName': 'guest9', 'LeaderId': 9 } }"))
		{
			game.Until(() => game.Shows("guest9邀请你加入队伍"));
			// The invite alert labels its confirm button "接受".
			Assert.Contains("Text \"接受\"", game.Tree("UIRoot/TopUILayer"));
			game.Run("click UIRoot/TopUILayer/TeamInviteAlertUI(Clone)(Clone)/Btns/BtnConfirm");
			Assert.True(Sent(game, "team JoinUserTeam {\"LeaderId\":9}"));
			game.Until(() => game.Shows("guest9的队伍(2/5)"));
			Assert.DoesNotContain("AllEnjoy", game.Tree(Team));
			// Accepting removes the invitation alert.
			Assert.False(game.Shows("邀请你加入队伍"));
		}
	}

	[Fact]
	public void J19_an_invitation_in_battle_is_accepted_and_leaves_the_battle_for_the_team()
	{
		// Here the room's HeartBeat reply is tagged with the team channel, so the invitation
		// reaches the player during the battle; the http argument adds ReqIntoFRoom so TimeBtn can
		// enter that room.
		using (Session game = Lobby("'JoinUserTeam': { 'replies': [ " + InTeam9 + " ] }, 'InviteList': { 'replies': [ " + InTeam9 + " ] } },"
			+ " 'room': { 'HeartBeat': { 'replies': [ { 'channel': 'team', 'cmd': 'TeamInvite', 'type': 'RetTeamInvite', 'fields': { 'InvName': 'guest9', 'LeaderId': 9 } } ] },"
			+ " 'Login': { 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'name': 'guest7', 'animalid': 1, 'ballId': 70 } ], 'playerballs': [ { 'id': 70, 'own': 7 } ] } } ] }",
			", 'ReqIntoFRoom': { 'replies': [ { 'type': 'RetIntoFRoom', 'fields': { 'Addr': '{room}', 'Key': 'rk', 'Model': 5, 'SceneId': 1002 } } ] }"))
		{
			game.Run("click UIRoot/UILayer/LoginPanel(Clone)/ModeUI/JungleView/TimeBtn");
			game.Until(() => game.Shows("BattleUI(Clone)"), 400);
			game.Until(() => game.Shows("guest9邀请你加入队伍"), 400);
			game.Run("click UIRoot/TopUILayer/TeamInviteAlertUI(Clone)(Clone)/Btns/BtnConfirm");
			Assert.True(Sent(game, "team JoinUserTeam"));
			game.Until(() => game.Shows("guest9的队伍(2/5)"), 400);
			// Joining the team must leave the battle screen.
			Assert.False(game.Shows("BattleUI(Clone)"));
		}
	}

	[Theory]
	[InlineData(28, "队伍已满")]
	[InlineData(30, "只有队长才能点开始游戏")]
	[InlineData(27, "已在组队游戏中")]
	[InlineData(29, "目标队伍已解散，请加入其他队伍")]
	[InlineData(26, "组队模式暂不能加入")]
	[InlineData(31, "不在组队状态")]
	public void J19_a_refused_join_shows_the_server_error(int code, string shown)
	{
		// JoinUserTeam answers only with an error carrying the row's RetCode, and each row expects
		// its own message with no team panel opened.
		using (Session game = Lobby("'JoinUserTeam': { 'replies': [ { 'cmd': 'ErrorCmd', 'type': 'RetErrorCmd', 'fields': { 'RetCode': " + code + " } } ] }", "",
			"{ 'type': 'RetBReConnect' }, { 'cmd': 'TeamInvite', 'type': 'RetTeamInvite', 'fields': { 'InvName': 'guest9', 'LeaderId': 9 } }"))
		{
			game.Until(() => game.Shows("guest9邀请你加入队伍"));
			game.Run("click UIRoot/TopUILayer/TeamInviteAlertUI(Clone)(Clone)/Btns/BtnConfirm");
			game.Until(() => game.Shows(shown));
			Assert.False(game.Shows("TeamPanel(Clone)"));
		}
	}

	[Fact]
	public void J19_an_invitation_hides_after_15_seconds_and_one_from_the_own_team_is_not_joined()
	{
		string invite = "{ 'cmd': 'TeamInvite', 'type': 'RetTeamInvite', 'fields': { 'InvName': 'guest8', 'LeaderId': 8 } }";
		// The Replace cuts the CreateTeam invite list short and adds, as a further reply, an
		// invitation from guest8, who is already in this team; the reconnect push is the same
		// invitation rewritten to come from guest9 with LeaderId 9.
		using (Session game = Lobby(Created.Replace("} ] } } ] }", "} ] } }, " + invite + " ] }"), "", "{ 'type': 'RetBReConnect' }, " + invite.Replace("guest8", "guest9").Replace("8 }", "9 }")))
		{
			game.Until(() => game.Shows("guest9邀请你加入队伍"));
			// 15 * 30 = 450 ticks, which the test treats as the 15 seconds after which the first
			// invitation must hide.
			game.Player.Tick(15 * 30);
			Assert.False(game.Shows("guest9邀请你加入队伍"));
			game.Run(TeamBtn);
			game.Until(() => game.Shows("guest8邀请你加入队伍"));
			game.Run("click UIRoot/TopUILayer/TeamInviteAlertUI(Clone)(Clone)/Btns/BtnConfirm");
			// Accepting an invitation from the player's own team shows a notice and sends no join
			// request.
			Assert.True(game.Shows("已在当前队伍中"));
			Assert.False(game.Received("team JoinUserTeam"));
		}
	}

	[Fact]
	public void J20_login_offers_to_resume_the_team_battle_and_rejoins_its_room()
	{
		// A RetBReConnect carrying EndTime 300 and RoomId 55 is what makes login offer the resume
		// alert.
		using (Session game = Lobby("'JoinTeam': { 'request': 'ReqJoinTeamGame', 'replies': [] }", "", "{ 'type': 'RetBReConnect', 'fields': { 'EndTime': 300, 'RoomId': 55 } }"))
		{
			game.Until(() => game.Shows("TxtTitle \"团战重连\""));
			Assert.True(game.Shows("您有一场团战尚未结束，是否重新进入？"));
			game.Run("click UIRoot/TopUILayer/AlertWithTitleAndContent(Clone)/Btns/BtnConfirm");
			Assert.True(Sent(game, "team JoinTeam {\"RoomId\":55}"));
		}
	}

	[Fact]
	public void J20_the_team_button_needs_the_seagull_and_offers_an_unfinished_battle_with_its_time_left()
	{
		using (Session game = Lobby("'JoinTeam': { 'request': 'ReqJoinTeamGame', 'replies': [] }", "", "{ 'type': 'RetBReConnect', 'fields': { 'EndTime': 300, 'RoomId': 55 } }"))
		{
			game.Until(() => game.Shows("团战重连"));
			game.Run("click UIRoot/TopUILayer/AlertWithTitleAndContent(Clone)/Btns/BtnCancel", TeamBtn);
			// After the alert is declined, pressing the team button shows the unfinished battle
			// with its remaining time and does not open the team panel.
			game.Until(() => game.Shows("(剩余0"));
			Assert.False(game.Shows("TeamPanel(Clone)"));
			// Emptying the achievement list locks team mode again, so the next press only shows
			// the unlock hint.
			LoginManager.achlistList.Clear();
			game.Run(TeamBtn);
			Assert.True(game.Shows("天空主题中任意模式下达到海鸥即可解锁团战模式"));
			// Two BReConnect requests are expected by the end: one at login and one more after it.
			Assert.Equal(2, game.Server.Log.FindAll(l => l.StartsWith("team BReConnect")).Count);
		}
	}
}
