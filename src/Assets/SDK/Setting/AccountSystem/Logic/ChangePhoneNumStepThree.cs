/*
 * Final step of changing the bound phone. It shows the new number it is given, lets the user
 * resend an SMS code to it, and submits the number and code for binding. On a
 * ChangeBindTelSubmitOk response it stores the number in LoginManager.phoneNum and dispatches the
 * hide event; the back button dispatches the step-one-next event. The resend countdown starts on
 * Show, and after a resend it restarts only once the AuthCode response arrives. Hide removes the
 * HTTP and button listeners added here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 绑定手机，更改手机号：第三步，输入新手机的验证码，确认绑定
/// </summary>
public class ChangePhoneNumStepThree : MonoBehaviour {

    private Text SourcePhoneNumText;
    private InputField _verifyCodeTxt;
    private Button _getVerifyCodeBtn;
    private Text countDownGetVerifyCodeTxt;
    private int currentGetVerifyCodeGap = 0;
    private readonly int maxGetVerifyCodeGap = 60;
    private GameObject lastBtn;
    private GameObject closeBtn;
    private GameObject confirmBtn;
    private EventDispatcher eventDispatcher;


    void Awake()
    {
        SourcePhoneNumText = transform.FindChild("SourcePhoneNumText").GetComponent<Text>();
        _verifyCodeTxt = transform.FindChild("AuthCodeObj/InputField").GetComponent<InputField>();
        _getVerifyCodeBtn = transform.FindChild("AuthCodeObj/SendBtn").GetComponent<Button>();
        countDownGetVerifyCodeTxt = _getVerifyCodeBtn.transform.FindChild("Text").GetComponent<Text>();
        lastBtn = transform.FindChild("RetBtn").gameObject;
        closeBtn = transform.FindChild("CloseBtn").gameObject;
        confirmBtn = transform.FindChild("SureBtn").gameObject;
    }


    public void Show(EventDispatcher eventDispatcher, object evtObj)
    {
        this.eventDispatcher = eventDispatcher;

        gameObject.SetActive(true);

        // This displayed text is also where onConfirm, OnGetVerifyCode and OnBindTelSuccess read
        // the number from, so evtObj must be the new number.
        SourcePhoneNumText.text = evtObj.ToString();
        _verifyCodeTxt.text = string.Empty;

        _getVerifyCodeBtn.onClick.AddListener(OnGetVerifyCode);
        EventTriggerListener.Get(lastBtn).onClick = onLast;
        EventTriggerListener.Get(closeBtn).onClick = onClose;
        EventTriggerListener.Get(confirmBtn).onClick = onConfirm;

        // Starts locked: the resend button stays disabled for 60 seconds from Show, and the
        // immediate tick makes the label read 59 right away.
        SetInterval.Start(CountDownGetVerifyCode, 1, true);
        CountDownGetVerifyCode();
    }

    private void onConfirm(GameObject go)
    {
        //提示信息
        if (string.IsNullOrEmpty(_verifyCodeTxt.text.Trim()))
        {
            PopManager.ShowSimpleItem("验证码不能为空", POP_TYPE.SOLID, 1.5f);
            return;
        }

        HttpManager.AddCmdListener(usercmd.MsgType.ChangeBindTelSubmitOk, OnBindTelSuccess);
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.ChangeBindTelSubmitOk);
        // The trimmed display text is the number sent for binding.
        form.AddField("tel", SourcePhoneNumText.text.Trim());
        form.AddField("code", _verifyCodeTxt.text);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    private void OnBindTelSuccess(BaseEvent evt)
    {
        PopManager.ShowSimpleItem("绑定成功！", POP_TYPE.SOLID, 1.5f);
        // The stored bound number changes only here, after the submit response, so step one masks
        // the new number the next time it is shown.
        LoginManager.phoneNum.Value = SourcePhoneNumText.text.Trim();

        onClose(null);
    }

    private void onLast(GameObject go)
    {
        // Dispatches the same event that step one sends after its code is accepted, so the
        // listener treats going back exactly like leaving step one.
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumStepOneOfNext));
    }

    private void onClose(GameObject go)
    {
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumHide));
    }

    /// <summary>
    /// Same countdown as step one: ticks 1 to 60 show 59 down to 0 with the button disabled; tick
    /// 61 clears the interval, re-enables the button and resets the counter.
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

    /// <summary>
    /// Unlike step one, the countdown waits for the AuthCode response; this listener is added on
    /// each click and removed in Hide.
    /// </summary>
    private void OnGetVerifyCode()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.AuthCode, OnGetVerifyCodeSuccess);
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.AuthCode);
        form.AddField("tel", SourcePhoneNumText.text);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    private void OnGetVerifyCodeSuccess(BaseEvent obj)
    {
        SetInterval.Start(CountDownGetVerifyCode, 1, true);
        CountDownGetVerifyCode();
        PopManager.ShowSimpleItem("验证码已发送", POP_TYPE.SOLID, 1.5f);
    }

    public void Hide()
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.AuthCode, OnGetVerifyCodeSuccess);
        HttpManager.RemoveCmdListener(usercmd.MsgType.ChangeBindTelSubmitOk, OnBindTelSuccess);
        _getVerifyCodeBtn.onClick.RemoveListener(OnGetVerifyCode);

        gameObject.SetActive(false);
    }

}
