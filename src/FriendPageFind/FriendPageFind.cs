/*
 * Runs the find-friends page: it shows the player's account and a QR code of it, opens the scan,
 * radar and shake panels, and searches for a player by account ID. Typed searches fire when
 * editing ends. Scans call back into the same SearchPlayer, which checks the input before passing
 * it to FriendDataPageFind.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 发现
/// </summary>
public class FriendPageFind : FriendPage
{
    public Button BtnSaoYiSao;
    public Button BtnRadar;
    public Button BtnYaoYiYao;

    /// <summary>
    /// 二维码
    /// </summary>
    public Image QRCode;

    /// <summary>
    /// 玩家的账户ID， 玩家的唯一标识
    /// </summary>
    public Text AcountID;

    /// <summary>
    /// 搜索内容
    /// </summary>
    public InputField SearchBox;

    public override void OnAwake()
    {
        BtnSaoYiSao = transform.Find("BtnSaoYiSao").GetComponent<Button>();
        BtnSaoYiSao.onClick.AddListener(SaoYiSaoOnClick);
        BtnRadar = transform.Find("BtnRadar").GetComponent<Button>();
        BtnRadar.onClick.AddListener(RadarOnClick);
        BtnYaoYiYao = transform.Find("BtnYaoYiYao").GetComponent<Button>();
        BtnYaoYiYao.onClick.AddListener(YaoYiYaoOnClick);

        AcountID = transform.Find("AcountID").GetComponent<Text>();
        QRCode = transform.Find("QRCode").GetComponent<Image>();
        SearchBox = transform.Find("SearchBox").GetComponent<InputField>();

        SearchBox.onEndEdit.AddListener(onEndEdit);
    }

    public override void Open(bool result)
    {
        gameObject.SetActive(result);

        // The QR sprite is built on the first Open and reused afterwards.
        if (QRCode.sprite == null)
        {
            QRCode.sprite = ShareTool.Instance.CreateQRCode(ShareTool.Instance.PlayerAccount);
        }

        // Runs on every call, including when the page is being hidden.
        AcountID.text = LoginManager.Account.ToString();
    }

    public override void Refresh() { }


    /// <summary>
    /// 扫一扫
    /// </summary>
    private void SaoYiSaoOnClick()
    {
        // Registers the callback before the scan panel opens, so the scan result comes back
        // through QRCodeScanOverSearch.
        QRCodeScan.Ins.Start(QRCodeScanOverSearch);
        ModuleManager.Show(ModuleType.FRIEND_QRCODE);
    }

    /// <summary>
    /// 雷达
    /// </summary>
    private void RadarOnClick()
    {
        ModuleManager.Show(ModuleType.FRIEND_RADAR);
    }
    /// <summary>
    /// 摇一摇
    /// </summary>
    private void YaoYiYaoOnClick()
    {
        ModuleManager.Show(ModuleType.FRIEND_YAOYIYAO);
    }

    private void SDKCallBackOpenRadar()
    {
    }

    private void SDKCallBackOpenYao1Yao()
    {
    }

    public void onValueChanged(string txt)
    {

    }

    public void onEndEdit(string txt)
    {

        SearchPlayer(txt);
    }

    /// <summary>
    ///  搜索用户功能，将人员资料发送给Panel显示出来, 通过用户ID
    /// </summary>
    /// <param name="_accountID"></param>
    public void SearchPlayer(string _accountID)
    {
        if (_accountID == null)
        {
            PopManager.ShowSimpleItem("搜索ID不能为空", POP_TYPE.Warn, 1.5f);
            return;
        }

        if (_accountID.Equals(string.Empty))
        {
            PopManager.ShowSimpleItem("请输搜索入ID", POP_TYPE.Warn, 1.5f);
            return;
        }

        // Only the comparison uses the upper-case copy: for input abc1 it checks ABC1 against the
        // logged-in account, while the request below still sends abc1.
        string nameUpper = _accountID.ToUpper();

        if (nameUpper.Equals(LoginManager.Account))
        {
            PopManager.ShowSimpleItem("关注对象不能为自己", POP_TYPE.Warn, 1.5f);
            return;
        }

        FriendDataPageFind.Ins.RequestSearch(_accountID);
    }

    public void QRCodeScanOverSearch()
    {
        // A scanned code gets the same empty and own-account checks as typed input.
        SearchPlayer(QRCodeScan.Ins.ScanResult);
    }
}
