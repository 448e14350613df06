using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChatShareTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string Chat = "UIRoot/UILayer/ChatPanel(Clone)";
	const string Share = "UIRoot/UILayer/ShareGamePanel(Clone)";
	const string Me = "{ 'Id': 7, 'Account': 'guest7' }";
	const string Ming = "{ 'Id': 8, 'Account': 'xiaoming', 'Sex': 1 }";

	/// <summary>
	/// Every channel answers with RetChatPrivate. to stays "null" except for private messages.
	/// </summary>
	static string Said(string text, string from, string to = "null")
	{
		return "{ 'type': 'RetChatPrivate', 'fields': { 'Text': '" + text + "', 'FromDetail': " + from + ", 'ToDetail': " + to + " } }";
	}

	/// <summary>
	/// The fragments go at the start of their objects, so each must end with a comma. Speakers
	/// relies on the 'JiangGuo': 200 text in LoginTests.Replies.
	/// </summary>
	static Session Lobbied(string http, string team = "", int speakers = 3)
	{
		string replies = LoginTests.Replies.Replace("'http': {", "'http': {" + http).Replace("'team': {", "'team': {" + team)
			.Replace("'JiangGuo': 200", "'JiangGuo': 200, 'Speaker': " + speakers);
		// ChatManager.Instance keeps messages across sessions; cleared so views show only this
		// test's messages.
		ChatManager.Instance.worldMsgQueue.Clear();
		ChatManager.Instance.teamMsgQueue.Clear();
		ChatManager.Instance.privateMsgDic.Clear();
		ChatManager.Instance.privateTargetQueue.Clear();
		Session game = new Session(replies);
		game.Until(() => game.Received("team BReConnect"));
		game.Player.Tick(5);
		return game;
	}

	static void Say(Session game, string text, string answer = null)
	{
		game.Player.Run("type " + Chat + "/InputField " + text);
		game.Player.Run("click " + Chat + "/SendBtn");
		game.Player.Tick(10);
		if (answer != null)
		{
			game.Until(() => game.Shows(answer));
		}
	}

	static void Profile(Session game)
	{
		// Opens player 8's profile directly, then the private chat from it.
		ProfileManager.ShowPanel(8);
		game.Until(() => game.Tree("UIRoot/UILayer/ProfilePanel(Clone)").Contains("xiaoming"));
		game.Player.Run("click UIRoot/UILayer/ProfilePanel(Clone)/Home/otherBtns/privateChatBtn");
		game.Player.Tick(5);
	}

	/// <summary>
	/// IsFollow decides whether private chat may open (see
	/// Chat_private_only_with_a_followed_player).
	/// </summary>
	static string Sns(bool follow)
	{
		return "'SnsDetailInfo': { 'replies': [ { 'type': 'RetSnsDetailInfo', 'fields': { 'Id': 8, 'Account': 'xiaoming', 'IsFollow': " + (follow ? "true" : "false") + " } } ] },";
	}

	[Fact]
	public void J36_chat_sends_and_shows_world_private_and_team_messages()
	{
		// Team endpoints 60, 61 and 62 carry world, private and team chat. Each echoes the
		// player's message, then answers as xiaoming.
		string team = "'60': { 'request': 'RetChatPrivate', 'replies': [ " + Said("hi all", Me) + ", " + Said("你好呀", Ming) + " ] },"
			+ "'61': { 'request': 'RetChatPrivate', 'replies': [ " + Said("在吗", Me, Ming) + ", " + Said("在的", Ming, Me) + " ] },"
			+ "'62': { 'request': 'RetChatPrivate', 'replies': [ " + Said("开团", Me) + ", " + Said("来了", Ming) + " ] },";
		using (Session game = Lobbied(Sns(true), team))
		{
			game.Player.Run("click " + Lobby + "/ChatPreview");
			Say(game, "hi all", "你好呀");
			Assert.True(game.Received("team 60 {\"Text\":\"hi all\""));
			string world = game.Tree(Chat + "/WorldChatView");
			Assert.Contains("NameText \"guest7\"", world);
			Assert.Contains("Text \"你好呀\"", world);
			// Three speakers at start; the world message used one.
			Assert.Contains("SpeekerCount \"2\"", world);
			Assert.Contains("[xiaoming]:你好呀", game.Tree(Lobby + "/ChatPreview"));

			Profile(game);
			Say(game, "在吗", "在的");
			Assert.True(game.Received("team 61 {\"Text\":\"在吗\""));
			// The private message goes to xiaoming's Id 8.
			Assert.Contains("\"Id\":8", game.Server.Log.Find(l => l.StartsWith("team 61")));
			string priv = game.Tree(Chat + "/PrivateChatView");
			Assert.Contains("NameText \"xiaoming\"", priv);
			Assert.Contains("Text \"在的\"", priv);

			// Joining a team is simulated locally, without the server; the leader names the team
			// title.
			ChatManager.Instance.leader = "guest7";
			ChatManager.DispatchEvent(ChatEvent.JOIN_TEAM_SUCCESS);
			ModuleManager.Show(ModuleType.CHAT_PANEL, ChatPanel.Status.TeamChat);
			game.Player.Tick(2);
			Say(game, "开团", "来了");
			Assert.True(game.Received("team 62 {\"Text\":\"开团\""));
			string teamView = game.Tree(Chat + "/TeamChatView");
			Assert.Contains("TeamChatTitle \"guest7的队伍\"", teamView);
			Assert.Contains("Text \"来了\"", teamView);
			// Reset because ChatManager state outlasts the session.
			ChatManager.Instance.leader = null;
		}
	}

	[Fact]
	public void J36_the_private_chat_lists_each_friend_by_name()
	{
		string friends = "'RelationStat': { 'replies': [ { 'type': 'RetRelationStat', 'fields': { 'FollowNum': 2 } } ] },"
			+ "'FollowList': { 'replies': [ { 'type': 'RetFollowList', 'fields': { 'Players': [ { 'Id': 20, 'Account': 'guest20', 'RelType': 4 }, { 'Id': 21, 'Account': 'guest21', 'Icon': 3, 'RelType': 4 } ] } } ] },";
		using (Session game = Lobbied(friends))
		{
			const string Cards = "UIRoot/UILayer/FriendUIRelation(Clone)/Bg1/PAGE/Page1/List/";
			game.Player.Run("click " + Lobby + "/BtnRelation");
			game.Until(() => game.Shows("guest21"));
			// The panel is closed between the two cards, so the list must keep the first friend.
			game.Player.Run("click " + Cards + "Card1/Chat");
			game.Player.Tick(5);
			game.Player.Run("click " + Chat + "/CloseBtn");
			game.Player.Run("click " + Cards + "Card2/Chat");
			game.Player.Tick(5);
			string list = game.Tree(Chat + "/PrivateChatView/FriendToggleList");
			Assert.Contains("NameText \"guest20\"", list);
			// guest20 has no Icon and is still listed.
			Assert.Contains("NameText \"guest21\"", list);
		}
	}

	[Theory]
	[InlineData("", 3, false, "请输入聊天内容")]
	[InlineData("你这个傻瓜", 3, false, "team 60 {\"Text\":\"你这个*\"")]
	[InlineData("你这个Fuck", 3, false, "team 60 {\"Text\":\"你这个*\"")]
	[InlineData("hi", 0, false, "SpeakerNotEnough")]
	[InlineData("hi", 0, true, "小蘑菇不足，无法兑换小喇叭")]
	public void Chat_checks_empty_text_dirty_words_and_no_speaker_left(string text, int speakers, bool autoBuy, string shown)
	{
		// ret 2 on BuySkin gives the mushroom shortage message.
		string buy = "'BuySkin': { 'replies': [ { 'type': 'RetBuySkin', 'fields': { 'ret': 2, 'itemid': 195001 } } ] },";
		using (Session game = Lobbied(buy, "'60': { 'request': 'RetChatPrivate', 'replies': [ " + Said("hi", Me) + " ] },", speakers))
		{
			game.Player.Run("click " + Lobby + "/ChatPreview");
			if (autoBuy)
			{
				game.Player.Run("toggle " + Chat + "/WorldChatView/SpeekerCount/AutoBuySpeaker");
			}
			Say(game, text);
			// shown is either a UI text or the start of a logged request; a dirty word is sent as
			// a single "*".
			Assert.True(game.Shows(shown) || game.Received(shown), shown);
			// A message goes out only with a speaker left and non-empty text.
			Assert.Equal(speakers > 0 && text != "", game.Received("team 60"));
			// With no speaker left, auto-buy tries BuySkin instead.
			Assert.Equal(autoBuy, game.Received("http BuySkin {\"c\":\"50\""));
			// The flag lives on ChatManager and would leak into later tests.
			ChatManager.Instance.IsAutoBuySpeaker = false;
		}
	}

	[Fact]
	public void Chat_private_only_with_a_followed_player()
	{
		using (Session game = Lobbied(Sns(false)))
		{
			Profile(game);
			Assert.True(game.Shows("关注以后才能私聊哦！"));
			Assert.False(game.Shows("ChatPanel(Clone)"));
		}
	}

	[Fact]
	public void J44_share_panel_shows_url_qr_code_rewards_copies_and_shares()
	{
		using (Session game = Lobbied("'ShareData': { 'replies': [ { 'type': 'RetShareObject', 'fields': { 'daynum': 5, 'totalnum': 30 } } ] },"))
		{
			game.Player.Run("click " + Lobby + "/ButtonGroup/BtnShare");
			game.Until(() => game.Shows("Total \"30\""));
			string url = ShareTool.Instance.PersonalShareUrl;
			string panel = game.Tree(Share);
			Assert.Contains("Today \"5\"", panel);
			Assert.Contains("BtnGetMoney [on]", panel);
			Assert.Contains("URL \"" + url + "\"", panel);
			string read = null;
			// ReadQRCode answers through a callback, so decoding is retried until read is set.
			game.Until(() =>
			{
				Sprite qr = game.Player.Find(Share + "/mainPanel/MoneyContent/QRCode").GetComponent<Image>().sprite;
				ShareTool.Instance.ReadQRCode(qr.texture.GetPixels(), qr.texture.width, qr.texture.height, s => read = s);
				return read != null;
			});
			Assert.Equal(url, read);
			Assert.True(game.Received("http ShareData {\"c\":\"39\""));

			game.Player.Run("click " + Share + "/mainPanel/MoneyContent/Copy");
			Assert.True(game.Shows("复制成功"));
			game.Player.Run("click " + Share + "/mainPanel/Share");
			game.Player.Run("click " + Share + "/SharePanel/Buttons/WXFriend");
			// Sharing to a WeChat friend reports the daily share task.
			game.Until(() => game.Received("http ShareDailyTask"));
		}
	}

	[Theory]
	[InlineData("  ", "兑换码不能为空")]
	[InlineData("[abc]", "输入验证码错误或已被兑换")]
	public void J44_exchange_code_checks(string code, string shown)
	{
		// Ret=false encodes to an empty body, which the game ignores: an unknown field 2 makes a body that reads as Ret=false
		using (Session game = Lobbied("'ExchangeActCode': { 'replies': [ { 'type': 'RetGateAddr', 'fields': { 'Key': 'x' } } ] },"))
		{
			game.Player.Run("click " + Lobby + "/ButtonGroup/BtnShare");
			game.Player.Tick(2);
			game.Player.Run("toggle " + Share + "/mainPanel/Btns/BtnGetMoney");
			game.Player.Run("click " + Share + "/mainPanel/WechatContent/RewardBtn");
			game.Player.Run("type " + Share + "/WechatRewartPanel/InputField " + code);
			game.Player.Run("click " + Share + "/WechatRewartPanel/GetBtn");
			game.Until(() => game.Shows(shown));
			// A blank code sends nothing; "[abc]" is sent as "abc".
			Assert.Equal(code.Trim() != "", game.Server.Log.Exists(l => l.StartsWith("http ExchangeActCode") && l.Contains("\"actcode\":\"abc\"")));
		}
	}

	[Fact]
	public void J45_screenshot_share_captures_the_screen_and_shares_it()
	{
		using (Session game = BattleTests.Lobby(push: ", { 'cmd': 'Death', 'type': 'MsgDeath', 'fields': { 'Id': 7, 'killId': 8, 'killName': 'bob', 'animalid': 1 } }"))
		{
			game.Player.Run("click " + Lobby + "/JungleView/TimeBtn");
			game.Until(() => game.Shows("你被 "), 400);
			// One more tick, so the death UI's share button can take the click.
			game.Player.Tick(1);
			game.Player.Run("click UIRoot/UILayer/BattleUI(Clone)/DeathUI/BtnShareImage");
			game.Until(() => game.Shows("SharePanel"));
			const string panel = "UIRoot/UILayer/ShareScreenshotPanel(Clone)/Content";
			Assert.NotNull(game.Player.Find(panel + "/Screenshot").GetComponent<RawImage>().texture);
			Assert.False(game.Shows("截屏分享失败，请稍后再试。"));
			// The QQ share is observed only through what it writes to the console.
			StringWriter log = new StringWriter();
			TextWriter stdout = System.Console.Out;
			System.Console.SetOut(log);
			game.Player.Run("click " + panel + "/SharePanel/Buttons/QQ");
			System.Console.SetOut(stdout);
			Assert.Contains("share to QQ: imagePath=", log.ToString());
			Assert.Contains("ClScreenshot", log.ToString());
		}
	}
}
