/*
 * Account settings panel whose three buttons each open a sub-panel attached by child name at
 * Awake. Show activates the panel, subscribes to LoginManager's UpdateName event, and picks the
 * change-password or create-password button depending on whether a password is stored. Hide
 * unsubscribes, closes every sub-panel and deactivates. Each Show's subscription is removed only
 * by Hide.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountInfoResetPanel : MonoBehaviour
{
    private Button _changeAccountNameBtn;
    private Button _changePassWordBtn;
    private Button _createPassWordBtn;
    private ChangeAccountNamePanel changeAccountNamePanel;
    private ChangePassWordPanel changePassWordPanel;
    private CreatePassWordPanel createPassWordPanel;

    void Awake()
    {
        _changeAccountNameBtn = transform.FindChild("ChangeAccountNameBtn").GetComponent<Button>();
        _changePassWordBtn = transform.FindChild("ChangePassWordBtn").GetComponent<Button>();
        _createPassWordBtn = transform.FindChild("CreatePassWordBtn").GetComponent<Button>();
        changeAccountNamePanel = transform.FindChild("ChangeAccountNamePanel").gameObject.AddComponent<ChangeAccountNamePanel>();
        changePassWordPanel = transform.FindChild("ChangePassWordPanel").gameObject.AddComponent<ChangePassWordPanel>();
        createPassWordPanel = transform.FindChild("CreatePassWordPanel").gameObject.AddComponent<CreatePassWordPanel>();
        _changeAccountNameBtn.onClick.AddListener(changeAccountNamePanel.Show);
        _changePassWordBtn.onClick.AddListener(changePassWordPanel.Show);
        _createPassWordBtn.onClick.AddListener(createPassWordPanel.Show);
        // Sub-panels start hidden, so opening the panel shows just the buttons.
        changeAccountNamePanel.Hide();
        changePassWordPanel.Hide();
        createPassWordPanel.Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // While the panel is shown, every UpdateName event reruns the password button choice.
        LoginManager.AddEventListener("UpdateName", onUpdatePassWord);
        RefreshPassWordBtn();
    }

    //游客账号没有密码时创建密码，否则修改密码
    private void RefreshPassWordBtn()
    {
        // Exactly one password button is active: a null or empty password shows the create button.
        bool hasPassWord = !string.IsNullOrEmpty(LoginManager.Password);
        _changePassWordBtn.gameObject.SetActive(hasPassWord);
        _createPassWordBtn.gameObject.SetActive(!hasPassWord);
    }

    private void onUpdatePassWord(BaseEvent obj)
    {
        RefreshPassWordBtn();
    }

    public void Hide()
    {
        // Unsubscribing here stops refreshes while the panel is hidden.
        LoginManager.RemoveEventListener("UpdateName", onUpdatePassWord);
        changeAccountNamePanel.Hide();
        changePassWordPanel.Hide();
        createPassWordPanel.Hide();
        gameObject.SetActive(false);
    }
}
