/*
 * First step of changing the bound phone. It shows the current number masked, lets the user
 * request an SMS code to that number, and submits the code. Show must run first, because it stores
 * the dispatcher and wires every handler. A ChangeBindTelSubmitCode response dispatches the
 * step-one-next event, and the close button dispatches the hide event. Both the resend button and
 * the submit path drive one shared 60-second countdown that keeps resend disabled, and Hide
 * removes the listeners that Show and onNext added.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 绑定手机，更改手机号：第一步，确认旧手机的验证码
/// </summary>
public class ChangePhoneNumStepOne : MonoBehaviour {

    private Text SourcePhoneNumText;
    private InputField _verifyCodeTxt;
    private Button _getVerifyCodeBtn;
    private Text countDownGetVerifyCodeTxt;
    private int currentGetVerifyCodeGap = 0;
    private readonly int maxGetVerifyCodeGap = 60;
    private GameObject nextBtn;
    private GameObject closeBtn;
    private EventDispatcher eventDispatcher;


    void Awake()
    {
        SourcePhoneNumText = transform.FindChild("SourcePhoneNumText").GetComponent<Text>();
        _verifyCodeTxt = transform.FindChild("AuthCodeObj/InputField").GetComponent<InputField>();
        _getVerifyCodeBtn = transform.FindChild("AuthCodeObj/RequestAuthCodeBtn").GetComponent<Button>();
        countDownGetVerifyCodeTxt = _getVerifyCodeBtn.transform.FindChild("Text").GetComponent<Text>();
        nextBtn = transform.FindChild("NextBtn").gameObject;
        closeBtn = transform.FindChild("CloseBtn").gameObject;
    }

    public void Show(EventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;

        gameObject.SetActive(true);

        string phoneNum = LoginManager.phoneNum.Value;
        // Masks the middle seven digits, so "12345678901" becomes "12*******01". Substring(9, 2)
        // throws unless the stored number has at least 11 characters.
        string displayPhoneNum = phoneNum.Substring(0, 2) + "*******" + phoneNum.Substring(9, 2);
        SourcePhoneNumText.text = displayPhoneNum;
        
        _verifyCodeTxt.text = string.Empty;
        
        // These are assigned rather than added, so repeated Show calls replace the handlers; the
        // Button listener below is added, and Hide removes it.
        EventTriggerListener.Get(nextBtn).onClick = onNext;
        EventTriggerListener.Get(closeBtn).onClick = onClose;
       
        _getVerifyCodeBtn.onClick.AddListener(OnGetVerifyCode);
    }

    private void onClose(GameObject go)
    {
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumHide));
    }

    private void onNext(GameObject go)
    {
        //提示信息
        if (string.IsNullOrEmpty(_verifyCodeTxt.text.Trim()))
        {
            PopManager.ShowSimpleItem("验证码不能为空", POP_TYPE.SOLID, 1.5f);
            return;
        }

        HttpManager.AddCmdListener(usercmd.MsgType.ChangeBindTelSubmitCode, onChangeBindTelSubmitCodeSucess);
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.ChangeBindTelSubmitCode);
        form.AddField("tel", LoginManager.phoneNum.Value);
        form.AddField("code", _verifyCodeTxt.text.Trim());
        HttpManager.Request(form, EnumHTTPHead.Message);

        // One immediate tick disables the button and shows 59 at once, rather than after the first
        // second.
        SetInterval.Start(CountDownGetVerifyCode, 1, true);
        CountDownGetVerifyCode();
    }

    private void onChangeBindTelSubmitCodeSucess(BaseEvent obj)
    {
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumStepOneOfNext));
    }

    /// <summary>
    /// Runs once a second: ticks 1 to 60 show 59 down to 0 with the button disabled; tick 61 clears
    /// the interval, re-enables the button and resets the counter to 0.
    /// </summary>
    private void CountDownGetVerifyCode()
    {
        currentGetVerifyCodeGap++;
        if (currentGetVerifyCodeGap <= maxGetVerifyCodeGap)
        {
            countDownGetVerifyCodeTxt.text = (maxGetVerifyCodeGap - currentGetVerifyCodeGap) + "秒后重发";
            _getVerifyCodeBtn.interactable = false;
        }
        else
        {
            //关闭倒计时
            SetInterval.Clear(CountDownGetVerifyCode);

            countDownGetVerifyCodeTxt.text = "重新获取";
            _getVerifyCodeBtn.interactable = true;
            currentGetVerifyCodeGap = 0;
        }
    }

    //获取验证码的
    private void OnGetVerifyCode()
    {
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.ReqAuthCode);
        form.AddField("tel", LoginManager.phoneNum.Value);
        form.AddField("d", LoginManager.DeviceNo);
        // Sent as 1 here and as 2 by ChangePhoneNumStepTwo for the same message type.
        form.AddField("index", 1);
        HttpManager.Request(form, EnumHTTPHead.Message);

        // The countdown starts as soon as the request is sent, without waiting for a response.
        SetInterval.Start(CountDownGetVerifyCode, 1, true);
        CountDownGetVerifyCode();
    }

    public void Hide()
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.ChangeBindTelSubmitCode, onChangeBindTelSubmitCodeSucess);
        _getVerifyCodeBtn.onClick.RemoveListener(OnGetVerifyCode);

        gameObject.SetActive(false);
    }

}
