/*
 * Drives the world chat list. The constructor finds child widgets by path, adds an AutoScrollRect
 * and subscribes to the speaker counter and the auto-buy toggle. AddWorldMessage takes a new or
 * recycled cell from a capped queue, puts it at the bottom of the scroll content, and grows the
 * content height only while the queue is still filling. Update, called by the owner, uses the
 * count of unseen messages either to snap the list to the bottom or to show a tip with that count.
 * SendMessage checks the speaker count before sending, buying one over HTTP first when auto-buy is
 * on. OnDestroy must be called to drop the listeners the constructor added.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// This is a plain class, not a MonoBehaviour, so Update, Show, Hide and OnDestroy run only when
/// the owning panel calls them.
/// </summary>
public class WorldChatView
{

    [HideInInspector]
    public Transform transform;
    [HideInInspector]
    public RectTransform rectTransform;
    [HideInInspector]
    public AutoScrollRect scrollRect;
    /// <summary>
    /// Holds every cell created so far, oldest first. Once it holds MAX_COUNT cells, the oldest is
    /// dequeued and enqueued again for reuse, so no more than 50 cells are ever made.
    /// </summary>
    private Queue<ChatMessageCell> pool = new Queue<ChatMessageCell>();

    private uint MAX_COUNT = 50; 
    private Text newCountText;
    private Button newTips;

    /// <summary>
    /// Counts messages added since the list was last snapped to the bottom or the tip was clicked.
    /// Update reads it to decide between snapping and showing the tip.
    /// </summary>
    private int newCount;

    public WorldChatView(Transform t)
    {
        transform = t;
        rectTransform = transform.GetComponent<RectTransform>();

        // The scroll rect is created at runtime, so its viewport and content have to be wired by
        // hand below. Horizontal scrolling is off because messages only stack vertically.
        scrollRect = transform.gameObject.AddComponent<AutoScrollRect>();
        scrollRect.horizontal = false;

        scrollRect.viewport = transform.FindChild("Viewport").GetComponent<RectTransform>();
        scrollRect.content = transform.FindChild("Viewport/Content").GetComponent<RectTransform>();

        newTips = transform.Find("NewTips").GetComponent<Button>();
        newCountText = transform.FindChild("NewTips/Count").GetComponent<Text>();

        newTips.gameObject.SetActive(false);

        speakerCountText = transform.FindChild("SpeekerCount").GetComponent<Text>();
        autoBuySpeaker = transform.FindChild("SpeekerCount/AutoBuySpeaker").GetComponent<Toggle>();
        // The toggle is set from the stored preference before its listener is attached, so this
        // initial value is not written back to ChatManager.
        autoBuySpeaker.isOn = ChatManager.Instance.IsAutoBuySpeaker;
        speakerNotEnoughView = transform.FindChild("SpeakerNotEnough");
        speakerNotEnoughView_ok = transform.FindChild("SpeakerNotEnough/mainPanel/ok").GetComponent<Button>();
        speakerNotEnoughView_no = transform.FindChild("SpeakerNotEnough/mainPanel/no").GetComponent<Button>();

        AddEventListner();
        // Fills the speaker count text now instead of waiting for the first change event.
        OnSpeekerValueChange();
    }

    private void AddEventListner()
    {
        newTips.onClick.AddListener(OnNewTipsClick);
        autoBuySpeaker.onValueChanged.AddListener(OnToggleValueChange);
        // LoginManager.speeker outlives this view, so this handler has to be removed again in
        // RemoveEventListner, which OnDestroy calls.
        LoginManager.speeker.OnValueChange += OnSpeekerValueChange;
    }

    private void RemoveEventListner()
    {
        newTips.onClick.RemoveListener(OnNewTipsClick);
        autoBuySpeaker.onValueChanged.RemoveListener(OnToggleValueChange);
        LoginManager.speeker.OnValueChange -= OnSpeekerValueChange;
    }

    void OnToggleValueChange(bool arg0)
    {
        ChatManager.Instance.IsAutoBuySpeaker = arg0;
    }
    void ShowSpeakerNotEnoughView()
    {
        // Listeners are added each time the prompt opens, and whichever button closes it removes
        // both. This keeps one registration per showing.
        speakerNotEnoughView_ok.onClick.AddListener(OnGotoBuySpeaker);
        speakerNotEnoughView_no.onClick.AddListener(OnCloseSpeakerNotEnoughView);

        speakerNotEnoughView.gameObject.SetActive(true);
    }

    void OnGotoBuySpeaker()
    {
        ModuleManager.Show(ModuleType.SHOPUI, "道具");
        speakerNotEnoughView.gameObject.SetActive(false);
        speakerNotEnoughView_ok.onClick.RemoveListener(OnGotoBuySpeaker);
        speakerNotEnoughView_no.onClick.RemoveListener(OnCloseSpeakerNotEnoughView);
    }
    void OnCloseSpeakerNotEnoughView()
    {
        speakerNotEnoughView.gameObject.SetActive(false);
        speakerNotEnoughView_ok.onClick.RemoveListener(OnGotoBuySpeaker);
        speakerNotEnoughView_no.onClick.RemoveListener(OnCloseSpeakerNotEnoughView);
    }
    void OnSpeekerValueChange()
    {
        speakerCountText.text = LoginManager.speeker.Value.ToString();
    }

    /// <summary>
    /// The cell goes last under the content, which puts it at the bottom of the list. The content
    /// grows by cell height plus layout spacing only while fewer than 50 cells exist. For example,
    /// 400 + 60 + 10 gives 470. A recycled cell reuses an existing slot, so the height is left
    /// alone.
    /// </summary>
    public void AddWorldMessage(ChatMessageVO vo)
    {
        ChatMessageCell cell = null;
        bool isBeyondMaxAmout = GetChatMessageCell(out cell);
        cell.transform.SetParent(scrollRect.content);
        // A recycled cell is the oldest, which sits at the top, so this moves it to the end.
        cell.transform.SetSiblingIndex(scrollRect.content.childCount - 1);
        // Counted for sent and received messages alike. Update clears it again once the list is at
        // the bottom.
        newCount++;
        if (vo.type == ChatMessageVO.Type.WORLD_SEND)
        {
            cell.SetMyMessage(vo);
            if (!isBeyondMaxAmout)
            {
                var height = scrollRect.content.sizeDelta.y + cell.height + scrollRect.content.GetComponent<VerticalLayoutGroup>().spacing;
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, height);
            }
            // Own sends snap the list to the bottom even if the user had scrolled up.
            scrollRect.verticalNormalizedPosition = 0;
        }
        else if (vo.type == ChatMessageVO.Type.WORLD_REV)
        {
            cell.SetOthersMessage(vo);
            // Received messages are marked read only while this view is active.
            if (transform.gameObject.activeSelf)
            {
                vo.unRead = false;
            }
            if (!isBeyondMaxAmout)
            {
                var height = scrollRect.content.sizeDelta.y + cell.height + scrollRect.content.GetComponent<VerticalLayoutGroup>().spacing;
                scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, height);
            }
        }
    }

    /// <summary>
    /// Returns true when the cell was recycled. For example, with 50 cells queued, the next call
    /// dequeues the first cell and enqueues it at the back, so the count stays at 50.
    /// </summary>
    private bool GetChatMessageCell(out ChatMessageCell cell)
    {
        bool isBeyondMaxAmout = false;
        if (pool.Count >= MAX_COUNT)
        {
            cell = pool.Dequeue();
            isBeyondMaxAmout = true;
        }
        else
        {
            cell = ChatMessageCell.Create(ChatPanel.WORLD_MESSAGE_PREFAB_INSTANCE);
            isBeyondMaxAmout = false;
        }

        pool.Enqueue(cell);
        return isBeyondMaxAmout;
    }

    Toggle autoBuySpeaker;
    Text speakerCountText;
    Transform speakerNotEnoughView;
    Button speakerNotEnoughView_ok;
    Button speakerNotEnoughView_no;
    /// <summary>
    /// With zero or fewer speakers and auto-buy on, the send waits for a successful purchase. With
    /// auto-buy off, the prompt opens and the message is not sent. With one or more speakers, it
    /// goes straight to ChatManager.
    /// </summary>
    internal void SendMessage(string msg)
    {
        if (LoginManager.speeker.Value <= 0)
        {
            if (autoBuySpeaker.isOn)
            {
                RequestBuySpeaker(() =>
                {
                    ChatManager.Instance.SendWorldMessage(msg);
                });
            }
            else
            {
                ShowSpeakerNotEnoughView();
            }
        }
        else
        {
            ChatManager.Instance.SendWorldMessage(msg);
        }
    }
    /// <summary>
    /// Requests item 195001. On ret 0 with a matching itemid, it raises the local speaker count by
    /// one before running callback, so the send inside callback proceeds. Rets 1, 2 and 3 show
    /// popups instead. Any other ret, or a null reply, does nothing, and callback never runs.
    /// </summary>
    private void RequestBuySpeaker(System.Action callback)
    {
        WorldChatView.homelyRequest<usercmd.RetBuySkin>(
            usercmd.MsgType.BuySkin
            , 195001
            , (usercmd.RetBuySkin retBuy) =>
            {
                if (retBuy != null)
                {
                    if (retBuy.ret == (uint)0)
                    {
                        if (retBuy.itemid == 195001)
                        {
                            LoginManager.speeker.Value = LoginManager.speeker.Value + 1;
                            if (callback != null)
                            {
                                callback();
                            }
                        }
                    }
                    else if (retBuy.ret == (uint)1)
                    {
                        Debug.LogWarning("buy skin argument error");
                        PopManager.ShowSimpleItem("网络错误", POP_TYPE.OK, 1.5f);
                    }
                    else if (retBuy.ret == (uint)2)
                    {
                        // The item's cost currency id picks which popup text is shown. An id other
                        // than 2001 or 2002 only logs the warning.
                        ShopItemDef sid = getItemObject(195001);
                        if (sid.cost_money_id == 2001)
                        {
                            PopManager.ShowSimpleItem("小蘑菇不足，无法兑换小喇叭", POP_TYPE.OK, 1.5f);
                        }
                        else if (sid.cost_money_id == 2002)
                        {
                            PopManager.ShowSimpleItem("小浆果不足，无法兑换小喇叭", POP_TYPE.OK, 1.5f);
                        }
                        Debug.LogWarning("buy skin not enough money");
                    }
                    else if (retBuy.ret == (uint)3)
                    {
                        Debug.LogWarning("buy skin that you already have");
                        PopManager.ShowSimpleItem("不能重复购买", POP_TYPE.OK, 1.5f);
                    }
                }
            });
    }
    public static ShopItemDef getItemObject(int id)
    {
        ShopItemDef sid = ShopItemConfig._itemDict[id];
        return sid;
    }
    /// <summary>
    /// Posts one form of msgtype with field id and handles the first reply of that type. callback
    /// starts as null so the lambda can refer to itself and unregister before calling action. A
    /// reply that is not an HttpEvent still removes the listener, but action is not called.
    /// </summary>
    public static void homelyRequest<T>(usercmd.MsgType msgtype, int id, Action<T> action)
    {
        WWWForm wwwform = HttpManager.CreateWWWForm(msgtype);
        wwwform.AddField("id", id);

        Action<BaseEvent> callback = null;
        callback = (BaseEvent be) =>
        {
            HttpManager.RemoveCmdListener(msgtype, callback);
            HttpEvent httpEvent = be as HttpEvent;
            if (httpEvent != null)
            {
                action(httpEvent.GetData<T>());
            }
        };
        HttpManager.AddCmdListener(msgtype, callback);
        HttpManager.Request(wwwform, EnumHTTPHead.Message);
    }
    internal void OnDestroy()
    {
        pool.Clear();
        RemoveEventListner();
    }

    internal void Show()
    {
        transform.gameObject.SetActive(true);
    }
    internal void Hide()
    {
        transform.gameObject.SetActive(false);
    }
    /// <summary>
    /// A vertical normalized position of 0 is the bottom. Zeroing newCount lets the next Update
    /// hide the tip.
    /// </summary>
    private void OnNewTipsClick()
    {
        scrollRect.verticalNormalizedPosition = 0;
        newCount = 0;
    }

    /// <summary>
    /// When newCount is zero, the tip is hidden. Otherwise, if the user has not scrolled by hand or
    /// is back at the end, the list snaps down and the count resets. If the user is reading older
    /// history, the tip shows the count; for example, three arrivals show 3.
    /// </summary>
    internal void Update()
    {
        if(newCount <= 0)
        {
            newTips.gameObject.SetActive(false);
            return;
        }

        if (scrollRect.isManualScrolled == false || scrollRect.isScrollToEnd)
        {
            scrollRect.verticalNormalizedPosition = 0;
            newCount = 0;
            newTips.gameObject.SetActive(false);
        }else if(scrollRect.isManualScrolled == true && scrollRect.isScrollToEnd == false)
        {
            newTips.gameObject.SetActive(true);
            newCountText.text = newCount.ToString();
        }
    }
}
