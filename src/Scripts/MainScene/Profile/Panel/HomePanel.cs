/*
 * Drives the home page of a player profile, which looks different for the player's own profile and
 * for another player's. The constructor caches every widget by child path and wires the buttons
 * once. SetIsMine switches between the own and other layouts, and the caller must set it because
 * Show does not. Show registers listeners on ProfileManager, LoginManager, HttpManager and the
 * phone-number value, then requests the detail info; Hide removes the same listeners, so each Show
 * should be paired with a Hide. The returned RetSnsDetailInfo is kept in UserInfo and drives the
 * name, counts, rank stars and follow or blacklist labels. The follow and blacklist handlers
 * update UserInfo locally after FriendsManager reports success.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using usercmd;

/// <summary>
/// 自己和他人的资料页面首页不一样
/// </summary>
public class HomePanel : IProfilePanel
{
    private Transform mainTran;
    private bool _isMine;
    /// <summary>
    /// Holds the last detail info received for ProfileManager.playerID. OnGetUserDetailInfo sets
    /// it, even to null. The rank help, follow, blacklist and chat handlers read it.
    /// </summary>
    RetSnsDetailInfo UserInfo;
    #region UI组件
    Image RankIcon;
    HeadIcon headIcon;
    Button HeadIconBtn;
    Text nickNameTxt;
    Text followTxt;
    Text fansTxt;
    Text friendTxt;
    Text ageTxt;
    Text RankNameTxt;
    Text startNumTxt;
    /// <summary>
    /// The five rank star transforms, STAR_0 to STAR_4, in order. SetRankView indexes into them by
    /// star count and by score.
    /// </summary>
    List<Transform> startList;
    /// <summary>
    /// The signature as last received from the server. OnSetSignError restores it into the input
    /// field when setting a new signature fails.
    /// </summary>
    string oldSign = string.Empty;
    Image SignBg;
    InputField SignInputTxt;
    Button accoutSettingBtn;
    GameObject accoutSettingBtnTips;
    Button rankHelpIcon;
    /// <summary>
    /// 跟自己无关
    /// </summary>
    GameObject otherBtns;
    Button addFriendBtn;// 关注或者取消关注
    Button joinMatchBtn;
    Button addBlackBtn;
    Button privateChatBtn;
    /// <summary>
    /// Created the first time PhoneNum_OnValueChange finds no bound phone number, then reused.
    /// </summary>
    RedPoint redPoint;

    /// <summary>
    /// 游戏设置
    /// </summary>
    Button setBtn;
    /// <summary>
    /// 实名验证
    /// </summary>
    Button identityBtn;
    Text indentityState;
    GameObject identityPanel;
    Button identityCloseBtn;
    Button indentitySubmitBtn;
    InputField identityNameIF;
    InputField identityNumIF;
    #endregion

    public HomePanel(Transform obj)
    {
        mainTran = obj;

        headIcon = obj.FindChild("Headicon/HeadComponent").gameObject.AddComponent<HeadIcon>();
        HeadIconBtn = headIcon.transform.GetComponent<Button>();
        RankIcon = obj.FindChild("Headicon/Duanwei").GetComponent<Image>();
        nickNameTxt = obj.FindChild("Headicon/Text").GetComponent<Text>();
        followTxt = obj.FindChild("guanzhu/Text").GetComponent<Text>();
        fansTxt = obj.FindChild("fans/Text").GetComponent<Text>();
        friendTxt = obj.FindChild("friends/Text").GetComponent<Text>();
        RankNameTxt = obj.FindChild("Headicon/Duanwei/Text").GetComponent<Text>();
        rankHelpIcon = obj.FindChild("Headicon/Duanwei/helpIcon").GetComponent<Button>();

        accoutSettingBtn = obj.FindChild("zhanghao").GetComponent<Button>();
        accoutSettingBtnTips = obj.FindChild("zhanghao/Tips").gameObject;
        setBtn = obj.FindChild("set").GetComponent<Button>();
        setBtn.onClick.AddListener(ShowSettingPanel);

        ageTxt = obj.FindChild("Headicon/Age").GetComponent<Text>();
        startList = new List<Transform>();
        // The filled image of each star starts off here.
        for (int i = 0; i < 5; i++)
        {
            Transform star = obj.FindChild("Headicon/Duanwei/STAR_" + i);
            star.FindChild("Image").gameObject.SetActive(false);
            startList.Add(star);
        }
        startNumTxt = obj.FindChild("Headicon/Duanwei/startNumTxt").GetComponent<Text>();
        SignBg = obj.FindChild("Headicon/SignBg").GetComponent<Image>();
        SignInputTxt = obj.FindChild("Headicon/SignBg/InputField").GetComponent<InputField>();

        otherBtns = obj.FindChild("otherBtns").gameObject;
        addFriendBtn = otherBtns.transform.FindChild("addFriendBtn").GetComponent<Button>();
        joinMatchBtn = otherBtns.transform.FindChild("joinMatchBtn").GetComponent<Button>();
        addBlackBtn = otherBtns.transform.FindChild("addBlackBtn").GetComponent<Button>();
        privateChatBtn = otherBtns.transform.FindChild("privateChatBtn").GetComponent<Button>();
        identityBtn = obj.FindChild("identityBtn").GetComponent<Button>();
        indentityState = identityBtn.transform.FindChild("StateTxt").GetComponent<Text>();
        identityPanel = obj.FindChild("shimingzhuce").gameObject;
        identityCloseBtn = identityPanel.transform.FindChild("CloseBtn").GetComponent<Button>();
        indentitySubmitBtn = identityPanel.transform.FindChild("ConfirmBtn").GetComponent<Button>();
        identityNameIF = identityPanel.transform.FindChild("NameInputField").GetComponent<InputField>();
        identityNumIF = identityPanel.transform.FindChild("IdentityInputField").GetComponent<InputField>();
        // Only the verified look is set here. The unverified look is whatever the widgets already
        // hold until OnAccoutUpdate or OnCheckIdentity changes it.
        if (Global.IsIdentityVerify)
        {
            indentityState.text = "已验证";
            indentityState.color = Color.green;
            identityBtn.image.color = ColorUtil.BUTTON_GRAY;
        }

        SignInputTxt.onEndEdit.AddListener(OnEndSignEdit);
        rankHelpIcon.onClick.AddListener(OnClickRankHelp);
        accoutSettingBtn.onClick.AddListener(ShowAccoutSetting);
        addFriendBtn.onClick.AddListener(AddFriendHandler);
        joinMatchBtn.onClick.AddListener(JoinMatchHandler);
        addBlackBtn.onClick.AddListener(AddBlackHandler);
        privateChatBtn.onClick.AddListener(PrivateChatHandler);
        HeadIconBtn.onClick.AddListener(ShowChangeHeadIcon);

        identityBtn.onClick.AddListener(ShowIdentityPanel);
        indentitySubmitBtn.onClick.AddListener(OnIdentitySubmit);
        identityCloseBtn.onClick.AddListener(HideIdentityPanel);
    }

    public void SetIsMine(bool b)
    {
        // The own layout has an editable signature and the account, settings and identity buttons.
        // The other layout has the follow, join, blacklist and chat buttons.
        _isMine = b;
        if (_isMine)
        {
            SetMineUI();
        }
        else
        {
            SetOtherUI();
        }
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        // Clears the stars of a previously viewed profile before new data arrives, because
        // SetRankView only turns stars on.
        startNumTxt.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Transform star = startList[i];
            star.FindChild("Image").gameObject.SetActive(false);
            star.gameObject.SetActive(false);
        }

        // The listener is added before the request so the reply for ProfileManager.playerID is not
        // missed.
        ProfileManager.AddEventListener("getUserDetailInfo", OnGetUserDetailInfo);
        ProfileManager.GetUserDetailInfo(ProfileManager.playerID);
        ProfileManager.AddEventListener("setSignError", OnSetSignError);
        LoginManager.AddEventListener("UpdateAccount", OnAccoutUpdate);
        HttpManager.AddCmdListener(MsgType.CheckIdCard, OnCheckIdentity);
        LoginManager.phoneNum.OnValueChange += PhoneNum_OnValueChange;
        // Called once directly so the tips and red point match the current phone number without
        // waiting for a change.
        PhoneNum_OnValueChange();
    }

    private void ShowSettingPanel()
    {
        ModuleManager.Show(ModuleType.GAMESETTING_PANEL);
    }

    private void PhoneNum_OnValueChange()
    {
        // With no bound phone number, the account button shows its tips and a red point. The red
        // point is created at most once per panel; after that it is only hidden here.
        if (string.IsNullOrEmpty(LoginManager.phoneNum.Value))
        {
            accoutSettingBtnTips.SetActive(true);
            if(redPoint == null)
            {
                redPoint = SingletonInstance<RedPointManager>.Instance.AddRedPoint(accoutSettingBtn.gameObject);
                redPoint.Show();
            }
        }
        else
        {
            accoutSettingBtnTips.SetActive(false);
            if(redPoint != null)
            {
                redPoint.gameObject.SetActive(false);
            }
        }
    }

    private void OnGetUserDetailInfo(BaseEvent e)
    {
        // The event object is cast with as, so anything other than a RetSnsDetailInfo becomes
        // null. UserInfo is overwritten before the null check.
        RetSnsDetailInfo info = e.EventObj as RetSnsDetailInfo;
        UserInfo = info;

        if (info == null)
        {
            return;
        }

        headIcon.ShowIcon(info.PassIcon, info.Icon);
        // An empty nickname falls back to the account name.
        if (info.NickName != string.Empty)
        {
            nickNameTxt.text = info.NickName;
        }
        else
        {
            nickNameTxt.text = info.Account;
        }
        followTxt.text = info.FollowNum.ToString();
        fansTxt.text = info.FansNum.ToString();
        friendTxt.text = info.FriendNum.ToString();
        ageTxt.text = info.Age + "岁";

        SetRankView();

        bool isMale = info.Sex == 0;
        mainTran.FindChild("Headicon/Age/maleIcon").gameObject.SetActive(!isMale);
        mainTran.FindChild("Headicon/Age/femaleIcon").gameObject.SetActive(isMale);
        // oldSign is kept for OnSetSignError. An empty signature leaves the input text as it is,
        // and Hide clears that text to empty.
        oldSign = info.Sign;
        if (info.Sign != string.Empty)
        {
            SignInputTxt.text = info.Sign;
        }
        SetOtherBtns();
    }

    /// <summary>
    /// Base x position of the rank icon. SetRankView shifts it right by half a star width (44) for
    /// each unused star slot.
    /// </summary>
    private int offSet = -198;
    private void SetRankView()
    {
        // The rank config is looked up by the player's level. With no config, the rank view keeps
        // its previous state.
        RankStarDef conf = ConfigManager.GetRankConf((int)UserInfo.Level);
        if (conf == null)
        {
            return;
        }

        int star = conf.Star;
        RankNameTxt.text = conf.name;

        Vector3 originPos = rankHelpIcon.transform.localPosition;
        Transform trans = null;
        Transform image = null;
        // Up to five stars are drawn one by one: the first star slots are shown, and the first
        // Scores of them get their filled Image. Example: star 3 places the rank icon at x = -198
        // + (5-3)*44/2 = -154, and the help icon sits 44 to the right of the third star.
        if (star <= 5)
        {
            for (int i = 0; i < star; i++)
            {
                trans = startList[i];
                trans.gameObject.SetActive(true);
            }
            for (int i = 0; i < UserInfo.Scores; i++)
            {
                image = startList[i];
                image.FindChild("Image").gameObject.SetActive(true);
            }
            startNumTxt.gameObject.SetActive(false);
            rankHelpIcon.transform.localPosition = new Vector3(trans.localPosition.x + 44, originPos.y, originPos.z);
            RankIcon.transform.localPosition = new Vector3(offSet + (5 - star) * 44 / 2, RankIcon.transform.localPosition.y);
        }
        else
        {
            // More than five stars collapse to one filled star plus an "x Scores" label. The help
            // icon moves past the label by the label's preferred width. The rank icon goes to x =
            // -198 + 44*3/2 = -198 + 66 = -132, using integer math.
            trans = startList[0];
            trans.gameObject.SetActive(true);
            trans.FindChild("Image").gameObject.SetActive(true);
            startNumTxt.gameObject.SetActive(true);
            startNumTxt.text = "x " + UserInfo.Scores;
            rankHelpIcon.transform.localPosition = new Vector3(trans.localPosition.x + 44 * 2 + startNumTxt.preferredWidth, originPos.y, originPos.z);
            RankIcon.transform.localPosition = new Vector3(offSet + 44 * 3 / 2, RankIcon.transform.localPosition.y);
        }
        // The sprite is picked from the common atlas under RankIcons, by the config's index.
        RankIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.COMMON, AssetPathUtil.GetUI("RankIcons/" + conf.index));
    }
    private void SetOtherBtns()
    {
        // The labels follow UserInfo's follow and blacklist flags. Joining is enabled only when
        // State is 2 or 3.
        addFriendBtn.transform.FindChild("Text").GetComponent<Text>().text = UserInfo.IsFollow ? "取消关注" : "+关注";
        joinMatchBtn.interactable = UserInfo.State == 2 || UserInfo.State == 3;
        addBlackBtn.transform.FindChild("Text").GetComponent<Text>().text = UserInfo.IsBanList ? "移出黑名单" : "加入黑名单";
    }

    private void SetMineUI()
    {
        // The own profile shows the signature background at width 528 with an editable field. The
        // other layout shrinks it to width 0 and also closes the identity panel.
        UIUtil.SetSize(SignBg.GetComponent<RectTransform>(), 528, 46);
        accoutSettingBtn.gameObject.SetActive(true);
        otherBtns.SetActive(false);
        setBtn.gameObject.SetActive(true);
        SignInputTxt.interactable = true;
        SignInputTxt.transform.FindChild("Placeholder").GetComponent<Text>().text = "快写下你的游戏格言吧！20个汉字";
        identityBtn.gameObject.SetActive(true);
    }

    private void SetOtherUI()
    {
        UIUtil.SetSize(SignBg.GetComponent<RectTransform>(), 0f, 46f);
        SignInputTxt.interactable = false;
        accoutSettingBtn.gameObject.SetActive(false);
        otherBtns.SetActive(true);
        setBtn.gameObject.SetActive(false);
        identityBtn.gameObject.SetActive(false);
        identityPanel.SetActive(false);
        SignInputTxt.transform.FindChild("Placeholder").GetComponent<Text>().text = string.Empty;
    }


    private void OnAccoutUpdate(BaseEvent e)
    {
        // Resets the viewed player to the logged-in player and reloads, so an account update
        // always shows the own profile. The identity label is refreshed here for both the verified
        // and unverified states.
        ProfileManager.playerID = LoginManager.playerId;
        ProfileManager.GetUserDetailInfo(ProfileManager.playerID);
        if (Global.IsIdentityVerify)
        {
            indentityState.text = "已验证";
            indentityState.color = Color.green;
            identityBtn.image.color = ColorUtil.BUTTON_GRAY;
        }
        else
        {
            indentityState.text = "未验证";
            indentityState.color = new Color(240 / 255f, 76 / 255f, 76 / 255f);
            identityBtn.image.color = Color.white;
        }
    }

    public void Hide()
    {
        // Clearing the signature lets an empty signature on the next profile show the placeholder
        // instead of the old text.
        SignInputTxt.text = string.Empty;
        mainTran.gameObject.SetActive(false);
        // Removes exactly the listeners added in Show. Without this, a hidden panel would keep
        // reacting to profile replies and phone changes.
        LoginManager.phoneNum.OnValueChange -= PhoneNum_OnValueChange;
        ProfileManager.RemoveEventListener("getUserDetailInfo", OnGetUserDetailInfo);
        ProfileManager.RemoveEventListener("setSignError", OnSetSignError);
        LoginManager.RemoveEventListener("UpdateAccount", OnAccoutUpdate);
        HttpManager.RemoveCmdListener(MsgType.CheckIdCard, OnCheckIdentity);
    }

    public void Destroy()
    {
        Hide();
        startList.Clear();
        UserInfo = null;
    }

    #region 监听事件和按钮处理

    private void OnEndSignEdit(string str)
    {
        // Sends whatever text the field holds when editing ends. A failure comes back as
        // setSignError and rolls the field back to oldSign.
        ProfileManager.SetUserSign(str);
    }

    private void OnSetSignError(BaseEvent e)
    {
        SignInputTxt.text = oldSign;
    }

    /// <summary>
    /// 展示段位帮助信息
    /// </summary>
    private void OnClickRankHelp()
    {
        // Nothing to show until detail info has arrived.
        if (UserInfo == null)
        {
            return;
        }
        RankShowInfo info = new RankShowInfo(UserInfo.Level, UserInfo.Scores);
        ModuleManager.Show(ModuleType.RANK_SHOW_PANEL, info);
    }

    private void ShowAccoutSetting()
    {
        ModuleManager.Show(ModuleType.ACCOUNTSETTING_PANEL);
    }

    private void ShowChangeHeadIcon()
    {
        // The head icon button opens the avatar picker only on the own profile.
        if (_isMine)
        {
            ModuleManager.Show(ModuleType.ACCOUNT_HEADICON_SELECT_PANEL);
        }
    }

    private void ShowIdentityPanel()
    {
        // A player who is already verified gets a notice instead of the form.
        if (Global.IsIdentityVerify)
        {
            PopManager.ShowSimpleItem("你已完成实名验证");
            return;
        }
        identityPanel.SetActive(true);
    }

    private void OnIdentitySubmit()
    {
        string realName = identityNameIF.text.Trim();
        string idNum = identityNumIF.text.Trim();
        // Only the length is checked here: fewer than 18 characters after trimming is rejected,
        // and 18 or more passes. The trimmed name must then pass StringUtil.IsChinese.
        if (idNum.Length < 18)
        {
            PopManager.ShowSimpleItem("请正确输入18位身份证号码");
            return;
        }
        if (!StringUtil.IsChinese(realName))
        {
            PopManager.ShowSimpleItem("请正确输入中文名字");
            return;
        }

        // Sent as a CheckIdCard form. The reply reaches OnCheckIdentity, which is registered only
        // while the panel is shown.
        WWWForm form = HttpManager.CreateWWWForm(MsgType.CheckIdCard);
        form.AddField("idcard", idNum);
        form.AddField("name", realName);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    private void HideIdentityPanel()
    {
        identityPanel.SetActive(false);
    }

    private void OnCheckIdentity(BaseEvent evt)
    {
        PopManager.ShowSimpleItem("验证成功！您获得奖励小蘑菇50个!");
        // The stored identity is read back from the input field when the reply arrives, so it is
        // whatever the field holds at that moment.
        Global.identity = identityNumIF.text.Trim();
        indentityState.text = "已验证";
        indentityState.color = Color.green;
        identityBtn.image.color = ColorUtil.BUTTON_GRAY;
        identityPanel.SetActive(false);
    }

    #endregion

    /// <summary>
    /// 关注按钮
    /// </summary>
    private void AddFriendHandler()
    {
        // Following goes straight to FriendsManager, while unfollowing asks for confirmation
        // first. On success, the callbacks flip UserInfo.IsFollow locally and refresh the labels
        // instead of refetching.
        if (UserInfo.IsFollow)
        {
            SingletonBase<MessageBox>.Ins.Open("确定取消Ta的关注 ? ", CancelFollow);
        }
        else
        {
            SingletonInstance<FriendsManager>.Instance.FollowPlayer(ProfileManager.playerID, FollowSuccess);
        }
    }

    private void CancelFollow()
    {
        SingletonInstance<FriendsManager>.Instance.CancelFollow(ProfileManager.playerID, CancelFollowSuccess);
    }

    private void FollowSuccess()
    {
        UserInfo.IsFollow = true;
        SetOtherBtns();
    }

    private void CancelFollowSuccess()
    {
        UserInfo.IsFollow = false;
        SetOtherBtns();
    }

    /// <summary>
    /// 进入好友的游戏
    /// </summary>
    private void JoinMatchHandler()
    {
        // Targets the currently viewed player id. The button is interactable only for states 2 and
        // 3, as set in SetOtherBtns.
        SingletonInstance<FriendsManager>.Instance.JoinFriendGame(ProfileManager.playerID);
    }

    /// <summary>
    /// 添加黑名单
    /// </summary>
    private void AddBlackHandler()
    {
        // Both adding and removing ask for confirmation. The success callbacks flip
        // UserInfo.IsBanList and refresh the button labels.
        if (UserInfo.IsBanList)
        {
            SingletonBase<MessageBox>.Ins.Open("是否把Ta移出黑名单 ? ", RemoveFromBlack);
        }
        else
        {
            SingletonBase<MessageBox>.Ins.Open("是否把Ta加入黑名单 ? ", AddToBlack);
        }
    }

    /// <summary>
    /// 私聊
    /// </summary>
    private void PrivateChatHandler()
    {
        // Private chat opens only for a player who is followed, and UserInfo is passed to the chat
        // panel.
        if (UserInfo.IsFollow)
        {
            ModuleManager.Show(ModuleType.CHAT_PANEL, UserInfo);
        }
        else
        {
            PopManager.ShowSimpleItem("关注以后才能私聊哦！");
        }
    }

    private void RemoveFromBlack()
    {
        SingletonInstance<FriendsManager>.Instance.CancelBlack(ProfileManager.playerID, CancelBlackSuccess);
    }

    private void AddToBlack()
    {
        SingletonInstance<FriendsManager>.Instance.AddBlackList(ProfileManager.playerID, AddBlackSuccess);
    }

    private void AddBlackSuccess()
    {
        UserInfo.IsBanList = true;
        SetOtherBtns();
    }

    private void CancelBlackSuccess()
    {
        UserInfo.IsBanList = false;
        SetOtherBtns();
    }
}
