/*
 * First registration step. It reads a phone number, checks it locally and confirms with the user.
 * It then asks the server to check the number and, once that answers, requests an SMS code. The
 * owner supplies callbacks through SetOnHideHandler and SetNextStepHandler; the next-step callback
 * gets the number and true on an AuthCode response, or false on an ErrorMsg response. Show hooks
 * the buttons, and Hide removes them along with every HTTP listener this flow may have added.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绑定手机，更改手机号：注册流程，第一步，输入手机号码
/// </summary>
public class RegistStepOnePanel : MonoBehaviour 
{
    private Button _closetBtn;
    private Button _nextStepBtn;
    private System.Action _onHide;
    private System.Action<string, bool> _onNextStep;
    private InputField _inputField;
    private string _mobileNum;


    void Awake()
    {
        _closetBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        _nextStepBtn = transform.FindChild("NextBtn").GetComponent<Button>();
        _inputField = transform.FindChild("InputField").GetComponent<InputField>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        _closetBtn.onClick.AddListener(OnCloseBtnClick);
        _nextStepBtn.onClick.AddListener(OnNextBtnClick);
        _inputField.text = string.Empty;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        HttpManager.RemoveCmdListener(usercmd.MsgType.AuthCode, onShowNextStep);
        HttpManager.RemoveCmdListener(usercmd.MsgType.CheckBindTel, OnCheckBindMobile);
        HttpManager.RemoveCmdListener(usercmd.MsgType.ErrorMsg, onShowNextStepBy);
        _closetBtn.onClick.RemoveListener(OnCloseBtnClick);
        _nextStepBtn.onClick.RemoveListener(OnNextBtnClick);
    }

    private void OnCloseBtnClick()
    {
        // If no handler has been set, the close button does nothing.
        if (null != _onHide)
        {
            _onHide();
        }
    }

    private void OnNextBtnClick()
    {
        _mobileNum = _inputField.text.Trim();
        // Same rule as ChangePhoneNumStepTwo: an empty number or one shorter than 11 characters is
        // rejected before any request is made.
        if (string.IsNullOrEmpty(_mobileNum))
        {
            PopManager.ShowSimpleItem("手机号码不能为空", POP_TYPE.SOLID, 1.5f);
        }
        else if (_mobileNum.Length < 11)
        {
            PopManager.ShowSimpleItem("手机号码错误", POP_TYPE.SOLID, 1.5f);
        }
        else
        {
            AlertUI.Show("我们将发送短信验证码到这个号码:\n+86  " + _mobileNum, OnSendVerifyCode, EnumAlertStyle.COMFIRM_CACEL, null, string.Empty, string.Empty);
        }
    }

    public void SetOnHideHandler(System.Action onHide)
    {
        _onHide = onHide;
    }

    public void SetNextStepHandler(System.Action<string,bool> onNextStep)
    {
        _onNextStep = onNextStep;
    }

    public void OnSendVerifyCode()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.CheckBindTel, OnCheckBindMobile);

        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.CheckBindTel);
        form.AddField("tel", _mobileNum);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }


    private void OnCheckBindMobile(BaseEvent evt)
    {
        // Removed before continuing, so each send triggers the code request at most once.
        HttpManager.RemoveCmdListener(usercmd.MsgType.CheckBindTel, OnCheckBindMobile);
        ReqVerifyCode();
    }

    private void ReqVerifyCode()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.AuthCode, onShowNextStep);
        // Any ErrorMsg response that arrives while this listener is registered calls the next-step
        // handler with false; both listeners stay registered until Hide.
        HttpManager.AddCmdListener(usercmd.MsgType.ErrorMsg, onShowNextStepBy);

        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.AuthCode);
        form.AddField("tel", _mobileNum);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    private void onShowNextStepBy(BaseEvent obj)
    {
        if (null != _onNextStep)
        {
            _onNextStep(_mobileNum, false);
        }
    }

    private void onShowNextStep(BaseEvent obj)
    {
        if (null != _onNextStep)
        {
            _onNextStep(_mobileNum, true);
        }
    }
}
