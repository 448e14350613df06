/*
 * Drives the leaderboard, season rank, maintenance notice and game guide screens through Session.
 * Each test boots to the lobby with canned HTTP reply fragments joined by commas. It then clicks
 * or toggles UI paths and waits with Until for text to render. Last it checks the printed UI tree
 * and the request lines in the server log. The constants hold shared UI paths and reply fragments.
 */
using Xunit;

public class RankTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string Rank = "UIRoot/UILayer/GlobalRankPanel(Clone)/mainPanel/";
	/// <summary>
	/// Card points at the first player card in the scroll list; with Level as the reply, that card
	/// holds its single listed player.
	/// </summary>
	const string Card = Rank + "content/Scroll View/Viewport/Content/playerCardWrapper(Clone)/playerCard/";
	const string Guide = "UIRoot/UILayer/GameGuidePanel(Clone)/";
	const string Track = Guide + "UIHelperTab/UIHelperTab0(Clone)/";
	const string Top = "UIRoot/TopUILayer";
	/// <summary>
	/// Level lists one player with Id 8, and its SelfInfo has no Rank, which the tests expect to
	/// render as 榜外 in myCardWrapper.
	/// </summary>
	const string Level = "'GLevelRank': { 'replies': [ { 'type': 'RetGLevelRankList', 'fields': { 'Players': [ { 'Id': 8, 'Account': '老虎王', 'Level': 6, 'Stars': 2, 'MaxLevel': 51, 'MaxStars': 7 } ], 'SelfInfo': { 'Id': 7, 'Level': 3, 'MaxLevel': 3 } } } ] }";
	const string Fans = "'FansNumRank': { 'replies': [ { 'type': 'RetFansNumRankList', 'fields': { 'Players': [ { 'Id': 10, 'Account': '粉丝王', 'IncFanNum': 30, 'AllFanNum': 900 } ], 'SelfInfo': { 'Id': 7, 'Rank': 0 } } } ] }";
	/// <summary>
	/// Score's SelfInfo Rank of 120 is still expected to show 榜外 on the score tabs. Fans' SelfInfo
	/// has Rank 0, and that tab skips the check.
	/// </summary>
	const string Score = "'ScoreNumRank': { 'replies': [ { 'type': 'RetScoreNumRankList', 'fields': { 'Players': [ { 'Id': 9, 'Account': '小狐', 'Score': 8000, 'Kind': 1001 } ], 'SelfInfo': { 'Id': 7, 'Rank': 120, 'Score': 10 } } } ] }";
	const string Achieved = "'AchievementList': { 'replies': [ { 'type': 'RetAchievementList', 'fields': { 'achlist': [ 3, 0, 0, 0, 0, 0, 0, 0, 0, 0 ] } } ] }";



	[Fact]
	public void J26_leaderboard_shows_the_season_rank_players_and_follows_from_a_card()
	{
		// The AddFollow reply names Uid 8, the Id of the one listed player.
		using (Session game = Session.Lobby(Level + ", 'AddFollow': { 'replies': [ { 'type': 'RetAddFollow', 'fields': { 'Uid': 8 } } ] }"))
		{
			game.Run("click " + Lobby + "/BtnRank");
			// Until ticks frames until the leaderboard reply renders; asserting right after the
			// click would race the HTTP answer.
			game.Until(() => game.Shows("老虎王"));
			string rank = game.Tree(Rank);
			Assert.Contains("score_or_incFans \"当前赛季段位\"", rank);
			Assert.Contains("RankName \"白银V\"", game.Tree(Card + "Rank"));
			Assert.Contains("x 7", game.Tree(Card + "TotalRank"));
			Assert.Contains("rankText \"榜外\"", game.Tree(Rank + "content/myCardWrapper"));
			game.Run("click " + Card + "followBtn");
			game.Until(() => game.Shows("关注成功"));
			Assert.Contains("已关注", game.Tree(Card + "followBtn"));
			// The logged request begins with the AddFollow message type number as field c; the
			// next assertion reads the same line for the target u of 8.
			Assert.True(game.Received("http AddFollow {\"c\":\"" + (int)usercmd.MsgType.AddFollow));
			Assert.Contains("\"u\":\"8\"", game.Server.Log.Find(l => l.StartsWith("http AddFollow")));
			game.Run("click " + Rank + "helpText");
			// The rules text is compared with RulesConfig's rule_of_rank entry, so editing that
			// config text does not break the check.
			Assert.Contains(RulesConfig.get("rule_of_rank"), game.Tree("UIRoot/UILayer/GlobalRankPanel(Clone)/rules"));
		}
	}

	/// <summary>
	/// Each row gives a tab, the t value its ScoreNumRank or FansNumRank request must carry, the
	/// header it shows, and a name from the matching reply: 小狐 from Score, 粉丝王 from Fans.
	/// </summary>
	[Theory]
	[InlineData("endlessMode", "12", "最高分", "小狐")]
	[InlineData("timedMode", "13", "最高分", "小狐")]
	[InlineData("advancedMode", "4", "击杀数", "小狐")]
	[InlineData("fansCount", "2", "本周新增", "粉丝王")]
	public void Leaderboard_tabs_ask_for_their_list_and_change_the_headers(string tab, string t, string header, string shows)
	{
		using (Session game = Session.Lobby(Level + ", " + Score + ", " + Fans))
		{
			game.Run("click " + Lobby + "/BtnRank", "toggle " + Rank + "pages/" + tab);
			game.Until(() => game.Shows(shows));
			Assert.Contains("score_or_incFans \"" + header + "\"", game.Tree(Rank + "content/attributes"));
			// FindLast takes the newest score or fans request, so an older request in the log
			// cannot satisfy the check.
			Assert.Contains("\"t\":\"" + t + "\"", game.Server.Log.FindLast(l => l.StartsWith("http ScoreNumRank") || l.StartsWith("http FansNumRank")));
			if (tab != "fansCount")
			{
				Assert.Contains("rankText \"榜外\"", game.Tree(Rank + "content/myCardWrapper"));
			}
		}
	}

	[Fact]
	public void J26_the_leaderboard_tabs_switch_as_one_and_back_to_the_season_rank_asks_again()
	{
		using (Session game = Session.Lobby(Level + ", " + Score))
		{
			game.Run("click " + Lobby + "/BtnRank", "toggle " + Rank + "pages/endlessMode");
			game.Until(() => game.Shows("小狐"));
			// Counts GLevelRank requests before switching back, so the wait below passes only on a
			// new request, not the one sent when the panel opened.
			int asked = game.Server.Log.FindAll(l => l.StartsWith("http GLevelRank")).Count;
			game.Run("click " + Rank + "pages/gameRankMode");
			// The page toggles act as one group: after the click only gameRankMode is on, and the
			// children must appear in this order.
			Assert.Matches(@"^pages\s+endlessMode \[off\]\s+timedMode \[off\]\s+advancedMode \[off\]\s+fansCount \[off\]\s+gameRankMode \[on\]\s*$", game.Tree(Rank + "pages"));
			game.Until(() => game.Server.Log.FindAll(l => l.StartsWith("http GLevelRank")).Count > asked);
		}
	}

	/// <summary>
	/// One row answers AddFollow with Ret 69 and expects that message; the other gives no AddFollow
	/// reply and expects the network error. Both must leave the button at +关注.
	/// </summary>
	[Theory]
	[InlineData(", 'AddFollow': { 'replies': [ { 'type': 'RetAddFollow', 'fields': { 'Ret': 69 } } ] }", "对方今日受关注数已达上限")]
	[InlineData("", "网络错误")]
	public void A_refused_or_unanswered_follow_leaves_the_card_unfollowed(string follow, string message)
	{
		using (Session game = Session.Lobby(Level + follow))
		{
			game.Run("click " + Lobby + "/BtnRank");
			game.Until(() => game.Shows("老虎王"));
			game.Run("click " + Card + "followBtn");
			game.Until(() => game.Shows(message));
			Assert.Contains("+关注", game.Tree(Card + "followBtn"));
		}
	}

	[Fact]
	public void J28_the_season_check_shows_the_new_rank_its_stars_and_reward()
	{
		// No click comes before the wait, so the CheckSeason request is made by the lobby itself.
		// NewLevel 6 with NewScores 2 is expected as 白银V.
		using (Session game = Session.Lobby("'CheckSeason': { 'replies': [ { 'type': 'RetCheckSeason', 'fields': { 'NewLevel': 6, 'NewScores': 2, 'Objs': [ { 'Id': 2001, 'Num': 100 } ] } } ] }"))
		{
			game.Until(() => game.Shows("白银V"));
			string reward = game.Tree("UIRoot/UILayer/RankStarPanel(Clone)/RankReward");
			Assert.Contains("Text \"100\"", reward);
			// One Objs entry gives one reward slot, so a second slot named Item (1) must not
			// exist.
			Assert.DoesNotContain("Item (1)", reward);
			Assert.Contains("RankName \"白银V\"", game.Tree(Lobby));
		}
	}

	/// <summary>
	/// Level 5 with 2 stars pages to the next rank; level 0 with 0 stars shows the rank data error
	/// instead.
	/// </summary>
	[Theory]
	[InlineData(5, 2, "下个段位")]
	[InlineData(0, 0, "段位数据出错，请重试！")]
	public void Rank_help_pages_to_the_next_rank_and_shows_its_rules(int level, int stars, string shows)
	{
		string me = "'SnsDetailInfo': { 'replies': [ { 'type': 'RetSnsDetailInfo', 'fields': { 'Id': 7, 'Account': 'guest7', 'Icon': 2, 'Age': 18, 'Level': " + level + ", 'Scores': " + stars + " } } ] }";
		using (Session game = Session.Lobby(me))
		{
			game.Run("click " + Lobby + "/visitor");
			game.Until(() => game.Shows("岁"));
			// Opens the profile, its rank help, pages right once, then opens that page's help. The
			// expected text may be in the title or the description, so both trees are joined.
			game.Run("click UIRoot/UILayer/ProfilePanel(Clone)/Home/Headicon/Duanwei/helpIcon", "click UIRoot/UILayer/RankShowPanel(Clone)/rightBtn", "click UIRoot/UILayer/RankShowPanel(Clone)/helpIcon");
			Assert.Contains(shows, game.Tree("UIRoot/UILayer/RankShowPanel(Clone)/PanelTitle") + game.Tree("UIRoot/UILayer/RankDescPanel(Clone)"));
			if (level > 0)
			{
				Assert.Contains("白银V", game.Tree("UIRoot/UILayer/RankShowPanel(Clone)/Title"));
				// Newlines are replaced first because .* does not match across lines; the
				// description must quote 青铜I as the current rank.
				Assert.Matches("当前段位（青铜I）.*排名在前\\d+名，加1星", game.Tree("UIRoot/UILayer/RankDescPanel(Clone)").Replace("\n", " "));
			}
		}
	}

	[Fact]
	public void J29_the_maintenance_marquee_scrolls_the_pushed_text()
	{
		// Not Session.Lobby: the notice is added as a new key in the team section of
		// LoginTests.Replies, not appended after BReConnect's reply.
		using (Session game = new Session(LoginTests.Replies.Replace("'team': {", "'team': { 'MaintainNotice': { 'replies': [ { 'type': 'RetMaintainNotice', 'fields': { 'MsgType': 1, 'Text': '今晚十点停服维护' } } ] },")))
		{
			game.Until(() => game.Shows("今晚十点停服维护"));
			Assert.True(game.Received("team MaintainNotice"));
			Assert.Contains("ScrollDialog", game.Tree(Top + "/DialogUI"));
		}
	}

	[Fact]
	public void J30_the_guide_shows_its_tabs_and_the_codex_and_claims_an_avatar()
	{
		// AddIcon answers with icons [2]; the 兔子 entry is expected to move from 可领取 to 已领取 after
		// the claim.
		using (Session game = Session.Lobby(Achieved + ", 'AddIcon': { 'replies': [ { 'type': 'RetAddIcon', 'fields': { 'icons': [ 2 ] } } ] }"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnHelp");
			// Waits for the first tab's list to hold the 兔子,2 entry before clicking into it.
			game.Until(() => game.Tree(Track).Contains("兔子,2"));
			Assert.Contains("Tag6", game.Tree(Guide + "Index"));
			Assert.True(game.Received("http GetIcons"));
			game.Run("click " + Track + "Bg/Land/Viewport/Content/兔子,2");
			string info = game.Tree(Track + "AnimalInfo");
			Assert.Contains("\"兔子\"", info);
			Assert.Contains("陆地速度", info);
			Assert.Contains("进化为兔子，可以吃掉老鼠了", info);
			Assert.Contains("可领取", info);
			game.Run("click " + Track + "AnimalInfo/MainBg/Table/BtnGetHeadIcon");
			game.Until(() => game.Shows("获得 兔子 头像"));
			Assert.True(game.Received("http AddIcon {\"c\":\"" + (int)usercmd.MsgType.AddIcon));
			Assert.Contains("已领取", game.Tree(Track + "AnimalInfo"));
		}
	}

	[Fact]
	public void J30_the_guide_tabs_switch_as_one_and_its_close_button_uncovers_the_lobby()
	{
		using (Session game = Session.Lobby(Achieved))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnHelp");
			game.Until(() => game.Tree(Track).Contains("兔子,2"));
			Assert.DoesNotContain("GROUP", game.Tree(Guide));
			game.Run("click " + Guide + "Index/Tag2");
			// Clicking Tag2 turns every other tag off and swaps the content to UIHelperTab1.
			Assert.Matches(@"^Index\s+Tag1 \[off\]\s+Tag2 \[on\]\s+Tag3 \[off\]\s+Tag4 \[off\]\s+Tag5 \[off\]\s+Tag6 \[off\]\s*$", game.Tree(Guide + "Index"));
			Assert.Matches(@"^UIHelperTab\s+UIHelperTab1\(Clone\)", game.Tree(Guide + "UIHelperTab"));
			game.Run("click " + Guide + "CloseBtn");
			// Checks the whole tree, so any remaining guide panel node fails the test.
			Assert.False(game.Shows("GameGuidePanel(Clone)"));
		}
	}

	/// <summary>
	/// Tag2 and Tag3 are map tabs and 鳄鱼,4 a codex entry that are still locked with Achieved; each
	/// click must show its unlock text.
	/// </summary>
	[Theory]
	[InlineData("Index/Tag2", "丛林地图中任意模式达到鳄鱼及以上解锁海洋地图")]
	[InlineData("Index/Tag3", "海洋地图中任意模式达到魔鬼鱼及以上解锁天空地图")]
	[InlineData("Bg/Land/Viewport/Content/鳄鱼,4", "任意模式中达到该动物即可解锁")]
	public void The_codex_tells_how_to_unlock_a_locked_map_or_animal(string part, string message)
	{
		using (Session game = Session.Lobby(Achieved))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnHelp");
			game.Until(() => game.Tree(Track).Contains("兔子,2"));
			game.Run("click " + Track + part);
			game.Until(() => game.Shows(message));
		}
	}
}
