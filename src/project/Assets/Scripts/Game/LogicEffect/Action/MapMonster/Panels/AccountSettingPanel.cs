/*
 * Account settings screen that shows the account name and head icon. It switches between a
 * register/login intro and phone-bound options based on the LOCAL_MOPE_BINDPHONE PlayerPrefs
 * value. OnInit finds the widgets and attaches the register, change-phone and info-reset sub
 * panels. OnShow subscribes to LoginManager, HttpManager and button events, and OnHide removes the
 * same set, so each show must be matched by a hide. One EventDispatcher made in OnInit is shared
 * with the change-phone panel and the head icon selection module, and account updates raised
 * through LoginManager refresh the view.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountSettingPanel : AppModule
{
    private Button _changeMobileBtn;
    private Button _registBtn;
    private GameObject _registBtnTips;
    private Button _loginBtn;
    private Button _changeAccountBtn;
    private Button _closeBtn;
    private Transform _mainPanel;
    private Image _nationIcon;
    private Text _nationTxt;
    private HeadIcon _headIcon;
    private Button _headIconBtn;
    private Text _accountTxt;
    private Transform _registerIntroContent;
    private Transform _resetInfoContent;
    private AccountRegistPanel _registPanel;
    /// <summary>
    /// Created once in OnInit and handed to sub panels and modules as their event channel.
    /// </summary>
    private EventDispatcher eventDispatcher;
    private ChangePhoneNumPanel changePhoneNumPanel;
    private AccountInfoResetPanel accountInfoResetPanel;
    private uint headIconIndex;
    private string headPassIcon = string.Empty;
    private readonly string headIconRedPointShow = "HeadIconRedPointShow";

    protected override void OnInit()
    {
        eventDispatcher = new EventDispatcher();
        _mainPanel = transform.FindChild("MainSetPanel");
        _closeBtn = _mainPanel.FindChild("CloseBtn").GetComponent<Button>();
        _accountTxt = _mainPanel.FindChild("AccountTxt").GetComponent<Text>();
        _changeMobileBtn = _mainPanel.FindChild("ChangeMobileBtn").GetComponent<Button>();
        _changeAccountBtn = _mainPanel.FindChild("ChangeAccountBtn").GetComponent<Button>();
        _registerIntroContent = _mainPanel.FindChild("DefualtIntroContent");
        _registBtn = _registerIntroContent.FindChild("RegisterBtn").GetComponent<Button>();
        _registBtnTips = _registerIntroContent.FindChild("RegisterBtn/Tips").gameObject;
        _loginBtn = _registerIntroContent.FindChild("LoginBtn").GetComponent<Button>();
        _resetInfoContent = _mainPanel.FindChild("ResetInfoContent");
        accountInfoResetPanel = _resetInfoContent.gameObject.AddComponent<AccountInfoResetPanel>();
        _registPanel = transform.FindChild("RegisterPanel").gameObject.AddComponent<AccountRegistPanel>();
        changePhoneNumPanel = transform.FindChild("ChangePhoneNumPanel").gameObject.AddComponent<ChangePhoneNumPanel>();
        _headIcon = _mainPanel.FindChild("HeadIconBtn").gameObject.AddComponent<HeadIcon>();
        _headIconBtn = _mainPanel.FindChild("HeadIconBtn").GetComponent<Button>();
        // Sub panels start hidden. ChangePhoneNumPanel.Hide can run before any Show because it
        // skips listener removal when it has no dispatcher.
        _registPanel.Hide();
        changePhoneNumPanel.Hide();
    }

    /// <summary>
    /// A stored LOCAL_MOPE_BINDPHONE above zero counts as a bound phone: the reset info and change
    /// buttons are shown and the intro is hidden. A missing key or 0 gives the opposite layout.
    /// Account text and head icon are then re-read from LoginManager, so this method also serves as
    /// the refresh after a login or an icon change.
    /// </summary>
    public void RefreshBasicView()
    {
        if (PlayerPrefs.HasKey("LOCAL_MOPE_BINDPHONE") && PlayerPrefs.GetInt("LOCAL_MOPE_BINDPHONE") > 0)
        {
            accountInfoResetPanel.Show();
            _changeMobileBtn.gameObject.SetActive(true);
            _changeAccountBtn.gameObject.SetActive(true);
            _registerIntroContent.gameObject.SetActive(false);
        }
        else
        {
            accountInfoResetPanel.Hide();
            _changeMobileBtn.gameObject.SetActive(false);
            _changeAccountBtn.gameObject.SetActive(false);
            _registerIntroContent.gameObject.SetActive(true);
        }
        _accountTxt.text = LoginManager.Account;
        headPassIcon = LoginManager.headPassIcon;
        headIconIndex = LoginManager.headIconIndex;
        _headIcon.ShowIcon(headPassIcon, headIconIndex);
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Both events reach onUpdateLoginAccount. HeadIconItem raises UpdateAccount after a
        // successful icon change.
        LoginManager.AddEventListener("loginRequestSuccess", onUpdateLoginAccount);
        LoginManager.AddEventListener("UpdateAccount", onUpdateLoginAccount);
        HttpManager.AddCmdListener(usercmd.MsgType.BindTel, OnBindTelSuccess);
        _closeBtn.onClick.AddListener(onClose);
        _registBtn.onClick.AddListener(OnOpenRegistPanel);
        _loginBtn.onClick.AddListener(OnOpenLoginPanel);
        _changeMobileBtn.onClick.AddListener(OnShowChangeModilePanel);
        _changeAccountBtn.onClick.AddListener(OnShowChangeAccountPanel);
        _headIconBtn.onClick.AddListener(onShowSelectHeadIconPanel);
        RefreshBasicView();
        // The tip on the register button shows only while no phone number is stored.
        if (string.IsNullOrEmpty(LoginManager.phoneNum.Value))
        {
            _registBtnTips.SetActive(true);
        }
        else
        {
            _registBtnTips.SetActive(false);
        }
        // Opening this panel turns the shared head icon red point flag off and stores 1 under the
        // PlayerPrefs key of the same name.
        PlayerPrefs.SetInt(headIconRedPointShow, 1);
        LoginManager.headIconRedPointShow.Value = false;
    }

    private void onClose()
    {
        Destroy();
    }

    private void OnShowChangeAccountPanel()
    {
        // Changing account and logging in both open the same login module with no data.
        ModuleManager.Show(ModuleType.ACCOUNTLOGIN_PANEL, null);
    }

    private void onUpdateLoginAccount(BaseEvent obj)
    {
        RefreshBasicView();
    }

    private void onShowSelectHeadIconPanel()
    {
        // Passes the shared dispatcher as module data, so the opened module can raise and hear
        // events on it.
        ModuleManager.Show(ModuleType.ACCOUNT_HEADICON_SELECT_PANEL, eventDispatcher);
    }

    private void OnOpenRegistPanel()
    {
        _registPanel.Show();
    }

    private void OnOpenLoginPanel()
    {
        ModuleManager.Show(ModuleType.ACCOUNTLOGIN_PANEL, null);
    }

    private void OnShowChangeModilePanel()
    {
        changePhoneNumPanel.Show(eventDispatcher);
    }

    /// <summary>
    /// Mirrors OnShow. UnityEvent AddListener keeps duplicates, so a skipped removal would make a
    /// handler fire once more for every later show.
    /// </summary>
    protected override void OnHide()
    {
        base.OnHide();
        _headIcon.Hide();
        HttpManager.RemoveCmdListener(usercmd.MsgType.BindTel, OnBindTelSuccess);
        LoginManager.RemoveEventListener("loginRequestSuccess", onUpdateLoginAccount);
        LoginManager.RemoveEventListener("UpdateAccount", onUpdateLoginAccount);
        _closeBtn.onClick.RemoveListener(onClose);
        _registBtn.onClick.RemoveListener(OnOpenRegistPanel);
        _loginBtn.onClick.RemoveListener(OnOpenLoginPanel);
        _changeMobileBtn.onClick.RemoveListener(OnShowChangeModilePanel);
        _changeAccountBtn.onClick.RemoveListener(OnShowChangeAccountPanel);
        _headIconBtn.onClick.RemoveListener(onShowSelectHeadIconPanel);
        _registPanel.Hide();
        accountInfoResetPanel.Hide();
        changePhoneNumPanel.Hide();
    }

    /// <summary>
    /// A successful BindTel reply sets the local bound flag, so RefreshBasicView switches to the
    /// phone-bound layout.
    /// </summary>
    private void OnBindTelSuccess(BaseEvent evt)
    {
        PlayerPrefs.SetInt("LOCAL_MOPE_BINDPHONE", 1);
        RefreshBasicView();
    }

    /// <summary>
    /// Runs OnHide before the base teardown so all listeners are removed first.
    /// </summary>
    protected override void OnDestroy()
    {
        OnHide();
        base.OnDestroy();
    }
}
