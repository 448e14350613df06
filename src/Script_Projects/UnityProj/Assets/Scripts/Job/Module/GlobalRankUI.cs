/*
 * Leaderboard screen with five tabs: timed best score, endless best score, advanced kills, fans
 * and game rank. Turning a tab on relabels the two column headers, hides all cards, stops any
 * pending fill, clears that tab's list, registers a one-shot HTTP listener and sends the request.
 * The reply handler converts each player to GlobalRankCardData, with the rank taken from list
 * position. It then passes the list to showCards and fills the player's own card from SelfInfo.
 * Cards are pooled and reused across tabs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataLocal;
using pbmsg;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class GlobalRankUI : AppModule
{
    /// <summary>
    /// These values go in the t field of score-rank requests and select which board the server
    /// returns.
    /// </summary>
    public const string REQRANK_TIMED = "13"; //最高分(限时)
    public const string REQRANK_ENDLESS = "12"; //最高分(无尽)
    public const string ADVANCED = "4"; // 高手排行榜 击杀数

    Transform _mainPanel;

    Toggle _toggleEndlessMode;
    Toggle _toggleTimedMode;

    Toggle _toggleAdvancedMode;

    private Toggle _toggleFansCount;
    private Toggle _toggleGameRank;
    Text _score_or_incFans;
    Text _animal_or_fans;

    ScrollRect _scrollRect;
    Transform _scrollContent;
    GameObject _playerCardPrefab;

    GlobalRankCard _myCard;

    Button _backBtn;

    private Text _helpText;
    Button _helpBtn;
    RankRulesUI _rankRulesPanel;

    /// <summary>
    /// The card pool is grown by CheckAddGlobalRankCard and never shrunk; surplus cards are hidden.
    /// Each tab has its own data list, which is cleared at request time and refilled by that tab's
    /// reply handler.
    /// </summary>
    readonly List<GlobalRankCard> _cards = new List<GlobalRankCard>(100);
    readonly List<GlobalRankCardData> _endlessModeData = new List<GlobalRankCardData>(100);
    readonly List<GlobalRankCardData> _timedModeData = new List<GlobalRankCardData>(100);
    readonly List<GlobalRankCardData> _advancedModeData = new List<GlobalRankCardData>(100);
    readonly List<GlobalRankCardData> _fansRankData = new List<GlobalRankCardData>(100);
    readonly List<GlobalRankCardData> _gameRankData = new List<GlobalRankCardData>(100);

    /// <summary>
    /// Finds every widget by child path, so the tabs, scroll view, template and buttons must exist
    /// under these names.
    /// </summary>
    protected override void OnInit()
    {
        _mainPanel = transform.FindChild("mainPanel");

        _rankRulesPanel = transform.FindChild("rules").gameObject.AddComponent<RankRulesUI>();
        _rankRulesPanel.gameObject.SetActive(false);

        Transform TabButtons = _mainPanel.FindChild("pages");

        _toggleEndlessMode = TabButtons.FindChild("endlessMode").GetComponent<Toggle>();
        // Each tab listener acts only when its toggle turns on, so the tab being switched off
        // sends no request.
        _toggleEndlessMode.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                showEndlessRank();
            }
        });

        _toggleTimedMode = TabButtons.FindChild("timedMode").GetComponent<Toggle>();
        _toggleTimedMode.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                showTimedRank();
            }
        });

        _toggleAdvancedMode = TabButtons.FindChild("advancedMode").GetComponent<Toggle>();
        _toggleAdvancedMode.onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                showAdvancedRank();
            }
        });

        _toggleFansCount = TabButtons.FindChild("fansCount").GetComponent<Toggle>();
        _toggleFansCount.onValueChanged.AddListener((bool isOn) => 
        { 
            if (isOn) 
            { 
                showFansRank(); 
            } 
        });

        _toggleGameRank = TabButtons.FindChild("gameRankMode").GetComponent<Toggle>();
        _toggleGameRank.onValueChanged.AddListener((bool isOn) =>
             {
                 if (isOn)
                 {
                     showGameRank();
                 }
             });


        Transform scroll = _mainPanel.FindChild("content");
        _score_or_incFans = scroll.FindChild("attributes/score_or_incFans").GetComponent<Text>();
        _animal_or_fans = scroll.FindChild("attributes/animal_or_fans").GetComponent<Text>();

        _scrollRect = scroll.FindChild("Scroll View/").GetComponent<ScrollRect>();//滑动范围
        _scrollContent = scroll.FindChild("Scroll View/Viewport/Content");
        // The card wrapper inside the scroll view is the template that gets cloned. It is hidden
        // so that the template itself never appears as a row.
        _playerCardPrefab = scroll.FindChild("Scroll View/playerCardWrapper").gameObject;
        _playerCardPrefab.gameObject.SetActive(false);

        // The player's own card sits outside the scroll list. NotSelf is cleared before Init so
        // this card gets no follow button.
        _myCard = scroll.FindChild("myCardWrapper").gameObject.AddComponent<GlobalRankCard>();
        _myCard.NotSelf = false;
        _myCard.Init();

        _backBtn = _mainPanel.FindChild("backBtn").GetComponent<Button>();
        _backBtn.onClick.AddListener(() => { this.gameObject.SetActive(false); });

        _helpText = _mainPanel.FindChild("helpText").GetComponent<Text>();
        _helpBtn = _helpText.GetComponentInChildren<Button>();
        _helpBtn.onClick.AddListener(() => { _rankRulesPanel.show(); });

        Button _testBtn = _mainPanel.FindChild("testBtn").GetComponent<Button>();
        _testBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// The kill-count board uses only one column header, so the second is blanked.
    /// </summary>
    private void showAdvancedRank()
    {
        _score_or_incFans.text = "击杀数";
        _animal_or_fans.text = string.Empty;
        clearAllCards();
        requestAdvancedRank();
    }

    private void showGameRank()
    {
        _score_or_incFans.text = "当前赛季段位";
        _animal_or_fans.text = "历史最高段位";
        clearAllCards();
        requestGameRank();
    }

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        // with DOTween
        _mainPanel.transform.DOKill(true);
        _mainPanel.transform.DOScale(0.8f, 0.3f).From();

        // Opens on the game-rank tab. Unity fires onValueChanged only when the value actually
        // changes, so showGameRank is also called directly, which loads the tab even if the toggle
        // was already on.
        _toggleGameRank.isOn = true;
        showGameRank();

        uint playerExp;
        uint awardCoin;
        // The award values read here are only logged.
        RankConfig.getEndlessAward(3, out playerExp, out awardCoin);
        print("global rank " + playerExp + " " + awardCoin);
    }

    protected override void OnHide()
    {
        // Hiding the screen hides every card and stops the incremental fill.
        clearAllCards();
    }

    protected override void OnDestroy()
    {
        // Removes all reply listeners. Three handlers share the ScoreNumRank message type, so each
        // one is removed separately.
        HttpManager.RemoveCmdListener(MsgType.FansNumRank, OnGetFansRank);
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetTimedRank);
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetEndlessRank);
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetAdvancedRank);
        HttpManager.RemoveCmdListener(MsgType.GLevelRank, OnGLevelRank);
    }

    /// <summary>
    /// Each handler removes itself first, so it handles one reply per request. List ranks are the
    /// position plus one, while the own card uses SelfInfo.Rank from the server. A reply without a
    /// body shows the network-error popup. A missing SelfInfo only logs a warning and leaves the
    /// own card unchanged. _requestHasFinished is set at the end in every case.
    /// </summary>
    private void OnGetAdvancedRank(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetAdvancedRank);
        HttpEvent rankEvt = evt as HttpEvent;
        if (rankEvt != null && rankEvt.HasBody())
        {
            RetScoreNumRankList data = rankEvt.GetData<RetScoreNumRankList>();
            for (int i = 0; i < data.Players.Count; ++i)
            {
                _advancedModeData.Add(GlobalRankCardData.create(i + 1, data.Players[i]));
            }
            showCards(_advancedModeData);
            if (data.SelfInfo != null)
            {
                GlobalRankCardData cardData = GlobalRankCardData.create((int)data.SelfInfo.Rank, data.SelfInfo);
                _myCard.showRanckCard(cardData.rank, cardData);
            }
            else
            {
                Debug.LogWarning("request timed rank: something wrong with reply");
            }

        }
        else
        {
            PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
        }
        _requestHasFinished = true;
    }

    /// <summary>
    /// Makes the pool cover itemsCount entries. When growing, it clones the template under the
    /// scroll content and resets the scale to one, because SetParent keeps world scale by default.
    /// When shrinking, it hides cards from index itemsCount onward. For example, a pool of 30 with
    /// 12 items hides cards 12 to 29, and a pool of 8 with 12 items adds 4 cards.
    /// </summary>
    void CheckAddGlobalRankCard(int itemsCount)
    {
        // not enough cards create new cards
        if (_cards.Count < itemsCount)
        {
            int addNum = itemsCount - _cards.Count;
            for (int i = 0; i < addNum; ++i)
            {
                GameObject cardGo = Instantiate(_playerCardPrefab);
                GlobalRankCard card = cardGo.AddComponent<GlobalRankCard>();
                card.transform.SetParent(_scrollContent);
                card.transform.localScale = Vector3.one;
                card.Init();
                _cards.Add(card);
            }
        }
        // too many cards inactive and hide every things
        else if (_cards.Count > itemsCount)
        {
            int removeNum = _cards.Count - itemsCount;
            for (int i = itemsCount; i < _cards.Count; ++i)
            {
                GlobalRankCard globalRankCard = _cards[i];
                globalRankCard.Hide();
            }
        }
    }

    public void showFansRank()
    {
        _score_or_incFans.text = "本周新增";
        _animal_or_fans.text = "总粉丝数";
        clearAllCards();
        requestFansRank();
    }

    public void showTimedRank()
    {
        _score_or_incFans.text = "最高分";
        _animal_or_fans.text = "对应动物";
        clearAllCards();
        requestTimedRank();
    }

    public void showEndlessRank()
    {
        _score_or_incFans.text = "最高分";
        _animal_or_fans.text = "对应动物";
        clearAllCards();
        requestEndlessRank();
    }

    Coroutine _showCardCoroutine;
    /// <summary>
    /// Stops the previous fill coroutine so it cannot write old-tab data into reused cards after a
    /// tab change.
    /// </summary>
    public void clearAllCards()
    {
        foreach (GlobalRankCard card in _cards)
        {
            card.gameObject.SetActive(false);
        }
        if (_showCardCoroutine != null)
        {
            StopCoroutine(_showCardCoroutine);
        }
    }

    /// <summary>
    /// Fills the first ten cards at once and hands the rest to showRestCard, which fills one card
    /// per frame. For example, 25 entries fill cards 0 to 9 now and cards 10 to 24 over the next 15
    /// frames. Both loops also stop at the pool size.
    /// </summary>
    public void showCards(List<GlobalRankCardData> cardsData)
    {
        CheckAddGlobalRankCard(cardsData.Count);
        int showStartIndex = 10;
        var cardsData1 = cardsData.Take(showStartIndex).ToList();
        var cardsData2 = cardsData.Skip(showStartIndex).ToList();
        for (int index = 0; index < cardsData1.Count && index < _cards.Count; ++index)
        {
            GlobalRankCardData cardData = cardsData1[index];
            _cards[index].showRanckCard(cardData.rank, cardData);
        }
        _showCardCoroutine = StartCoroutine(showRestCard(showStartIndex, cardsData2));
    }

    /// <summary>
    /// Yields before each card, so even the first remaining card waits one frame. Each index is
    /// offset by startIndex into the pool.
    /// </summary>
    public IEnumerator showRestCard(int startIndex, List<GlobalRankCardData> cardsData)
    {
        for (int index = 0; index < cardsData.Count && startIndex + index < _cards.Count; ++index)
        {
            yield return null;
            GlobalRankCardData cardData = cardsData[index];
            _cards[startIndex + index].showRanckCard(cardData.rank, cardData);
        }
    }

    bool _requestHasFinished;
    /// <summary>
    /// Yields each frame until a reply handler sets _requestHasFinished or until timeout seconds (5
    /// by default) have passed since the call.
    /// </summary>
    IEnumerator waitRequest(float timeout = 5)
    {
        float startTime = Time.time;
        while (true)
        {
            if (_requestHasFinished ||
                Time.time - startTime > timeout)
            {
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Clears the list first so the reply handler appends to an empty list. The request carries t
    /// "2" and p "0,100".
    /// </summary>
    public void requestFansRank()
    {
        _requestHasFinished = false;
        _fansRankData.Clear();

        WWWForm w = HttpManager.CreateWWWForm(MsgType.FansNumRank);
        w.AddField("t", "2");
        w.AddField("p", "0,100");

        HttpManager.AddCmdListener(MsgType.FansNumRank, OnGetFansRank);
        HttpManager.Request(w);
    }

    public void requestGameRank()
    {
        _requestHasFinished = false;
        _gameRankData.Clear();

        WWWForm w = HttpManager.CreateWWWForm(MsgType.GLevelRank);
        HttpManager.AddCmdListener(MsgType.GLevelRank, OnGLevelRank);
        HttpManager.Request(w);
    }

    /// <summary>
    /// Unlike the score handlers, a reply without a body shows no popup here. The network-error
    /// popup appears only when the body's data comes back null. The player count is logged.
    /// </summary>
    private void OnGLevelRank(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.GLevelRank, OnGLevelRank);
        HttpEvent rankEvt = evt as HttpEvent;
        if (rankEvt != null && rankEvt.HasBody())
        {
            RetGLevelRankList data = rankEvt.GetData<RetGLevelRankList>();
            if (data != null)
            {
                for (int i = 0; i < data.Players.Count; ++i)
                {
                    _gameRankData.Add(GlobalRankCardData.create(i + 1, data.Players[i]));
                }

                showCards(_gameRankData);
                if (data.SelfInfo != null)
                {
                    GlobalRankCardData cardData = GlobalRankCardData.create((int)data.SelfInfo.Rank, data.SelfInfo);
                    _myCard.showRanckCard(cardData.rank, cardData);
                }
                print("OnGLevelRank: " + data.Players.Count);
            }
            else
            {
                PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
            }
        }
        _requestHasFinished = true;
    }

    private void OnGetFansRank(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.FansNumRank, OnGetFansRank);
        HttpEvent rankEvt = evt as HttpEvent;
        if (rankEvt != null && rankEvt.HasBody())
        {
            RetFansNumRankList data = rankEvt.GetData<RetFansNumRankList>();
            if (data != null)
            {
                for (int i = 0; i < data.Players.Count; ++i)
                {
                    _fansRankData.Add(GlobalRankCardData.create(i + 1, data.Players[i]));
                }
                showCards(_fansRankData);
                if (data.SelfInfo != null)
                {
                    GlobalRankCardData cardData = GlobalRankCardData.create((int)data.SelfInfo.Rank, data.SelfInfo);
                    _myCard.showRanckCard(cardData.rank, cardData);
                }
            }
            else
            {
                PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
            }
        }
        _requestHasFinished = true;
    }

    /// <summary>
    /// Same pattern as the fans request, with t set to REQRANK_TIMED. The listener goes on
    /// ScoreNumRank, which the endless and advanced handlers also use.
    /// </summary>
    public void requestTimedRank()
    {
        float start = Time.time;
        _requestHasFinished = false;
        _timedModeData.Clear();

        WWWForm formdata = HttpManager.CreateWWWForm(MsgType.ScoreNumRank);
        formdata.AddField("t", REQRANK_TIMED);
        formdata.AddField("p", "0,100");

        HttpManager.AddCmdListener(MsgType.ScoreNumRank, OnGetTimedRank);
        HttpManager.Request(formdata);
    }

    /// <summary>
    /// Passes true as the extra create argument for both list entries and SelfInfo. The endless
    /// handler does the same; the advanced handler does not.
    /// </summary>
    private void OnGetTimedRank(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetTimedRank);
        HttpEvent rankEvt = evt as HttpEvent;
        if (rankEvt != null && rankEvt.HasBody())
        {
            RetScoreNumRankList data = rankEvt.GetData<RetScoreNumRankList>();
            for (int i = 0; i < data.Players.Count; ++i)
            {
                _timedModeData.Add(GlobalRankCardData.create(i + 1, data.Players[i], true));
            }
            showCards(_timedModeData);
            if (data.SelfInfo != null)
            {
                GlobalRankCardData cardData = GlobalRankCardData.create((int)data.SelfInfo.Rank, data.SelfInfo, true);
                _myCard.showRanckCard(cardData.rank, cardData);
            }
            else
            {
                Debug.LogWarning("request timed rank: something wrong with reply");
            }

        }
        else
        {
            PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
        }
        _requestHasFinished = true;
    }

    public void requestAdvancedRank()
    {
        float start = Time.time;
        _requestHasFinished = false;
        _advancedModeData.Clear();

        WWWForm formdata = HttpManager.CreateWWWForm(MsgType.ScoreNumRank);
        formdata.AddField("t", ADVANCED);
        formdata.AddField("p", "0,100");

        HttpManager.AddCmdListener(MsgType.ScoreNumRank, OnGetAdvancedRank);
        HttpManager.Request(formdata);
    }

    /// <summary>
    /// Same pattern as the timed request, with t set to REQRANK_ENDLESS.
    /// </summary>
    public void requestEndlessRank()
    {
        float start = Time.time;
        _requestHasFinished = false;
        _endlessModeData.Clear();

        WWWForm formdata = HttpManager.CreateWWWForm(MsgType.ScoreNumRank);
        formdata.AddField("t", REQRANK_ENDLESS);
        formdata.AddField("p", "0,100");

        HttpManager.AddCmdListener(MsgType.ScoreNumRank, OnGetEndlessRank);
        HttpManager.Request(formdata);
    }


    private void OnGetEndlessRank(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ScoreNumRank, OnGetEndlessRank);
        HttpEvent rankEvt = evt as HttpEvent;
        if (rankEvt != null && rankEvt.HasBody())
        {
            RetScoreNumRankList data = rankEvt.GetData<RetScoreNumRankList>();
            for (int i = 0; i < data.Players.Count; ++i)
            {
                _endlessModeData.Add(GlobalRankCardData.create(i + 1, data.Players[i], true));
            }
            showCards(_endlessModeData);
            if (data.SelfInfo != null)
            {
                GlobalRankCardData cardData = GlobalRankCardData.create((int)data.SelfInfo.Rank, data.SelfInfo, true);
                _myCard.showRanckCard(cardData.rank, cardData);
            }
            else
            {
                Debug.LogWarning("request timed rank: something wrong with reply");
            }

        }
        else
        {
            PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
        }
        _requestHasFinished = true;
    }

    /// <summary>
    /// Sends a follow request through ShopUI.homelyRequest with u set to the target id, a set to
    /// the account name and ft set to "0". A reply with code 0x45 shows the follow-limit popup and
    /// calls error. Any other non-null reply shows a success popup and calls action. A null reply
    /// shows the network-error popup and calls neither callback.
    /// </summary>
    public static void requestFollow(ulong id, string account, Action action, Action error)
    {
        int _msgCmd = (int)usercmd.MsgType.AddFollow;
        Dictionary<string, string> _rd = new Dictionary<string, string>();
        _rd.Add("u", id.ToString());
        _rd.Add("a", account);
        _rd.Add("ft", "0");
        ShopUI.homelyRequest<usercmd.RetAddFollow>((usercmd.MsgType)_msgCmd, _rd, (usercmd.RetAddFollow ret) =>
        {
            if (ret != null)
            {
                if (ret.Ret == 0x45)//关注上限了
                {
                    PopManager.ShowSimpleItem("对方今日受关注数已达上限", POP_TYPE.NORMAL);
                    error();
                }
                else
                {
                    PopManager.ShowSimpleItem("关注成功", POP_TYPE.NORMAL);
                    action();
                }
            }
            else
            {
                PopManager.ShowSimpleItem("网络错误", POP_TYPE.NORMAL);
            }
        }
        );
    }

    public void requestRankAward()
    {
    }

    /// <summary>
    /// Returns the string stored under the "LOCAL_NAME" preference key.
    /// </summary>
    public static string loadName()
    {
        return PlayerPrefs.GetString("LOCAL_NAME");
    }
}
