/*
 * Drives a two-step password change. Step one checks the current password, or hands off to a
 * forgotten-password panel that verifies by phone code, and step two submits the new password.
 * Show wires the buttons and subscribes to the private dispatcher that is later passed to the
 * forgotten-password panel; Hide undoes those subscriptions and drops any pending HTTP listeners.
 * The flag isResetPasswordByVerifyCode, set by dispatcher events, decides which server request
 * step two sends. On success the new password is copied into LoginManager, its MD5 is saved in
 * PlayerPrefs and an UpdatePassword event is dispatched.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 帐号管理-修改密码UI
/// </summary>
internal class ChangePassWordPanel:MonoBehaviour
{
	private InputField accountOldPasswordInputField;
	private InputField accountNewPasswordInputField;
	
	private GameObject stepOne;
	private GameObject stepTwo;
	
	private GameObject oldPasswordConfirmBtn;
	private GameObject closeBtn;
	private GameObject cancelBtn;
	private GameObject forgetBtn;
	private ForgetPassWordPanel forgetPassWordPanel;
	
	private GameObject newPasswordConfirmBtn;
	private GameObject closeBtn2;
	
	/// <summary>
	/// Private channel between this panel and ForgetPassWordPanel; it is created once in Awake and
	/// handed over in onShowForgetPassWordPanel, so the two step events subscribed in Show arrive
	/// through that panel.
	/// </summary>
	private EventDispatcher eventDispatcher;
	/// <summary>
	/// True after the phone-code path reaches step two and false after onShowStepOne; passing the
	/// old-password check leaves it unchanged, and Show does not reset it.
	/// </summary>
	private bool isResetPasswordByVerifyCode;
	/// <summary>
	/// Verification code carried by the step-two event, later sent as the code field of the reset
	/// request.
	/// </summary>
	private string verifyNum;
	
	void Awake()
	{
		eventDispatcher=new EventDispatcher();

		stepOne=transform.FindChild("One").gameObject;
		stepTwo=transform.FindChild("Two").gameObject;
		
		accountOldPasswordInputField=stepOne.transform.FindChild("NewPasswordNumObj/InputField").GetComponent<InputField>();
		accountNewPasswordInputField=stepTwo.transform.FindChild("NewPasswordNumObj/InputField").GetComponent<InputField>();
		
		oldPasswordConfirmBtn=stepOne.transform.FindChild("SuretBtn").gameObject;
		closeBtn=stepOne.transform.FindChild("CloseBtn").gameObject;
		cancelBtn=stepOne.transform.FindChild("CancelBtn").gameObject;
		forgetBtn=stepOne.transform.FindChild("ForgetBtn").gameObject;
		
		newPasswordConfirmBtn=stepTwo.transform.FindChild("SuretBtn").gameObject;
		closeBtn2=stepTwo.transform.FindChild("CloseBtn").gameObject;
		
		// The forgotten-password component is added at runtime to the FindPassword child, once per
		// Awake.
		forgetPassWordPanel=transform.FindChild("FindPassword").gameObject.AddComponent<ForgetPassWordPanel>();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		
		// Handlers are assigned with =, so calling Show again replaces the click callbacks rather
		// than adding more.
		EventTriggerListener.Get(oldPasswordConfirmBtn).onClick=onVerifyOldPassword;
		EventTriggerListener.Get(closeBtn).onClick=onClose;
		
		EventTriggerListener.Get(newPasswordConfirmBtn).onClick=onVerifyNewPassword;
		EventTriggerListener.Get(closeBtn2).onClick=onClose;
		
		EventTriggerListener.Get(cancelBtn).onClick=onClose;
		
		EventTriggerListener.Get(forgetBtn).onClick=onShowForgetPassWordPanel;
		
		// These subscriptions are paired with the removals in Hide, so the step events are only
		// handled while the panel is shown.
		eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumHide,onShowStepOne);
		eventDispatcher.AddEventListener(AccountRegisterEvent.ChangePhoneNumStepOneOfNext,onShowStepTwo);
		
		stepOne.SetActive(true);
		stepTwo.SetActive(false);
		forgetPassWordPanel.Hide();
		
		// Fields are cleared only here, not in Hide, so the success handlers can still read the
		// typed password after hiding.
		accountOldPasswordInputField.text=string.Empty;
		accountNewPasswordInputField.text=string.Empty;
	}

	private void onShowStepTwo(BaseEvent obj)
	{
		isResetPasswordByVerifyCode=true;
		// The payload is taken as the verification code; for example, a payload of 123456 becomes
		// the string "123456" sent as code.
		verifyNum=obj.EventObj.ToString();
		forgetPassWordPanel.Hide();
		stepOne.SetActive(false);
		stepTwo.SetActive(true);
	}
	
	private void onShowStepOne(BaseEvent obj)
	{
		isResetPasswordByVerifyCode=false;
		forgetPassWordPanel.Hide();
		stepOne.SetActive(true);
		stepTwo.SetActive(false);
	}
	
	private void onShowForgetPassWordPanel(GameObject go)
	{
		// Both steps are hidden while the forgotten-password panel is up; its events later bring
		// back step one or step two.
		stepOne.SetActive(false);
		stepTwo.SetActive(false);
		forgetPassWordPanel.Show(eventDispatcher);
	}
	/// <summary>
	/// 验证修改的密码是否符合要求
	/// </summary>
	/// <param name="go"></param>
	private void onVerifyNewPassword(GameObject go)
	{
		// Nothing is sent unless GeneralUtils.CheckPassword accepts the trimmed new password for
		// the current account.
		if(GeneralUtils.CheckPassword(LoginManager.Account,accountNewPasswordInputField.text.Trim()))
		{
			if(isResetPasswordByVerifyCode)
			{
				// Phone-code path: the reset request identifies the user by device number, the
				// phone number held in LoginManager and the stored code, not by the old password.
				HttpManager.AddCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
				WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.ReqResetPassword);
				wwwForm.AddField("d",LoginManager.DeviceNo);
				wwwForm.AddField("p",accountNewPasswordInputField.text.Trim());
				wwwForm.AddField("tel",LoginManager.phoneNum.ToString());
				wwwForm.AddField("code",verifyNum);
				Debug.Log("................");
				Debug.Log("tel "+LoginManager.phoneNum.ToString());
				
				HttpManager.Request(wwwForm,EnumHTTPHead.Message);
			}
			else
			{
				// Old-password path: the old field is taken from LoginManager.Password, not from
				// the step-one input.
				HttpManager.AddCmdListener(usercmd.MsgType.ChangePasswd,onSetNewPasswdSucess);
				WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.ChangePasswd);
				wwwForm.AddField("new",accountNewPasswordInputField.text.Trim());
				wwwForm.AddField("old",LoginManager.Password);
				wwwForm.AddField("a",LoginManager.Account.ToString());
				HttpManager.Request(wwwForm,EnumHTTPHead.Message);
			}
		}
	}

	/// <summary>
	/// Hide runs first and removes this listener; the input text survives because Hide does not
	/// clear it.
	/// </summary>
	private void OnResetPasswordSuccess(BaseEvent obj)
	{
		Hide();
		PopManager.ShowSimpleItem("设置新密码成功",POP_TYPE.NONE,1.5f);
		LoginManager.Password=accountNewPasswordInputField.text.Trim();
		PlayerPrefs.SetString("LOCAL_PASSWORD",GeneralUtils.ToMd5(LoginManager.Password));
		LoginManager.DispatchEvent("UpdatePassword",null);
	}
	
	private void onSetNewPasswdSucess(BaseEvent obj)
	{
		Hide();
		PopManager.ShowSimpleItem("设置新密码成功",POP_TYPE.NONE,1.5f);
		LoginManager.Password=accountNewPasswordInputField.text.Trim();
		PlayerPrefs.SetString("LOCAL_PASSWORD",GeneralUtils.ToMd5(LoginManager.Password));
		LoginManager.DispatchEvent("UpdatePassword",null);
	}
	
	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="go"></param>
	private void onClose(GameObject go)
	{
		Hide();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumHide,onShowStepOne);
		eventDispatcher.RemoveEventListener(AccountRegisterEvent.ChangePhoneNumStepOneOfNext,onShowStepTwo);
		// All three HTTP listeners are dropped, so a reply arriving after the panel closes is not
		// handled here.
		HttpManager.RemoveCmdListener(usercmd.MsgType.CheckOldPassword,onCheckOldPasswordSucess);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ChangePasswd,onSetNewPasswdSucess);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
		forgetPassWordPanel.Hide();
	}
	/// <summary>
	/// 验证密码是否通过
	/// </summary>
	/// <param name="go"></param>
	private void onVerifyOldPassword(GameObject go)
	{
		// Only emptiness is checked locally; whether the old password is correct is decided by the
		// server reply.
		if(string.IsNullOrEmpty(accountOldPasswordInputField.text.Trim()))
		{
			PopManager.ShowSimpleItem("密码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		
		HttpManager.AddCmdListener(usercmd.MsgType.CheckOldPassword,onCheckOldPasswordSucess);
		WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.CheckOldPassword);
		wwwForm.AddField("p",accountOldPasswordInputField.text.Trim());
		wwwForm.AddField("a",LoginManager.Account.ToString());
		HttpManager.Request(wwwForm,EnumHTTPHead.Message);
	}
	
	/// <summary>
	/// Advances to step two without touching isResetPasswordByVerifyCode, so the ChangePasswd path
	/// is used only if that flag is false.
	/// </summary>
	private void onCheckOldPasswordSucess(BaseEvent obj)
	{
		stepOne.SetActive(false);
		stepTwo.SetActive(true);
	}

	/// <summary>
	/// Covers destruction while the panel is shown, when Hide has not yet removed the HTTP
	/// listeners.
	/// </summary>
	public void OnDestroy()
	{
		HttpManager.RemoveCmdListener(usercmd.MsgType.CheckOldPassword,onCheckOldPasswordSucess);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ChangePasswd,onSetNewPasswdSucess);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
	}
}
