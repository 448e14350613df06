/*
 * Tests the profile panel: the home tab, game records, photo album, reports, head icon and
 * real-name check. Open logs in with extra http replies and an idcard field in the login reply,
 * and points the photo CDN and upload address at the scripted server's /photo route. It then opens
 * either the player's own profile from the lobby or a followed player's profile from the relation
 * list, and waits until an age shows. Other builds the reply script for that followed player,
 * guest20. Assertions read the panel tree, the TopUILayer tree where notices and alerts appear,
 * and the server log.
 */
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class ProfileTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string P = "UIRoot/UILayer/ProfilePanel(Clone)";
	const string Top = "UIRoot/TopUILayer";
	/// <summary>
	/// The player's own profile. HighFree1001 2350 is the "2.3K" in the game tab, and AniElephant
	/// 12 is the "x12" honour.
	/// </summary>
	const string Me = @"'SnsDetailInfo': { 'replies': [ { 'type': 'RetSnsDetailInfo', 'fields': { 'Id': 7, 'Account': 'guest7', 'NickName': '小明', 'Icon': 2,
      'Sex': 1, 'Age': 18, 'Sign': '我爱丛林', 'Level': 5, 'Scores': 2, 'FollowNum': 3, 'FansNum': 4, 'FriendNum': 5, 'HighFree1001': 2350, 'AniElephant': 12 } } ] }";
	/// <summary>
	/// p1 is approved (State 1) with an image and 9 views. p2 has State 0, so it shows the verify
	/// mark and cannot become the head icon.
	/// </summary>
	const string Photos = @"'GetPhotoList': { 'replies': [ { 'type': 'RetPhotoList', 'fields': { 'Data': [
      { 'Id': 'p1', 'Thumb198': 't1.jpg', 'UploadUrl': 'u1.jpg', 'State': 1, 'LaudNum': 2, 'ShowNum': 9 }, { 'Id': 'p2', 'State': 0, 'ShowNum': 1 } ] } } ] }";

	// Logs in (with the id card the server has on file) and touches the lobby's own head icon, or a followed player's card.
	static Session Open(string http, bool friend = false, string idcard = "")
	{
		// The idcard value is appended to the login reply, so a test can put an id card on file
		// before the real-name check.
		Session game = new Session(LoginTests.Replies.Replace("'http': {", "'http': {" + http + ",").Replace("'MaxLevel': 3", "'MaxLevel': 3, 'idcard': '" + idcard + "'"));
		string photo = "http://127.0.0.1:" + game.Server.HttpPort + "/photo";
		// Both photo addresses point at the local server, so image downloads and uploads appear in
		// its log as "http /photo" requests.
		Initiator.instance.PhotoCndUrl = photo + "/";
		Initiator.instance.PhotoServerAddress = photo;
		game.Until(() => game.Shows("guest7"));
		if (friend)
		{
			game.Player.Run("click " + Lobby + "/BtnRelation");
			game.Until(() => game.Shows("guest20"));
			// Card1 of the follows page is guest20, the only player in Other's follow list.
			game.Player.Run("click UIRoot/UILayer/FriendUIRelation(Clone)/Bg1/PAGE/Page1/List/Card1/HeadIcon");
		}
		else
		{
			game.Player.Run("click " + Lobby + "/visitor");
		}
		// Both profile views show an age, so this waits until the home tab has its data.
		game.Until(() => game.Shows("岁"));
		return game;
	}

	static string Other(string extra)
	{
		return @"'RelationStat': { 'replies': [ { 'type': 'RetRelationStat', 'fields': { 'FollowNum': 1 } } ] },
    'FollowList': { 'replies': [ { 'type': 'RetFollowList', 'fields': { 'Players': [ { 'Id': 20, 'Account': 'guest20', 'State': 2 } ] } } ] },
    'SnsDetailInfo': { 'replies': [ { 'type': 'RetSnsDetailInfo', 'fields': { 'Id': 20, 'Account': 'guest20', 'NickName': '小红', 'Age': 20, 'Level': 5, 'State': 2 } } ] }," + extra;
	}

	/// <summary>
	/// Invokes the button's onClick directly, then ticks 5 frames so the panel can react.
	/// </summary>
	static void Tap(Session game, string path)
	{
		game.Player.Find(path).GetComponent<Button>().onClick.Invoke();
		game.Player.Tick(5);
	}

	[Fact]
	public void J33_own_profile_home_tab_shows_counts_age_rank_and_signature()
	{
		using (Session game = Open(Me))
		{
			string home = game.Tree(P + "/Home");
			// For each counter, the indented Text line under it holds the count from
			// SnsDetailInfo: 3 follows, 4 fans and 5 friends.
			foreach (string line in new[] { "Text \"小明\"", "Age \"18岁\"", "guanzhu\n    Text \"3\"", "fans\n    Text \"4\"", "friends\n    Text \"5\"",
				"Text \"青铜I\"", "InputField <我爱丛林>", "快写下你的游戏格言吧！20个汉字", "zhanghao", "identityBtn" })
				Assert.Contains(line, home);
			// otherBtns belongs only to another player's profile.
			Assert.DoesNotContain("otherBtns", home);
			Assert.Contains("\"u\":\"7\"}", game.Server.Log.Find(l => l.StartsWith("http SnsDetailInfo")));
			// Typing a new signature is enough to send SetUserSign with the text.
			game.Player.Run("type " + P + "/Home/Headicon/SignBg/InputField 一起玩吧");
			game.Until(() => game.Received("http SetUserSign"));
			Assert.Contains("\"s\":\"一起玩吧\"", game.Server.Log.Find(l => l.StartsWith("http SetUserSign")));
		}
	}

	[Fact]
	public void Home_another_players_profile_offers_follow_and_chat_after_following()
	{
		using (Session game = Open(Other("'AddFollow': { 'replies': [ { 'type': 'RetAddFollow', 'fields': { 'Uid': 20 } } ] }"), true))
		{
			string home = game.Tree(P + "/Home");
			Assert.Contains("Text \"小红\"", home);
			// Before following, the add button shows the follow text and private chat is refused
			// with a notice. A successful AddFollow for u 20 switches the button to the cancel
			// text.
			Assert.Contains("addFriendBtn\n      Text \"+关注\"", home);
			Assert.Contains("Text \"加入黑名单\"", home);
			Assert.DoesNotContain("identityBtn", home);
			game.Player.Run("click " + P + "/Home/otherBtns/privateChatBtn");
			Assert.Contains("关注以后才能私聊哦！", game.Tree(Top));
			game.Player.Run("click " + P + "/Home/otherBtns/addFriendBtn");
			game.Until(() => game.Tree(P + "/Home").Contains("Text \"取消关注\""));
			Assert.Contains("\"u\":\"20\"", game.Server.Log.Find(l => l.StartsWith("http AddFollow")));
		}
	}

	[Fact]
	public void J33_a_players_profile_shows_his_head_icon_0()
	{
		// guest20's reply carries no Icon field, and the head sprite comes out named "0".
		using (Session game = Open(Other("").TrimEnd(','), true))
		{
			game.Player.Tick(2);
			Assert.Equal("0", game.Player.Find(P + "/Home/Headicon/HeadComponent").GetComponent<Image>().sprite.name);
		}
	}

	[Fact]
	public void J12_a_valid_id_card_and_chinese_name_are_verified()
	{
		using (Session game = Open(Me))
		{
			game.Player.Run("click " + P + "/Home/identityBtn");
			game.Player.Run("type " + P + "/Home/shimingzhuce/NameInputField 张三");
			// An 18-character id card and a Chinese name pass the local checks. CheckIdCard is
			// sent, and the verified state replaces the form.
			game.Player.Run("type " + P + "/Home/shimingzhuce/IdentityInputField 11010119900101123X");
			game.Player.Run("click " + P + "/Home/shimingzhuce/ConfirmBtn");
			game.Until(() => game.Shows("验证成功！您获得奖励小蘑菇50个!"));
			Assert.Contains("\"idcard\":\"11010119900101123X\",\"name\":\"张三\"", game.Server.Log.Find(l => l.StartsWith("http CheckIdCard")));
			Assert.Contains("StateTxt \"已验证\"", game.Tree(P + "/Home"));
			Assert.DoesNotContain("shimingzhuce", game.Tree(P + "/Home"));
		}
	}

	/// <summary>
	/// A 14-digit number is refused for its length and a Latin name for not being Chinese. With an
	/// id card already on file, the notice appears right after the button is opened. None of these
	/// sends CheckIdCard.
	/// </summary>
	[Theory]
	[InlineData("", "张三", "11010119900101", "请正确输入18位身份证号码")]
	[InlineData("", "Tom", "11010119900101123X", "请正确输入中文名字")]
	[InlineData("110101199001011234", null, null, "你已完成实名验证")]
	public void Real_name_checks_refuse_a_short_id_card_a_non_chinese_name_and_a_second_verification(string onFile, string name, string number, string message)
	{
		using (Session game = Open(Me, false, onFile))
		{
			game.Player.Run("click " + P + "/Home/identityBtn");
			if (name != null)
			{
				game.Player.Run("type " + P + "/Home/shimingzhuce/NameInputField " + name);
				game.Player.Run("type " + P + "/Home/shimingzhuce/IdentityInputField " + number);
				game.Player.Run("click " + P + "/Home/shimingzhuce/ConfirmBtn");
			}
			Assert.Contains(message, game.Tree(Top));
			game.Player.Tick(5);
			Assert.False(game.Received("http CheckIdCard"));
		}
	}

	[Fact]
	public void J34_game_info_tabs_show_data_seasons_recent_matches_and_honours()
	{
		// Honours come out of season order, with 4 before 3. The single match has Time 7200,
		// SceneID 1001, AnimalID 1 and Score 3000, which the recent tab shows as "3K".
		using (Session game = Open(Me + @", 'HonorList': { 'replies': [ { 'type': 'RetHonorList', 'fields': { 'Honors': [ { 'Season': 4, 'Level': 5, 'Scores': 6 }, { 'Season': 3, 'Level': 5, 'Scores': 1 } ] } } ] },
    'MatchList': { 'replies': [ { 'type': 'RetMatchList', 'fields': { 'Datas': [ { 'Time': 7200, 'NickName': '小明', 'SceneID': 1001, 'Rank': 1, 'Score': 3000, 'AnimalID': 1, 'Icon': 2 } ] } } ] }"))
		{
			game.Player.Run("click " + P + "/gameTab");
			game.Until(() => game.Tree(P + "/Game").Contains("Text \"2.3K\""));
			Assert.Contains("RankNameTxt \"青铜I\"", game.Tree(P + "/Game"));
			game.Player.Run("click " + P + "/Game/ToggleGroup/Btn_1");
			game.Until(() => game.Tree(P + "/Game").Contains("Text \"第3赛季\""));
			Assert.Contains("Text \"第4赛季\"", game.Tree(P + "/Game"));
			game.Player.Run("click " + P + "/Game/ToggleGroup/Btn_2");
			game.Until(() => game.Tree(P + "/Game").Contains("scoreTxt \"3K\""));
			string recent = game.Tree(P + "/Game");
			Assert.Matches("timeTxt \".+前\"", recent);
			Assert.Contains("modeTxt \"无尽模式\"", recent);
			Assert.Contains("animalTxt \"老鼠\"", recent);
			game.Player.Run("click " + P + "/Game/ToggleGroup/Btn_3");
			string honours = game.Tree(P + "/Game");
			// Honour kinds that the reply gives no count for show the not-reached text.
			Assert.Contains("TitleText \"大象\"", honours);
			Assert.Contains("Text \"x12\"", honours);
			Assert.Contains("TitleText \"虚空\"", honours);
			Assert.Contains("Text \"未达成\"", honours);
			Assert.True(game.Received("http HonorList") && game.Received("http MatchList"));
		}
	}

	[Fact]
	public void Recent_matches_an_empty_list_says_there_were_none()
	{
		using (Session game = Open(Me))
		{
			game.Player.Run("click " + P + "/gameTab");
			game.Player.Run("click " + P + "/Game/ToggleGroup/Btn_2");
			// Me has no MatchList reply, so the recent tab shows its empty message and creates no
			// MatchItem.
			game.Until(() => game.Shows("近期尚未进行任何比赛"));
			Assert.DoesNotContain("MatchItem(Clone)", game.Tree(P + "/Game"));
		}
	}

	[Fact]
	public void J35_photo_album_pages_likes_and_uploads_a_photo()
	{
		// The '/photo' entry answers both image downloads and the upload.
		using (Session game = Open(Me + ", " + Photos + ", '/photo': {}"))
		{
			const string Big = P + "/Photo/bigPicInfo";
			game.Player.Run("click " + P + "/photoTab");
			game.Until(() => game.Shows("allNumTxt \"/2\""));
			// The big view loads p1's UploadUrl through the CDN address set in Open.
			game.Until(() => game.Received("http /photo/u1.jpg"));
			Assert.Contains("currentNumTxt \"1\"", game.Tree(Big));
			Assert.Contains("look\n      Text \"9\"", game.Tree(Big));
			game.Player.Run("click " + Big + "/NormalImg/zan");
			// Praising p1 sends its id and raises LaudNum from 2 to 3.
			game.Until(() => game.Tree(Big).Contains("zan\n      Text \"3\""));
			Assert.Contains("\"t\":\"p1\"", game.Server.Log.Find(l => l.StartsWith("http Praise")));
			game.Player.Run("click " + P + "/Photo/Myphoto/PhotoParent/Photos/photoItem_1");
			// Picking the second thumbnail shows p2, whose State 0 adds VerifyImg.
			Assert.Contains("currentNumTxt \"2\"", game.Tree(Big));
			Assert.Contains("VerifyImg", game.Tree(Big));
			game.Player.Run("click " + P + "/Photo/Myphoto/PhotoParent/Photos/addPhotoItem");
			game.Player.Run("click UIRoot/UILayer/SelectPhotoPanel(Clone)/SelectImage");
			string picked = Path.GetTempFileName();
			// A three-byte file is enough to start the upload. Success is seen as a POST to /photo
			// and the album reload, which makes a second GetPhotoList.
			File.WriteAllBytes(picked, new byte[] { 0xFF, 0xD8, 0xFF });
			PhotoSelecManager.Instance.OnSelectPhoto(picked);
			game.Until(() => game.Server.Log.Count(l => l.StartsWith("http GetPhotoList")) == 2);
			Assert.True(game.Received("http /photo "));
			File.Delete(picked);
		}
	}

	[Fact]
	public void Photos_a_full_album_of_30_refuses_an_upload()
	{
		// Thirty photos reach the album limit. The add tile shows a notice and never opens
		// SelectPhotoPanel.
		string thirty = string.Join(",", Enumerable.Range(1, 30).Select(i => "{ 'Id': 'p" + i + "', 'State': 1 }"));
		using (Session game = Open(Me + ", 'GetPhotoList': { 'replies': [ { 'type': 'RetPhotoList', 'fields': { 'Data': [ " + thirty + " ] } } ] }"))
		{
			game.Player.Run("click " + P + "/photoTab");
			game.Until(() => game.Shows("allNumTxt \"/30\""));
			game.Player.Run("click " + P + "/Photo/Myphoto/PhotoParent/Photos/addPhotoItem");
			Assert.Contains("已达照片数量上限，无法继续上传", game.Tree(Top));
			Assert.DoesNotContain("SelectPhotoPanel", game.Tree("UIRoot/UILayer"));
		}
	}

	[Fact]
	public void Photos_deleting_your_own_asks_first()
	{
		using (Session game = Open(Me + ", " + Photos))
		{
			game.Player.Run("click " + P + "/photoTab");
			game.Until(() => game.Shows("allNumTxt \"/2\""));
			// The player's own album has deleteBtn and no report button. Confirming the alert
			// sends DelPhoto for the photo on show, p1.
			Assert.DoesNotContain("jubaoBtn", game.Tree(P + "/Photo"));
			game.Player.Run("click " + P + "/Photo/deleteBtn");
			Assert.Contains("确定要删除这张图片吗？", game.Tree(Top));
			game.Player.Run("click " + Top + "/AlertUI(Clone)/Btns/BtnConfirm");
			game.Until(() => game.Received("http DelPhoto"));
			Assert.Contains("\"t\":\"p1\"", game.Server.Log.Find(l => l.StartsWith("http DelPhoto")));
		}
	}

	/// <summary>
	/// Another player's album has a report button and no delete button. Leaving the dropdown
	/// untouched sends rtype 1, and picking option 1 sends rtype 2, each with class 1 and rid p1.
	/// </summary>
	[Theory]
	[InlineData(null, "1")]
	[InlineData(1, "2")]
	public void Photos_another_players_photo_can_be_reported_not_deleted(int? option, string reportType)
	{
		using (Session game = Open(Other(Photos), true))
		{
			game.Player.Run("click " + P + "/photoTab");
			game.Until(() => game.Shows("allNumTxt \"/2\""));
			Assert.DoesNotContain("deleteBtn", game.Tree(P + "/Photo"));
			game.Player.Run("click " + P + "/Photo/jubaoBtn");
			Assert.Contains("Text \"小红\"", game.Tree("UIRoot/UILayer/JubaoPanel(Clone)/NameText"));
			if (option != null)
			{
				game.Player.Run("pick UIRoot/UILayer/JubaoPanel(Clone)/DropDownObject/Dropdown " + option);
			}
			game.Player.Run("click UIRoot/UILayer/JubaoPanel(Clone)/SendBtn");
			// The success notice is already in the tree right after the click, before the
			// AddReport request shows up in the log.
			Assert.Contains("已成功举报该用户", game.Tree(Top));
			game.Until(() => game.Received("http AddReport"));
			Assert.Contains("\"class\":\"1\",\"rid\":\"p1\",\"rtype\":\"" + reportType + "\"", game.Server.Log.Find(l => l.StartsWith("http AddReport")));
		}
	}

	/// <summary>
	/// The head-icon picker opens on its photo list. Tapping the approved p1 sends SetIcon with i 0
	/// and p p1, while the unapproved p2 gets only a notice.
	/// </summary>
	[Theory]
	[InlineData("photoItem_0", "http SetIcon")]
	[InlineData("photoItem_1", "只有通过审核的照片才可设置成头像")]
	public void J10_photo_tab_sets_an_approved_photo_as_the_head_icon(string photo, string result)
	{
		using (Session game = Open(Me + ", " + Photos))
		{
			const string View = "UIRoot/UILayer/AccountSelectHeadIconPanel(Clone)/HeadIconView";
			game.Player.Run("click " + P + "/Home/Headicon/HeadComponent");
			game.Until(() => game.Tree(View).Contains(photo));
			Assert.Contains("PhotoBtn [on]", game.Tree("UIRoot/UILayer/AccountSelectHeadIconPanel(Clone)"));
			Assert.Contains("addPhotoItem", game.Tree(View));
			Tap(game, View + "/Scroll View/Viewport/Content/" + photo);
			game.Until(() => game.Received(result) || game.Shows(result));
			if (result.StartsWith("http"))
				Assert.Contains("\"i\":\"0\",\"p\":\"p1\"", game.Server.Log.Find(l => l.StartsWith(result)));
		}
	}
}
