/*
 * Drives the share screen. Its main panel has two tabs: one shows the player's share reward
 * counts, a short invite URL and a QR code built with the head icon, and the other offers a
 * public-account QR code to save plus a redeem-code dialog. OnInit finds child objects by path and
 * wires the tab and dialog handlers once. OnShow resets the counts, wires the buttons, asks for
 * the short URL and the ShareData counts, and plays the open tween. Server replies come through
 * HttpManager listeners keyed by message type, and share events come from LoginManager. The
 * claimed flag lives on LoginManager, so the gray claimed state carries over between openings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using LitJson;
using DG.Tweening;
using System;

public class ShareGamePanel : AppModule
{
    private Text todayRewardTxt;
    private Text totalRewardTxt;
    private Text myUrlTxt;
    private Button saveBtn;
    private Button copyUrlBtn;
    private Image QRCodeImage;
    private Button closeBtn;
    private Button shareBtn;
    private Image gameIcon;
    private SharePanel m_SharePanel;

    private Transform _mainPanel;
    private GameObject _moneyContent;
    private GameObject _wechatContent;
    private Toggle _moneyToggle;
    private Toggle _wechatToggle;
    /// <summary>
    /// Found under the module root rather than under mainPanel, so the open tween on mainPanel does
    /// not scale it.
    /// </summary>
    private Transform _wechatRewardPanel;
    private Button _wechatRewardPanelBtn;
    private Button _getWechatRewardBtn;
    private InputField _rewardCodeTxt;
    private Button _saveWechatRQCodeBtn;
    private Image _pubWechatRQCode;
    /// <summary>
    /// Label inside the reward button, switched to the claimed text once the reward flag is true.
    /// </summary>
    private Text _rewardStateTxt;

    protected override void OnInit()
    {
        base.OnInit();

        _mainPanel = transform.FindChild("mainPanel");
        _moneyContent = _mainPanel.FindChild("MoneyContent").gameObject;
        _wechatContent = _mainPanel.FindChild("WechatContent").gameObject;

        todayRewardTxt = _mainPanel.Find("MoneyContent/Today").GetComponent<Text>();
        totalRewardTxt = _mainPanel.Find("MoneyContent/Total").GetComponent<Text>();
        myUrlTxt = _mainPanel.Find("MoneyContent/URL").GetComponent<Text>();
        saveBtn = _mainPanel.Find("MoneyContent/Save").gameObject.GetComponent<Button>();
        closeBtn = _mainPanel.Find("Close").gameObject.GetComponent<Button>();
        copyUrlBtn = _mainPanel.Find("MoneyContent/Copy").gameObject.GetComponent<Button>();
        shareBtn = _mainPanel.Find("Share").gameObject.GetComponent<Button>();
        gameIcon = _mainPanel.Find("MoneyContent/GameIcon").GetComponent<Image>();
        QRCodeImage = _mainPanel.Find("MoneyContent/QRCode").GetComponent<Image>();
        myUrlTxt.text = string.Empty;

        _wechatRewardPanelBtn = _mainPanel.FindChild("WechatContent/RewardBtn").GetComponent<Button>();
        _wechatRewardPanelBtn.onClick.AddListener(OnShowWechatRewardPanel);

        // The path must match the scene object's name character for character, or FindChild
        // returns null and the next line throws.
        _wechatRewardPanel = this.transform.FindChild("WechatRewartPanel");
        _getWechatRewardBtn = _wechatRewardPanel.transform.FindChild("GetBtn").GetComponent<Button>();
        _rewardCodeTxt = _wechatRewardPanel.transform.FindChild("InputField").GetComponent<InputField>();
        // Editing only ends here; the code is not sent until the Get button calls GetWechatReward.
        _rewardCodeTxt.onEndEdit.AddListener(OnRewardCodeEndEdit);
        var _closeBtn = _wechatRewardPanel.FindChild("CloseBtn").GetComponent<Button>();
        _closeBtn.onClick.AddListener(HideWechatRewardPanel);
        _getWechatRewardBtn.onClick.AddListener(GetWechatReward);

        _saveWechatRQCodeBtn = _mainPanel.FindChild("WechatContent/Save").GetComponent<Button>();
        _saveWechatRQCodeBtn.onClick.AddListener(SaveWechatRQCodeBtn);
        _pubWechatRQCode = _mainPanel.FindChild("WechatContent/QRCode").GetComponent<Image>();
        _rewardStateTxt = _wechatRewardPanelBtn.transform.FindChild("Text").GetComponent<Text>();

        // Added at runtime rather than placed in the scene. OnShow and OnHide hide it, and the
        // share button shows it with no image path.
        m_SharePanel = transform.FindChild("SharePanel").gameObject.AddComponent<SharePanel>();

        _moneyToggle = _mainPanel.FindChild("Btns/BtnGetMoney").GetComponent<Toggle>();
        // Only the money toggle is listened to: true shows the money tab and false shows the
        // WeChat tab.
        _moneyToggle.onValueChanged.AddListener(OnToggleValueChange);
        // Called directly with true so the money tab is the starting view before any toggle event
        // fires.
        OnToggleValueChange(true);
    }

    protected override void OnShow()
    {
        base.OnShow();
        m_SharePanel.Hide();
        // The counts start at zero until onUpdateRewardTxt receives the ShareData reply.
        todayRewardTxt.text = "0";
        totalRewardTxt.text = "0";
        // Loads the head icon asynchronously, and OnGetMyIcon builds the QR code from it.
        // OnDestroy releases the same path and callback.
        ResourceManager.GetResource(AssetPathUtil.GetUI("HeadIcons/" + LoginManager.headIconIndex), OnGetMyIcon);
        // Button listeners are added on every show and removed in OnHide, so repeated openings do
        // not stack handlers.
        closeBtn.onClick.AddListener(onClose);
        shareBtn.onClick.AddListener(onClickShareZone);
        copyUrlBtn.onClick.AddListener(onCopyURL);
        saveBtn.onClick.AddListener(onSaveQRCodeImage);
        ShareTool.Instance.LongUrlToShort(ShowShortUrl);
        // The listener is registered before the request is sent, so the reply has a handler when
        // it arrives. The request carries the player id and type 2.
        HttpManager.AddCmdListener(usercmd.MsgType.ShareData, onUpdateRewardTxt);
        var www = HttpManager.CreateWWWForm(usercmd.MsgType.ShareData);
        www.AddField("id", (LoginManager.playerId).ToString());
        www.AddField("type", 2);
        HttpManager.Request(www, EnumHTTPHead.Message);

        // DOKill(true) completes any running tween first, so From animates from 0.8 to the panel's
        // final scale over 0.3 seconds rather than from a half-scaled state.
        _mainPanel.transform.DOKill(true);
        _mainPanel.transform.DOScale(0.8f, 0.3f).From();

        // No branch restores the label, because this class only ever sets the flag to true.
        if(LoginManager.pubWechatRQCodeReward)
        {
            _rewardStateTxt.text = "已领取";
            _wechatRewardPanelBtn.image.color = ColorUtil.BUTTON_GRAY;
        }

        // These two listeners are added on each show but removed only in OnDestroy.
        LoginManager.AddEventListener("SHARE_SUCCESS", OnShareSuccess);
        LoginManager.AddEventListener("START_SHARE", OnStartShare);
    }

    /// <summary>
    /// Instantiates the loaded prefab only to read its SpriteRenderer sprite, then destroys the
    /// copy. The QR code encodes PersonalShareUrl, with the icon texture passed to CreateQRCode.
    /// </summary>
    private void OnGetMyIcon(object obj)
    {
        if (gameIcon != null)
        {
            GameObject go = GameObject.Instantiate(obj as GameObject);
            gameIcon.sprite = go.GetComponent<SpriteRenderer>().sprite;
            QRCodeImage.sprite = ShareTool.Instance.CreateQRCode(ShareTool.Instance.PersonalShareUrl, gameIcon.sprite.texture);
            Destroy(go);
        }
    }

    /// <summary>
    /// Removes the button and ShareData listeners. The LoginManager event listeners stay registered
    /// until OnDestroy.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        m_SharePanel.Hide();
        closeBtn.onClick.RemoveListener(onClose);
        shareBtn.onClick.RemoveListener(onClickShareZone);
        copyUrlBtn.onClick.RemoveListener(onCopyURL);
        saveBtn.onClick.RemoveListener(onSaveQRCodeImage);

        HttpManager.RemoveCmdListener(usercmd.MsgType.ShareData, onUpdateRewardTxt);
    }

    private void OnToggleValueChange(bool value)
    {
        _moneyContent.SetActive(value);
        _wechatContent.SetActive(!value);
    }

    /// <summary>
    /// Does nothing once the reward is claimed. The ExchangeActCode listener exists only while the
    /// dialog is open, and HideWechatRewardPanel removes it.
    /// </summary>
    private void OnShowWechatRewardPanel()
    {
        if(LoginManager.pubWechatRQCodeReward)
        {
            return;
        }

        this._wechatRewardPanel.gameObject.SetActive(true);
        HttpManager.AddCmdListener(usercmd.MsgType.ExchangeActCode, OnExchangeActCode);
    }

    private void HideWechatRewardPanel()
    {
        this._wechatRewardPanel.gameObject.SetActive(false);
        HttpManager.RemoveCmdListener(usercmd.MsgType.ExchangeActCode, OnExchangeActCode);
    }

    /// <summary>
    /// Keeps only the text between the first '[' and the first ']'. For example, "abc[XY12]def"
    /// gives left 3 and right 8, so Substring(4, 4) is "XY12". Text with no brackets, or with ']'
    /// before '[', is left unchanged.
    /// </summary>
    private void OnRewardCodeEndEdit(string text)
    {
        int leftIndex = text.IndexOf('[');
        int rightIndex = text.IndexOf(']');

        if (leftIndex != -1 && rightIndex != -1 && rightIndex > leftIndex)
        {
            text = text.Substring(leftIndex + 1, rightIndex - leftIndex - 1);
            _rewardCodeTxt.text = text;
        }
    }

    private void GetWechatReward()
    {
        // Whitespace-only input counts as empty. The trimmed code is what gets sent.
        if(string.IsNullOrEmpty(_rewardCodeTxt.text.Trim()))
        {
            PopManager.ShowSimpleItem("兑换码不能为空", POP_TYPE.NORMAL);
            return;
        }

        var www = HttpManager.CreateWWWForm(usercmd.MsgType.ExchangeActCode);
        www.AddField("actcode", _rewardCodeTxt.text.Trim());
        HttpManager.Request(www, EnumHTTPHead.Message);
    }

    private void SaveWechatRQCodeBtn()
    {
        Debug.Log("Save public wechat QRCode...");
        if (_pubWechatRQCode.sprite != null)
        {
            SavePhoto.Save(_pubWechatRQCode.sprite.texture);
        }
    }

    /// <summary>
    /// A reply with no body is ignored. On success the dialog closes and the button grays; on
    /// failure a message shows and the dialog stays open for another try.
    /// </summary>
    private void OnExchangeActCode(BaseEvent evt)
    {
        var httpEvent = evt as HttpEvent;
        if(httpEvent.HasBody())
        {
            var data = httpEvent.GetData<usercmd.RetExchangeActCode>();

            if(data.Ret)
            {
                PopManager.ShowSimpleItem("领取成功", POP_TYPE.NORMAL);
                LoginManager.pubWechatRQCodeReward = true;
                _rewardStateTxt.text = "已领取";
                _wechatRewardPanelBtn.image.color = ColorUtil.BUTTON_GRAY;
                HideWechatRewardPanel();
            }
            else
            {
                PopManager.ShowSimpleItem("输入验证码错误或已被兑换", POP_TYPE.NORMAL);
            }
        }
    }

    private void onUpdateRewardTxt(BaseEvent obj)
    {
        HttpEvent httpEvent = (HttpEvent)obj;

        if (httpEvent.HasBody())
        {
            usercmd.RetShareObject data = httpEvent.GetData<usercmd.RetShareObject>();
            // daynum fills the today text and totalnum fills the total text.
            todayRewardTxt.text = data.daynum.ToString();
            totalRewardTxt.text = data.totalnum.ToString();
        }
    }

    private void CopyInviteCode()
    {
        CopyText.Copy(ShareTool.Instance.ShortUrl);
    }

    private void SaveQRCode()
    {
        Debug.Log("SaveQRCode...");
        if (QRCodeImage.sprite != null)
        {
            SavePhoto.Save(QRCodeImage.sprite.texture);
        }
    }

    private void ShowShortUrl()
    {
        myUrlTxt.text = ShareTool.Instance.ShortUrl;
    }

    void onSaveQRCodeImage()
    {
        SaveQRCode();
    }

    void onCopyURL()
    {
        CopyInviteCode();
    }

    /// <summary>
    /// Runs the hide cleanup, also drops the ExchangeActCode listener in case the dialog is still
    /// open, destroys the module, then sends a hide event for SHARE_PANEL to ModuleManager.
    /// </summary>
    void onClose()
    {
        OnHide();
        HttpManager.RemoveCmdListener(usercmd.MsgType.ExchangeActCode, OnExchangeActCode);
        Destroy();
        ModuleManager.DispathcEvent("hide", ModuleType.SHARE_PANEL);
    }

    /// <summary>
    /// Shows the sheet with no image path, so its buttons share the invite link. It also starts the
    /// native Android share through the two-argument Share.
    /// </summary>
    private void onClickShareZone()
    {
        m_SharePanel.Show();
        ShareSDKCenterPlugins.Instance.Share(LoginManager.playerId, LoginManager.Account);
    }

    /// <summary>
    /// Raised by ShareResultHandler after a successful share. It posts a ShareDailyTask request
    /// with no fields, and this class has no listener for the reply.
    /// </summary>
    private void OnShareSuccess(BaseEvent evt)
    {
        HttpManager.Request(HttpManager.CreateWWWForm(usercmd.MsgType.ShareDailyTask), EnumHTTPHead.Message);
    }

    /// <summary>
    /// Lets a START_SHARE event from elsewhere open the same share flow as the share button.
    /// </summary>
    private void OnStartShare(BaseEvent evt)
    {
        onClickShareZone();
    }

    protected override void OnDestroy()
    {
        ResourceManager.Release(AssetPathUtil.GetUI("HeadIcons/" + LoginManager.headIconIndex), OnGetMyIcon);
        HttpManager.RemoveCmdListener(usercmd.MsgType.ExchangeActCode, OnExchangeActCode);
        HttpManager.RemoveCmdListener(usercmd.MsgType.ShareData, onUpdateRewardTxt);
        LoginManager.RemoveEventListener("SHARE_SUCCESS", OnShareSuccess);
        LoginManager.RemoveEventListener("START_SHARE", OnStartShare);
        base.OnDestroy();
    }
}
