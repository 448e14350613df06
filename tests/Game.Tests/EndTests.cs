using System.Text.RegularExpressions;
using Xunit;

public class EndTests
{
	const string Map = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI/JungleView/";
	const string Hud = "UIRoot/UILayer/BattleUI(Clone)";
	const string Lobby = "LoginPanel(Clone)\n      ModeUI";
	const string Close = ", 'ActCloseSocket': { 'replies': [ {} ] }, 'ReLife': { 'replies': [] }";
	const string Me = "{ 'Id': 7, 'UName': 'guest7', 'Name': 'guest7', 'Score': 1800, 'Rank': 2, 'AnimalId': 3, 'KillNum': 1, 'Icon': 2, 'TeamName': 1, 'TeamScore': 4400";
	const string Bob = "{ 'Id': 8, 'UName': 'bob8', 'Name': 'bob', 'Score': 2600, 'Rank': 1, 'AnimalId': 4, 'KillNum': 3, 'Icon': 3, 'TeamName': 1, 'TeamScore': 4400";

	static Session Match(string push, string http = "", int leftMoney = 5)
	{
		Session game = BattleTests.Lobby(Close, ", " + push, http + ", 'NotifyMoneyMessage': { 'replies': [ { 'type': 'RetNotifyMoneyMessage', 'fields': { 'itemid': 2002, 'itemnum': 5, 'leftnum': " + leftMoney + " } } ] }");
		game.Player.Run("click " + Map + "TimeBtn");
		game.Until(() => game.Received("room Login"));
		return game;
	}

	static string Into(int model, int scene)
	{
		return ", 'ReqIntoFRoom': { 'replies': [ { 'type': 'RetIntoFRoom', 'fields': { 'Addr': '{room}', 'Key': 'rk', 'Model': " + model + ", 'SceneId': " + scene + " } } ] }";
	}

	static string Death(int killer, int lives)
	{
		return "{ 'cmd': 'Death', 'type': 'MsgDeath', 'fields': { 'Id': 7, 'killId': " + killer + ", 'killName': 'bob', 'killanimalid': 2, 'animalid': 1, 'maxScore': 1500, 'LifeNum': " + lives + " } }";
	}

	static string EndRoom(ulong leader, int money)
	{
		return "{ 'cmd': 'EndRoom', 'type': 'MsgEndRoom', 'fields': { 'players': [ " + Bob + ", 'LeaderId': 7 }, " + Me + ", 'LeaderId': 7 } ], 'UserSelf': " + Me + ", 'AddMoney': " + money + ", 'LeaderId': " + leader + " } } }";
	}

	static void Back(Session game)
	{
		game.Until(() => game.Received("room ActCloseSocket") && game.Tree().Contains(Lobby), 400);
		Assert.DoesNotContain("BattleUI(Clone)", game.Tree());
	}

	[Fact]
	public void J51_a_death_shows_the_killer_and_continue_sends_relife()
	{
		using (Session game = Match(Death(8, 0)))
		{
			game.Until(() => game.Tree().Contains("你被 <color=#FF3366>bob(兔子)</color> 吃了"), 400);
			string death = game.Tree(Hud + "/DeathUI");
			Assert.Contains("TxtMyLevel \"老鼠\"", death);
			Assert.Contains("TxtCurScore \"1.5K\"", death);
			game.Player.Tick(1);
			game.Player.Run("click " + Hud + "/DeathUI/BtnContinue");
			game.Until(() => game.Received("room ReLife"));
			Assert.DoesNotContain("DeathUI", game.Tree(Hud));
		}
	}

	[Theory]
	[InlineData(2, "UIRoot/UILayer/SurvivalDeathPanel(Clone)", "TxtLifeNum \"2\"")]
	[InlineData(0, Hud + "/DeathUI", "TxtCountDown \"(9)\"")]
	public void J51_in_survival_a_death_with_lives_left_opens_the_survival_panel_else_the_countdown(int lives, string screen, string shown)
	{
		using (Session game = Match(Death(0, lives), Into(0, 1201)))
		{
			game.Until(() => game.Tree().Contains(shown), 500);
			Assert.Contains("你渴死了", game.Tree(screen));
			game.Player.Tick(1);
			game.Player.Run("click " + screen + "/BtnContinue");
			game.Until(() => game.Received("room ReLife"));
		}
	}

	[Theory]
	[InlineData(3, "TxtReward \"x3\"")]
	[InlineData(0, "TxtReward \"今日已达上限\"")]
	public void J52_the_top_animal_notice_shows_the_reward_capped_by_what_is_left_today(int leftMoney, string reward)
	{
		using (Session game = Match("{ 'cmd': 'AsyncPlayerAnimal', 'type': 'MsgAsyncPlayerAnimal', 'fields': { 'id': 7, 'animalid': 5 } }", "", leftMoney))
		{
			const string panel = "UIRoot/UILayer/TopRemindPanel(Clone)";
			game.Until(() => game.Tree().Contains("恭喜你成为丛林之王！"), 400);
			Assert.Contains(reward, game.Tree(panel));
			game.Player.Run("click " + panel + "/CancelBtn");
			Back(game);
			Assert.DoesNotContain("TopRemindPanel", game.Tree());
		}
	}

