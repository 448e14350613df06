/*
 * Drives the friend and relation screens of a logged-in Session against a scripted server. Each
 * test splices JSON reply fragments into LoginTests.Replies. Lobbied builds that session and waits
 * for the team BReConnect reply. FollowPage and FindPage then open the relation panel and wait
 * until "a15" is listed, and FindPage moves on to the find-player panel. Tests act through clicks,
 * typing, toggles, gps readings and shakes, then read the rendered tree and the server's request
 * log. Several tests reset singletons afterwards, because that state outlives a Session.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FriendTests
{
	/// <summary>
	/// Scene paths of the lobby, the relation panel, its follows page and the find-player panel.
	/// Instantiated prefabs carry the "(Clone)" suffix that Unity gives them.
	/// </summary>
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string Relation = "UIRoot/UILayer/FriendUIRelation(Clone)";
	const string Follows = Relation + "/Bg1/PAGE/Page1";
	const string Find = "UIRoot/UILayer/FriendUIFindPlayer(Clone)/Bg1";
	/// <summary>
	/// A pipe-separated gps reading. The nearby request sends the third field as Latitude and the
	/// fourth as Longitude, and the radar sends them as y and x, followed by the city name and
	/// code.
	/// </summary>
	const string Gps = "1|0|121.47|31.23|x|y|上海市|021";

	/// <summary>
	/// Relation counts that feed the tab labels. Six follows give the "(6)" label, and BlackNum 1
	/// is the count the unblock test watches drop to 0.
	/// </summary>
	const string Stat = "'RelationStat': { 'replies': [ { 'type': 'RetRelationStat', 'fields': { 'FollowNum': 6, 'FansNum': 2, 'BlackNum': 1, 'BansNum': 1 } } ] },";
	/// <summary>
	/// Six follows, enough for two pages. The fields make each sort order put a different player
	/// first: a12 has the highest State, a13 the latest FollowTime and a11 the most Fans.
	/// </summary>
	const string FollowList = @"'FollowList': { 'replies': [ { 'type': 'RetFollowList', 'fields': { 'Players': [
      { 'Id': 11, 'Account': 'a11', 'Icon': 1, 'RelType': 2, 'State': 0, 'FollowTime': 5, 'Follows': 1, 'Fans': 9 },
      { 'Id': 12, 'Account': 'a12', 'Icon': 1, 'RelType': 4, 'State': 2, 'FollowTime': 1, 'Fans': 3 },
      { 'Id': 13, 'Account': 'a13', 'Icon': 1, 'RelType': 2, 'State': 1, 'FollowTime': 9 },
      { 'Id': 14, 'Account': 'a14', 'Icon': 1, 'RelType': 2 }, { 'Id': 15, 'Account': 'a15', 'Icon': 1, 'RelType': 2 },
      { 'Id': 16, 'Account': 'a16', 'Icon': 1, 'RelType': 2 } ] } } ] },";
	/// <summary>
	/// One nearby user at distance 120, rendered as "120m". Reused as the nearby, radar and shake
	/// reply.
	/// </summary>
	const string Near = "{ 'type': 'UsersNearby', 'fields': { 'Users': [ { 'Id': 21, 'Account': 'guest21', 'Icon': 1, 'Distance': 120 } ] } }";
	/// <summary>
	/// Found ends with a comma so another entry can follow it, and Followed does not. Callers
	/// therefore add the comma after Followed, or trim Found when it comes last.
	/// </summary>
	const string Found = "'SearchUser': { 'replies': [ { 'type': 'RetSearchUsers', 'fields': { 'Players': [ { 'Id': 9, 'Account': 'guest9', 'Icon': 1, 'Age': 18 } ] } } ] },";
	const string Followed = "'AddFollow': { 'replies': [ { 'type': 'RetAddFollow', 'fields': { 'Uid': 9 } } ] }";

	/// <summary>
	/// Inserts the extra replies at the start of the 'http' object, which is why every fragment
	/// ends with a comma, and can swap the login account. It then waits for BReConnect and ticks 5
	/// frames so the lobby is ready. The follow sort type is reset first because FriendFollowData
	/// is a singleton that a sort test may have changed.
	/// </summary>
	static Session Lobbied(string http, string account = "guest7")
	{
		SingletonBase<FriendFollowData>.Ins.CurrentSortType = SortType1.TypeA;
		Session game = new Session(LoginTests.Replies.Replace("'http': {", "'http': {" + http + ",").Replace("'Account': 'guest7'", "'Account': '" + account + "'"));
		game.Until(() => game.Received("team BReConnect"));
		game.Player.Tick(5);
		return game;
	}

	static Session FollowPage()
	{
		// Uid 12 is the player that RetUnFollow confirms, and 31 is the blocked player that
		// DelBanList removes.
		Session game = Lobbied(Stat + FollowList + @"
    'UnFollow': { 'replies': [ { 'type': 'RetUnFollow', 'fields': { 'Ret': 0, 'Uid': 12 } } ] },
    'GetBanList': { 'replies': [ { 'type': 'RetBanInfoList', 'fields': { 'Data': [ { 'ToId': 31, 'Account': 'bad31', 'Icon': 1, 'Time': 7300 } ] } } ] },
    'DelBanList': { 'replies': [ { 'type': 'RetDelBanList', 'fields': { 'Uid': 31 } } ] }");
		game.Player.Run("click " + Lobby + "/BtnRelation");
		game.Until(() => game.Shows("\"a15\""));
		return game;
	}


	/// <summary>
	/// Walks the follows tab from paging through unfollowing, then the blacklist tab through
	/// unblocking.
	/// </summary>
	[Fact]
	public void J37_relations_list_pages_unfollows_and_unblocks()
	{
		using (Session game = FollowPage())
		{
			string tree = game.Tree(Relation);
			// The tab labels carry the RelationStat counts, and six follows start on page 1 of 2.
			Assert.Contains("Label \"关注<size=24>(6)</size>\"", tree);
			Assert.Contains("Label \"黑名单<size=24>(1)</size>\"", tree);
			Assert.Contains("PageIndex \"1/2\"", tree);
			Assert.Contains("PlayerName \"a12\"", game.Tree(Follows + "/List/Card1"));
			// Paging right and back returns to page one, where Card1 is a12 under the default
			// order. That is the player unfollowed once the message box is confirmed.
			game.Run("click " + Follows + "/TurnPage/BtnRight");
			Assert.Contains("PageIndex \"2/2\"", game.Tree(Follows));
			game.Run("click " + Follows + "/TurnPage/BtnLeft", "click " + Follows + "/List/Card1/CancelFollow");
			game.Until(() => game.Shows("确定取消Ta的关注 ? "));
			game.Player.Run("click UIRoot/UILayer/MessageBox(Clone)/Table/BtnOK");
			// The follow count drops from 6 to 5 only after the RetUnFollow reply. The logged
			// request ends with u=12 and the session cookie.
			game.Until(() => game.Shows("关注<size=24>(5)</size>"));
			Assert.EndsWith("\"u\":\"12\"} cookie=sid=1", game.Server.Log.Find(l => l.StartsWith("http UnFollow")));
			Assert.DoesNotContain("\"a12\"", game.Tree(Follows));
			// Switching from tab 1 to tab 4 opens the blacklist, whose entry with Time 7300 shows
			// the AddTime text checked next.
			game.Run("toggle " + Relation + "/Bg1/INDEX/Index1", "toggle " + Relation + "/Bg1/INDEX/Index4");
			game.Until(() => game.Shows("AddTime \"2小时前\""));
			// Removing card 1 sends DelBanList with toid 31 and admin 0, and the blacklist label
			// falls to 0.
			game.Run("click " + Relation + "/Bg1/PAGE/Page4/List/Card1/BtnRemove");
			game.Until(() => game.Shows("移除黑名单成功"));
			Assert.Contains("\"toid\":\"31\",\"admin\":\"0\"", game.Server.Log.Find(l => l.StartsWith("http DelBanList")));
			Assert.Contains("黑名单<size=24>(0)</size>", game.Tree(Relation));
		}
		// MessageBox is a singleton whose static _ins survives the Session. Clearing it through
		// reflection makes the next test build a fresh one.
		typeof(SingletonBase<MessageBox>).GetField("_ins", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>
	/// Setting Dropdown.value re-sorts the list, and two ticks let Card1 redraw. Index 1 puts a13
	/// (FollowTime 9) first and index 2 puts a11 (Fans 9) first. The value is set back to 0 before
	/// the session ends.
	/// </summary>
	[Theory]
	[InlineData(1, "a13")]
	[InlineData(2, "a11")]
	public void J37_the_follow_list_sorts_by_state_follow_time_or_fans(int sort, string first)
	{
		using (Session game = FollowPage())
		{
			game.Player.Find(Follows + "/FILTERBOX").GetComponent<Dropdown>().value = sort;
			game.Player.Tick(2);
			Assert.Contains("PlayerName \"" + first + "\"", game.Tree(Follows + "/List/Card1"));
			game.Player.Find(Follows + "/FILTERBOX").GetComponent<Dropdown>().value = 0;
		}
	}

	/// <summary>
	/// Card2 is a13 under the default order, so AddRemark names u=13 along with the typed text. The
	/// dialog closes after success.
	/// </summary>
	[Fact]
	public void J38_a_followed_player_gets_a_remark()
	{
		using (Session game = FollowPage())
		{
			game.Run("click " + Follows + "/List/Card2/Remark", "type " + Relation + "/DIALOGSETREMARK/InputBox 老王", "click " + Relation + "/DIALOGSETREMARK/SureBtn");
			game.Until(() => game.Received("http AddRemark"));
			Assert.Contains("\"u\":\"13\",\"t\":\"老王\"", game.Server.Log.Find(l => l.StartsWith("http AddRemark")));
			Assert.DoesNotContain("DIALOGSETREMARK", game.Tree(Relation));
		}
	}

	/// <summary>
	/// The first remark is five Chinese characters, over the limit of four that the notice states,
	/// so the notice appears. An empty remark is dropped without a notice. In both cases the dialog
	/// stays open and no AddRemark is sent.
	/// </summary>
	[Theory]
	[InlineData("老王老王老", true)]
	[InlineData("", false)]
	public void J38_a_remark_over_8_chars_is_refused_and_an_empty_one_ignored(string remark, bool told)
	{
		using (Session game = FollowPage())
		{
			game.Run("click " + Follows + "/List/Card2/Remark", "type " + Relation + "/DIALOGSETREMARK/InputBox " + remark, "click " + Relation + "/DIALOGSETREMARK/SureBtn");
			Assert.Equal(told, game.Shows("备注名不能超过4个汉字或8个英文字符"));
			Assert.Contains("DIALOGSETREMARK", game.Tree(Relation));
			Assert.False(game.Received("http AddRemark"));
		}
	}

	/// <summary>
	/// Same start as FollowPage but with the caller's replies, and it then opens the find-player
	/// panel. The account argument lets a test log in under a name other than the one it searches
	/// for.
	/// </summary>
	static Session FindPage(string http, string account = "guest7")
	{
		Session game = Lobbied(Stat + FollowList + http, account);
		game.Player.Run("click " + Lobby + "/BtnRelation");
		game.Until(() => game.Shows("\"a15\""));
		game.Run("click " + Relation + "/Bg1/BtnFindFriend");
		return game;
	}

	[Fact]
	public void J39_find_a_player_by_id_follow_him_and_list_players_nearby()
	{
		using (Session game = FindPage(Found + Followed + ",'GetUsersNearby': { 'replies': [ " + Near + " ] }"))
		{
			// Page 1 shows the player's own account and a QR code sprite with a texture.
			string page = game.Tree(Find + "/PAGE/Page1");
			Assert.Contains("AcountID \"guest7\"", page);
			Assert.NotNull(game.Player.Find(Find + "/PAGE/Page1/QRCode").GetComponent<Image>().sprite.texture);
			// Typing into the search box alone sends SearchUser with the typed account, and the
			// result card shows the age 18.
			game.Run("type " + Find + "/PAGE/Page1/SearchBox guest9");
			game.Until(() => game.Shows("AgeAndLocation \"18岁\""));
			Assert.Contains("\"account\":\"guest9\"", game.Server.Log.Find(l => l.StartsWith("http SearchUser")));
			// Following from the result card sends u 9, a guest9 and ft 0, and turns the button
			// text to followed.
			game.Run("click " + Find + "/LogPlayerInfo/Table/BtnFollow");
			game.Until(() => game.Shows("Text \"已关注\""));
			Assert.True(game.Shows("关注成功"));
			Assert.Contains("\"u\":\"9\",\"a\":\"guest9\",\"ft\":\"0\"", game.Server.Log.Find(l => l.StartsWith("http AddFollow")));
			// Closing the card through its mask and switching to tab 2 opens the nearby page. Its
			// GetUsersNearby request goes out after the gps reading, carrying the city fields and
			// skip 0 with limit 10.
			game.Run("click " + Find + "/LogPlayerInfo/BtnMask", "toggle " + Find + "/INDEX/Index1", "toggle " + Find + "/INDEX/Index2");
			game.Player.Run("gps " + Gps);
			game.Until(() => game.Shows("Distance \"120m\""));
			Assert.Contains("\"Longitude\":\"31.23\",\"Latitude\":\"121.47\",\"City\":\"上海市\",\"CityCode\":\"021\",\"skip\":\"0\",\"limit\":\"10\"", game.Server.Log.Find(l => l.StartsWith("http GetUsersNearby")));
			Assert.Contains("guest21", game.Tree(Find + "/PAGE/Page2"));
		}
	}

	/// <summary>
	/// Searching for guest7 while logged in as GUEST7 is still refused as one's own account, so
	/// that check ignores case. An empty id is refused too. Only the unknown id reaches the server,
	/// whose reply script has no SearchUser entry.
	/// </summary>
	[Theory]
	[InlineData("guest7", "GUEST7", "关注对象不能为自己")]
	[InlineData("", "guest7", "请输搜索入ID")]
	[InlineData("nobody", "guest7", "搜索的用户名不存在")]
	public void J39_a_search_needs_an_id_not_your_own_of_a_known_player(string id, string account, string message)
	{
		using (Session game = FindPage("'Ping': {}", account))
		{
			game.Run("type " + Find + "/PAGE/Page1/SearchBox " + id);
			game.Until(() => game.Shows(message));
			Assert.Equal(message == "搜索的用户名不存在", game.Received("http SearchUser"));
		}
	}

	[Fact]
	public void J39_no_more_players_nearby_and_a_bad_gps_reading_are_told()
	{
		// The second GetUsersNearby reply has no Users. After the first page loads, the "more"
		// card asks again with skip 1 and gets the no-players notice. A gps command with no data
		// gives the GPS error notice.
		using (Session game = FindPage("'GetUsersNearby': { 'replies': [ " + Near + ", { 'type': 'UsersNearby', 'fields': { } } ] }"))
		{
			game.Run("toggle " + Find + "/INDEX/Index1", "toggle " + Find + "/INDEX/Index2");
			game.Player.Run("gps " + Gps);
			game.Until(() => game.Shows("Distance \"120m\""));
			game.Run("click " + Find + "/PAGE/Page2/Scroll/View/Content/CardMore/Btn");
			game.Player.Run("gps " + Gps);
			game.Until(() => game.Shows("附近没有玩家"));
			Assert.Contains("\"skip\":\"1\"", game.Server.Log.FindLast(l => l.StartsWith("http GetUsersNearby")));
			game.Player.Run("gps");
			Assert.True(game.Shows("GPS数据异常: null 或 length = 0"));
		}
	}
	/// <summary>
	/// The radar opens with the last gps position sent as x and y. After 100 frames it has not yet
	/// polled RadarGetUser, and Until then waits for the poll that lists guest21 before following
	/// and closing.
	/// </summary>
	[Fact]
	public void J40_the_radar_scans_every_4s_and_follows_the_player_found()
	{
		using (Session game = FindPage(Followed + ",'RadarGetUser': { 'replies': [ " + Near + " ] }"))
		{
			game.Player.Run("gps " + Gps);
			game.Run("click " + Find + "/PAGE/Page1/BtnRadar");
			Assert.Contains("\"x\":\"31.23\",\"y\":\"121.47\"", game.Server.Log.Find(l => l.StartsWith("http RadarOpen")));
			game.Player.Tick(100);
			Assert.False(game.Received("http RadarGetUser"));
			game.Until(() => game.Shows("AcountID \"guest21\""));
			game.Run("click UIRoot/UILayer/FriendUIRadar(Clone)/Bg1/Bg2/HeadIcon/BtnFollow");
			game.Until(() => game.Shows("Text \"已关注\""));
			Assert.True(game.Shows("关注成功"));
			game.Run("click UIRoot/UILayer/FriendUIRadar(Clone)/Bg1/BtnClose");
			Assert.True(game.Received("http RadarClosed"));
		}
		// GPSInfo keeps the last reading in a singleton, and clearing args keeps it from reaching
		// later tests.
		SingletonBase<GPSInfo>.Ins.args = null;
	}

	/// <summary>
	/// After ShakeOpen, a shake sends ShakeGetUser. An empty UsersNearby reply yields the
	/// none-found notice instead of a card.
	/// </summary>
	[Theory]
	[InlineData(Near, "Distance \"120m\"")]
	[InlineData("{ 'type': 'UsersNearby', 'fields': { } }", "没有搜索到玩家")]
	public void J41_a_shake_finds_a_player_nearby_or_tells_there_is_none(string reply, string shown)
	{
		using (Session game = FindPage(Followed + ",'ShakeGetUser': { 'replies': [ " + reply + " ] }"))
		{
			game.Player.Run("gps " + Gps);
			game.Run("click " + Find + "/PAGE/Page1/BtnYaoYiYao");
			Assert.True(game.Received("http ShakeOpen"));
			game.Player.Run("shake");
			game.Until(() => game.Shows(shown));
			Assert.True(game.Received("http ShakeGetUser"));
		}
		SingletonBase<GPSInfo>.Ins.args = null;
	}

	/// <summary>
	/// No gps reading is sent here, yet the shake still gets the card from the server. Following
	/// sends u 21 and a guest21, and closing the panel sends ShakeUpdateTime.
	/// </summary>
	[Fact]
	public void J41_the_player_found_by_a_shake_is_followed()
	{
		using (Session game = FindPage(Followed + ",'ShakeGetUser': { 'replies': [ " + Near + " ] }"))
		{
			game.Run("click " + Find + "/PAGE/Page1/BtnYaoYiYao");
			game.Player.Run("shake");
			game.Until(() => game.Shows("PlayerName \"guest21\""));
			game.Run("click UIRoot/UILayer/FriendUIYaoYiYao(Clone)/Bg1/Bg2/View/Card/BtnFollow");
			game.Until(() => game.Shows("TxtFollow \"已关注\""));
			Assert.Contains("\"u\":\"21\",\"a\":\"guest21\"", game.Server.Log.Find(l => l.StartsWith("http AddFollow")));
			game.Run("click UIRoot/UILayer/FriendUIYaoYiYao(Clone)/Bg1/BtnClose");
			Assert.True(game.Received("http ShakeUpdateTime"));
		}
	}

	[Fact]
	public void J42_the_camera_scanner_reads_a_qr_code_and_searches_its_player()
	{
		// The picture is a PNG of a QR code for guest9 made by the game's own ShareTool, and the
		// camera command hands it to the scanner. The finally block sends a bare camera command
		// and deletes the temp file even when an assertion fails.
		string picture = Path.GetTempFileName();
		File.WriteAllBytes(picture, ShareTool.Instance.CreateQRCode("guest9").texture.EncodeToPNG());
		using (Session game = FindPage(Found.TrimEnd(',')))
		{
			try
			{
				game.Run("click " + Find + "/PAGE/Page1/BtnSaoYiSao");
				Assert.NotNull(game.Player.Find("UIRoot/UILayer/FriendQRCode(Clone)/Button"));
				game.Run("camera " + picture);
				game.Until(() => game.Shows("AgeAndLocation \"18岁\""));
				Assert.Contains("\"account\":\"guest9\"", game.Server.Log.Find(l => l.StartsWith("http SearchUser")));
			}
			finally
			{
				game.Player.Run("camera");
				File.Delete(picture);
			}
		}
	}

	[Fact]
	public void J43_new_fans_pop_up_badges_the_relation_button_and_opens_the_fans_newest_first()
	{
		// The login push list gains a RedType 1 entry with RedNum 3. It shows as the new-fans
		// popup and as the relation button's count.
		string push = "{ 'RedType': 3, 'IsShow': true, 'RedNum': 1 }";
		using (Session game = new Session(LoginTests.Replies.Replace(push, push + ", { 'RedType': 1, 'IsShow': true, 'RedNum': 3 }").Replace("'http': {", "'http': {" + Stat + @"
    'FansList': { 'replies': [ { 'type': 'RetFansList', 'fields': { 'players': [
      { 'Id': 41, 'Account': 'old41', 'Icon': 1, 'RelType': 3, 'FollowTime': 1 }, { 'Id': 42, 'Account': 'new42', 'Icon': 1, 'RelType': 3, 'FollowTime': 9, 'IsNew': 1 } ] } } ] },")))
		{
			game.Until(() => game.Shows("Content \"3位新粉丝\""));
			Assert.Contains("Num \"3\"", game.Tree(Lobby + "/BtnRelation"));
			// A gps reading in the lobby sends UpdateLocation.
			game.Player.Run("gps " + Gps);
			Assert.True(game.Received("http UpdateLocation"));
			// Opening from the popup lands on tab 2. new42, marked IsNew with the later
			// FollowTime, is above old41, and the relation button's reminder is gone.
			game.Run("click UIRoot/UILayer/FriendUIEntry(Clone)/Info/BtnCheck");
			game.Until(() => game.Shows("\"old41\""));
			Assert.Contains("Index2 [on]", game.Tree(Relation));
			Assert.Contains("PlayerName \"new42\"", game.Tree(Relation + "/Bg1/PAGE/Page2/List/Card1"));
			Assert.DoesNotContain("Remind", game.Tree(Lobby + "/BtnRelation"));
		}
		// The GPS args and the fans sort type live in singletons, so both are reset for later
		// tests.
		SingletonBase<GPSInfo>.Ins.args = null;
		SingletonBase<FriendFansData>.Ins.CurrentSortType = SortType2.TypeA;
	}
}
