/*
 * Pages the blacklist across five fixed cards. OnAwake wraps List/Card1 to Card5 in
 * FriendCardBlacklist components and registers the page with FriendPageBlacklistData. Open(true)
 * asks that class for the blacklist, and Refresh, run once the data is back, toggles the page
 * controls and shows page 1. Turn reads one page of rows from FriendBlacklistData and pushes each
 * row into a card, giving null to unused cards so they hide.
 */
using usercmd;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FriendPageBlacklist : FriendPage
{
    public GameObject TurnPage;
    public GameObject Title;
    public Text PageIndex;
    public Button BtnLeft;
    public Button BtnRight;

    public InputField SearchBox;

    public Dropdown FilterBox;

    private List<FriendCardBlacklist> CARDS = new List<FriendCardBlacklist>();

    private int CurrentPage = 1;

    private List<RetBanInfoList.BanInfoMsg> CurrentPageDatas = new List<RetBanInfoList.BanInfoMsg>();
    public override void OnAwake()
    {
        Title = transform.Find("Title").gameObject;
        TurnPage = transform.Find("TurnPage").gameObject;

        // The order added here is the display order, and CARDS.Count doubles as the page size
        // passed to GetMaxPage and GetData.
        CARDS.Add(transform.Find("List/Card1").gameObject.AddComponent<FriendCardBlacklist>());
        CARDS.Add(transform.Find("List/Card2").gameObject.AddComponent<FriendCardBlacklist>());
        CARDS.Add(transform.Find("List/Card3").gameObject.AddComponent<FriendCardBlacklist>());
        CARDS.Add(transform.Find("List/Card4").gameObject.AddComponent<FriendCardBlacklist>());
        CARDS.Add(transform.Find("List/Card5").gameObject.AddComponent<FriendCardBlacklist>());

        PageIndex = transform.Find("TurnPage/PageIndex").GetComponent<Text>();
        BtnLeft = transform.Find("TurnPage/BtnLeft").GetComponent<Button>();
        BtnLeft.onClick.AddListener(LeftOnClick);
        BtnRight = transform.Find("TurnPage/BtnRight").GetComponent<Button>();
        BtnRight.onClick.AddListener(RightOnClick);

        FriendPageBlacklistData.Ins.Setup(this);
    }

    public override void Open(bool result)
    {
        gameObject.SetActive(result);
        Title.SetActive(result);
        if (result)
        {
            FriendManagerData.Ins.OnChoose(this);
            FriendPageBlacklistData.Ins.RequestGetBlacklist();
        }
    }

    /// <summary>
    /// 在 黑名单数据 请求完成后。    格式化数据显示
    /// </summary>
    public override void Refresh()
    {
        Check();
        Turn(1);
    }

    public void Check()
    {
        // The page arrows are shown only when at least one blacklist entry is loaded.
        if (FriendBlacklistData.Ins.PLAYERS.Count == 0)
        {
            TurnPage.gameObject.SetActive(false);
        }
        else
        {
            TurnPage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 工作是，服务器的数据推过来的时候显示，
    /// 数据 推取确认  删除 修改  在 FriendPageBlacklistData 统一做写入操作。
    /// 一律都是 先请求  然后 客户端在修改
    /// </summary>
    public void RefreshCurrentPage()
    {
        // Touches only the first CurrentPageDatas.Count cards; cards beyond that keep their last
        // state.
        for (int i = 0; i < CurrentPageDatas.Count; i++)
        {
            CARDS[i].Insert(CurrentPageDatas[i]);
            CARDS[i].Open();
        }
    }

    public void LeftOnClick()
    {
        int TargetPage = CurrentPage - 1;
        Turn(TargetPage);
    }

    public void RightOnClick()
    {
        int TargetPage = CurrentPage + 1;
        Turn(TargetPage);
    }

    public void Turn(int NewPage)
    {
        int totalPage = FriendBlacklistData.Ins.GetMaxPage(CARDS.Count);

        // An out-of-range target, such as 0 from the left arrow on page 1, leaves CurrentPage and
        // the label as they were, but the current page is still reloaded and redrawn below.
        if (NewPage > 0 && NewPage <= totalPage)
        {
            // 计数
            CurrentPage = NewPage;
            PageIndex.text = NewPage + "/" + totalPage;
        }

        // GetData takes a zero-based page index, so page 1 reads index 0.
        CurrentPageDatas = FriendBlacklistData.Ins.GetData(CurrentPage - 1, CARDS.Count);

        for (int i = 0; i < CARDS.Count; i++)
        {
            if (i < (CurrentPageDatas.Count))
            {
                CARDS[i].Insert(CurrentPageDatas[i]);
            }
            else
            {
                CARDS[i].Insert(null);
            }
            CARDS[i].Open();
        }
    }
}
