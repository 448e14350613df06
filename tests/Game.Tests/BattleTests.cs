using Newtonsoft.Json.Linq;
using Xunit;

public class BattleTests
{
	const string Map = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI/JungleView/";
	const string Hud = "UIRoot/UILayer/BattleUI(Clone)";

	internal static Session Lobby(string room = "", string push = "", string http = "")
	{
		JObject replies = JObject.Parse(LoginTests.Replies);
		replies.Merge(JObject.Parse(@"{ 'http': { 'ReqIntoFRoom': { 'replies': [ { 'type': 'RetIntoFRoom', 'fields': { 'Addr': '{room}', 'Key': 'rk', 'Model': 5, 'SceneId': 1002 } } ] } " + http + @" },
  'room': { 'Login': { 'request': 'MsgLogin', 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'name': 'guest7', 'animalid': 1, 'ballId': 70 }, { 'id': 8, 'name': 'bob', 'animalid': 2, 'ballId': 80 } ],
      'playerballs': [ { 'id': 70, 'own': 7, 'x': 10, 'y': 10 }, { 'id': 80, 'own': 8, 'x': 20, 'y': 20 } ], 'balls': [ { 'id': 500, 'type': 1, 'x': 5, 'y': 5 } ] } } ] },
    'HeartBeat': { 'replies': [ {}, { 'cmd': 'Top', 'type': 'MsgTop', 'fields': { 'players': [ { 'id': 8, 'name': 'bob', 'Score': 1500 }, { 'id': 7, 'name': 'guest7', 'Score': 99 } ], 'EndTime': 125, 'Rank': 2 } } " + push + @" ] } " + room + " } }"));
		Session game = new Session(replies.ToString());
		game.Until(() => game.Received("team BReConnect"));
		game.Player.Tick(5);
		return game;
	}

	static Session Battle(string room = "", string push = "")
	{
		Session game = Lobby(room, push);
		game.Player.Run("click " + Map + "LimitBtn");
		game.Until(() => game.Received("room HeartBeat"), 400);
		game.Until(() => game.Tree().Contains("TxtTime \"02:0"));
		return game;
	}

	[Fact]
	public void J14_a_map_button_enters_the_room_and_the_hud_shows_the_match()
	{
		using (Session game = Lobby())
		{
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Received("room Login {\"name\""));
			Assert.True(game.Received("http ReqIntoFRoom {\"c\":\"3\",\"ver\":\"1.0.0\",\"model\":\"5\",\"scene\":\"1002\",\"ticketnum\":\"0\""));
			Assert.Contains("\"key\":\"rk\"", game.Server.Log.Find(l => l.StartsWith("room Login")));
			game.Until(() => game.Tree().Contains("TxtMyRank \"2\""), 400);
			string hud = game.Tree(Hud);
			Assert.Contains("TxtName \"bob\"", hud);
			Assert.Contains("你是一只老鼠，多吃浆果快快长大吧", hud);
			Assert.Matches("TxtTime \"02:0[0-5]\"", hud);
			Assert.Contains("TxtName \"guest7\"", game.Tree("UIRoot/ActorLayer"));
		}
	}

	[Theory]
	[InlineData(6, "段位达到白银V及以才能进入")]
	[InlineData(5, "入场券不足")]
	public void J14_a_refused_room_request_tells_why_and_stays_in_the_lobby(int code, string message)
	{
		using (Session game = Lobby(http: ", 'ReqIntoFRoom': { 'replies': [ { 'cmd': 4, 'type': 'RetErrorMsg', 'fields': { 'RetCode': " + code + " } } ] }"))
		{
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Shows(message));
			Assert.False(game.Received("room Login"));
		}
	}

	[Fact]
	public void J48_a_level_up_offers_a_support_skill_to_pick_first()
	{
		using (Session game = Battle(", 'SkillSelectAnimal': { 'request': 'MessageSelectSkillAnimal', 'replies': [] }", ", { 'cmd': 'NotifySkillAnimal', 'type': 'MessageNotifyExpUpSkillAnimal', 'fields': { 'animalids': [ 2, 3 ] } }"))
		{
			game.Until(() => game.Tree().Contains("Select1"));
			game.Player.Run("click " + Hud + "/SkillBtn2");
			game.Until(() => game.Shows("请选择额外技能"));
			Assert.False(game.Received("room CastSkill"));
			game.Player.Run("click " + Hud + "/SkillBtn2/Select1");
			game.Until(() => game.Received("room SkillSelectAnimal {\"animalid\":2}"));
		}
	}

	[Theory]
	[InlineData(false, "LoginPanel(Clone)")]
	[InlineData(true, "网络无法连接，请检查网络设置")]
	public void J57_a_silent_or_dropped_room_server_sends_the_player_back_to_the_lobby(bool dropped, string shown)
	{
		using (Session game = Lobby(dropped ? "" : ", 'HeartBeat': { 'replies': [] }"))
		{
			game.Player.Run("click " + Map + "LimitBtn");
			game.Until(() => game.Received("room HeartBeat"), 400);
			if (dropped)
				game.Server.Stop();
			game.Until(() => game.Tree().Contains(shown), 1200);
			game.Until(() => game.Tree().Contains("LoginPanel(Clone)\n      ModeUI"));
			Assert.DoesNotContain("\nBattle\n", game.Tree());
		}
	}
}
