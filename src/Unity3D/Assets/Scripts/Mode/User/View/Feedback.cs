/*
 * Feedback form. Submit rejects a short phone number, builds a form with the device, version, text
 * and contact details, posts it to PhotoServerAddress, then fires the UserFeedbackPanel event to
 * close the panel.
 */
using UnityEngine;
using UnityEngine.UI;

internal class Feedback : MonoBehaviour
{
    private InputField feedBackTxt;
    private InputField phoneNumTxt;
    private InputField qqTxt;
    private Button submitBtn;
    private string mobileNum;
    private readonly int maxPhoneNum = 11;

    public void Awake()
    {
        feedBackTxt = transform.FindChild("FeedBackTxt").GetComponent<InputField>();
        phoneNumTxt = transform.FindChild("PhoneNumTxt").GetComponent<InputField>();
        qqTxt = transform.FindChild("QQTxt").GetComponent<InputField>();
        submitBtn = transform.FindChild("SubmitBtn").GetComponent<Button>();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        submitBtn.onClick.AddListener(onSyncToServer);
    }

    private void onSyncToServer()
    {
        mobileNum = phoneNumTxt.text.Trim();
        // An empty phone number is allowed, and a non-empty one shorter than 11 characters is
        // rejected, e.g. 7 digits fail while 11 or more pass.
        if (!string.IsNullOrEmpty(mobileNum) && mobileNum.Length < maxPhoneNum)
        {
            PopManager.ShowSimpleItem("手机号码错误", POP_TYPE.TEXT, 1.5f);
            return;
        }
        WWWForm feedbackForm = new WWWForm();
        feedbackForm.AddField("enctype", "multipart/form-data");//格式
        // Commas are trimmed only from the ends of the device model string.
        feedbackForm.AddField("device_type", SystemInfo.deviceModel.Trim(new char[] { ',' }));//设备
        feedbackForm.AddField("game_version", VersionManager.localVersion);//版本
        feedbackForm.AddField("bug_name", "Bug以及建议");//标题
        feedbackForm.AddField("bug_desc", feedBackTxt.text.Trim());//内容
        // Both fields are always included, even when empty, e.g. "QQ: Tel:".
        feedbackForm.AddField("contact", "QQ:" + qqTxt.text.Trim() + " Tel:" + phoneNumTxt.text.Trim());//联系信息
        feedbackForm.AddField("tp", "1");
        feedbackForm.AddField("bug_type", "6");
        HttpManager.RequestReportBug(feedbackForm, Initiator.instance.PhotoServerAddress);
        // Closes the whole panel through its static event once the request has been issued.
        UserFeedbackPanel.FireHideChildViewHandler();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        // Pairs with the AddListener in Show so repeated showing does not add duplicate handlers.
        submitBtn.onClick.RemoveListener(onSyncToServer);
    }

    public void OnDestroy()
    {

    }
}
