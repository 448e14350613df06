/*
 * Shows one fan on a card with name, online status, follow and fan counts, a new marker, a
 * relation badge and a head icon, and offers follow, profile and chat buttons. FriendPageFans
 * calls Online on each card to wire its children, then Insert and Open to fill it. Awake is empty,
 * so Online must run before Open or any click. Follow requests go to FriendPageFansData, while the
 * profile and chat buttons open other panels with the stored fan.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class FriendCardFans : FriendCard
{
    FriendPageFans MANAGERUI;
    HeadIcon HeadIcon;
    Image New;
    Image FriendType;
    Text PlayerName;
    Text GameStatus;
    Text FollowAndFans;

    public RetFansList.FanUser DATA;
    Button BtnFollow;
    Text TxtFollow;

    Button headIconBtn;
    Button chatBtn;

    private void Awake()
    {

    }

    public void Online(FriendPageFans _MANAGERUI)
    {
        MANAGERUI = _MANAGERUI;
        GameObject icon = transform.Find("HeadIcon").gameObject;
        HeadIcon = icon.AddComponent<HeadIcon>();
        New = transform.Find("New").gameObject.GetComponent<Image>();
        New.gameObject.SetActive(false);
        FriendType = transform.Find("HeadIcon/FriendType").gameObject.GetComponent<Image>();
        PlayerName = transform.Find("PlayerName").gameObject.GetComponent<Text>();
        FollowAndFans = transform.Find("FollowAndFans").gameObject.GetComponent<Text>();
        GameStatus = transform.Find("GameStatus").gameObject.GetComponent<Text>();
        BtnFollow = transform.Find("BtnFollow").gameObject.GetComponent<Button>();
        BtnFollow.onClick.AddListener(FollowOnClick);
        TxtFollow = transform.Find("BtnFollow/Text").gameObject.GetComponent<Text>();
        // The card stays hidden until Open finds data.
        gameObject.SetActive(false);

        headIconBtn = transform.Find("HeadIcon").gameObject.GetComponent<Button>();
        headIconBtn.onClick.AddListener(onShowProfile);

        chatBtn = transform.FindChild("Chat").GetComponent<Button>();
        chatBtn.onClick.AddListener(onChat);
    }

    /// <summary>
    /// 进入玩家详情
    /// </summary>
    private void onShowProfile()
    {
        // A hidden card with no data ignores clicks on the head icon.
        if (DATA != null)
        {
            ProfileManager.ShowPanel(DATA.Id);
        }
    }

    //--------------------Public--------------------
    public override void Open()
    {
        if (DATA != null)
        {
            PlayerName.text = DATA.Account;
            GameStatus.text = CheckState((PlayerStatus)DATA.State);
            FollowAndFans.text = "关注" + DATA.Follows + " / 粉丝" + DATA.Fans;
            // Only 0 and 1 change the new marker; any other value leaves it as the previous fan
            // left it.
            if (DATA.IsNew == 0)
            {
                New.gameObject.SetActive(false);
            }
            else if (DATA.IsNew == 1)
            {
                New.gameObject.SetActive(true);
            }

            CheckFriendType();
            gameObject.SetActive(true);
            HeadIcon.ShowIcon(DATA.PassIcon, DATA.Icon, DATA.Id);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public override void Close()
    {

    }

    private void CheckFriendType()
    {
        // Follow and Fans both leave the button active with the follow label; only Friend shows
        // the badge and disables the button. An unknown value is logged and leaves the button and
        // badge unchanged.
        FriendLevel current = (FriendLevel)DATA.RelType;
        switch (current)
        {
            case FriendLevel.Follow:
                FriendType.gameObject.SetActive(false);
                BtnFollow.interactable = true;
                TxtFollow.text = "+关注";
                break;
            case FriendLevel.Fans:
                FriendType.gameObject.SetActive(false);
                BtnFollow.interactable = true;
                TxtFollow.text = "+关注";
                break;
            case FriendLevel.Friend:
                FriendType.gameObject.SetActive(true);
                BtnFollow.interactable = false;
                TxtFollow.text = "已关注";
                break;
            default:
                Debug.LogError("什么鬼关系: " + current);
                break;
        }
    }

    public void Insert(RetFansList.FanUser _data)
    {
        DATA = _data;
    }

    public void Clear()
    {
        DATA = null;
    }

    private string CheckState(PlayerStatus status)
    {
        return GeneralUtils.CheckState(status);
    }

    //--------------------view--------------------

    private void FollowOnClick()
    {
        // Sends the whole stored fan record, so DATA must be set before the button is clicked.
        FriendPageFansData.Ins.RequestFollow(DATA);
    }

    private void onChat()
    {
        // Chat opens only when RelType equals 4; any other value shows a warning popup instead.
        if (DATA.RelType == 4u)
        {
            ModuleManager.Show(ModuleType.CHAT_PANEL, DATA);
        }
        else
        {
            PopManager.ShowSimpleItem("关注以后才能私聊哦！", POP_TYPE.Warn, 1.5f);
        }
    }
}
