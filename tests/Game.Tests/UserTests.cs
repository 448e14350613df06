/*
 * Covers the lobby's contact and feedback panel and the survey panel against scripted http
 * replies. Each test opens a panel from the lobby's button group, then either checks the QQ group
 * list and the feedback post sent to /photo, or walks the questionnaire through its unfinished,
 * rewardable and already-rewarded replies. The checks assert shown text, the panel's tree and what
 * the server logged.
 */
using UnityEngine.UI;
using Xunit;

public class UserTests
{
	const string Lobby = "UIRoot/UILayer/LoginPanel(Clone)/ModeUI";
	const string Panel = "UIRoot/UILayer/UserFeedbackPanel(Clone)/";
	const string Groups = Panel + "Contact/Scroll View/Viewport/Content/";
	const string Survey = "UIRoot/UILayer/SurveyPanel(Clone)";



	// BtnSurvey is hidden by LoginPanel (no touch reaches it): its own listener opens the panel
	static void OpenSurvey(Session game)
	{
		game.Player.Find(Lobby + "/ButtonGroup").transform.Find("BtnSurvey").GetComponent<Button>().onClick.Invoke();
		// Gives the survey panel three ticks to open after the listener runs.
		game.Player.Tick(3);
	}

	static string Questionnaire(params string[] replies)
	{
		// Each argument becomes the fields of one RetQuestionnaire reply, in argument order,
		// inside the http Questionnaire entry.
		return "'Questionnaire': { 'replies': [ " + string.Join(", ", System.Array.ConvertAll(replies, r => "{ 'type': 'RetQuestionnaire', 'fields': { " + r + " } }")) + " ] }";
	}

	[Fact]
	public void J59_contact_lists_the_qq_groups_and_feedback_is_posted_to_the_photo_server()
	{
		using (Session game = Session.Lobby("'/photo': {}"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnContact", "toggle " + Panel + "ToggleGroup/Contact");
			string groups = game.Tree(Groups);
			Assert.Contains("TitleTxt \"丛林大作战官方 2 群：\"", groups);
			Assert.Contains("QQNumTxt \"523456789\"", groups);
			Assert.Contains("QQGroupStateTxt \"未满\"", groups);
			// The tieba link shown must match the configured one.
			Assert.Contains("URLTxt \"" + QQConfig.tiebaUrl + "\"", game.Tree(Panel + "Contact"));
			game.Run("click " + Groups + "QQGroup (1)/JointBtn");
			// Joining the second group, which is not full, shows a notice that mobile QQ is
			// missing or unsupported.
			Assert.True(game.Shows("未安装手机QQ或安装的版本不支持"));
			game.Run("toggle " + Panel + "ToggleGroup/FeedBack", "type " + Panel + "FeedBack/FeedBackTxt 卡顿", "type " + Panel + "FeedBack/PhoneNumTxt 13800138000",
				"type " + Panel + "FeedBack/QQTxt 12345", "click " + Panel + "FeedBack/SubmitBtn");
			game.Until(() => game.Received("http /photo"));
			string post = game.Server.Log.Find(l => l.StartsWith("http /photo"));
			// The feedback is posted as JSON whose contact field combines the QQ and phone entries
			// as "QQ:12345 Tel:13800138000".
			Assert.Contains("\"bug_name\":\"Bug以及建议\",\"bug_desc\":\"卡顿\",\"contact\":\"QQ:12345 Tel:13800138000\",\"tp\":\"1\",\"bug_type\":\"6\"", post);
			Assert.False(game.Shows("UserFeedbackPanel(Clone)"));
		}
	}

	[Theory]
	[InlineData("type " + Panel + "FeedBack/PhoneNumTxt 1380013|click " + Panel + "FeedBack/SubmitBtn", "手机号码错误")]
	[InlineData("toggle " + Panel + "ToggleGroup/Contact|click " + Groups + "QQGroup (0)/JointBtn", "本群已满，请加入其他QQ群")]
	public void Contact_panel_checks_stop_with_their_message(string commands, string message)
	{
		using (Session game = Session.Lobby("'/photo': {}"))
		{
			game.Run("click " + Lobby + "/ButtonGroup/BtnContact");
			game.Run(commands.Split('|'));
			Assert.True(game.Shows(message));
			Assert.True(game.Shows("UserFeedbackPanel(Clone)"));
			// A failed check keeps the panel open and posts nothing.
			Assert.False(game.Received("http /photo"));
		}
	}

	[Fact]
	public void J60_survey_opens_the_questionnaire_then_gives_its_reward_once()
	{
		// Three replies: unfinished, finished with a reward of 100, and finished with nothing left
		// to claim.
		using (Session game = Session.Lobby(Questionnaire("'complete': false", "'complete': true, 'itemnum': 100", "'complete': true, 'itemnum': 0")))
		{
			OpenSurvey(game);
			game.Until(() => game.Received("http Questionnaire"));
			// Opening the panel asks with type 0, and claiming the reward asks with type 1.
			Assert.Contains("\"type\":\"0\"", game.Server.Log.Find(l => l.StartsWith("http Questionnaire")));
			Assert.Contains(RulesConfig.get("wenjuan"), game.Tree(Survey));
			game.Run("click " + Survey + "/BtnSubmit");
			Assert.False(game.Shows("SurveyPanel(Clone)"));
			OpenSurvey(game);
			game.Until(() => game.Shows("BtnReward"));
			game.Run("click " + Survey + "/BtnReward");
			game.Until(() => game.Shows("获得小蘑菇X100"));
			Assert.Contains("\"type\":\"1\"", game.Server.Log.FindLast(l => l.StartsWith("http Questionnaire")));
			// After the reward is claimed, the submit button reads "已领取".
			Assert.Contains("Text \"已领取\"", game.Tree(Survey + "/BtnSubmit"));
		}
	}

	[Fact]
	public void Survey_already_rewarded_shows_已领取_without_a_reward()
	{
		using (Session game = Session.Lobby(Questionnaire("'complete': true, 'itemnum': 0")))
		{
			OpenSurvey(game);
			game.Until(() => game.Shows("已领取"));
			Assert.False(game.Shows("BtnReward"));
			Assert.False(game.Shows("获得小蘑菇X100"));
		}
	}
}