	[Fact]
	public void J53_leaving_asks_first_then_returns_to_the_lobby()
	{
		using (Session game = Match("{}"))
		{
			game.Until(() => game.Tree().Contains("ExitBtn"));
			game.Player.Tick(30);
			game.Player.Run("click " + Hud + "/ExitBtn");
			const string box = "UIRoot/UILayer/RewardPanel(Clone)/Content";
			game.Until(() => game.Tree(box).Contains("是否退出本局游戏并返回主界面？"));
			Assert.Contains("TxtReward \"x5\"", game.Tree(box));
			Assert.Contains("CancelBtn", game.Tree(box));
			Assert.False(game.Received("room ActCloseSocket"));
			game.Player.Run("click " + box + "/BtnContent/SureBtn");
			Back(game);
			game.Player.Tick(10);
			Assert.DoesNotContain("是否退出本局游戏", game.Tree());
			Assert.Single(game.Server.Log.FindAll(l => l.StartsWith("room ActCloseSocket")));
			Assert.Equal(2, game.Server.Log.FindAll(l => l.StartsWith("http NotifyMoneyMessage")).Count);
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Shows("你是一只老鼠，多吃浆果快快长大吧"), 400);
		}
	}

	[Fact]
	public void J54_the_match_result_lists_the_players_follows_and_plays_again()
	{
		using (Session game = Match(EndRoom(7, -1), ", 'AddFollow': { 'replies': [ { 'type': 'RetAddFollow', 'fields': { 'Uid': 8 } } ] }"))
		{
			const string panel = "UIRoot/UILayer/BattleResultPanel(Clone)";
			const string card = panel + "/PlayerScrollView/Viewport/Content/PlayerListItem";
			game.Until(() => game.Tree().Contains("BattleResultPanel"), 400);
			string result = game.Tree(panel);
			Assert.Contains("TxtMyRank \"2\"", result);
			Assert.Contains("TxtMyKill \"狐狸\"", result);
			Assert.Contains("Text \"今日已达上限\"", result);
			Assert.Contains("TxtName \"bob\"\n          TxtAccount \"bob8\"\n          TxtLength \"2600\"\n          TxtKill \"鳄鱼\"", result);
			Assert.DoesNotContain("TxtAccount \"guest7\"\n          TxtLength \"1800\"\n          TxtKill \"狐狸\"\n          Image", result);
			Assert.Contains("RankStarPanel(Clone)", game.Tree());
			game.Player.Run("click " + card + "/Image");
			game.Until(() => game.Tree(card).Contains("已关注"));
			Assert.True(game.Received("http AddFollow {\"c\":\"7\",\"sign\""));
			Assert.Contains("\"u\":\"8\",\"a\":\"bob8\"", game.Server.Log.Find(l => l.StartsWith("http AddFollow")));
			game.Player.Run("click " + panel + "/BtnContinue");
			game.Until(() => game.Server.Log.FindAll(l => l.StartsWith("room Login")).Count == 2 && game.Tree().Contains("BattleUI(Clone)"));
			Assert.Equal(2, game.Server.Log.FindAll(l => l.StartsWith("http ReqIntoFRoom")).Count);
			game.Until(() => game.Tree().Contains("BattleResultPanel"), 400);
			Assert.Equal(2, Regex.Matches(game.Tree(panel), "PlayerListItem").Count);
		}
	}

	[Theory]
	[InlineData(7, "TxtContinue \"再来一局\"", true)]
	[InlineData(8, "TxtContinue \"\"", false)]
	public void J55_the_team_result_plays_again_the_leader_reinviting_the_team(ulong leader, string button, bool reinvites)
	{
		string team = "'CreateTeam': { 'replies': [ { 'type': 'RetCreateTeam' }, { 'cmd': 'InviteList', 'type': 'RetTeamInviteList', 'fields': { 'Players': [ { 'Id': 7, 'Account': 'guest7', 'Icon': 2, 'Level': 1, 'IsLeader': true } ] } } ] }, 'TeamInvite': { 'request': 'ReqTeamInvite', 'replies': [] }";
		using (Session game = Match(EndRoom(leader, 12), Into(4, 1002) + " }, 'team': { " + team))
		{
			const string panel = "UIRoot/UILayer/TeamBattleResultPanel(Clone)";
			game.Until(() => game.Tree().Contains("TeamBattleResultPanel"), 400);
			string result = game.Tree(panel);
			Assert.Contains("TxtMyName \"[红队]guest7\"", result);
			Assert.Contains("TxtTeamScore \"4400\"", result);
			Assert.Contains("Text \"x12\"", result);
			Assert.Contains("TxtName \"[红队]bob\"", result);
			Assert.Contains(button, result);
			game.Player.Run("click " + panel + "/BtnContinue");
			game.Until(() => game.Received("team CreateTeam") && game.Tree().Contains("TeamPanel(Clone)"), 400);
			game.Player.Tick(30);
			Assert.Equal(reinvites, game.Received("team TeamInvite {\"InvType\":0,\"Ids\":[8,7]}"));
		}
	}

	[Fact]
	public void J56_the_survival_result_shows_the_time_lives_and_rewards_then_quits()
	{
		using (Session game = Match("{ 'cmd': 'LiveGameOver', 'type': 'MessageLiveGameOver', 'fields': { 'liveTime': 754, 'leftNum': 2, 'datas': [ { 'itemid': 2001, 'itemnum': 6 } ] } }", Into(0, 1201)))
		{
			const string panel = "UIRoot/UILayer/SurvivalResultPanel(Clone)/mainPanel";
			game.Until(() => game.Tree().Contains("SurvivalResultPanel"), 400);
			string result = game.Tree(panel);
			Assert.Contains("TxtSurviveTime \"12分34秒\"", result);
			Assert.Contains("TxtLeftLife \"2\"", result);
			Assert.Contains("Item1\n      Image\n      Text \"6\"", result);
			game.Player.Run("click " + panel + "/QuitBtn");
			game.Until(() => game.Tree().Contains(Lobby));
			Assert.DoesNotContain("SurvivalResultPanel", game.Tree());
		}
	}
}
