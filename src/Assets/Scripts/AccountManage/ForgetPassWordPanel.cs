/*
 * Verifies the stored phone number by SMS code, inside ChangePassWordPanel. It shows that number
 * masked and requests a code to it with a sixty-tick cooldown. It reports back only through the
 * EventDispatcher passed to Show: close sends ChangePhoneNumHide, and next sends
 * ChangePhoneNumStepOneOfNext carrying the trimmed code. The owner later sends that code in its
 * reset request.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 通过手机验证码进行密码找回界面
/// </summary>
internal class ForgetPassWordPanel:MonoBehaviour
{

	private Text SourcePhoneNumText;
	
	private InputField _verifyCodeTxt;
	private readonly int maxGetVerifyCodeGap=60;
	private Button _getVerifyCodeBtn;
	private Text countDownGetVerifyCodeTxt;
	private int currentGetVerifyCodeGap=0;
	
	private GameObject nextBtn;
	private GameObject closeBtn;
	
	
	private EventDispatcher eventDispatcher;

	void Awake()
	{
		SourcePhoneNumText=transform.FindChild("SourcePhoneNumText").GetComponent<Text>();

		_verifyCodeTxt=transform.FindChild("AuthCodeObj/InputField").GetComponent<InputField>();
		_getVerifyCodeBtn=transform.FindChild("AuthCodeObj/RequestAuthCodeBtn").GetComponent<Button>();
		countDownGetVerifyCodeTxt=_getVerifyCodeBtn.transform.FindChild("Text").GetComponent<Text>();
		
		nextBtn=transform.FindChild("NextBtn").gameObject;
		closeBtn=transform.FindChild("CloseBtn").gameObject;
	}
	
	public void Show(EventDispatcher eventDispatcher)
	{
		this.eventDispatcher=eventDispatcher;
		gameObject.SetActive(true);
		// Keeps the first two characters and the two starting at index 9, so the number needs at
		// least 11 characters or Substring throws; for example 13812345678 becomes 13*******78.
		string phoneNum=LoginManager.phoneNum.Value.Substring(0,2)+"*******"+LoginManager.phoneNum.Value.Substring(9,2);
		SourcePhoneNumText.text=phoneNum;
		
		_verifyCodeTxt.text=string.Empty;
		
		EventTriggerListener.Get(nextBtn).onClick=onNext;
		EventTriggerListener.Get(closeBtn).onClick=onClose;
		_getVerifyCodeBtn.onClick.AddListener(OnGetVerifyCode);
	}
	
	private void onClose(GameObject go)
	{
		// Does not hide itself; the owner's onShowStepOne handler hides this panel and shows step
		// one.
		eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumHide,null));
	}
	
	private void onNext(GameObject go)
	{
		if(string.IsNullOrEmpty(_verifyCodeTxt.text.Trim()))
		{
			//提示验证码不能为空
			PopManager.ShowSimpleItem("验证码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		Debug.Log("onNext");
		eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumStepOneOfNext,_verifyCodeTxt.text.Trim()));
	}
	
	private void CountDownGetVerifyCode()
	{
		currentGetVerifyCodeGap+=1;
		if(currentGetVerifyCodeGap<=maxGetVerifyCodeGap)
		{
			countDownGetVerifyCodeTxt.text=(maxGetVerifyCodeGap-currentGetVerifyCodeGap)+"秒后重发";
			_getVerifyCodeBtn.interactable=false;
		}
		else
		{
			SetInterval.Clear(CountDownGetVerifyCode);
			countDownGetVerifyCodeTxt.text="重新获取";
			_getVerifyCodeBtn.interactable=true;
			currentGetVerifyCodeGap=0;
		}
	}
	private void OnGetVerifyCode()
	{
		WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.ReqAuthCode);
		wwwForm.AddField("tel",LoginManager.phoneNum.Value);
		wwwForm.AddField("d",LoginManager.DeviceNo);
		wwwForm.AddField("index",0);
		HttpManager.Request(wwwForm,EnumHTTPHead.Message);
		
		SetInterval.Start(CountDownGetVerifyCode,1f,true);
		// Runs the first tick immediately, so the button is disabled and shows 59 seconds at once
		// instead of after the first interval.
		CountDownGetVerifyCode();
	}

	public void Hide()
	{
		// Hide does not stop the countdown interval; it ends when the count runs out or when
		// OnDestroy clears it.
		_getVerifyCodeBtn.onClick.RemoveListener(OnGetVerifyCode);
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		SetInterval.Clear(CountDownGetVerifyCode);
	}
}
