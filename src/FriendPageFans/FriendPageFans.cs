/*
 * Pages the fan list across five cards, with search, sort and a check-mark filter. OnAwake binds
 * the controls, wraps List/Card1 to Card5 and calls Online on each, then registers with
 * FriendPageFansData. Open(true) derives the total page count from the server's fan count and
 * requests the first 100 fans, and Refresh shows page 1 once the data arrives. Turn reads rows
 * from FriendFansData and, near the end of what is loaded, asks for the next block. Search, sort
 * and filter change FriendFansData first and then redraw through FriendPageFansData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using usercmd;

public class FriendPageFans : FriendPage
{
    public GameObject TurnPage;
    public GameObject Title;

    public Toggle CheckMark;
    public Text PageIndex;
    public Button BtnLeft;
    public Button BtnRight;

    public InputField SearchBox;

    public Dropdown FilterBox;

    private List<FriendCardFans> CARDS = new List<FriendCardFans>();
    /// <summary>
    /// Cards per page; used for the total page count and the offset of the next block request.
    /// </summary>
    private readonly int maxPageFansCount = 5;        //目前页面只有5个卡片  5*20 = 100  (总请求数量)
    private int CurrentPage = 1;
    /// <summary>
    /// Page count from the server's total fan count, not from the loaded rows. It is set in Open
    /// and used by Turn for bounds and the label.
    /// </summary>
    private int totalPage = 0;
    private List<RetFansList.FanUser> CurrentPageDatas = new List<RetFansList.FanUser>();

    public override void OnAwake()
    {
        Title = transform.Find("Title").gameObject;

        SearchBox = transform.Find("SEARCHBOX").gameObject.GetComponent<InputField>();
        SearchBox.onValueChanged.AddListener(SearchBoxOnChangeValue);
        FilterBox = transform.Find("FILTERBOX").gameObject.GetComponent<Dropdown>();
        FilterBox.onValueChanged.AddListener(FilterBoxOnChangeValue);

        TurnPage = transform.Find("TurnPage").gameObject;

        CheckMark = transform.Find("CheckMark").gameObject.GetComponent<Toggle>();
        CheckMark.onValueChanged.AddListener(CheckMarkOnChange);

        CARDS.Add(transform.Find("List/Card1").gameObject.AddComponent<FriendCardFans>());
        CARDS.Add(transform.Find("List/Card2").gameObject.AddComponent<FriendCardFans>());
        CARDS.Add(transform.Find("List/Card3").gameObject.AddComponent<FriendCardFans>());
        CARDS.Add(transform.Find("List/Card4").gameObject.AddComponent<FriendCardFans>());
        CARDS.Add(transform.Find("List/Card5").gameObject.AddComponent<FriendCardFans>());


        for (int i = 0; i < CARDS.Count; i++)
        {
            CARDS[i].Online(this);
        }

        PageIndex = transform.Find("TurnPage/PageIndex").GetComponent<Text>();
        BtnLeft = transform.Find("TurnPage/BtnLeft").GetComponent<Button>();
        BtnLeft.onClick.AddListener(LeftOnClick);
        BtnRight = transform.Find("TurnPage/BtnRight").GetComponent<Button>();
        BtnRight.onClick.AddListener(RightOnClick);

        FriendPageFansData.Ins.Setup(this);
    }

    public override void Open(bool result)
    {
        // FansNum 12 gives ceil(12 / 5) = 3 pages; 0 gives 0, which the next line raises to 1.
        totalPage = Mathf.CeilToInt((float)FriendManagerData.Ins.FansNum / (float)maxPageFansCount);
        totalPage = totalPage <= 0 ? 1 : totalPage;

        gameObject.SetActive(result);
        Title.SetActive(result);
        if (result)
        {
            // Setting these controls can fire their change listeners, which apply the filter or
            // sort and redraw before the request is sent.
            CheckMark.isOn = false;
            FriendManagerData.Ins.OnChoose(this);
            FilterBox.value = (int)FriendFansData.Ins.CurrentSortType;
            // Asks for entries 0 to 99, the first 100 fans.
            FriendPageFansData.Ins.RequestGetFans(0, 99, FriendPageFansData.REQUEST.New);
        }
        else
        {
            // Clearing the box also fires SearchBoxOnChangeValue when the text changes, which
            // drops the search filter.
            SearchBox.text = string.Empty;
        }
    }

    /// <summary>
    /// 在 粉丝数据 请求完成后。    格式化数据显示
    /// </summary>
    public override void Refresh()
    {
        Check();
        Turn(1);
    }

    public void Check()
    {
        if (FriendFansData.Ins.PLAYERS.Count == 0)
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
    /// 数据 推取确认  删除 修改  在 FriendPageFansData 统一做写入操作。
    /// 一律都是 先请求  然后 客户端在修改
    /// </summary>
    public void RefreshCurrentPage()
    {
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
        // This local counts pages of loaded rows and hides the field this.totalPage, which counts
        // pages from the server total.
        int totalPage = FriendFansData.Ins.GetMaxPage(CARDS.Count);

        if (NewPage > 0 && NewPage <= this.totalPage)
        {
            // 计数
            CurrentPage = NewPage;
            PageIndex.text = NewPage + "/" + this.totalPage;

            // Prefetches when within 10 pages of the loaded end, more fans exist on the server and
            // no request is pending. With 20 loaded pages and 40 in total, reaching page 10
            // requests entries 100 to 199.
            if (CurrentPage >= totalPage - 10 && totalPage < this.totalPage && !FriendPageFansData.Ins.isRequestGetFans)
            {
                int start = totalPage * maxPageFansCount;
                FriendPageFansData.Ins.RequestGetFans(start, start + 100 - 1, FriendPageFansData.REQUEST.Get);
            }
        }

        CurrentPageDatas = FriendFansData.Ins.GetData(CurrentPage - 1, CARDS.Count);

        for (int i = 0; i < CARDS.Count; i++)
        {
            if (i < (CurrentPageDatas.Count))
            {
                CARDS[i].Insert(CurrentPageDatas[i]);
            }
            else
            {
                // Unused cards get null, so Open hides them.
                CARDS[i].Insert(null);
            }
            CARDS[i].Open();
        }
    }

    public void SearchBoxOnChangeValue(string txt)
    {
        FriendFansData.Ins.SearchBox(txt);
        FriendPageFansData.Ins.MAINUI.Refresh();
    }

    public void FilterBoxOnChangeValue(int index)
    {
        FriendFansData.Ins.Sort((SortType2)index);
        FriendPageFansData.Ins.MAINUI.Refresh();
    }

    public void CheckMarkOnChange(bool isChecked)
    {
        FriendFansData.Ins.CheckMark(isChecked);
        FriendPageFansData.Ins.MAINUI.Refresh();
    }
}
