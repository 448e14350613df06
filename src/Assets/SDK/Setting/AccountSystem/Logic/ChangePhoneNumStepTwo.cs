/*
 * Second step of changing the bound phone. It reads a new number, checks it, confirms with the
 * user, requests an SMS code for it and dispatches the step-two-next event carrying the number.
 * Show stores the dispatcher that close and next depend on. Hide only deactivates the panel, since
 * nothing else is registered.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绑定手机，更改手机号：第二步,输入要绑定的新手机号
/// </summary>
public class ChangePhoneNumStepTwo : MonoBehaviour {

    private EventDispatcher eventDispatcher;
    private InputField _inputField;
    private GameObject nextBtn;
    private GameObject clsoseBtn;
    private string _mobileNum;
    /// <summary>
    /// This is a minimum length only: a 7-character input is rejected, but anything of 11 or more
    /// characters passes.
    /// </summary>
    private readonly int maxPhoneNum = 11;


    void Awake()
    {
        _inputField = transform.FindChild("NewPhoneNumObj/InputField").GetComponent<InputField>();
        nextBtn = transform.FindChild("NextBtn").gameObject;
        clsoseBtn = transform.FindChild("CloseBtn").gameObject;
    }

    public void Show(EventDispatcher eventDispatcher)
    {
        this.eventDispatcher = eventDispatcher;

        EventTriggerListener.Get(nextBtn).onClick = onNext;
        EventTriggerListener.Get(clsoseBtn).onClick = onClose;
        gameObject.SetActive(true);
        _inputField.text = string.Empty;
    }

    private void onClose(GameObject go)
    {
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumHide));
    }

    private void onNext(GameObject go)
    {
        _mobileNum = _inputField.text.Trim();
        if (string.IsNullOrEmpty(_mobileNum))
        {
            PopManager.ShowSimpleItem("手机号码不能为空", POP_TYPE.SOLID, 1.5f);
        }
        else if (_mobileNum.Length < maxPhoneNum)
        {
            PopManager.ShowSimpleItem("手机号码错误", POP_TYPE.SOLID, 1.5f);
        }
        else
        {
            // OnSendVerifyCode runs only if the user confirms this dialog.
            AlertUI.Show("我们将发送短信验证码到这个号码:\n+86  " + _mobileNum, OnSendVerifyCode, EnumAlertStyle.COMFIRM_CACEL, null, "确定", "取消");
        }
    }

    public void OnSendVerifyCode()
    {
        ReqVerifyCode();
    }
    
    private void ReqVerifyCode()
    {
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.ReqAuthCode);
        form.AddField("tel", _mobileNum);
        form.AddField("d", LoginManager.DeviceNo);
        form.AddField("index", 2);
        HttpManager.Request(form, EnumHTTPHead.Message);

        // Dispatched right after the request is sent, without waiting for its response; the number
        // travels as the event object.
        eventDispatcher.DispatchEventInstance(new AccountRegisterEvent(AccountRegisterEvent.ChangePhoneNumStepTwoOfNext, _mobileNum));
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
