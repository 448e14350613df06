/*
 * Drives the shop, vehicle and weekly award screens through Session with canned HTTP replies. It
 * checks the printed UI tree and the exact request lines in the server log. ShopOpen boots to the
 * lobby with ShopList and waits until the 150 Mushroom balance shows. Sent returns the newest
 * logged request of a kind so its parameters can be checked. Equ builds an equipment list whose
 * first vehicle level is chosen per test, so upgrades can start below or at level 3.
 */
using System.Linq;
using Xunit;

public class ShopTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string Shop = "UIRoot/UILayer/ShopPanel(Clone)";
	const string Cells = Shop + "/_scrollRect/Viewport/Content/";
	const string Item = Shop + "/shopItemUI/mainPanel/";
	const string Panel = "UIRoot/UILayer/VehiclePanel(Clone)/";
	const string Vehicle = Panel + "Vehicle/Scroll/";
	const string Maker = Panel + "VehicleMaker(Clone)/";

	/// <summary>
	/// Only 101002 is owned, so it shows the in-pocket text while 101001 shows its price. Mushroom
	/// 150 is the balance later checks count from.
	/// </summary>
	const string ShopList = "'SkinShopList': { 'replies': [ { 'type': 'RetSkinShopList', 'fields': { 'skins': [ { 'itemid': 101002 } ], 'Mushroom': 150, 'SFruit': 30 } } ] }";

	static string Equ(int level)
	{
		// Baseid 1 carries the chosen level with Process 40, shown as 40% progress. Reslist holds
		// 25 of material 3001.
		return "{ 'type': 'RetMsgEquList', 'fields': { 'Equlist': [ { 'Baseid': 1, 'Level': " + level + ", 'Process': 40, 'State': 1 }, { 'Baseid': 2, 'Level': 0, 'Process': 10 }, { 'Baseid': 3, 'Level': 1 } ], 'Reslist': [ { 'Baseid': 3001, 'Num': 25 } ] } }";
	}



	static string Sent(Session game, string request)
	{
		// Last, not First: if a call was sent more than once, the check reads its latest
		// parameters.
		return game.Server.Log.ToArray().Last(l => l.StartsWith(request));
	}

	static Session ShopOpen(string http = null)
	{
		Session game = Session.Lobby(http == null ? ShopList : ShopList + "," + http);
		game.Run("click " + Lobby + "/BtnShop");
		// The 150 balance comes from ShopList, so seeing it means the shop list reply has been
		// applied.
		game.Until(() => game.Shows("num \"150\""));
		return game;
	}

	[Fact]
	public void J24_shop_shows_tabs_and_prices_and_buys_uses_and_unuses()
	{
		using (Session game = ShopOpen(@"
    'UseSkin': { 'replies': [ { 'type': 'RetSkinState', 'fields': { 'itemid': 101002, 'state': true } } ] },
    'UnUseSkin': { 'replies': [ { 'type': 'RetSkinState', 'fields': { 'itemid': 101002, 'state': false } } ] },
    'BuySkin': { 'replies': [ { 'type': 'RetBuySkin', 'fields': { 'itemid': 195001, 'ret': 0, 'num': 3 } } ] }"))
		{
			string shop = game.Tree(Shop);
			Assert.Contains("帽子 [on]", shop);
			Assert.Contains("Label \"道具\"", shop);
			Assert.Contains("mushroom \"100\"", game.Tree(Cells + "101001"));
			Assert.Contains("inPoketText", game.Tree(Cells + "101002"));

			game.Run("click " + Cells + "101002", "click " + Item + "useBtn");
			// Splitting at " cookie" drops the trailing cookie part of the log line, so EndsWith
			// can check that id is the last parameter.
			Assert.EndsWith("\"id\":\"101002\"}", Sent(game, "http UseSkin").Split(" cookie")[0]);
			Assert.Contains("equipedText", game.Tree(Cells + "101002"));
			game.Run("click " + Cells + "101002", "click " + Item + "takeOffBtn");
			Assert.True(game.Received("http UnUseSkin"));
			Assert.Contains("inPoketText", game.Tree(Cells + "101002"));

			// Switches to the item tab, picks 195001 and types a count of 3; the exchange button
			// then shows a total of 30.
			game.Run("toggle " + Shop + "/tabs/道具", "click " + Cells + "195001", "type " + Item + "stateText/valenum/InputField 3");
			Assert.Contains("num \"30\"", game.Tree(Item + "exchangeBtn"));
			game.Run("click " + Item + "exchangeBtn");
			Assert.Contains("\"id\":\"195001\",\"num\":\"3\"", Sent(game, "http BuySkin"));
			// After the 30 spent, the balance is expected at 150 − 30 = 120.
			game.Until(() => game.Shows("num \"120\""));
		}
	}

	/// <summary>
	/// The 眼镜 row only selects its item and expects the coming-soon text. The other rows buy, get
	/// ret 2, and expect a shortage message whose ok button offers sharing or the rules.
	/// </summary>
	[Theory]
	[InlineData("眼镜", 102002, "敬请期待", null)]
	[InlineData("帽子", 101001, "小蘑菇不足，无法兑换，是否通过分享免费获得小蘑菇？", "去分享")]
	[InlineData("光环", 103001, "小浆果不足，无法兑换，是否查看小浆果获取规则", "看规则")]
	public void Shop_money_and_item_checks_show_their_messages(string tab, int item, string message, string offer)
	{
		using (Session game = ShopOpen("'BuySkin': { 'replies': [ { 'type': 'RetBuySkin', 'fields': { 'itemid': " + item + ", 'ret': 2 } } ] }"))
		{
			game.Run("toggle " + Shop + "/tabs/" + tab, "click " + Cells + item);
			if (offer != null)
			{
				game.Run("click " + Item + "buyBtn");
				game.Until(() => game.Shows(message));
				Assert.Contains("ok \"" + offer + "\"", game.Tree(Shop + "/shopMessageUI"));
			}
			Assert.Contains(message, game.Tree());
		}
	}

	[Fact]
	public void Shop_exchange_count_is_capped_by_money()
	{
		using (Session game = ShopOpen())
		{
			game.Run("toggle " + Shop + "/tabs/道具", "click " + Cells + "195001", "type " + Item + "stateText/valenum/InputField 99");
			string item = game.Tree(Item);
			// Typing 99 is clamped to 15, the most 150 can buy at 10 each. The total stays 150 and
			// the up button disappears at that cap.
			Assert.Contains("InputField <15>", item);
			Assert.Contains("num \"150\"", item);
			Assert.DoesNotContain("Btnup", item);
		}
	}

	[Fact]
	public void J25_vehicle_panel_shows_owned_vehicles_rides_and_upgrades()
	{
		// EquList gets two replies, the second with the first vehicle at level 3, so a later list
		// request can show 黄金滑板车.
		using (Session game = Session.Lobby("'EquList': { 'replies': [ " + Equ(2) + ", " + Equ(3) + " ] }, " + @"
    'EquOnOff': { 'replies': [ { 'type': 'RetMsgEquOnOff', 'fields': { 'Ret': 0 } } ] },
    'EquLevUp': { 'replies': [ { 'type': 'RetMsgEquLevUp', 'fields': { 'Ret': 0 } } ] }"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnVehicle");
			game.Until(() => game.Shows("铁质滑板车"));
			string current = game.Tree(Vehicle + "Avatar2");
			Assert.Contains("Detail \"滑板车\"", current);
			Assert.Contains("ProgressTxt \"收集进度：40%\"", current);
			Assert.Contains("UseBtn \"解除\"", current);
			Assert.Contains("Text \"合成\"", game.Tree(Vehicle + "Avatar3"));
			Assert.Contains("mushroom \"50\"", game.Tree(Panel + "Vehicle"));
			Assert.Contains("cherry \"200\"", game.Tree(Panel + "Vehicle"));

			game.Run("click " + Vehicle + "Avatar1/Detail/UseBtn");
			game.Until(() => game.Shows("骑乘成功"));
			Assert.Contains("\"id\":\"3\",\"flag\":\"0\"", Sent(game, "http EquOnOff"));
			Assert.Contains("UseBtn \"解除\"", game.Tree(Vehicle + "Avatar1"));

			game.Run("click " + Vehicle + "Avatar2/MakerBtn");
			game.Until(() => game.Shows("木材"));
			// 25/20 pairs Reslist's 25 of material 3001 with the 20 that this upgrade needs.
			Assert.Contains("25/20", game.Tree(Maker + "Three"));
			game.Run("click " + Maker + "MakerBtn");
			Assert.Contains("\"id\":\"1\"", Sent(game, "http EquLevUp"));
			// Allows 150 frames for the upgrade reply and the list refresh to show the new name.
			game.Until(() => game.Shows("黄金滑板车"), 150);
		}
	}

	[Fact]
	public void J25_the_dots_under_the_vehicles_follow_a_drag_one_at_a_time()
	{
		using (Session game = Session.Lobby("'EquList': { 'replies': [ " + Equ(2) + " ] }"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnVehicle");
			game.Until(() => game.Shows("铁质滑板车"));
			// Dragging 300 to the left and letting 30 frames pass must leave only the second dot
			// on.
			game.Run("drag " + Panel + "Vehicle -300 0");
			game.Player.Tick(30);
			Assert.Matches(@"^DotGroup\s+Dot1 \[off\]\s+Dot1\(Clone\) \[on\]\s+Dot1\(Clone\) \[off\]\s*$", game.Tree(Panel + "Vehicle/DotGroup"));
		}
	}

	/// <summary>
	/// Rows below level 3 send the request and show the message for that Ret. The level 3 row
	/// expects 已经满星 with no EquLevUp request, as the final assertion checks.
	/// </summary>
	[Theory]
	[InlineData(2, "EquOnOff", 3, "还没有拥有该载具")]
	[InlineData(2, "EquOnOff", 4, "已经骑乘该载具")]
	[InlineData(2, "EquLevUp", 1, "材料不足")]
	[InlineData(2, "EquLevUp", 3, "等级不足")]
	[InlineData(2, "EquLevUp", 5, "小浆果不足")]
	[InlineData(3, "EquLevUp", 0, "已经满星")]
	public void Vehicle_ride_and_upgrade_results_show_their_messages(int level, string request, int ret, string message)
	{
		string reply = request == "EquOnOff" ? "RetMsgEquOnOff" : "RetMsgEquLevUp";
		using (Session game = Session.Lobby("'EquList': { 'replies': [ " + Equ(level) + " ] }, '" + request + "': { 'replies': [ { 'type': '" + reply + "', 'fields': { 'Ret': " + ret + " } } ] }"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnVehicle");
			game.Until(() => game.Shows("收集进度：40%"));
			game.Run("click " + Vehicle + (request == "EquOnOff" ? "Avatar2/Detail/UseBtn" : "Avatar2/MakerBtn"));
			// The maker panel's button is clicked only below level 3; the level 3 row gets its
			// message from the first click alone.
			if (request == "EquLevUp" && level < 3)
			{
				game.Run("click " + Maker + "MakerBtn");
			}
			game.Until(() => game.Shows(message));
			Assert.Equal(level < 3, game.Received("http " + request));
		}
	}

	/// <summary>
	/// Award stops after the first player entry, so each test closes the players list itself: with
	/// a second Rank 0 entry, or with none.
	/// </summary>
	const string Award = "'ReqScoreNumRankGift': { 'replies': [ { 'type': 'RetScoreNumRankGift', 'fields': { 'players': [ { 'Rank': 5, 'Score': 8000, 'Kind': 1001 }";

	[Fact]
	public void J27_closing_the_notice_shows_the_weekly_award()
	{
		// Rank 5, Score 8000 and Kind 1001 are expected as the rank, score and 鳄鱼 lines; the Rank
		// 0 entry is expected as 榜外.
		using (Session game = Session.Lobby(Award + ", { 'Rank': 0 } ] } } ] }"))
		{
			// Shows the notice directly; closing it is the step that sends ReqScoreNumRankGift.
			ModuleManager.Show(ModuleType.NOTICE_PANEL, "本周排行榜已结算");
			game.Run("click UIRoot/UILayer/NoticePanel(Clone)/CloseBtn");
			game.Until(() => game.Shows("结算排名：5"));
			string award = game.Tree("UIRoot/UILayer/WeeklyAwardPanel(Clone)");
			Assert.Contains("最高分数：8000", award);
			Assert.Contains("达成动物：鳄鱼", award);
			Assert.Contains("num \"x20\"", award);
			Assert.Contains("结算排名：榜外", award);
			Assert.True(game.Received("http ReqScoreNumRankGift"));
		}
	}

	[Fact]
	public void Weekly_award_without_both_ranks_is_a_network_error()
	{
		// With a single players entry, the award panel is expected to report a network error.
		using (Session game = Session.Lobby(Award + " ] } } ] }"))
		{
			ModuleManager.Show(ModuleType.NOTICE_PANEL, "本周排行榜已结算");
			game.Run("click UIRoot/UILayer/NoticePanel(Clone)/CloseBtn");
			game.Until(() => game.Shows("网络错误"));
		}
	}
}
