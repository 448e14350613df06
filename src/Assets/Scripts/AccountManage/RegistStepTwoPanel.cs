/*
 * Second step of phone binding: shows the number, lets the user request a verification code behind
 * a 60-second resend countdown, and submits number and code to bind the phone. Show wires the
 * buttons and, if a code was already sent, starts the countdown; Hide unwires everything, stops
 * the timer and drops both HTTP listeners. Close and return only call the handlers given to
 * SetOnHideHandler and SetOnReturnHandler, so the owner decides what they do.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绑定手机：注册流程，第二步，输入验证码，确认绑定
/// </summary>
public class RegistStepTwoPanel:MonoBehaviour
{
	private Text _mobileNumTxt;
	private InputField _verifyCodeTxt;
	private Button _getVerifyCodeBtn;
	private Text countDownGetVerifyCodeTxt;
	/// <summary>
	/// Ticks counted in the current countdown; 0 means no countdown is running.
	/// </summary>
	private int currentGetVerifyCodeGap=0;
	/// <summary>
	/// Length of the resend lockout in one-second ticks.
	/// </summary>
	private readonly int maxGetVerifyCodeGap=60;
	private Button _returnBtn;
	private Button _closeBtn;
	private Button _confirmBtn;
	private System.Action _onHide;
	private System.Action _onReturn;
	private string _mobileNum;

	void Awake()
	{
		_mobileNumTxt=transform.FindChild("SourcePhoneNumText").GetComponent<Text>();
		_verifyCodeTxt=transform.FindChild("AuthCodeObj/InputField").GetComponent<InputField>();
		_getVerifyCodeBtn=transform.FindChild("AuthCodeObj/SendBtn").GetComponent<Button>();
		countDownGetVerifyCodeTxt=_getVerifyCodeBtn.transform.FindChild("Text").GetComponent<Text>();
		_returnBtn=transform.FindChild("RetBtn").GetComponent<Button>();
		_closeBtn=transform.FindChild("CloseBtn").GetComponent<Button>();
		_confirmBtn=transform.FindChild("SureBtn").GetComponent<Button>();
	}

	public void Show(string mobileNum,bool isSuccessSendVerifyCode)
	{
		_mobileNum=mobileNum;
		gameObject.SetActive(true);
		_mobileNumTxt.text=mobileNum;
		_verifyCodeTxt.text=string.Empty;
		// Hide removes each listener added here, so every Show should be matched by a Hide.
		_getVerifyCodeBtn.onClick.AddListener(OnGetVerifyCode);
		_returnBtn.onClick.AddListener(OnReturnBtnClick);
		_closeBtn.onClick.AddListener(OnCloseBtnClick);
		_confirmBtn.onClick.AddListener(OnConfirm);
		currentGetVerifyCodeGap=0;
		if(isSuccessSendVerifyCode)
		{
			// Repeats every second on unscaled time; the direct call right after shows the first
			// value at once instead of one second later.
			SetInterval.Start(CountDownGetVerifyCode,1,true);
			CountDownGetVerifyCode();
		}
		else
		{
			countDownGetVerifyCodeTxt.text="重新获取";
			_getVerifyCodeBtn.interactable=true;
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		// SetInterval keys timers by delegate, and delegates for the same method and instance
		// compare equal, so this finds the timer Start added.
		SetInterval.Clear(CountDownGetVerifyCode);
		HttpManager.RemoveCmdListener(usercmd.MsgType.AuthCode,OnGetVerifyCodeSuccess);
		HttpManager.RemoveCmdListener(usercmd.MsgType.BindTel,OnBindTelSuccess);
		_getVerifyCodeBtn.onClick.RemoveListener(OnGetVerifyCode);
		_returnBtn.onClick.RemoveListener(OnReturnBtnClick);
		_closeBtn.onClick.RemoveListener(OnCloseBtnClick);
		_confirmBtn.onClick.RemoveListener(OnConfirm);
	}

	public void SetOnHideHandler(System.Action onHide)
	{
		_onHide=onHide;
	}

	public void SetOnReturnHandler(System.Action onReturn)
	{
		_onReturn=onReturn;
	}

	private void OnCloseBtnClick()
	{
		if(null!=_onHide)
		{
			_onHide();
		}
	}

	private void OnReturnBtnClick()
	{
		if(null!=_onReturn)
		{
			_onReturn();
		}
	}

	private void OnConfirm()
	{
		// Whitespace-only input counts as empty, and the trimmed code is what gets sent.
		if(string.IsNullOrEmpty(_verifyCodeTxt.text.Trim()))
		{
			PopManager.ShowSimpleItem("验证码不能为空",POP_TYPE.SOLID,1.5f);
			return;
		}
		// Registered before the request so the reply is caught; Hide removes it.
		HttpManager.AddCmdListener(usercmd.MsgType.BindTel,OnBindTelSuccess);
		WWWForm form=HttpManager.CreateWWWForm(usercmd.MsgType.BindTel);
		form.AddField("tel",_mobileNum);
		form.AddField("code",_verifyCodeTxt.text.Trim());
		HttpManager.Request(form,EnumHTTPHead.Message);
	}

	private void OnBindTelSuccess(BaseEvent evt)
	{
		PopManager.ShowSimpleItem("绑定成功！",POP_TYPE.SOLID,1.5f);
		// The bound number is stored before the close handler runs.
		LoginManager.phoneNum.Value=_mobileNum;
		OnCloseBtnClick();
	}

	private void OnGetVerifyCode()
	{
		HttpManager.AddCmdListener(usercmd.MsgType.AuthCode,OnGetVerifyCodeSuccess);
		WWWForm form=HttpManager.CreateWWWForm(usercmd.MsgType.AuthCode);
		form.AddField("tel",_mobileNum);
		HttpManager.Request(form,EnumHTTPHead.Message);
	}

	private void OnGetVerifyCodeSuccess(BaseEvent evt)
	{
		// The listener is dropped after its first reply; the next OnGetVerifyCode registers it
		// again.
		HttpManager.RemoveCmdListener(usercmd.MsgType.AuthCode,OnGetVerifyCodeSuccess);
		SetInterval.Start(CountDownGetVerifyCode,1,true);
		CountDownGetVerifyCode();
		PopManager.ShowSimpleItem("验证码已发送",POP_TYPE.SOLID,1.5f);
	}

	private void CountDownGetVerifyCode()
	{
		// From 0, the first call shows 59 and disables the button; tick 60 shows 0; tick 61
		// exceeds the limit, stops the timer, re-enables the button and resets the count to 0.
		currentGetVerifyCodeGap++;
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
}
