/*
 * A sub-panel to claim the daily free ticket or exchange mushrooms for one. Start caches the UI,
 * reads the price from the shop definition, adds a MoneyLackAlert and deactivates itself. The
 * owner supplies SetData and SetMoney, and Show and Hide add and remove the BuySkin reply
 * listener. A free claim sends TodayTicketInfo flag 1, and SurvivalEnterPanel's listener feeds
 * that reply back through SetData. A purchase is confirmed through AlertUI, then sent as BuySkin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class SurvivalTicketPanel : MonoBehaviour
{
    /// <summary>
    /// This id is used both for the shop definition lookup and as the BuySkin item.
    /// </summary>
    private const int _ticketID = 190001; //入场券

    private Action _callback;

    private Text _ticketTxt;

    private Text _moguTxt;
    private Button _moguAddBtn;

    private Text _priceTxt;

    private Text _freeCountTxt;
    private Text _buyCoutTxt;

    private Button _getFreeBtn;
    private Button _buyBtn;

    private ShopItemDef _ticketDef;

    /// <summary>
    /// These copy free and exch from the latest SetData. They block repeat requests before anything
    /// is sent.
    /// </summary>
    private bool _hasGetFree;
    private bool _hasBuy;

    private MoneyLackAlert _alert;

    private void Start()
    {
        Button btnReturn = transform.FindChild("BackBtn").GetComponent<Button>();
        btnReturn.onClick.AddListener(OnReturn);

        _ticketTxt = transform.FindChild("ticket/TxtNum").GetComponent<Text>();
        _moguTxt = transform.FindChild("mogu/TxtNum").GetComponent<Text>();
        _moguAddBtn = transform.FindChild("mogu/AddBtn").GetComponent<Button>();

        _priceTxt = transform.FindChild("BuyItem/PriceTxt").GetComponent<Text>();

        _buyCoutTxt = transform.FindChild("BuyItem/CountTxt").GetComponent<Text>();
        _buyBtn = transform.FindChild("BuyItem/BuyBtn").GetComponent<Button>();

        _freeCountTxt = transform.FindChild("FreeItem/CountTxt").GetComponent<Text>();
        _getFreeBtn = transform.FindChild("FreeItem/BuyBtn").GetComponent<Button>();



        _moguAddBtn.onClick.AddListener(OnShowGetMoguPanel);
        _getFreeBtn.onClick.AddListener(OnGetFree);
        _buyBtn.onClick.AddListener(OnBuy);

        _ticketDef = ShopItemConfig.GetDef(_ticketID);
        _priceTxt.text = _ticketDef.cost_money_num.ToString();


        _alert = transform.FindChild("MoneyLackAlert").gameObject.AddComponent<MoneyLackAlert>();
        // The panel deactivates itself after setup and stays hidden until the owner activates it.
        this.gameObject.SetActive(false);
    }

    private void OnReturn()
    {
        // Returns through the owner's callback, which swaps the panels back.
        _callback();
    }

    public void SetHideCallback(Action callback)
    {
        _callback = callback;
    }

    public void SetMoney(uint ticketCount, uint moguCount)
    {
        _moguTxt.text = moguCount.ToString();
        _ticketTxt.text = ticketCount.ToString();
    }

    private void OnShowGetMoguPanel()
    {
        ModuleManager.Show(ModuleType.SHARE_PANEL);
    }

    private void OnGetFree()
    {
        if (_hasGetFree)
        {
            PopManager.ShowSimpleItem("今日已领取过", POP_TYPE.COMMON);
            return;
        }


        // This panel has no TodayTicketInfo listener. The reply reaches SetData through
        // SurvivalEnterPanel's handler, which also requests fresh counts.
        WWWForm wf = HttpManager.CreateWWWForm(MsgType.TodayTicketInfo);
        wf.AddField("flag", 1);
        HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    private void OnBuy()
    {
        if (_hasBuy)
        {
            PopManager.ShowSimpleItem("今日兑换次数已用完", POP_TYPE.COMMON);
            return;
        }

        // The confirmation text takes the price and the quantity from the shop definition. Only
        // confirming sends the request.
        AlertUI.Show(("确定花费" + _ticketDef.cost_money_num + "个小蘑菇兑换" + _ticketDef.itemNum + "张冒险入场券吗？"), OnBuyConfirm, EnumAlertStyle.Common, null);
    }

    private void OnBuyConfirm()
    {
        WWWForm wf = HttpManager.CreateWWWForm(MsgType.BuySkin);
        wf.AddField("id", _ticketID);
        wf.AddField("num", 1);
        HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    public void SetData(RetTodayTicketInfo ticketInfo)
    {
        _hasGetFree = ticketInfo.free;
        _hasBuy = ticketInfo.exch;

        // A used allowance shows "1/1" with a gray button, and an unused one shows "0/1" in white.
        // The buttons stay clickable, and the flags checked in OnGetFree and OnBuy block repeats.
        if (ticketInfo.free)
        {
            _freeCountTxt.text = "1/1";
            _getFreeBtn.image.color = ColorUtil.BUTTON_GRAY;
        }
        else
        {
            _freeCountTxt.text = "0/1";
            _getFreeBtn.image.color = Color.white;
        }

        if (ticketInfo.exch)
        {
            _buyCoutTxt.text = "1/1";
            _buyBtn.image.color = ColorUtil.BUTTON_GRAY;
        }
        else
        {
            _buyCoutTxt.text = "0/1";
            _buyBtn.image.color = Color.white;
        }

        // A true flag marks a reply that followed a claim, so the success toast appears then.
        if (ticketInfo.flag)
        {
            PopManager.ShowSimpleItem("领取成功", POP_TYPE.COMMON);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// This only registers the BuySkin listener. It does not change visibility.
    /// </summary>
    public void Show()
    {
        HttpManager.AddCmdListener(MsgType.BuySkin, OnBuyTicketResponse);
    }

    private void OnBuyTicketResponse(BaseEvent evt)
    {
        HttpEvent hevent = evt as HttpEvent;

        if (hevent.HasBody())
        {
            RetBuySkin res = hevent.GetData<RetBuySkin>();
            // On success, ticket info is requested again with flag 0. That refreshes the allowance
            // through SetData and the counts through the enter panel's SkinShopList request.
            if (res.ret == (uint)RetBuySkinResult.RetBuySkinResult_Ok)
            {
                PopManager.ShowSimpleItem("兑换完成", POP_TYPE.COMMON);
                WWWForm wf = HttpManager.CreateWWWForm(MsgType.TodayTicketInfo);
                wf.AddField("flag", 0);
                HttpManager.Request(wf, EnumHTTPHead.Message);
            }
            else if (res.ret == (uint)RetBuySkinResult.RetBuySkinResult_ParamError)
            {
                PopManager.ShowSimpleItem("由于网络原因购买失败，请重新购买", POP_TYPE.COMMON);
            }
            else if (res.ret == (uint)RetBuySkinResult.RetBuySkinResult_MoneyNotGold)
            {
                // A purchase that fails for lack of mushrooms opens the popup that offers sharing.
                _alert.showLackOfMushroomMsg();
            }
            else if (res.ret == (uint)RetBuySkinResult.RetBuySkinResult_AlreadyBought)
            {
                PopManager.ShowSimpleItem("不能重复购买", POP_TYPE.COMMON);
            }
        }
        else
        {
            // A reply without a body is treated as a network failure. Return codes not listed show
            // nothing.
            PopManager.ShowSimpleItem("由于网络原因购买失败，请重新购买", POP_TYPE.COMMON);
        }
    }

    public void Hide()
    {
        HttpManager.RemoveCmdListener(MsgType.BuySkin, OnBuyTicketResponse);
    }

    /// <summary>
    /// Removes the BuySkin listener if the panel is destroyed while still registered.
    /// </summary>
    public void OnDestroy()
    {
        this.Hide();
    }

}
