/*
 * Runs the private chat tab: a list of friend toggles, plus a separate message list for each
 * friend Id. Messages come in through AddPrivateMessage. On first contact it creates the friend's
 * toggle and message list, and it counts unread messages. Selecting a toggle shows only that
 * friend's list and clears its unread state in ChatManager. At most MAX_COUNT toggles are kept in
 * a queue. Past that limit, a new friend recycles the oldest toggle and its message list is
 * destroyed. The set of friend Ids is written to PlayerPrefs each time a toggle is set up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrivateChatView
{
    #region International Variables

    public Transform transform;
    public RectTransform rectTransform;
    private RectTransform privateChatToggleCt;

    private Button findFriendBtn;
    private GameObject noMessageTips;

    /// <summary>
    /// Holds toggles in order of arrival, and the head is the next to be recycled. Each entry is
    /// matched to msgSRDic by friendData.Id.
    /// </summary>
    private Queue<ChatFriendToggle> friendToggleQueue;
    /// <summary>
    /// One message list per friend Id. An entry is removed when its toggle is recycled.
    /// </summary>
    private Dictionary<ulong, PrivateMsgScrollRect> msgSRDic;

    private ToggleGroup friendToggleGroup;
    /// <summary>
    /// Marks the current conversation and drives the empty state in Update. It is null until the
    /// first target is added.
    /// </summary>
    private ChatFriendToggle chatingFriend;
    private static int MAX_COUNT = 10;

    #endregion

    #region Properties

    /// <summary>
    /// True once at least one friend toggle exists.
    /// </summary>
    public bool isTalking
    {
        get { return friendToggleQueue != null && friendToggleQueue.Count > 0; }
    }

    #endregion

    public PrivateChatView(Transform t)
    {
        msgSRDic = new Dictionary<ulong, PrivateMsgScrollRect>();
        friendToggleQueue = new Queue<ChatFriendToggle>();
        transform = t;
        rectTransform = transform.GetComponent<RectTransform>();

        friendToggleGroup = transform.FindChild("FriendToggleList").GetComponent<ToggleGroup>();

        // The friend list gets its own scrolling, vertical only.
        var sr = friendToggleGroup.gameObject.AddComponent<AutoScrollRect>();
        sr.horizontal = false;
        sr.viewport = transform.FindChild("FriendToggleList/Viewport").GetComponent<RectTransform>();
        sr.content = transform.FindChild("FriendToggleList/Viewport/Content").GetComponent<RectTransform>();

        privateChatToggleCt = transform.FindChild("FriendToggleList/Viewport/Content").GetComponent<RectTransform>();
        noMessageTips = transform.FindChild("NoMessage").gameObject;
        findFriendBtn = transform.FindChild("NoMessage/Button").GetComponent<Button>();

        AddEventListeners();
    }

    #region EventListener

    #region Raw event handler callbacks

    private void OnFindFriendBtnClick()
    {
        ModuleManager.Show(ModuleType.FRIEND_RELATION, null);
    }

    #endregion

    #endregion

    #region User interface

    internal void SendMessage(string msg)
    {
        ChatFriendToggle targetToggle = null;
        // The first toggle that is on is the target. With none on, an error is logged and the
        // message is not sent.
        foreach (var toggle in friendToggleQueue)
        {
            if (toggle.toggle.isOn)
            {
                targetToggle = toggle;
                break;
            }
        }
        if (targetToggle == null || targetToggle.toggle == null)
        {
            Debug.LogError("有错误,好友分页按钮为空");
            return;
        }
        ChatManager.Instance.SendPrivateMessage(msg, targetToggle.friendData.Id);
    }

    internal void AddPrivateMessage(ChatMessageVO vo)
    {
        // Sent messages file under the receiver, and received and system ones under the sender, so
        // both sides of a conversation share one list.
        if (vo.type == ChatMessageVO.Type.PRIVATE_SEND)
        {
            if (!msgSRDic.ContainsKey(vo.receiver.Id))
            {
                AddPrivateTarget(vo.receiver);
            }
            msgSRDic[vo.receiver.Id].AddMessage(vo);
        }
        else if (vo.type == ChatMessageVO.Type.PRIVATE_REV || vo.type == ChatMessageVO.Type.PRIVATE_SYSTEM)
        {
            if (!msgSRDic.ContainsKey(vo.sender.Id))
            {
                AddPrivateTarget(vo.sender);
            }
            var toggle = GetFriendToggle(vo.sender.Id);
            // A message that arrives while its friend is selected counts as read; otherwise it
            // adds 1 to the toggle's unread count. UpdateFriendInfo also refreshes the shown
            // friend data from the latest sender.
            if (toggle.toggle.isOn)
            {
                vo.unRead = false;
            }
            toggle.count += (vo.unRead == false) ? 0 : 1;
            toggle.UpdateFriendInfo(vo.sender);

            msgSRDic[vo.sender.Id].AddMessage(vo);
        }
    }

    internal void AddPrivateTarget(usercmd.UserDetail targetInfo, bool isOn = false)
    {
        bool isNew = false;
        // An existing toggle for this Id is used as it is. Only a missing one is taken from
        // GetFriendToggle and set up.
        ChatFriendToggle toggle = GetFriendToggle(targetInfo.Id);
        if (toggle == null)
        {
            // isNew gets the value GetFriendToggle returns, which is true when an old toggle was
            // recycled. So the content resize below runs only for freshly created toggles.
            isNew = GetFriendToggle(out toggle);
            toggle.UpdateFriendInfo(targetInfo);
            toggle.toggle.group = friendToggleGroup;
            toggle.transform.SetParent(this.privateChatToggleCt);
            if (!isNew)
            {
                privateChatToggleCt.sizeDelta = new Vector2(privateChatToggleCt.sizeDelta.x,
                    privateChatToggleCt.rect.height);
            }
            // Index 0 puts the latest friend at the top of the list.
            toggle.transform.SetSiblingIndex(0);
            toggle.transform.localScale = Vector3.one;
            // GetFriendToggle removes this listener from recycled toggles, so it is added again
            // whenever a toggle is set up.
            toggle.toggle.onValueChanged.AddListener(OnFriendToggleChange);
            SaveTargetId();
        }
        // The target is selected when asked for, or when no conversation is selected yet. So the
        // first friend added becomes the current one.
        if (isOn)
        {
            chatingFriend = toggle;
            toggle.toggle.isOn = true;
        }
        else if (chatingFriend == null)
        {
            chatingFriend = toggle;
            toggle.toggle.isOn = true;
        }


        PrivateMsgScrollRect sr;
        if (!msgSRDic.ContainsKey(targetInfo.Id))
        {
            // The new list starts hidden. The OnFriendToggleChange call below shows it only if
            // this friend's toggle is on.
            sr = PrivateMsgScrollRect.Create(ChatPanel.PRIVATE_MESSAGE_SCROLLVIEW_INSTANCE);
            sr.gameObject.SetActive(false);
            sr.transform.SetParent(transform);
            sr.rectTransform.offsetMax = new Vector2(430, 0);
            sr.rectTransform.offsetMin = new Vector2(0, 0);
            sr.rectTransform.anchoredPosition = new Vector2(0, 0);
            msgSRDic[targetInfo.Id] = sr;
        }
        OnFriendToggleChange();

    }

    private void SaveTargetId()
    {
        // Ids are joined with a trailing underscore in queue order, oldest first, for example
        // 12_34_.
        string targetsId = string.Empty;
        foreach (var i in friendToggleQueue)
        {
            if (i.friendData == null)
                continue;
            targetsId += i.friendData.Id + "_";
        }

        PlayerPrefs.SetString(ChatManager.LOCAL_CHATING_PLAYERS_RECORD, targetsId);
    }

    /// <summary>
    /// 切换分页时选中的分页未读数归零
    /// </summary>
    /// <param name="arg0"></param>
    private void OnFriendToggleChange(bool arg0 = false)
    {
        // arg0 is ignored because every toggle is checked, so the method can also be called
        // directly after any change. For the selected friend, the count is reset and the messages
        // stored in ChatManager.privateMsgDic are marked read. Each message list is shown only
        // while its toggle is on.
        foreach (var i in friendToggleQueue)
        {
            if (i.friendData == null)
                continue;
            if (i.toggle.isOn)
            {
                i.count = 0;
                if (ChatManager.Instance.privateMsgDic.ContainsKey(i.friendData.Id))
                {
                    foreach (var data in ChatManager.Instance.privateMsgDic[i.friendData.Id])
                    {
                        data.unRead = false;
                    }
                }
            }
            if (msgSRDic.ContainsKey(i.friendData.Id))
            {
                msgSRDic[i.friendData.Id].gameObject.SetActive(i.toggle.isOn);
            }
        }
    }

    /// <summary>
    /// 通过id获取列表
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    private ChatFriendToggle GetFriendToggle(ulong Id)
    {
        ChatFriendToggle toggle = null;
        foreach (var i in friendToggleQueue)
        {
            if (i.friendData == null)
                continue;
            if (i.friendData.Id == Id)
            {
                toggle = i;
                break;
            }
        }

        return toggle;
    }

    /// <summary>
    /// 获取新的
    /// </summary>
    /// <param name="toggle"></param>
    /// <returns></returns>
    private bool GetFriendToggle(out ChatFriendToggle toggle)
    {
        // Below MAX_COUNT a new toggle is created. At the limit the oldest is dequeued, its
        // listener is detached, and its message list is destroyed and removed. So an eleventh
        // friend drops the first friend's message list. Either way the toggle goes to the tail of
        // the queue, and the return value tells the caller whether it was recycled.
        bool reused = false;
        if (friendToggleQueue.Count >= MAX_COUNT)
        {
            reused = true;
            toggle = friendToggleQueue.Dequeue();
            toggle.toggle.onValueChanged.RemoveListener(OnFriendToggleChange);

            // 如果对象池已设置超过对象池大小，取出其中一个进行删除关联聊天界面
            if (msgSRDic.ContainsKey(toggle.friendData.Id))
            {
                // 取消父节点的关联关系
                msgSRDic[toggle.friendData.Id].transform.SetParent(null);
                GameObject.Destroy(msgSRDic[toggle.friendData.Id].gameObject);
                // 从字典移除
                msgSRDic.Remove(toggle.friendData.Id);
            }
        }
        else
        {
            reused = false;
            toggle = ChatFriendToggle.Create(ChatPanel.FRIEND_TOGGLE_PREFAB_INSTANCE);
        }

        friendToggleQueue.Enqueue(toggle);

        return reused;
    }

    internal void SetSelectedToggle(ulong id)
    {
        // Only the matching toggle is left on and made the current conversation. An Id not in the
        // queue turns all toggles off and leaves chatingFriend as it was.
        foreach (var data in friendToggleQueue)
        {
            if (data.friendData != null && data.friendData.Id == id)
            {
                chatingFriend = data;
                data.toggle.isOn = true;
                OnFriendToggleChange();
            }
            else
            {
                data.toggle.isOn = false;
            }
        }
    }

    internal void Show()
    {
        transform.gameObject.SetActive(true);
    }

    internal void Hide()
    {
        transform.gameObject.SetActive(false);
    }

    internal void Update()
    {
        // With no current conversation, the no-message prompt and its find-friend button replace
        // the friend list.
        if (chatingFriend == null)
        {
            findFriendBtn.gameObject.SetActive(true);
            noMessageTips.SetActive(true);
            friendToggleGroup.gameObject.SetActive(false);
        }
        else
        {
            findFriendBtn.gameObject.SetActive(false);
            noMessageTips.SetActive(false);
            friendToggleGroup.gameObject.SetActive(true);
        }
    }

    internal void OnDestroy()
    {
        // Releases the dictionary and every toggle listener and leaves the queue empty. No
        // GameObject is destroyed by this method.
        msgSRDic.Clear();
        RemoveEventListeners();
        ChatFriendToggle target;

        while (friendToggleQueue.Count > 0)
        {
            target = friendToggleQueue.Dequeue();
            target.toggle.onValueChanged.RemoveListener(OnFriendToggleChange);
        }
    }

    #endregion
    private void AddEventListeners()
    {
        findFriendBtn.onClick.AddListener(OnFindFriendBtnClick);
    }

    private void RemoveEventListeners()
    {
        findFriendBtn.onClick.RemoveListener(OnFindFriendBtnClick);
    }
}
