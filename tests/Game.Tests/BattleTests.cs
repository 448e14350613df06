/*
 * Covers entering rooms and playing a match against canned replies. Lobby extends the login
 * replies with a room grant, a room-server login that puts guest7 and bob on the map, and a
 * heartbeat whose second reply pushes the scoreboard. Each test may splice in extra http entries,
 * room entries and pushed messages. Battle carries on from the lobby through the Limit map button
 * into a running match, and Tickets opens the survival entry panel with a given ticket count and
 * free-ticket state. Tests press buttons, wait on the UI tree and check the room and http requests
 * in the server log.
 */
using Newtonsoft.Json.Linq;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// The constant ends in a slash, so button names are appended to it directly.
	/// </summary>
	const string Map = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI/JungleView/";
	const string Hud = "UIRoot/UILayer/BattleUI(Clone)";

	/// <summary>
	/// room, push and http are raw JSON fragments, each starting with a comma. They are spliced in
	/// after the room entries, after the heartbeat's replies and after the http entries. An empty
	/// string adds nothing.
	/// </summary>
	internal static Session Lobby(string room = "", string push = "", string http = "", int maxLevel = 3)
	{
		// The Replace only acts if LoginTests.Replies holds the exact text MaxLevel': 3. The
		// default keeps survival locked, and Tickets passes 6 to open it.
		JObject replies = JObject.Parse(LoginTests.Replies.Replace("MaxLevel': 3", "MaxLevel': " + maxLevel));
		// The grant gives room key rk. The room login puts guest7 (id 7, ball 70) and bob (id 8,
		// ball 80) on the map with one more ball, and the heartbeat's second reply pushes Rank 2
		// and EndTime 125. A fragment that names an entry already here, such as 'Login' or
		// 'HeartBeat', repeats that key, and Json.NET's JObject.Parse by default keeps the later
		// one.
		replies.Merge(JObject.Parse(@"{ 'http': { 'ReqIntoFRoom': { 'replies': [ { 'type': 'RetIntoFRoom', 'fields': { 'Addr': '{room}', 'Key': 'rk', 'Model': 5, 'SceneId': 1002 } } ] } " + http + @" },
  'room': { 'Login': { 'request': 'MsgLogin', 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'name': 'guest7', 'animalid': 1, 'ballId': 70 }, { 'id': 8, 'name': 'bob', 'animalid': 2, 'ballId': 80 } ],
      'playerballs': [ { 'id': 70, 'own': 7, 'x': 10, 'y': 10 }, { 'id': 80, 'own': 8, 'x': 20, 'y': 20 } ], 'balls': [ { 'id': 500, 'type': 1, 'x': 5, 'y': 5 } ] } } ] },
    'HeartBeat': { 'replies': [ {}, { 'cmd': 'Top', 'type': 'MsgTop', 'fields': { 'players': [ { 'id': 8, 'name': 'bob', 'curexp': 1500 }, { 'id': 7, 'name': 'guest7', 'curexp': 99 } ], 'KillNum': 99, 'EndTime': 125, 'Rank': 2 } } " + push + @" ] } " + room + " } }"));
		Session game = new Session(replies.ToString());
		// The lobby counts as ready once the team server has received BReConnect.
		game.Until(() => game.Received("team BReConnect"));
		game.Player.Tick(5);
		return game;
	}

	static Session Battle(string room = "", string push = "", string http = "")
	{
		Session game = Lobby(room, push, http);
		// The first heartbeat is awaited with a bound of 400.
		game.Player.Run("click " + Map + "LimitBtn");
		game.Until(() => game.Received("room HeartBeat"), 400);
		// EndTime 125 is two minutes and five seconds, so the timer starts at 02:05. Reading 02:0
		// marks a running match, and J14 accepts 02:00 to 02:05.
		game.Until(() => game.Tree().Contains("TxtTime \"02:0"));
		return game;
	}

	[Fact]
	public void J14_a_map_button_enters_the_room_and_the_hud_shows_the_match()
	{
		using (Session game = Lobby())
		{
			// TimeBtn's grant request must carry c 3, version 1.0.0, model 5, scene 1002 and
			// ticketnum 0.
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Received("room Login {\"name\""));
			Assert.True(game.Received("http ReqIntoFRoom {\"c\":\"3\",\"ver\":\"1.0.0\",\"model\":\"5\",\"scene\":\"1002\",\"ticketnum\":\"0\""));
			// The room login carries the key rk taken from the grant.
			Assert.Contains("\"key\":\"rk\"", game.Server.Log.Find(l => l.StartsWith("room Login")));
			game.Until(() => game.Shows("你是一只老鼠，多吃浆果快快长大吧"), 400);
			game.Until(() => game.Tree().Contains("TxtMyRank \"2\""), 400);
			string hud = game.Tree(Hud);
			// The scoreboard lists bob first, with his 1500 exp written as 1.5K on the line right
			// under his name.
			Assert.Contains("TxtName \"bob\"\n      TxtScore \"1.5K\"", hud);
			// The friends entry is gone from UILayer during the match.
			Assert.DoesNotContain("FriendUIEntry", game.Tree("UIRoot/UILayer"));
			Assert.Matches("TxtTime \"02:0[0-5]\"", hud);
			// The player's own name is drawn on the actor layer.
			Assert.Contains("TxtName \"guest7\"", game.Tree("UIRoot/ActorLayer"));
		}
	}

	[Theory]
	[InlineData(6, "段位达到白银V及以才能进入")]
	[InlineData(5, "入场券不足")]
	public void J14_a_refused_room_request_tells_why_and_stays_in_the_lobby(int code, string message)
	{
		// The grant request is answered with RetErrorMsg instead of a room. Code 6 gives the rank
		// message, and code 5 the not-enough-tickets one.
		using (Session game = Lobby(http: ", 'ReqIntoFRoom': { 'replies': [ { 'cmd': 4, 'type': 'RetErrorMsg', 'fields': { 'RetCode': " + code + " } } ] }"))
		{
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Shows(message));
			// No room login follows a refusal.
			Assert.False(game.Received("room Login"));
		}
	}

	[Fact]
	public void J48_a_level_up_offers_a_support_skill_to_pick_first()
	{
		// The room answers SkillSelectAnimal with animalid 3, and a heartbeat push offers animals
		// 3 and 4.
		using (Session game = Battle(", 'SkillSelectAnimal': { 'request': 'MessageSelectSkillAnimal', 'replies': [ { 'cmd': 'RetSkillSelectAnimal', 'type': 'MessageRetSkillSelectAnimal', 'fields': { 'animalid': 3 } } ] }",
			", { 'cmd': 'NotifySkillAnimal', 'type': 'MessageNotifyExpUpSkillAnimal', 'fields': { 'animalids': [ 3, 4 ] } }"))
		{
			game.Until(() => game.Tree().Contains("Select1"));
			// Pressing the second skill button before picking only raises the please-pick toast
			// and sends no CastSkill.
			game.Player.Run("click " + Hud + "/SkillBtn2");
			game.Until(() => game.Shows("请选择额外技能"));
			Assert.False(game.Received("room CastSkill"));
			// Select1 is the first offer, so animalid 3 goes out, and the reply puts UI017(Clone)
			// on the button.
			game.Player.Run("click " + Hud + "/SkillBtn2/Select1");
			game.Until(() => game.Received("room SkillSelectAnimal {\"animalid\":3}"));
			game.Until(() => game.Tree(Hud + "/SkillBtn2").Contains("UI017(Clone)"));
		}
	}

	[Theory]
	[InlineData(false, "LoginPanel(Clone)")]
	[InlineData(true, "网络无法连接，请检查网络设置")]
	public void J57_a_silent_or_dropped_room_server_sends_the_player_back_to_the_lobby(bool dropped, string shown)
	{
		// In the silent case the heartbeat has no replies. In the dropped case it keeps its
		// replies and the server is stopped after the first heartbeat.
		using (Session game = Lobby(dropped ? "" : ", 'HeartBeat': { 'replies': [] }"))
		{
			game.Player.Run("click " + Map + "LimitBtn");
			game.Until(() => game.Received("room HeartBeat"), 400);
			if (dropped)
				game.Server.Stop();
			// The bound of 1200 is the largest in these tests. A silent server leads back to the
			// lobby panel, and a stopped one to the network toast.
			game.Until(() => game.Tree().Contains(shown), 1200);
			// Either way, ModeUI comes back as the line under LoginPanel(Clone), and no top-level
			// Battle line is left in the tree.
			game.Until(() => game.Tree().Contains("LoginPanel(Clone)\n      ModeUI"));
			Assert.DoesNotContain("\nBattle\n", game.Tree());
		}
	}

	/// <summary>
	/// This grant is for model 0, scene 1201. Passed as the http fragment, it repeats ReqIntoFRoom
	/// and so replaces the default grant.
	/// </summary>
	const string Survival = ", 'ReqIntoFRoom': { 'replies': [ { 'type': 'RetIntoFRoom', 'fields': { 'Addr': '{room}', 'Key': 'rk', 'Model': 0, 'SceneId': 1201 } } ] }";

	[Fact]
	public void J46_the_joystick_speed_up_skill_and_dive_send_their_messages_and_show_the_replies()
	{
		// Move answers that ball 70 is in area 3, SpeedUp refreshes guest7 with 40 exp, and
		// UnderWater answers IsOn true.
		using (Session game = Battle(@", 'Move': { 'request': 'MsgMove', 'replies': [ { 'cmd': 'UpdatePlayerArea', 'type': 'UpdatePlayerAreaMsg', 'fields': { 'id': 70, 'areaType': 3 } } ] },
  'SpeedUp': { 'request': 'MsgSNKSpeedUp', 'replies': [ { 'cmd': 'RefreshPlayer', 'type': 'MsgRefreshPlayer', 'fields': { 'player': { 'id': 7, 'animalid': 1, 'ballId': 70, 'curexp': 40 } } } ] },
  'UnderWater': { 'request': 'MsgUnderWater', 'replies': [ { 'type': 'MsgS2CUnderWater', 'fields': { 'Id': 7, 'IsOn': true } } ] }"))
		{
			// Pressing the joystick at 30, 40 for six ticks sends a Move with way 306 and power
			// 100. The area-3 reply then adds DiveInBtn.
			game.Player.Run("press " + Hud + "/Joystick 30 40");
			game.Player.Tick(6);
			game.Player.Run("release " + Hud + "/Joystick");
			game.Until(() => game.Tree(Hud).Contains("DiveInBtn"));
			Assert.True(game.Received("room Move {\"way\":306,\"power\":100}"));
			// The release of speed-up sends IsOn false. The refresh then shows 40 exp against the
			// 100 needed to evolve.
			game.Player.Run("press " + Hud + "/SpeedUpBtn");
			game.Player.Run("release " + Hud + "/SpeedUpBtn");
			game.Until(() => game.Shows("Text \"40 (100 经验进化)\""));
			Assert.True(game.Received("room SpeedUp {\"IsOn\":false}"));
			// Fifty ticks pass before the dive. The IsOn true reply then removes WaterBar from the
			// HUD.
			game.Player.Tick(50);
			game.Player.Run("press " + Hud + "/DiveInBtn");
			game.Until(() => game.Received("room UnderWater {\"IsOn\":true}"));
			game.Until(() => !game.Tree(Hud).Contains("WaterBar"));
		}
	}

	[Fact]
	public void J46_a_match_outside_survival_and_teams_shows_no_lives_or_call_and_a_skill_shows_its_release_effect()
	{
		// The replaced login has guest7 alone, playing animal 3, in the default model 5 match,
		// where the HUD has no lives, call button or call tips. CastSkill answers Uid 7 and
		// SkillID 3, and 30002(Clone) appears on the actor layer.
		using (Session game = Battle(", 'CastSkill': { 'request': 'MsgCastSkill', 'replies': [ { 'type': 'RetMsgCastSkill', 'fields': { 'Uid': 7, 'SkillID': 3 } } ] }"
			+ ", 'Login': { 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'animalid': 3, 'ballId': 70 } ], 'playerballs': [ { 'id': 70, 'own': 7 } ] } } ] }"))
		{
			string hud = game.Tree(Hud);
			Assert.DoesNotContain("LifeUI", hud);
			Assert.DoesNotContain("CallBtn", hud);
			Assert.DoesNotContain("CallTogetherTips", hud);
			game.Player.Run("click " + Hud + "/SkillBtn");
			game.Until(() => game.Tree("UIRoot/ActorLayer").Contains("30002(Clone)"));
		}
	}

	[Theory]
	[InlineData("'CastSkill': { 'request': 'MsgCastSkill', 'replies': [ { 'type': 'RetMsgCastSkill', 'fields': { 'Ret': 1 } } ] }", "press " + Hud + "/SkillBtn", "在当前地形无法使用技能！")]
	[InlineData("'SceneChat': { 'request': 'MsgSceneChat', 'replies': [ { 'cmd': 'ErrorMsg', 'type': 'RetErrorMsgCmd', 'fields': { 'RetCode': 22 } } ] }", "click " + Hud + "/EmotionUI/Btn;click " + Hud + "/EmotionUI/LIST/EmotionBase(Clone)", "小浆果不足，无法发言！")]
	public void J46_the_room_refuses_a_skill_off_its_terrain_and_a_word_without_berries(string reply, string action, string message)
	{
		// Each case swaps in one refusing reply with the same animal-3 login. CastSkill with Ret 1
		// gives the terrain toast, and an ErrorMsg with RetCode 22 gives the berries toast.
		using (Session game = Battle(", " + reply + ", 'Login': { 'replies': [ { 'type': 'MsgLoginResult', 'fields': { 'id': 7, 'others': [ { 'id': 7, 'animalid': 3, 'ballId': 70 } ], 'playerballs': [ { 'id': 70, 'own': 7 } ] } } ] }"))
		{
			// An action of several steps is separated by semicolons, as in opening the emote list
			// and then picking an emote.
			foreach (string step in action.Split(';'))
				game.Player.Run(step);
			game.Until(() => game.Shows(message));
		}
	}

	[Fact]
	public void J46_in_survival_an_animal_that_can_feed_sends_feed()
	{
		// This uses the survival grant. A push changes guest7 to animalid 1103, which brings the
		// evolve-to-eagle toast, and Feed has no replies, so only the sent messages are checked.
		using (Session game = Lobby(", 'Feed': { 'request': 'MsgFeed', 'replies': [] }", ", { 'cmd': 'AsyncPlayerAnimal', 'type': 'MsgAsyncPlayerAnimal', 'fields': { 'id': 7, 'animalid': 1103 } }", Survival))
		{
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Shows("进化为老鹰"), 400);
			game.Player.Run("press " + Hud + "/FeedBtn");
			game.Player.Run("release " + Hud + "/FeedBtn");
			// The press sends Feed with IsOn true and the release sends IsOn false. The test waits
			// for the second message, then checks the first.
			game.Until(() => game.Received("room Feed {\"IsOn\":false}"));
			Assert.True(game.Received("room Feed {\"IsOn\":true}"));
		}
	}

	[Fact]
	public void J47_entering_a_survival_map_asks_for_the_animal_to_start_with()
	{
		// SelectAnimal gets no reply. Entering the survival map opens the animal picker, and its
		// MapType2 choice sends animalid 3.
		using (Session game = Lobby(", 'SelectAnimal': { 'request': 'MsgSelectAnimal', 'replies': [] }", "", Survival))
		{
			game.Player.Run("click " + Map + "TimeBtn");
			game.Until(() => game.Shows("MapType2"), 400);
			game.Player.Run("click UIRoot/UILayer/MixAnimalSelectPanel(Clone)/MapType2");
			game.Until(() => game.Received("room SelectAnimal {\"animalid\":3}"));
		}
	}

	[Fact]
	public void J49_an_emote_goes_to_the_room_and_its_bubble_shows_over_the_player()
	{
		// SceneChat is answered with Msg emo2 although emo1 was sent, so the bubble shown comes
		// from the reply.
		using (Session game = Battle(", 'SceneChat': { 'request': 'MsgSceneChat', 'replies': [ { 'type': 'MsgSceneChat', 'fields': { 'Id': 7, 'Msg': 'emo2' } } ] }"))
		{
			game.Player.Run("click " + Hud + "/EmotionUI/Btn");
			game.Player.Run("click " + Hud + "/EmotionUI/LIST/EmotionBase(Clone)");
			game.Until(() => game.Tree("UIRoot/ActorLayer").Contains("emo2(Clone)"));
			Assert.True(game.Received("room SceneChat {\"Id\":7,\"Msg\":\"emo1\"}"));
			// the button takes no touch for 3 s, then the fourth emote goes
			game.Player.Run("click " + Hud + "/EmotionUI/Btn");
			// A click during the lockout does not open the list.
			Assert.DoesNotContain("LIST", game.Tree(Hud + "/EmotionUI"));
			// Ninety ticks pass the lockout. #4 picks the fourth object named EmotionBase(Clone),
			// the plain name being the first, which gives emo4.
			game.Player.Tick(90);
			game.Player.Run("click " + Hud + "/EmotionUI/Btn");
			game.Player.Run("click " + Hud + "/EmotionUI/LIST/EmotionBase(Clone)#4");
			game.Until(() => game.Received("room SceneChat {\"Id\":7,\"Msg\":\"emo4\"}"));
		}
	}

	[Fact]
	public void J50_the_mic_asks_to_speak_shows_the_cost_and_shows_another_speaker()
	{
		// ToSpeak answers Time 3 and Money 5, and a push names bob as the current speaker.
		using (Session game = Battle(", 'ToSpeak': { 'replies': [ { 'type': 'RetToSpeak', 'fields': { 'Time': 3, 'Money': 5 } } ] }",
			", { 'cmd': 'SpeakUser', 'type': 'RetSpeakUser', 'fields': { 'Id': 10002, 'Name': 'bob', 'NeedTm': 60 } }"))
		{
			string mic = Hud + "/MicPhoneUI";
			game.Until(() => game.Tree(mic).Contains("Text \"bob\""));
			game.Player.Run("click " + mic + "/Image");
			// The cost shows as -5, and for a reply Time of 3 the test waits for the speaking
			// label to read 2.
			game.Until(() => game.Tree(mic).Contains("Text \"-5\""));
			game.Until(() => game.Tree(mic).Contains("Text \"您正在说话(2)\""));
			Assert.True(game.Received("room ToSpeak"));
		}
	}

	const string Enter = "UIRoot/UILayer/SurvivalEnterPanel(Clone)/";

	/// <summary>
	/// maxLevel 6 unlocks survival. free is written lowercase because bool.ToString gives True or
	/// False, while JSON literals are lowercase.
	/// </summary>
	static Session Tickets(uint ticket, bool free)
	{
		Session game = Lobby(http: @", 'SkinShopList': { 'replies': [ { 'type': 'RetSkinShopList', 'fields': { 'Ticket': " + ticket + @", 'Mushroom': 50 } } ] },
  'TodayTicketInfo': { 'replies': [ { 'type': 'RetTodayTicketInfo', 'fields': { 'free': " + free.ToString().ToLower() + ", 'exch': true } } ] }" + Survival, maxLevel: 6);
		game.Player.Run("click UIRoot/UILayer/LoginPanel(Clone)/ModeUI/BtnSurvival");
		// The panel is ready once it shows the owned ticket count.
		game.Until(() => game.Shows("NumTxt \"" + ticket + "\""));
		return game;
	}

	[Fact]
	public void J15_survival_spends_the_chosen_tickets_for_three_lives_each()
	{
		using (Session game = Tickets(3, false))
		{
			game.Player.Run("click " + Enter + "EnterPanel/MainPanel/ticket/GetTicktBtn");
			// With free false, the free ticket reads 0/1. The buyable ticket costs 30 and reads
			// 1/1.
			Assert.Contains("FreeItem\n    CountTxt \"0/1\"", game.Tree(Enter + "TicketPanel"));
			Assert.Contains("BuyItem\n    PriceTxt \"30\"\n    CountTxt \"1/1\"", game.Tree(Enter + "TicketPanel"));
			game.Player.Run("click " + Enter + "TicketPanel/BackBtn");
			// One Btnup raises the chosen tickets from one to two. At three lives each the label
			// reads x 6, and the grant request carries ticketnum 2.
			game.Player.Run("click " + Enter + "EnterPanel/MainPanel/Contain1/Btnup");
			Assert.Contains("Textnum \"x 6\"", game.Tree(Enter));
			game.Player.Run("click " + Enter + "EnterPanel/MainPanel/Contain1/MatchBtn");
			game.Until(() => game.Shows("MixAnimalSelectPanel(Clone)") && game.Shows("SpaceBg(Clone)"), 400);
			Assert.True(game.Received("http ReqIntoFRoom {\"c\":\"3\",\"ver\":\"1.0.0\",\"model\":\"0\",\"scene\":\"1201\",\"ticketnum\":\"2\""));
		}
	}

	[Theory]
	[InlineData(true, "EnterPanel/MainPanel/ticket/GetTicktBtn", "TicketPanel/FreeItem/BuyBtn", 1, "今日已领取过")]
	[InlineData(false, null, "EnterPanel/MainPanel/Contain1/Btnup", 10, "最多投放30个初始生命值")]
	public void J15_the_ticket_checks_tell_why(bool free, string open, string button, int clicks, string message)
	{
		// With 12 tickets, a free ticket already taken (free true) refuses another claim.
		// Otherwise ten Btnup clicks from one ticket would reach 11 tickets, 33 lives, past the
		// cap of 30.
		using (Session game = Tickets(12, free))
		{
			if (open != null)
				game.Player.Run("click " + Enter + open);
			for (int i = 0; i < clicks; i++)
				game.Player.Run("click " + Enter + button);
			game.Until(() => game.Shows(message));
		}
	}

	[Fact]
	public void J15_below_the_open_rank_the_survival_panel_shows_its_locked_content()
	{
		// The default maxLevel of 3 is too low: the panel shows Contain2 and no match button.
		using (Session game = Lobby())
		{
			game.Player.Run("click UIRoot/UILayer/LoginPanel(Clone)/ModeUI/BtnSurvival");
			game.Until(() => game.Tree().Contains("SurvivalEnterPanel(Clone)"));
			Assert.Contains("Contain2", game.Tree(Enter));
			Assert.DoesNotContain("MatchBtn", game.Tree(Enter));
		}
	}

	[Fact]
	public void J16_an_unfinished_survival_battle_is_offered_and_resumed()
	{
		// CheckConnect reports room 31 on scene 1201, which brings up the resume prompt.
		// Confirming asks for a survival grant again, and its ticketnum is left unchecked.
		using (Session game = Lobby(http: ", 'CheckConnect': { 'replies': [ { 'type': 'RetCheckConnect', 'fields': { 'RoomId': 31, 'Sceneid': 1201 } } ] }" + Survival))
		{
			game.Until(() => game.Shows("检测到你有一场生存模式仍在进行，是否恢复战斗？"));
			game.Player.Run("click UIRoot/UILayer/BattleReconnectPanel(Clone)/SuretBtn");
			game.Until(() => game.Shows("MixAnimalSelectPanel(Clone)") && game.Shows("SpaceBg(Clone)"), 400);
			Assert.True(game.Received("http ReqIntoFRoom {\"c\":\"3\",\"ver\":\"1.0.0\",\"model\":\"0\",\"scene\":\"1201\""));
		}
	}
}
