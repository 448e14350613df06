/*
 * Covers login and the lobby against a scripted server. Replies is the base reply script that the
 * other test classes edit with string Replace: it holds the http Login, GateAddr and DetailInfo
 * replies, then a team socket whose BReConnect reply is followed by a red-point push. The tests
 * check the request order in Server.Log and the lobby through the rendered tree.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class LoginTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";

	/// <summary>
	/// Other test classes match parts of this text exactly, such as "'http': {", "'MaxLevel': 3",
	/// "'Account': 'guest7'" and the RedType 3 push. Editing those spellings breaks their Replace
	/// calls without any error.
	/// </summary>
	public const string Replies = @"{
  'http': {
    'Login': { 'replies': [ { 'type': 'RetLoginMsg', 'fields': { 'Account': 'guest7', 'Id': 7, 'Password': 'e10adc3949ba59abbe56e057f20f883e', 'icon': 2, 'MaxLevel': 3 } } ] },
    'GateAddr': { 'replies': [ { 'type': 'RetGateAddr', 'fields': { 'Address': '{team}', 'Key': 'k7' } } ] },
    'DetailInfo': { 'replies': [ { 'type': 'RetDetailInfo', 'fields': { 'Id': 7, 'Account': 'guest7', 'Level': 3, 'Scores': 120, 'free1001': 2350, 'MushRoom': 50, 'JiangGuo': 200 } } ] }
  },
  'team': {
    'Login': { 'request': 'ReqTeamLogin', 'replies': [ {} ] },
    'BReConnect': { 'replies': [ { 'type': 'RetBReConnect', 'fields': { 'EndTime': 0 } },
      { 'cmd': 'PushMsgCmd', 'type': 'RetPushMsgCmd', 'fields': { 'Infos': [ { 'RedType': 3, 'IsShow': true, 'RedNum': 1 } ] } } ] }
  }
}";

	/// <summary>
	/// Puts extra replies ahead of RetLoginMsg in the Login list. The error is answered first, and
	/// the tests show a later login still reaching the normal reply.
	/// </summary>
	static string WithLogin(string loginReplies)
	{
		return Replies.Replace("'Login': { 'replies': [ { 'type': 'RetLoginMsg'", "'Login': { 'replies': [ " + loginReplies + ", { 'type': 'RetLoginMsg'");
	}

	[Fact]
	public void J1_login_goes_through_http_gate_and_team_socket_and_saves_the_account()
	{
		using (Session game = new Session(Replies))
		{
			game.Until(() => game.Received("team Login"));
			Assert.True(game.Received("http Login"));
			Assert.True(game.Received("http GateAddr"));
			// The team login carries the key k7 that GateAddr returned.
			Assert.Contains("k7", game.Server.Log.Find(l => l.StartsWith("team Login")));
			game.Until(() => game.Shows("guest7"));
			Assert.Equal("guest7", PlayerPrefs.GetString(LoginManager.LOCAL_ACCOUNT));
			// the device is the same on the next start with the same data folder
			string device = (string)JObject.Parse(game.Server.Log.Find(l => l.StartsWith("http Login")).Substring(11))["dev"];
			Assert.NotEmpty(device);
			// A second Player on the same http port acts as a restart, and its login must send the
			// same dev value.
			new Player(game.Server.HttpPort.ToString());
			game.Until(() => game.Server.Log.FindAll(l => l.StartsWith("http Login")).Count == 2);
			Assert.Equal(device, (string)JObject.Parse(game.Server.Log.FindLast(l => l.StartsWith("http Login")).Substring(11))["dev"]);
		}
	}

	[Fact]
	public void J1_a_missing_cached_account_falls_back_to_a_guest_login()
	{
		using (Session game = new Session(WithLogin("{ 'cmd': 4, 'type': 'RetErrorMsg', 'fields': { 'RetCode': 2, 'Params': 1 } }")))
		{
			game.Until(() => game.Shows("缓存账号不存在,正在尝试用游客账号登录"));
			game.Until(() => game.Shows("guest7"));
		}
	}

	[Fact]
	public void J1_a_wrong_password_is_told_to_a_returning_player()
	{
		// The second Session argument is set for this case only. The wrong-password reply stops
		// the flow before GateAddr is requested.
		using (Session game = new Session(WithLogin("{ 'cmd': 4, 'type': 'RetErrorMsg', 'fields': { 'RetCode': 1, 'Params': 2 } }"), true))
		{
			game.Until(() => game.Shows("账号或密码错误"));
			Assert.False(game.Received("http GateAddr"));
		}
	}

	[Fact]
	public void J13_the_lobby_shows_the_account_name_version_scores_rank_and_red_points()
	{
		using (Session game = new Session(Replies))
		{
			game.Until(() => game.Received("team BReConnect"));
			// free1001 2350 shows abbreviated as "2.3K", and the lobby must also show the rank
			// name and the help button's red point before the checks below.
			game.Until(() => game.Tree(Lobby).Contains("TxtHighScore \"2.3K\"") && game.Tree(Lobby).Contains("RankName \"青铜III\"") && game.Tree(Lobby + "/ButtonGroup/BtnHelp").Contains("RedPoint"));
			string lobby = game.Tree(Lobby);
			Assert.Contains("accountTxt \"guest7\"", lobby);
			Assert.Contains("版本号:" + VersionManager.localVersion, lobby);
			Assert.Matches("nameTxt <.+>", lobby);
			// The DetailInfo request body starts with c set to 5.
			Assert.True(game.Received("http DetailInfo {\"c\":\"5\""));
		}
	}

	[Fact]
	public void J13_the_jungle_map_shows_no_lock_and_turning_the_carousel_tags_the_newly_open_map()
	{
		// The achievement list includes 1003, which MapUnlockConfig lists as the sea map's unlock
		// condition. Turning the carousel right therefore tags that map as newly open.
		using (Session game = Session.Lobby("'AchievementList': { 'replies': [ { 'type': 'RetAchievementList', 'fields': { 'achlist': [ 1, 1, 1003, 1003 ] } } ] }"))
		{
			Assert.DoesNotContain("Lock", game.Tree(Lobby + "/JungleView"));
			game.Run("click " + Lobby + "/RightBtn");
			game.Until(() => game.Tree(Lobby + "/RightBtn").Contains("RightMapOpenEffect"));
		}
	}
}
