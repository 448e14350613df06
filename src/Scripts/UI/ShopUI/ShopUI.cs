/*
 * Shop module that builds a cell for each configured item of four kinds, plus a toggle tab per
 * kind, and shows only the active tab's cells. While shown, it listens for the shop-list, buy, use
 * and unuse HTTP replies and requests the shop list. That reply overwrites both currency balances
 * and marks owned items. A successful purchase deducts the cost locally, and use or unuse replies
 * update the worn state of owned items. OnHide removes the listeners, and homelyRequest offers a
 * self-removing one-shot request.
 */
using System;
using System.Collections.Generic;
using Gamelogic.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class ShopUI : AppModule
{
    /// <summary>
    /// KINDS and KIND_NAMES are parallel arrays: tab i filters on KINDS[i] and is labelled
    /// KIND_NAMES[i].
    /// </summary>
    private static readonly int[] KINDS = { 101, 102, 103, ShopItemObject.KIND_ITEM };
    private static readonly string[] KIND_NAMES = { "帽子", "眼镜", "光环", "道具" };

    /// <summary>
    /// Set in OnInit and still pointing at this module after it hides.
    /// </summary>
    public static ShopUI Instance { get; private set; }

    public ScrollRect _scrollRect;
    public ShopItemUI shopItemUI;
    public ShopRuleUI shopRuleUI;
    public ShopMessageUI shopMessageUI;
    public ShowItemUI showItemUI;
    public ShopMask theMask;

    private Toggle[] _tabs;
    /// <summary>
    /// Cells keyed by item id, so server replies can be matched to their items.
    /// </summary>
    private Dictionary<uint, ShopItemObject> _cells;
    private Text _mushroomText;
    private Text _cherryText;

    protected override void OnInit()
    {
        Instance = this;
        transform.FindChild("closeBtn").GetComponent<Button>().onClick.AddListener(Hide);
        _mushroomText = transform.FindChild("money/mushroom/num").GetComponent<Text>();
        _cherryText = transform.FindChild("money/cherry/num").GetComponent<Text>();

        Transform content = _scrollRect.transform.FindChild("Viewport/Content");
        GameObject itemModel = content.FindChild("item").gameObject;
        _cells = new Dictionary<uint, ShopItemObject>();
        foreach (int kind in KINDS)
        {
            // _cells.Add throws if the same item id appears twice across the kinds.
            foreach (ShopItemDef def in ShopItemConfig.KindList[kind])
            {
                GameObject go = Instantiate(itemModel);
                go.name = def.itemid.ToString();
                go.transform.SetParent(content, false);
                ShopItemObject cell = go.GetComponent<ShopItemObject>().bind(def);
                cell.img.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("ShopItem/" + def.itemid));
                _cells.Add((uint)def.itemid, cell);
            }
        }

        Transform tabRoot = transform.FindChild("tabs");
        GameObject tabModel = tabRoot.FindChild("tab").gameObject;
        _tabs = new Toggle[KINDS.Length];
        for (int i = 0; i < KINDS.Length; i++)
        {
            // A copy of i, so each listener captures its own index and not the loop variable's
            // final value.
            int index = i;
            GameObject go = Instantiate(tabModel);
            go.name = KIND_NAMES[i];
            go.transform.SetParent(tabRoot, false);
            go.SetActive(true);
            go.transform.FindChild("Label").GetComponent<Text>().text = KIND_NAMES[i];
            _tabs[i] = go.GetComponent<Toggle>();
            // The shared ToggleGroup makes the tabs exclusive, and only the tab turning on calls
            // ShowKind.
            _tabs[i].group = tabRoot.GetComponent<ToggleGroup>();
            _tabs[i].onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                    ShowKind(index);
            });
        }

        // Subscribed for the module's whole life and removed in OnDestroy, so the labels follow
        // balance changes even while the shop is hidden.
        LoginManager.mushRoom.OnValueChange += OnMoneyChange;
        LoginManager.jiangguo.OnValueChange += OnMoneyChange;
    }

    protected override void OnShow()
    {
        // The labels show the cached balances until the shop-list reply overwrites them.
        OnMoneyChange();
        HttpManager.AddCmdListener(usercmd.MsgType.SkinShopList, OnSkinShopList);
        HttpManager.AddCmdListener(usercmd.MsgType.BuySkin, OnBuySkin);
        HttpManager.AddCmdListener(usercmd.MsgType.UseSkin, OnSkinState);
        HttpManager.AddCmdListener(usercmd.MsgType.UnUseSkin, OnSkinState);
        HttpManager.Request(HttpManager.CreateWWWForm(usercmd.MsgType.SkinShopList));

        // data may name a tab; a missing or unknown name gives IndexOf -1, which is clamped to tab
        // 0, while data equal to KIND_NAMES[2] opens tab 2.
        int index = Math.Max(Array.IndexOf(KIND_NAMES, data as string), 0);
        // Setting isOn on a toggle that is already on raises no change event, so in that case
        // ShowKind is called directly.
        if (_tabs[index].isOn)
            ShowKind(index);
        else
            _tabs[index].isOn = true;
    }

    protected override void OnHide()
    {
        HttpManager.RemoveCmdListener(usercmd.MsgType.SkinShopList, OnSkinShopList);
        HttpManager.RemoveCmdListener(usercmd.MsgType.BuySkin, OnBuySkin);
        HttpManager.RemoveCmdListener(usercmd.MsgType.UseSkin, OnSkinState);
        HttpManager.RemoveCmdListener(usercmd.MsgType.UnUseSkin, OnSkinState);
    }

    protected override void OnDestroy()
    {
        LoginManager.mushRoom.OnValueChange -= OnMoneyChange;
        LoginManager.jiangguo.OnValueChange -= OnMoneyChange;
        // Also removes the HTTP listeners when the module is destroyed while shown.
        OnHide();
    }

    private void ShowKind(int index)
    {
        foreach (ShopItemObject cell in _cells.Values)
        {
            // Cells of other kinds are deactivated, not destroyed.
            cell.gameObject.SetActive(cell.itemDef.kind == KINDS[index]);
        }

        string key = PersistentUtil.GetShopTabKey(KINDS[index]);
        // The first visit to a tab listed in NewKindList stores a PlayerPrefs key and raises
        // NEWTAB_CLICK; later visits find the key and do nothing.
        if (ShopItemConfig.NewKindList.Contains(KINDS[index]) && !PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, 1);
            GlobalEventDispatcher.DispatchEvent(ShopEvent.NEWTAB_CLICK);
        }
    }

    private void OnMoneyChange()
    {
        _mushroomText.text = LoginManager.mushRoom.Value.ToString();
        _cherryText.text = LoginManager.jiangguo.Value.ToString();
    }

    private static ObservedValue<uint> Money(int moneyId)
    {
        // Id 2002 selects jiangguo; any other id falls back to mushRoom.
        return moneyId == 2002 ? LoginManager.jiangguo : LoginManager.mushRoom;
    }

    //当前展示物品所需货币的数量
    public uint GetMoney()
    {
        // Returns the balance of the currency that the item shown in shopItemUI costs.
        return Money(shopItemUI.shopItemObject.itemDef.cost_money_id).Value;
    }

    public static Sprite getMoneyIcon(int costMoneyId)
    {
        return ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("Items/" + costMoneyId));
    }

    /// <summary>
    /// The reply reaches OnBuySkin only while the shop is shown, because that listener is
    /// registered in OnShow.
    /// </summary>
    public void requestBuySkin(int itemId, int count)
    {
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.BuySkin);
        form.AddField("id", itemId);
        form.AddField("num", count);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    public void requestUseSkin(int itemId)
    {
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.UseSkin);
        form.AddField("id", itemId);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    public void requestUnUseSkin(int itemId)
    {
        WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.UnUseSkin);
        form.AddField("id", itemId);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    private void OnSkinShopList(BaseEvent evt)
    {
        usercmd.RetSkinShopList ret = (evt as HttpEvent).GetData<usercmd.RetSkinShopList>();
        LoginManager.mushRoom.Value = ret.Mushroom;
        LoginManager.jiangguo.Value = ret.SFruit;
        // Owned skins whose ids have no cell are ignored.
        foreach (usercmd.BuyedSkin skin in ret.skins)
        {
            ShopItemObject cell;
            if (_cells.TryGetValue(skin.itemid, out cell))
                cell.buyedSkin = skin;
        }
    }

    private void OnBuySkin(BaseEvent evt)
    {
        usercmd.RetBuySkin ret = (evt as HttpEvent).GetData<usercmd.RetBuySkin>();
        // Result codes not listed in this switch are ignored.
        switch ((usercmd.RetBuySkinResult)ret.ret)
        {
            case usercmd.RetBuySkinResult.RetBuySkinResult_Ok:
                ShopItemObject cell = _cells[ret.itemid];
                // Deducts the unit price times ret.num; for example, a price of 30 and a num of 2
                // take 60 from the matching currency.
                Money(cell.itemDef.cost_money_id).Value -= (uint)cell.itemDef.cost_money_num * ret.num;
                // Items of other kinds become owned; among items, only id 195001 changes a
                // counter, adding num to speeker.
                if (cell.itemDef.kind != ShopItemObject.KIND_ITEM)
                    cell.buyedSkin = new usercmd.BuyedSkin { itemid = ret.itemid };
                else if (ret.itemid == 195001)
                    LoginManager.speeker.Value += ret.num;
                // Every successful purchase runs showAnim with 2f and the bought cell.
                showItemUI.showAnim(2f, cell);
                break;
            case usercmd.RetBuySkinResult.RetBuySkinResult_ParamError:
                PopManager.ShowSimpleItem("网络错误", POP_TYPE.OK, 1.5f);
                break;
            case usercmd.RetBuySkinResult.RetBuySkinResult_MoneyNotGold:
                shopMessageUI.showLackOfMoneyFor((int)ret.itemid);
                break;
            case usercmd.RetBuySkinResult.RetBuySkinResult_AlreadyBought:
                PopManager.ShowSimpleItem("不能重复购买", POP_TYPE.OK, 1.5f);
                break;
        }
    }

    //同一部位只能穿戴一件
    private void OnSkinState(BaseEvent evt)
    {
        usercmd.RetSkinState ret = (evt as HttpEvent).GetData<usercmd.RetSkinState>();
        ShopItemObject cell = _cells[ret.itemid];
        // Wearing clears the state of every owned cell of the same kind and then sets this one;
        // unwearing only clears this cell's state.
        if (ret.state)
        {
            foreach (ShopItemObject other in _cells.Values)
            {
                if (other.has() && other.itemDef.kind == cell.itemDef.kind)
                    other.buyedSkin.state = false;
            }
        }
        cell.buyedSkin.state = ret.state;
    }

    /// <summary>
    /// Copies fields into the form when they are given, then passes the decoded body to onResult on
    /// the first reply for cmd, or default(T) when the body is empty, which is null for reference
    /// types.
    /// </summary>
    public static void homelyRequest<T>(usercmd.MsgType cmd, Dictionary<string, string> fields, Action<T> onResult)
    {
        WWWForm form = HttpManager.CreateWWWForm(cmd);
        if (fields != null)
        {
            foreach (KeyValuePair<string, string> field in fields)
                form.AddField(field.Key, field.Value);
        }

        // Declared as null first so the lambda can refer to itself when it removes its own
        // listener.
        Action<BaseEvent> callback = null;
        callback = (BaseEvent evt) =>
        {
            HttpManager.RemoveCmdListener(cmd, callback);
            HttpEvent httpEvent = evt as HttpEvent;
            onResult(httpEvent.HasBody() ? httpEvent.GetData<T>() : default(T));
        };
        HttpManager.AddCmdListener(cmd, callback);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }
}
