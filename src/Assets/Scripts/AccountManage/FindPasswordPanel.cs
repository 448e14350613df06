/*
 * Resets a password with a phone verification code. The player requests a code for a phone number,
 * then submits phone, code and new password as a ReqResetPassword request. Requesting a code
 * starts a 60-tick countdown that keeps the code button disabled until it ends. On a reply with a
 * body, the server's account, the MD5 of the new password and a phone-bound flag go into
 * PlayerPrefs and LoginManager, then UpdatePassword is dispatched.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 手机验证码找回密码
/// </summary>
internal class FindPasswordPanel:MonoBehaviour
{
	private GameObject closeBtn;
	private GameObject confirmBtn;
	private InputField phoneNumTxt;
	private InputField verifyNumTxt;
	private InputField passwordNumTxt;
	
	private Button getVerifyCodeBtn;
	/// <summary>
	/// Countdown length in ticks; the button label shows this value minus the ticks already done.
	/// </summary>
	private readonly int maxGetVerifyCodeGap=60;
	/// <summary>
	/// Ticks elapsed in the current countdown, reset to 0 when the countdown ends.
	/// </summary>
	private int currentGetVerifyCodeGap=0;
	private Text countDownGetVerifyCodeTxt;
	
	void Awake()
	{
		closeBtn=transform.FindChild("CloseBtn").gameObject;
		confirmBtn=transform.FindChild("SubmitBtn").gameObject;
		phoneNumTxt=transform.FindChild("PhoneNumObj/InputField").GetComponent<InputField>();
		verifyNumTxt=transform.FindChild("AuthCodeObj/InputField").GetComponent<InputField>();
		passwordNumTxt=transform.FindChild("NewPassWordObj/InputField").GetComponent<InputField>();
		getVerifyCodeBtn=transform.FindChild("AuthCodeObj/RequestAuthCodeBtn").GetComponent<Button>();
		countDownGetVerifyCodeTxt=getVerifyCodeBtn.transform.FindChild("Text").GetComponent<Text>();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		EventTriggerListener.Get(closeBtn).onClick=onClose;
		EventTriggerListener.Get(confirmBtn).onClick=onConfirm;
		// Added here and removed in Hide, so each Show/Hide pair keeps one listener on the code
		// button.
		getVerifyCodeBtn.onClick.AddListener(OnGetVerifyCode);
		
		phoneNumTxt.text=string.Empty;
		passwordNumTxt.text=string.Empty;
		verifyNumTxt.text=string.Empty;
	}

	private void onConfirm(GameObject go)
	{
		// Checks run in the order code, phone, then password, so only the first missing item is
		// reported.
		if(string.IsNullOrEmpty(verifyNumTxt.text.Trim()))
		{
			//提示验证码不能为空
			PopManager.ShowSimpleItem("验证码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		
		if(string.IsNullOrEmpty(phoneNumTxt.text.Trim()))
		{
			//提示手机号码不能为空
			PopManager.ShowSimpleItem("手机号码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		

		
		if(GeneralUtils.CheckPassword(LoginManager.Account,passwordNumTxt.text.Trim()))
		{
			
			
			HttpManager.AddCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
			WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.ReqResetPassword);
			wwwForm.AddField("d",LoginManager.DeviceNo);
			wwwForm.AddField("p",passwordNumTxt.text.Trim());
			wwwForm.AddField("tel",phoneNumTxt.text.Trim());
			wwwForm.AddField("code",verifyNumTxt.text.Trim());
			HttpManager.Request(wwwForm,EnumHTTPHead.Message);
		}
	}

	private void OnResetPasswordSuccess(BaseEvent obj)
	{
		Hide();
		PopManager.ShowSimpleItem("密码重置成功",POP_TYPE.NONE,1.5f);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
		// The popup and Hide always happen, but PlayerPrefs and LoginManager are updated only when
		// the reply has a body.
		HttpEvent evt=obj as HttpEvent;
		if(evt.HasBody())
		{
			usercmd.RetResetPassword sm=evt.GetData<usercmd.RetResetPassword>();
			
			PlayerPrefs.SetString("LOCAL_WOB_UNITY_ACCOUNT",sm.Account);
			// passwordNumTxt still holds the typed text here because Hide does not clear the
			// fields.
			PlayerPrefs.SetString("LOCAL_PASSWORD",GeneralUtils.ToMd5(passwordNumTxt.text.Trim()));
			PlayerPrefs.SetInt("LOCAL_MOPE_BINDPHONE",1);
			
			LoginManager.Account=sm.Account;
			//验证成功后保存手机号,当之后用相同手机号获取验证码时,这里的手机号要填写正确
			LoginManager.phoneNum.Value=phoneNumTxt.text.Trim();
			LoginManager.Password=passwordNumTxt.text.Trim();
			LoginManager.DispatchEvent("UpdatePassword",null);
		}

	}

	private void OnGetVerifyCode()
	{
		if(string.IsNullOrEmpty(phoneNumTxt.text.Trim()))
		{
			//提示手机号码不能为空
			PopManager.ShowSimpleItem("手机号码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.ReqAuthCode);
		wwwForm.AddField("tel",phoneNumTxt.text.Trim());
		wwwForm.AddField("d",LoginManager.DeviceNo);
		wwwForm.AddField("index",0);
		HttpManager.Request(wwwForm,EnumHTTPHead.Message);
		
		// Registers the countdown with SetInterval; CountDownGetVerifyCode clears it once
		// finished, and OnDestroy clears it if the panel is destroyed first.
		SetInterval.Start(CountDownGetVerifyCode,1f,true);
		
		countDownGetVerifyCodeTxt.text="获取验证码";
	}
	
	private void onClose(GameObject go)
	{
		Hide();
	}
	
	void OnDestroy()
	{
		SetInterval.Clear(CountDownGetVerifyCode);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		getVerifyCodeBtn.onClick.RemoveListener(OnGetVerifyCode);
		HttpManager.RemoveCmdListener(usercmd.MsgType.ReqResetPassword,OnResetPasswordSuccess);
	}
	
	private void CountDownGetVerifyCode()
	{
		// Trace: tick 1 shows 59, tick 60 shows 0, and tick 61 exceeds 60, so it clears the
		// interval, re-enables the button and resets the counter. The button stays interactable
		// until the first tick runs.
		currentGetVerifyCodeGap+=1;
		if(currentGetVerifyCodeGap<=maxGetVerifyCodeGap)
		{
			countDownGetVerifyCodeTxt.text=(maxGetVerifyCodeGap-currentGetVerifyCodeGap)+"秒后重发";
			getVerifyCodeBtn.interactable=false;
		}
		else
		{
			SetInterval.Clear(CountDownGetVerifyCode);
			countDownGetVerifyCodeTxt.text="重新获取";
			getVerifyCodeBtn.interactable=true;
			currentGetVerifyCodeGap=0;
		}
	}
}
