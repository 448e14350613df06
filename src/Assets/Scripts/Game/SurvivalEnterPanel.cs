/*
 * The survival mode entry screen. The player chooses how many tickets to spend, and each ticket
 * adds 3 lives, then starts a match. The screen also hosts a ticket panel and a rules panel. On
 * show it chooses locked or enter content by rank, registers listeners and requests today's ticket
 * info. That reply then requests SkinShopList, whose reply sets the ticket count and refreshes the
 * cost UI. OnHide removes the listeners.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class SurvivalEnterPanel : AppModule
{
    private Text _ticketCountTxt;
    private Button _addTicketBtn;

    private Button _reduceUseBtn;
    private Button _addUseBtn;
    private Button _startBtn;

    private Text _lifeCountTxt;

    private List<GameObject> _lifeList;

    private Text _costTicketTxt;

    private Transform _enterContent;
    private Transform _emptyContent;

    private Transform _mainPanel;

    private SurvivalTicketPanel _ticketPanel;

    /// <summary>
    /// The number of tickets to spend, starting at 1. The buttons keep it between 1 and 10 and
    /// raise it only while it is below _currTicket.
    /// </summary>
    private int _currCost = 1;
    /// <summary>
    /// The player's ticket count, taken from the SkinShopList reply.
    /// </summary>
    private uint _currTicket;

    private GameObject _rulePanel;
    private Text _ruleTxt;

    RedPoint ticketRedPoint;

    GameObject _ticketBg;

    protected override void OnInit()
    {
        base.OnInit();

        _lifeList = new List<GameObject>();

        _mainPanel = transform.FindChild("EnterPanel");
        _enterContent = _mainPanel.FindChild("MainPanel/Contain1");

        _reduceUseBtn = _enterContent.FindChild("Btndown").GetComponent<Button>();
        // Hidden at first because the cost starts at 1, the minimum.
        _reduceUseBtn.gameObject.SetActive(false);
        _addUseBtn = _enterContent.FindChild("Btnup").GetComponent<Button>();
        _startBtn = _enterContent.FindChild("MatchBtn").GetComponent<Button>();

        _lifeCountTxt = _enterContent.FindChild("Textnum").GetComponent<Text>();
        _costTicketTxt = _enterContent.FindChild("TxtCost").GetComponent<Text>();

        _lifeList = new List<GameObject>();
        // Caches the two life icons, LifeImg1 and LifeImg2. They are shown only when the cost is
        // 1.
        for (int i = 1; i <= 2; i++)
        {
            _lifeList.Add(_enterContent.FindChild("LifeImg" + i).gameObject);
        }

        _addUseBtn.onClick.AddListener(OnAddUseTicket);
        _reduceUseBtn.onClick.AddListener(OnReduceUseTicket);

        Button closeBtn = _mainPanel.FindChild("MainPanel/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(OnCloseBtnClick);

        _ticketBg = _mainPanel.FindChild("MainPanel/ticket").gameObject;
        _ticketCountTxt = _ticketBg.transform.FindChild("NumTxt").GetComponent<Text>();
        _addTicketBtn = _ticketBg.transform.FindChild("GetTicktBtn").GetComponent<Button>();
        _addTicketBtn.onClick.AddListener(OnShowAddTicketPanel);

        _emptyContent = _mainPanel.FindChild("MainPanel/Contain2");

        // The ticket panel is attached at runtime. Its hide callback swaps back to the main panel.
        _ticketPanel = transform.FindChild("TicketPanel").gameObject.AddComponent<SurvivalTicketPanel>();
        _ticketPanel.SetHideCallback(OnHideTicketPanel);

        _startBtn.onClick.AddListener(StartSurvivalMode);

        Button _helpBtn = _mainPanel.FindChild("MainPanel/HelpBtn").GetComponent<Button>();
        _helpBtn.onClick.AddListener(ShowRulePanel);

        _rulePanel = transform.FindChild("RulePanel").gameObject;
        _ruleTxt = transform.FindChild("RulePanel/TxtDetail").GetComponent<Text>();
        Button btnCloseRule = transform.FindChild("RulePanel/CloseBtn").GetComponent<Button>();
        btnCloseRule.onClick.AddListener(HideRulePanel);

        _ruleTxt.text = RulesConfig.get("survive");
    }

    void OnCloseBtnClick()
    {
        ModuleManager.Hide(ModuleType.SURVIVAL_ENTER_PANEL);
    }

    protected override void OnShow()
    {
        base.OnShow();

        // Setup, listener registration and the request all run only while IsHide is true.
        if (IsHide)
        {
            
            // Players whose best rank is below the open level see the empty content instead of the
            // entry controls.
            if (LoginManager.playerMaxRank < SurviveConfig.OpenLevel)
            {
                _enterContent.gameObject.SetActive(false);
                _emptyContent.gameObject.SetActive(true);
            }
            else
            {
                _enterContent.gameObject.SetActive(true);
                _emptyContent.gameObject.SetActive(false);
            }

            _ticketPanel.Show();

            // The listener is registered before the request so the reply is not missed. The
            // SkinShopList listener is added here, but its request is sent from
            // OnGetTodayTicketInfo.
            HttpManager.AddCmdListener(MsgType.TodayTicketInfo, OnGetTodayTicketInfo);
            WWWForm wf1 = HttpManager.CreateWWWForm(MsgType.TodayTicketInfo);
            wf1.AddField("flag", 0);
            HttpManager.Request(wf1, EnumHTTPHead.Message);

            HttpManager.AddCmdListener(MsgType.SkinShopList, OnGetMoneyInfo);
            
        }

    
        // The module's data, cast to int, controls the ticket red point: 1 shows it, creating it
        // once and reusing it later, and any other value hides an existing one.
        bool has =(int) data == 1;
        if (has)
        {
            if (ticketRedPoint == null)
                ticketRedPoint = RedPointManager.Instance.AddRedPoint(_ticketBg);
            ticketRedPoint.Show();
        }
        else
        {
            if (ticketRedPoint != null)
                ticketRedPoint.Hide();
        }
    }

    private void OnGetTodayTicketInfo(BaseEvent evt)
    {
        HttpEvent hevent = evt as HttpEvent;
        if (hevent.HasBody())
        {
            RetTodayTicketInfo ticketInfo = hevent.GetData<RetTodayTicketInfo>();
            _ticketPanel.SetData(ticketInfo);
        }

         // SkinShopList is requested even when the reply has no body, so ticket counts still
         // refresh.
         WWWForm wf = HttpManager.CreateWWWForm(MsgType.SkinShopList);
         HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    private void OnAddUseTicket()
    {
        // For example, with 5 tickets, a cost of 4 rises to 5, and a further press does nothing.
        // With more than 10 tickets, a cost of 10 shows the toast instead, because 10 tickets × 3
        // gives the 30 lives it mentions.
        if (_currCost < _currTicket)
        {
            if (_currCost < 10)
            {
                _currCost++;
                UpdateCost();
            }
            else
                PopManager.ShowSimpleItem("最多投放30个初始生命值", POP_TYPE.COMMON);
        }
    }

    private void OnReduceUseTicket()
    {
        if (_currCost > 1)
        {
            _currCost--;
            UpdateCost();
        }
    }

    private void UpdateCost()
    {
        // The add button shows only while tickets exceed the cost. The reduce button shows only
        // above 1.
        _addUseBtn.gameObject.SetActive(_currTicket > _currCost);

        _reduceUseBtn.gameObject.SetActive(_currCost > 1);
        _costTicketTxt.text = _currCost.ToString();

        // Above 1, the icons are replaced by a count of cost × 3. For example, a cost of 4 shows
        // "x 12".
        if(_currCost > 1)
        {
            for (int i = 0; i < 2; i++)
                _lifeList[i].SetActive(false);

            _lifeCountTxt.gameObject.SetActive(true);
            _lifeCountTxt.text = "x " + (_currCost * 3);
        }
        else
        {
            for (int i = 0; i < 2; i++)
                _lifeList[i].SetActive(true);

            _lifeCountTxt.gameObject.SetActive(false);
        }
    }

    private void OnGetMoneyInfo(BaseEvent evt)
    {
        HttpEvent hevent = evt as HttpEvent;

        if (hevent.HasBody())
        {
            RetSkinShopList res = hevent.GetData<RetSkinShopList>();
            _ticketCountTxt.text = res.Ticket.ToString();
            _ticketPanel.SetMoney(res.Ticket, res.Mushroom);
            // UpdateCost runs after _currTicket changes, so button visibility matches the new
            // count.
            _currTicket = res.Ticket;
            UpdateCost();
        }
    }

    private void StartSurvivalMode()
    {
        // The map and battle mode are set on the shared BattleModel before the room coroutine
        // starts, and the chosen ticket count is passed in.
        SingletonBase<BattleModel>.Instance.mapID = GameConfig.GetMapId(MapType.SPACE_SURVIVAL, BattleModeType.UNLIMIT_TIME);
        SingletonBase<BattleModel>.Instance.battleMode = BattleModeType.UNLIMIT_TIME;

        MainEntry.Instance.StartCoroutine(LoginManager.TryInRoom(_currCost));
    }

    private void ShowRulePanel()
    {
        _rulePanel.SetActive(true);
    }

    private void HideRulePanel()
    {
        _rulePanel.SetActive(false);
    }

    /// <summary>
    /// The ticket panel and main panel are swapped. The ticket panel's back button reverses this
    /// through OnHideTicketPanel.
    /// </summary>
    private void OnShowAddTicketPanel()
    {
        _mainPanel.gameObject.SetActive(false);
        _ticketPanel.gameObject.SetActive(true);
    }

    private void OnHideTicketPanel()
    {
        _mainPanel.gameObject.SetActive(true);
        _ticketPanel.gameObject.SetActive(false);
    }

    protected override void OnHide()
    {
        base.OnHide();

        // This removes the BuySkin listener that _ticketPanel.Show added.
        _ticketPanel.Hide();

        HttpManager.RemoveCmdListener(MsgType.TodayTicketInfo, OnGetTodayTicketInfo);
        HttpManager.RemoveCmdListener(MsgType.SkinShopList, OnGetMoneyInfo);
    }

    protected override void OnDestroy()
    {
        // Calling OnHide here removes the listeners even if the module is destroyed while shown.
        OnHide();
        base.OnDestroy();
    }
}
