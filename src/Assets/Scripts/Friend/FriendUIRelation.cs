/*
 * Runs the relations panel with four tabs for follows, fans, opponents and the blacklist, each
 * tied by index to its own page component. Showing asks FriendManagerData for info. Refresh then
 * writes the counts into the tab labels and selects the tab stored in DEFAULTINDEX. The
 * find-friend button hands over to the find-player panel with a JumpBack to this one, and hiding
 * turns every tab off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendUIRelation : AppModule
{
    public GameObject TROOT;
    public Image UIMask;
    public Button BtnClose;
    public Text FollowNum;
    public Text FansNum;
    public Text OpponentNum;
    public Text BlacklistNum;
    public Button BtnFindFriend;
    public DialogSetRemark DIALOGSETREMARK;
    public FriendTurnPage TURNPAGE;

    public ToggleGroup GROUP;
    public List<Toggle> INDEXES = new List<Toggle>();
    public List<FriendPage> PAGES = new List<FriendPage>();
    public FriendPage CurrentPage;
    public UIScale SCALER = new UIScale();
    private void LateUpdate()
    {
        SCALER.Update();
    }
    protected override void OnInit()
    {
        TROOT = transform.Find("Bg1").gameObject;
        RectTransform ROOT = TROOT.GetComponent<RectTransform>();
        SCALER.Online(ROOT, 0.8f, 1.0f);
        GROUP = transform.Find("Bg1/INDEX").gameObject.GetComponent<ToggleGroup>();
        INDEXES.Add(transform.Find("Bg1/INDEX/Index1").gameObject.GetComponent<Toggle>());
        INDEXES.Add(transform.Find("Bg1/INDEX/Index2").gameObject.GetComponent<Toggle>());
        INDEXES.Add(transform.Find("Bg1/INDEX/Index3").gameObject.GetComponent<Toggle>());
        INDEXES.Add(transform.Find("Bg1/INDEX/Index4").gameObject.GetComponent<Toggle>());
        FollowNum = transform.Find("Bg1/INDEX/Index1/Label").gameObject.GetComponent<Text>();
        FansNum = transform.Find("Bg1/INDEX/Index2/Label").gameObject.GetComponent<Text>();
        OpponentNum = transform.Find("Bg1/INDEX/Index3/Label").gameObject.GetComponent<Text>();
        BlacklistNum = transform.Find("Bg1/INDEX/Index4/Label").gameObject.GetComponent<Text>();
        BtnClose = transform.Find("Bg1/BtnClose").gameObject.GetComponent<Button>();
        BtnClose.onClick.AddListener(OnHide);
        BtnFindFriend = transform.Find("Bg1/BtnFindFriend").gameObject.GetComponent<Button>();
        BtnFindFriend.onClick.AddListener(FindFriednOnClick);
        PAGES.Add(transform.Find("Bg1/PAGE/Page1").gameObject.AddComponent<FriendPageFollow>());
        PAGES.Add(transform.Find("Bg1/PAGE/Page2").gameObject.AddComponent<FriendPageFans>());
        PAGES.Add(transform.Find("Bg1/PAGE/Page3").gameObject.AddComponent<FriendPageOpponent>());
        PAGES.Add(transform.Find("Bg1/PAGE/Page4").gameObject.AddComponent<FriendPageBlacklist>());
        // Toggle i opens page i, so Index2 maps to FriendPageFans; each page gets OnAwake before
        // its listener is added.
        for (int i = 0; i < INDEXES.Count; i++)
        {
            if(i < PAGES.Count)
            {
                PAGES[i].OnAwake();
                INDEXES[i].onValueChanged.AddListener(PAGES[i].Open);
            }
        }
        SingletonBase<FriendManagerData>.Ins.Setup(this);
    }

    protected override void OnShow()
    {
        SingletonBase<FriendManagerData>.Ins.RequestGetInfo();
        SCALER.Open();
        gameObject.SetActive(true);
    }

    protected override void OnHide()
    {
        // With the toggles cleared, the next tab selection registers as a change and calls that
        // page's Open again.
        GROUP.SetAllTogglesOff();
        SCALER.Close();
        gameObject.SetActive(false);
    }


    public void Refresh()
    {
        RefreshUI();
        OpenFirstPage();
    }

    public void RefreshUI()
    {
        // Each count is drawn in a smaller rich-text size, so 12 follows render as
        // 关注<size=24>(12)</size>.
        FollowNum.text ="关注<size=24>("+ SingletonBase<FriendManagerData>.Ins.FollowNum.ToString()+")</size>";
        FansNum.text = "粉丝<size=24>("+SingletonBase<FriendManagerData>.Ins.FansNum.ToString()+")</size>";
        OpponentNum.text = "对手<size=24>("+SingletonBase<FriendManagerData>.Ins.OpponentNum.ToString()+")</size>";
        BlacklistNum.text = "黑名单<size=24>("+SingletonBase<FriendManagerData>.Ins.BlacklistNum.ToString()+")</size>";
    }

    public void OpenFirstPage()
    {
        int i = SingletonBase<FriendManagerData>.Ins.DEFAULTINDEX;
        // Turning an already selected tab off first forces onValueChanged to fire when it is set
        // back on, so the page's Open runs again even if that tab was already open. DEFAULTINDEX
        // must be from 0 to 3 to fit INDEXES.
        if(INDEXES[i].isOn)
        {
            INDEXES[i].isOn = false;
        }
        INDEXES[i].isOn = true;
    }

    public void FindFriednOnClick()
    {
        // The UIMessage tells FriendUIFindPlayer to show FRIEND_RELATION again when it closes.
        UIMessage data = new UIMessage();
        data.JumpBack = ModuleType.FRIEND_RELATION;
        ModuleManager.Show(ModuleType.FRIEND_FINDPLAYER, data);
        // The panel hides itself directly rather than through OnHide, so SCALER.Close is not
        // called on this path.
        GROUP.SetAllTogglesOff();
        gameObject.SetActive(false);
    }

    public void Online()
    {

    }

    public void Offline()
    {

    }
}
