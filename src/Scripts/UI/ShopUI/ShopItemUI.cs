/*
 * Popup that shows one shop entry's name, details, price and preview, then offers the buttons that
 * fit its state. showItem runs init, which binds the children and button listeners once. It then
 * fills the view, picks one state method (equipped, owned, no-sale, exchange or for sale) that
 * hides every widget before enabling its own, and plays an opening scale tween. The button
 * handlers send buy, use, take-off or exchange requests through the ShopUI singleton and close the
 * popup. The exchange counter keeps _exchangeCount between 1 and what the player's money covers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemUI : MonoBehaviour
{
    /// <summary>
    /// Entry currently shown. showItem sets it and every button handler reads it, so the handlers
    /// depend on showItem having run first.
    /// </summary>
    public ShopItemObject shopItemObject;

    private Transform _mainPanel;
    private Text _titleText;
    private Image _itemImage;
    private Image _itemPrice;
    private PetAvatar _avatar;
    private Text _itemName;
    private Text _itemDetails;

    //蘑菇价钱
    private Transform _mushroomCost;

    //已拥有
    private Transform _alreadyHave;

    //已使用
    private Transform _equiped;

    //兑换数量
    private Transform _exchangeNum;
    private InputField _exchangeCountTxt;
    private Button _exchangeCountAddBtn;
    private Button _exchangeCountSubBtn;
    /// <summary>
    /// Quantity for the exchange flow; showItem resets it to 1 each time an item-kind entry is
    /// shown.
    /// </summary>
    private int _exchangeCount = 1;

    //使用按鈕
    private Button _useBtn;

    //购买按鈕
    private Button _buyBtn;

    //脱下按钮
    private Button _takeOffBtn;

    //前往按钮
    private Button _goBtn;
    private Text _goBtnTxt;

    //兑换按钮
    private Button _exchangeBtn;
    private Text _exchangePriceTxt;

    /// <summary>
    /// Guards init so that showItem can bind the children even when it runs before Unity calls
    /// Start.
    /// </summary>
    private bool _hasInited = false;
    private Image _icon;

    // Use this for initialization
    void Start()
    {
        init();
    }

    private void init()
    {
        if (_hasInited)
            return;
        _hasInited = true;
        _mainPanel = transform.FindChild("mainPanel");
        _titleText = transform.FindChild("mainPanel/title").GetComponentInChildren<Text>();
        _itemImage = transform.FindChild("mainPanel/itemWindow").GetComponent<Image>();
        _itemPrice = transform.FindChild("mainPanel/itemWindow/price/cost").GetComponent<Image>();

        // The avatar previews non-item entries, and the plain icon image is used for item-kind
        // entries.
        _avatar = new PetAvatar();
        _avatar.SetBody(_itemImage.transform.FindChild("animal").gameObject);
        _icon = _itemImage.transform.FindChild("icon").GetComponent<Image>();

        _itemName = transform.FindChild("mainPanel/itemName").GetComponent<Text>();
        _itemDetails = transform.FindChild("mainPanel/details").GetComponent<Text>();

        _mushroomCost = transform.FindChild("mainPanel/stateText/mushroomCost");
        _alreadyHave = transform.FindChild("mainPanel/stateText/alreadyHave");
        _equiped = transform.FindChild("mainPanel/stateText/equiped");

        _exchangeNum = transform.FindChild("mainPanel/stateText/valenum");
        _exchangeCountTxt = _exchangeNum.FindChild("InputField").GetComponent<InputField>();
        _exchangeCountAddBtn = _exchangeNum.FindChild("Btnup").GetComponent<Button>();
        _exchangeCountSubBtn = _exchangeNum.FindChild("Btndown").GetComponent<Button>();
        _exchangeCountTxt.onEndEdit.AddListener(OnExchangeCountInput);
        _exchangeCountAddBtn.onClick.AddListener(OnExchangeCountAdd);
        _exchangeCountSubBtn.onClick.AddListener(OnExchangeCountSub);

        _useBtn = transform.FindChild("mainPanel/useBtn").GetComponent<Button>();
        _useBtn.onClick.AddListener(useThisItem);

        _buyBtn = transform.FindChild("mainPanel/buyBtn").GetComponent<Button>();
        _buyBtn.onClick.AddListener(buyThisItem);

        _takeOffBtn = transform.FindChild("mainPanel/takeOffBtn").GetComponent<Button>();
        _takeOffBtn.onClick.AddListener(unUseThisItem);

        _goBtn = transform.FindChild("mainPanel/goBtn").GetComponent<Button>();
        _goBtn.onClick.AddListener(goActivityPanel);
        _goBtnTxt = _goBtn.transform.FindChild("text").GetComponent<Text>();

        _exchangeBtn = transform.FindChild("mainPanel/exchangeBtn").GetComponent<Button>();
        _exchangeBtn.onClick.AddListener(onExchange);
        _exchangePriceTxt = _exchangeBtn.transform.FindChild("num").GetComponent<Text>();


        // Clicking the popup's root object force-closes the ShopUI mask and hides the popup.
        EventTriggerListener.Get(gameObject).onClick = (GameObject go) =>
        {
            ShopUI.Instance.theMask.forceClose();
            hideItem();
        };

        EventTriggerListener.Get(_mainPanel.gameObject);
    }

    private void Update()
    {
        // Refreshes the shared mask on every frame while this popup is active.
        ShopUI.Instance.theMask.refresh();
    }

    //展示placehold 具体内容
    public void showItem(ShopItemObject itemObject)
    {
        init();
        this.shopItemObject = itemObject;
        _itemName.text = itemObject.itemDef.itemname;
        _itemDetails.text = itemObject.itemDef.itemdetail;
        // Clears the previous avatar first so a reused popup does not keep the last entry's model.
        _avatar.ClearAvatar();
        if (itemObject.itemDef.kind == ShopItemObject.KIND_ITEM)
        {
            _icon.sprite = itemObject.img.sprite;
            _avatar.Root.SetActive(false);
            _icon.gameObject.SetActive(true);
            // Item-kind entries start at a quantity of one and at once recompute the counter, its
            // buttons and the total price.
            _exchangeCount = 1;
            OnExchangeCountUpdate();
        }
        else
        {
            _avatar.SetAvatar(itemObject.itemDef);
            _avatar.Root.SetActive(true);
            _icon.gameObject.SetActive(false);
        }
        _itemPrice.sprite = ShopUI.getMoneyIcon(itemObject.itemDef.cost_money_id);
        _itemPrice.GetComponentInChildren<Text>().text = itemObject.itemDef.cost_money_num.ToString();

        // Owned and equipped goes to equipedState, and owned only goes to inPocketState. Unowned
        // no-sale entries go to nosaleState, unowned item kinds go to ExchangeState, and
        // everything else goes to inShopState with its cost filled in.
        if (itemObject.has())
        {
            if (itemObject.equiped())
            {
                equipedState();
            }
            else
            {
                inPocketState();
            }
        }
        else
        {
            if (itemObject.itemDef.nosale)
            {
                nosaleState();
            }
            else
            {
                if (itemObject.itemDef.kind == ShopItemObject.KIND_ITEM)
                {
                    ExchangeState();
                }
                else
                {
                    inShopState();
                    _mushroomCost.GetComponentInChildren<Text>().text = itemObject.itemDef.cost_money_num.ToString();
                    _mushroomCost.GetComponent<Image>().sprite = ShopUI.getMoneyIcon(itemObject.itemDef.cost_money_id);

                }
                
            }
        }

        gameObject.SetActive(true);
        // Completing any running tween first keeps repeated opens from stacking. From() then
        // scales the panel up from 0.8 to its current size with an overshoot.
        _mainPanel.transform.DOKill(true);
        _mainPanel.transform.DOScale(0.8f, 0.4f).From().SetEase(Ease.OutBack);

    }

    //隐藏placehold
    public void hideItem()
    {
        gameObject.SetActive(false);
    }

    //购买item
    void buyThisItem()
    {
        // Requests a single unit only when the entry is not already owned; the popup closes either
        // way.
        if (!shopItemObject.has())
        {
            //购买
            ShopUI.Instance.requestBuySkin(shopItemObject.itemDef.itemid, 1);
        }
        hideItem();
    }

    void useThisItem()
    {
        // The use request is sent only when the entry is not already equipped; the mask and popup
        // close regardless.
        if (!shopItemObject.equiped())
        {
            ShopUI.Instance.requestUseSkin(shopItemObject.itemDef.itemid);
        }
        ShopUI.Instance.theMask.forceClose();
        hideItem();
    }

    void unUseThisItem()
    {
        // The take-off request is sent only when the entry is equipped; the mask and popup close
        // regardless.
        if (shopItemObject.equiped())
        {
            ShopUI.Instance.requestUnUseSkin(shopItemObject.itemDef.itemid);
        }
        ShopUI.Instance.theMask.forceClose();
        hideItem();
    }

    //未购买状态
    void inShopState()
    {
        hideAll();
        _mushroomCost.gameObject.SetActive(true);
        _buyBtn.gameObject.SetActive(true);
    }

    void goActivityPanel()
    {
        ShopUI.Instance.theMask.forceClose();
        // Finds the activity that rewards this entry. If that activity is open and team activity
        // data is loaded, the shop is swapped for the activity panel. If it is open without that
        // data, an alert appears and the popup stays up. If it is closed or not found, the popup
        // just hides.
        var def = ActivityConfig.GetDefByAvatarReward((uint)shopItemObject.itemDef.itemid);
        if (def != null)
        {
            if (def.IsOpen)
            {
                if (SingletonBase<TeamActivityModel>.Ins.HasData)
                {
                    hideItem();
                    ModuleManager.Hide(ModuleType.SHOPUI);
                    ModuleManager.Show(ModuleType.ACTIVITY_PANEL, 1);
                }
                else
                {
                    PopManager.ShowSimpleItem("活动暂未开启", POP_TYPE.ALERT, 1.5f);
                }
            }
            else
            {
                hideItem();
            }
        }
        else
        {
            hideItem();
        }
    }


    //刷新兑换数量
    void OnExchangeCountUpdate()
    {
        // maxcount is how many units the money buys, by integer division. For example, money 250
        // and price 100 give maxcount 2. A count of 3 costs 300, which exceeds 250, so the count
        // is cut to 2. The minus button then shows, the plus button hides and the total reads 200.
        int maxcount = ((int)ShopUI.Instance.GetMoney()) / shopItemObject.itemDef.cost_money_num;
        int tPrice = shopItemObject.itemDef.cost_money_num * _exchangeCount;
        // A count of 1 is never reduced here, so one unit is still offered when the money falls
        // short.
        if (tPrice > ShopUI.Instance.GetMoney() && _exchangeCount > 1)
        {
            _exchangeCount = maxcount;
        }
        _exchangeCountTxt.text = _exchangeCount.ToString();
        if (_exchangeCount <= 1)
        {
            _exchangeCountSubBtn.gameObject.SetActive(false);
        }
        else
        {
            _exchangeCountSubBtn.gameObject.SetActive(true);
        }
        if (_exchangeCount >= maxcount)
        {
            _exchangeCountAddBtn.gameObject.SetActive(false);
        }
        else
        {
            _exchangeCountAddBtn.gameObject.SetActive(true);
        }
        _exchangePriceTxt.text = (shopItemObject.itemDef.cost_money_num * _exchangeCount).ToString();
    }

    //兑换数量编辑修改
    void OnExchangeCountInput(string value)
    {
        // TryParse leaves 0 when the text does not parse, and the next check raises it to 1. The
        // upper bound is applied afterwards by OnExchangeCountUpdate.
        int.TryParse(value, out _exchangeCount);
        if (_exchangeCount < 1)
        {
            _exchangeCount = 1;
        }
        OnExchangeCountUpdate();
    }
    //兑换 加
    void OnExchangeCountAdd()
    {
        // Plus stops at 99 even when the money would allow more.
        if (_exchangeCount < 99)
        {
            _exchangeCount++;
        }
        OnExchangeCountUpdate();
    }
    //兑换 减
    void OnExchangeCountSub()
    {
        if (_exchangeCount > 1)
        {
            _exchangeCount--;
        }
        OnExchangeCountUpdate();
    }

    //点兑换
    void onExchange()
    {
        ShopUI.Instance.requestBuySkin(shopItemObject.itemDef.itemid, _exchangeCount);
        hideItem();
    }

    //在背包中状态
    void inPocketState()
    {
        // Owned entries of kind 105 return early, so the widgets keep whatever layout they last
        // had.
        if(shopItemObject.itemDef.kind == 105)
        {
            return;
        }
        hideAll();
        _alreadyHave.gameObject.SetActive(true);
        _useBtn.gameObject.SetActive(true);
    }

    //已装备状态
    void equipedState()
    {
        hideAll();
        _equiped.gameObject.SetActive(true);
        _takeOffBtn.gameObject.SetActive(true);
    }

    //优惠中状态
    void nosaleState()
    {
        hideAll();
        _goBtn.gameObject.SetActive(true);
        // The button shows one label when the rewarding activity is open and another when it is
        // closed. With no activity found, the label keeps whatever it last showed.
        var def = ActivityConfig.GetDefByAvatarReward((uint)shopItemObject.itemDef.itemid);
        if (def != null)
        {
            if (def.IsOpen)
            {
                _goBtnTxt.text = "前往";
            }
            else
            {
                _goBtnTxt.text = "确定";
            }
        }
    }
    //进入兑换模式
    void ExchangeState()
    {
        hideAll();
        _exchangeNum.gameObject.SetActive(true);
        _exchangeBtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// State methods call this before enabling their own widgets, so widgets from a previously
    /// shown entry do not linger.
    /// </summary>
    private void hideAll()
    {
        _mushroomCost.gameObject.SetActive(false);
        _alreadyHave.gameObject.SetActive(false);
        _equiped.gameObject.SetActive(false);
        _useBtn.gameObject.SetActive(false);
        _buyBtn.gameObject.SetActive(false);
        _takeOffBtn.gameObject.SetActive(false);
        _goBtn.gameObject.SetActive(false);
        _exchangeNum.gameObject.SetActive(false);
        _exchangeBtn.gameObject.SetActive(false);
    }

}
