/*
 * End-to-end tests drive the account screens of a running game through a Session, which pairs a
 * scripted fake server with a Player that runs click, type and toggle commands on UI hierarchy
 * paths. Replies builds the server's canned answers by extending LoginTests.Replies. OpenSettings
 * starts a session, waits for the guest login, then walks from the lobby through the profile to
 * the account settings. Each test then sends commands through Do, waits with Until for a UI state,
 * toast or logged request, and asserts on exact request bodies in game.Server.Log and on values
 * saved in PlayerPrefs.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class AccountTests
{
	/// <summary>
	/// Each path builds on the ones above it, so Reset lies under Main, which lies under Set, and a
	/// renamed UI object needs one change here. Confirm sits under UIRoot/TopUILayer, where alerts
	/// appear, not under UILayer.
	/// </summary>
	const string UI = "UIRoot/UILayer/";
	const string Lobby = UI + "LoginPanel(Clone)/ModeUI";
	const string Set = UI + "AccountSettingPanel(Clone)";
	const string Main = Set + "/MainSetPanel";
	const string Reset = Main + "/ResetInfoContent";
	const string Login = UI + "AccountLoginPanel(Clone)";
	const string Find = Login + "/FindPassword";
	const string Regist = Set + "/RegisterPanel";
	const string Phone = Set + "/ChangePhoneNumPanel";
	const string Icons = UI + "AccountSelectHeadIconPanel(Clone)";
	const string Confirm = "UIRoot/TopUILayer/AlertUI(Clone)/Btns/BtnConfirm";

	// The first login answers with the given fields (e.g. a guest without password, a bound phone); the second logs in as tom.
	static string Replies(string firstLogin = "{}")
	{
		// The parsed tree is a new object, so editing it leaves the shared LoginTests.Replies text
		// unchanged for other tests.
		JObject r = JObject.Parse(LoginTests.Replies);
		JArray login = (JArray)r["http"]["Login"]["replies"];
		((JObject)login[0]["fields"]).Merge(JObject.Parse(firstLogin));
		// A second Login reply for tests that log in again (J2, J3). Its Password is the same
		// string J2 expects the client to send.
		login.Add(JObject.Parse("{ 'type': 'RetLoginMsg', 'fields': { 'Account': 'tom', 'Id': 8, 'Password': 'e14fcd72fc01736928c70c08a0328de5', 'tel': '13800138000' } }"));
		r["http"]["ReqResetPassword"] = JObject.Parse("{ 'replies': [ { 'type': 'RetResetPassword', 'fields': { 'Account': 'tom' } } ] }");
		r["http"]["GetIcons"] = JObject.Parse("{ 'replies': [ { 'type': 'RetGetIcons', 'fields': { 'icons': [ 1, 2, 3, 4 ] } } ] }");
		// The replies list is empty, so RefreshName is recorded in the log but gets no answer.
		r["team"]["RefreshName"] = JObject.Parse("{ 'request': 'ReqRefreshName', 'replies': [] }");
		return r.ToString();
	}

	// The lobby's own head icon opens the profile; its home tab's account button opens the account settings.
	static Session OpenSettings(string firstLogin = "{}", bool phoneBound = false)
	{
		Session game = new Session(Replies(firstLogin));
		if (phoneBound)
		{
			// The pref is set before the first Until, while the UI is still opening. With it,
			// settings show the reset section and change-phone button instead of register and
			// login (J4 against J6–J9).
			PlayerPrefs.SetInt("LOCAL_MOPE_BINDPHONE", 1);
		}
		game.Until(() => game.Shows("accountTxt \"guest7\""));
		game.Player.Run("click " + Lobby + "/visitor");
		game.Until(() => game.Shows("zhanghao"));
		game.Player.Run("click " + UI + "ProfilePanel(Clone)/Home/zhanghao");
		game.Until(() => game.Shows("AccountSettingPanel(Clone)"));
		return game;
	}

	// Runs the commands, a frame apart, after the toasts shown so far have gone.
	static void Do(Session game, params string[] commands)
	{
		// The 50 frames let earlier toasts expire, so a later Toast check can't match a stale one.
		// The 2 frames after each command give the UI time to react before the next command runs.
		game.Player.Tick(50);
		foreach (string command in commands)
		{
			game.Player.Run(command);
			game.Player.Tick(2);
		}
	}

	static void Toast(Session game, string text)
	{
		// The text is matched with its quotes, so it must be a whole label value in the tree dump,
		// not part of a longer one.
		game.Until(() => game.Tree("UIRoot/TopUILayer").Contains("\"" + text + "\""));
	}

	[Fact]
	public void J2_logging_in_to_another_account_switches_the_account()
	{
		using (Session game = OpenSettings())
		{
			Do(game, "click " + Main + "/DefualtIntroContent/LoginBtn",
				"type " + Login + "/InputField/UserNameInput/InputField tom",
				"type " + Login + "/InputField/PassWordInput/InputField 123456",
				"click " + Login + "/LoginBtn");
			game.Until(() => game.Tree(Main).Contains("AccountTxt \"tom\""));
			// The account is sent as typed. The password is checked on its own because it goes out
			// as a 32-digit hex string, not as the typed 123456.
			Assert.True(game.Received("http Login {\"c\":\"1\",\"a\":\"tom\""));
			Assert.Contains("\"p\":\"e14fcd72fc01736928c70c08a0328de5\"", game.Server.Log.FindLast(l => l.StartsWith("http Login")));
			Assert.Contains("ChangePassWordBtn", game.Tree(Reset));
			Assert.False(game.Shows("AccountLoginPanel(Clone)"));
			// Ten more frames, then exactly one money notification: switching accounts must not
			// send it twice.
			game.Player.Tick(10);
			Assert.Single(game.Server.Log.FindAll(l => l.StartsWith("http NotifyMoneyMessage")));
		}
	}

	[Fact]
	public void J3_a_forgotten_password_is_reset_by_sms_and_logs_in_again()
	{
		using (Session game = OpenSettings())
		{
			Do(game, "click " + Main + "/DefualtIntroContent/LoginBtn", "click " + Login + "/ForgetBtn",
				"type " + Find + "/PhoneNumObj/InputField 13800138000", "click " + Find + "/AuthCodeObj/RequestAuthCodeBtn",
				"type " + Find + "/AuthCodeObj/InputField 5555", "type " + Find + "/NewPassWordObj/InputField 777777",
				"click " + Find + "/SubmitBtn");
			Toast(game, "密码重置成功");
			// index 0 marks the reset-password use of ReqAuthCode. J6 sends 1 for the old phone
			// and 2 for the new one.
			Assert.True(game.Received("http ReqAuthCode {\"c\":\"35\",\"sign\":\"8211d0e8a0531ab0b8c339ab97eac239\",\"tel\":\"13800138000\",\"d\":\"" + LoginManager.DeviceNo + "\",\"index\":\"0\"}"));
			// Unlike Login, the reset request carries the new password as typed, together with the
			// phone and code.
			Assert.Contains("\"p\":\"777777\",\"tel\":\"13800138000\",\"code\":\"5555\"", game.Server.Log.Find(l => l.StartsWith("http ReqResetPassword")));
			// After the reset, the client logs in again on its own. It takes the second Login
			// reply, so the settings show tom.
			game.Until(() => game.Tree(Main).Contains("AccountTxt \"tom\""));
			Assert.Contains("\"a\":\"tom\"", game.Server.Log.FindLast(l => l.StartsWith("http Login")));
		}
	}

	[Fact]
	public void J4_account_settings_show_the_account_and_offer_register_and_login()
	{
		using (Session game = OpenSettings())
		{
			string settings = game.Tree(Set);
			Assert.Contains("AccountTxt \"guest7\"", settings);
			// With no phone bound, the register button carries a Tips child and there is no reset
			// section or change-phone button.
			Assert.Contains("Tips", game.Tree(Main + "/DefualtIntroContent/RegisterBtn"));
			Assert.Contains("LoginBtn", settings);
			Assert.DoesNotContain("ResetInfoContent", settings);
			Assert.DoesNotContain("ChangeMobileBtn", settings);
		}
	}

	[Fact]
	public void J5_binding_a_phone_sends_an_sms_code_and_binds_it()
	{
		using (Session game = OpenSettings())
		{
			Do(game, "click " + Main + "/DefualtIntroContent/RegisterBtn",
				"type " + Regist + "/StepOneContent/InputField 13800138000", "click " + Regist + "/StepOneContent/NextBtn");
			// Pressing Next first opens an alert that shows the number with the +86 prefix. The
			// requests below are checked only after Confirm is clicked.
			Assert.Contains("+86  13800138000", game.Tree("UIRoot/TopUILayer"));
			Do(game, "click " + Confirm);
			game.Until(() => game.Shows("SourcePhoneNumText \"13800138000\""));
			Assert.True(game.Received("http CheckBindTel {\"c\":\"31\",\"sign\":\"85b4f2da541b3404edf86b7d250772e6\",\"tel\":\"13800138000\"}"));
			Assert.True(game.Received("http AuthCode {\"c\":\"25\",\"sign\":\"ba4b4b9ca47dea85c1f060579e385434\",\"tel\":\"13800138000\"}"));
			// Once the code is requested, the register panel shows a resend countdown.
			Assert.Contains("秒后重发", game.Tree(Regist));
			Do(game, "type " + Regist + "/StepTwoContent/AuthCodeObj/InputField 4321", "click " + Regist + "/StepTwoContent/SureBtn");
			Toast(game, "绑定成功！");
			Assert.True(game.Received("http BindTel {\"c\":\"26\",\"sign\":\"35e23a280ff9fd8dfccf02d190882737\",\"tel\":\"13800138000\",\"code\":\"4321\"}"));
			string settings = game.Tree(Set);
			// After binding, the panel swaps to the bound-phone controls without the settings
			// being reopened.
			Assert.DoesNotContain("RegisterPanel", settings);
			Assert.Contains("ChangeMobileBtn", settings);
			Assert.Contains("ResetInfoContent", settings);
		}
	}

	[Fact]
	public void J6_changing_the_bound_phone_takes_three_steps()
	{
		using (Session game = OpenSettings("{ 'tel': '13800138000' }", true))
		{
			Do(game, "click " + Main + "/ChangeMobileBtn");
			// The old number is masked to its first and last two digits: 13800138000 becomes
			// 13*******00.
			Assert.Contains("SourcePhoneNumText \"13*******00\"", game.Tree(Phone));
			Do(game, "click " + Phone + "/One/AuthCodeObj/RequestAuthCodeBtn",
				"type " + Phone + "/One/AuthCodeObj/InputField 1111", "click " + Phone + "/One/NextBtn");
			game.Until(() => game.Tree(Phone).Contains("NewPhoneNumObj"));
			// Step two also asks for confirmation in an alert before step three opens with the new
			// number.
			Do(game, "type " + Phone + "/Two/NewPhoneNumObj/InputField 13900139000", "click " + Phone + "/Two/NextBtn", "click " + Confirm);
			game.Until(() => game.Tree(Phone).Contains("SourcePhoneNumText \"13900139000\""));
			Do(game, "type " + Phone + "/Three/AuthCodeObj/InputField 2222", "click " + Phone + "/Three/SureBtn");
			Toast(game, "绑定成功！");
			Assert.True(game.Received("http ReqAuthCode {\"c\":\"35\",\"sign\":\"8211d0e8a0531ab0b8c339ab97eac239\",\"tel\":\"13800138000\",\"d\":\"" + LoginManager.DeviceNo + "\",\"index\":\"1\"}"));
			Assert.Contains("\"tel\":\"13800138000\",\"code\":\"1111\"", game.Server.Log.Find(l => l.StartsWith("http ChangeBindTelSubmitCode")));
			Assert.Contains("\"tel\":\"13900139000\",\"d\":\"" + LoginManager.DeviceNo + "\",\"index\":\"2\"", game.Server.Log.FindLast(l => l.StartsWith("http ReqAuthCode")));
			Assert.Contains("\"tel\":\"13900139000\",\"code\":\"2222\"", game.Server.Log.Find(l => l.StartsWith("http ChangeBindTelSubmitOk")));
			// The client's stored phone number follows the change and holds the new number.
			Assert.Equal("13900139000", LoginManager.phoneNum.Value);
			Assert.DoesNotContain("ChangePhoneNumPanel", game.Tree(Set));
		}
	}

	[Fact]
	public void J7_changing_the_password_checks_the_old_one_first()
	{
		using (Session game = OpenSettings("{}", true))
		{
			Do(game, "click " + Reset + "/ChangePassWordBtn",
				"type " + Reset + "/ChangePassWordPanel/One/NewPasswordNumObj/InputField 123456", "click " + Reset + "/ChangePassWordPanel/One/SuretBtn");
			game.Until(() => game.Tree(Reset).Contains("Two"));
			// CheckOldPassword gets the old password as typed. ChangePasswd below sends the old
			// one as the same 32-digit string Login used, and the new one as typed.
			Assert.True(game.Received("http CheckOldPassword {\"c\":\"38\",\"sign\":\"eeadec2987aa49795523efd7842128e1\",\"p\":\"123456\",\"a\":\"guest7\"}"));
			Do(game, "type " + Reset + "/ChangePassWordPanel/Two/NewPasswordNumObj/InputField 888888", "click " + Reset + "/ChangePassWordPanel/Two/SuretBtn");
			Toast(game, "设置新密码成功");
			Assert.True(game.Received("http ChangePasswd {\"c\":\"34\",\"sign\":\"7103f8bc125ca71aae856d7410f21151\",\"new\":\"888888\",\"old\":\"e14fcd72fc01736928c70c08a0328de5\",\"a\":\"guest7\"}"));
			// The stored password is a 32-digit string, not the typed 888888. The restart below
			// shows that Login sends this string.
			Assert.Equal("2121d81000784cbd8761223a18abdfeb", PlayerPrefs.GetString("LOCAL_PASSWORD"));
			Assert.DoesNotContain("ChangePassWordPanel", game.Tree(Reset));
			// the next start logs in with the stored hash, as it did with the typed password
			new Player(game.Server.HttpPort.ToString());
			game.Until(() => game.Server.Log.FindAll(l => l.StartsWith("http Login")).Count == 2);
			Assert.Contains("\"p\":\"2121d81000784cbd8761223a18abdfeb\"", game.Server.Log.FindLast(l => l.StartsWith("http Login")));
		}
	}

	[Fact]
	public void J8_a_guest_without_a_password_creates_one()
	{
		using (Session game = OpenSettings("{ 'Password': '' }", true))
		{
			// With an empty Password in the first reply, the reset section offers Create instead
			// of Change.
			Assert.DoesNotContain("ChangePassWordBtn", game.Tree(Reset));
			Do(game, "click " + Reset + "/CreatePassWordBtn",
				"type " + Reset + "/CreatePassWordPanel/Content/NewPasswordNumObj/InputField 654321", "click " + Reset + "/CreatePassWordPanel/Content/SuretBtn");
			Toast(game, "创建密码成功");
			// old is empty because this guest had no password.
			Assert.True(game.Received("http SetPasswd {\"c\":\"29\",\"sign\":\"09dc1050515b1bee7ff8d881b88f233d\",\"old\":\"\",\"new\":\"654321\",\"a\":\"guest7\"}"));
			Assert.Equal("c3a5d5e3db1f84500ea96e43e1d80fe1", PlayerPrefs.GetString("LOCAL_PASSWORD"));
			string reset = game.Tree(Reset);
			Assert.Contains("ChangePassWordBtn", reset);
			Assert.DoesNotContain("CreatePassWord", reset);
		}
	}

	[Fact]
	public void J9_setting_the_account_name_renames_the_account()
	{
		using (Session game = OpenSettings("{}", true))
		{
			Do(game, "click " + Reset + "/ChangeAccountNameBtn",
				"type " + Reset + "/ChangeAccountNamePanel/Content/NewAccountNameObj/InputField tommy", "click " + Reset + "/ChangeAccountNamePanel/Content/SuretBtn");
			Toast(game, "设置账号成功");
			Assert.True(game.Received("http SetAccount {\"c\":\"28\",\"sign\":\"807382939c8c1cd1d3296a9837665b78\",\"a\":\"tommy\"}"));
			Assert.Contains("AccountTxt \"tommy\"", game.Tree(Main));
			// The new name is also saved as the local account.
			Assert.Equal("tommy", PlayerPrefs.GetString("LOCAL_WOB_UNITY_ACCOUNT"));
		}
	}

	[Fact]
	public void J10_picking_an_animal_icon_sets_the_avatar()
	{
		using (Session game = OpenSettings())
		{
			// Picking the Forest tab fills the scroll content with HeadIcon copies.
			Do(game, "click " + Main + "/HeadIconBtn", "toggle " + Icons + "/ToggleGroup/ForestBtn");
			Assert.Contains("HeadIcon(Clone)", game.Tree(Icons));
			// the third icon: the template, then its copies
			game.Player.Run("click " + Icons + "/Scroll View/Viewport/Content/HeadIcon(Clone)#2");
			Toast(game, "设置头像成功");
			// u is the guest's Id 7. #2 is the third icon, and the reply's icons list is 1, 2, 3,
			// 4, so i is 3.
			Assert.Contains("\"u\":\"7\",\"i\":\"3\",\"p\":\"\"", game.Server.Log.Find(l => l.StartsWith("http SetIcon")));
			Assert.False(game.Shows("AccountSelectHeadIconPanel(Clone)"));
		}
	}

	[Fact]
	public void J11_a_new_nickname_goes_to_the_team_server()
	{
		// This test stays in the lobby and never opens the settings.
		using (Session game = new Session(Replies()))
		{
			game.Until(() => game.Shows("accountTxt \"guest7\""));
			// Typing a nickname both sends RefreshName to the team server and saves it as
			// LOCAL_NAME.
			Do(game, "type " + Lobby + "/namebg/nameTxt 小狐狸");
			game.Until(() => game.Received("team RefreshName {\"Name\":\"小狐狸\"}"));
			Assert.Equal("小狐狸", PlayerPrefs.GetString("LOCAL_NAME"));
			Do(game, "click " + Lobby + "/refreshNameBtn");
			// The refresh button picks a name the test can't predict, so the saved value is read
			// back and checked against both the field and the request.
			string name = PlayerPrefs.GetString("LOCAL_NAME");
			Assert.Contains("nameTxt <" + name + ">", game.Tree(Lobby));
			game.Until(() => game.Received("team RefreshName {\"Name\":\"" + name + "\"}"));
		}
	}

	[Fact]
	public void Login_and_password_reset_refuse_empty_fields()
	{
		using (Session game = OpenSettings())
		{
			// Each empty field is refused by a toast, checked in the order the code checks them.
			Do(game, "click " + Main + "/DefualtIntroContent/LoginBtn", "click " + Login + "/LoginBtn");
			Toast(game, "用户名不能为空");
			Do(game, "type " + Login + "/InputField/UserNameInput/InputField tom", "click " + Login + "/LoginBtn");
			Toast(game, "密码不能为空");
			Do(game, "click " + Login + "/ForgetBtn", "click " + Find + "/AuthCodeObj/RequestAuthCodeBtn");
			Toast(game, "手机号码不能为空");
			Do(game, "click " + Find + "/SubmitBtn");
			Toast(game, "验证码不能为空");
			// Submit checks the code first, then the phone, then the password. With a code but no
			// phone, the phone message appears again.
			Do(game, "type " + Find + "/AuthCodeObj/InputField 5555", "click " + Find + "/SubmitBtn");
			Toast(game, "手机号码不能为空");
			// A whitespace-only password counts as empty.
			Do(game, "type " + Find + "/PhoneNumObj/InputField 13800138000", "type " + Find + "/NewPassWordObj/InputField  ", "click " + Find + "/SubmitBtn");
			Toast(game, "密码不能为空");
			// Only the start-up guest login reached the server. No code or reset request was sent.
			Assert.Single(game.Server.Log.FindAll(l => l.StartsWith("http Login")));
			Assert.False(game.Received("http ReqAuthCode") || game.Received("http ReqResetPassword"));
		}
	}

	[Fact]
	public void Binding_needs_an_11_digit_phone_number_and_a_code()
	{
		using (Session game = OpenSettings())
		{
			Do(game, "click " + Main + "/DefualtIntroContent/RegisterBtn", "click " + Regist + "/StepOneContent/NextBtn");
			Toast(game, "手机号码不能为空");
			// Ten digits are refused as a wrong number, and no confirmation alert opens.
			Do(game, "type " + Regist + "/StepOneContent/InputField 1380013800", "click " + Regist + "/StepOneContent/NextBtn");
			Toast(game, "手机号码错误");
			Assert.False(game.Shows("AlertUI(Clone)"));
			Do(game, "type " + Regist + "/StepOneContent/InputField 13800138000", "click " + Regist + "/StepOneContent/NextBtn", "click " + Confirm);
			game.Until(() => game.Shows("StepTwoContent"));
			Do(game, "click " + Regist + "/StepTwoContent/SureBtn");
			Toast(game, "验证码不能为空");
			Assert.False(game.Received("http BindTel"));
		}
	}

	[Fact]
	public void New_passwords_and_account_names_must_not_be_empty()
	{
		using (Session game = OpenSettings("{ 'Password': '' }", true))
		{
			Do(game, "click " + Reset + "/CreatePassWordBtn",
				"type " + Reset + "/CreatePassWordPanel/Content/NewPasswordNumObj/InputField  ", "click " + Reset + "/CreatePassWordPanel/Content/SuretBtn");
			Toast(game, "密码不能为空");
			// The create panel is closed first so the account-name panel can be opened.
			Do(game, "click " + Reset + "/CreatePassWordPanel/Content/CloseBtn", "click " + Reset + "/ChangeAccountNameBtn", "click " + Reset + "/ChangeAccountNamePanel/Content/SuretBtn");
			Toast(game, "用户名不能为空");
			Assert.False(game.Received("http SetPasswd") || game.Received("http SetAccount"));
		}
	}

	[Fact]
	public void An_empty_or_rude_nickname_is_refused_and_put_back()
	{
		using (Session game = new Session(Replies()))
		{
			// Waits for the start-up RefreshName, so the name read next is already saved.
			game.Until(() => game.Received("team RefreshName"));
			string name = PlayerPrefs.GetString("LOCAL_NAME");
			// A type command with no text clears the field.
			Do(game, "type " + Lobby + "/namebg/nameTxt");
			Toast(game, "昵称不能为空");
			Do(game, "type " + Lobby + "/namebg/nameTxt 大笨蛋");
			Toast(game, "请不要在昵称中输入敏感的词汇哦!");
			// A refused nickname puts the field back to the saved name, and no RefreshName beyond
			// the start-up one is sent.
			Assert.Contains("nameTxt <" + name + ">", game.Tree(Lobby));
			Assert.Single(game.Server.Log.FindAll(l => l.StartsWith("team RefreshName")));
		}
	}
}
