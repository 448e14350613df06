/*
 * Drives the chat window, switching among world, private and team views and sending the input box
 * text to the view that matches the current status. OnInit finds child widgets by fixed paths,
 * builds the three views, stores template cells in static fields, wires listeners, applies the
 * starting status and replays the history held by ChatManager. Every assignment to status reruns
 * UpdateStatus, so view visibility and toggle state follow it, and the toggles feed back into
 * status through OnPageToggleChange. OnShow picks the channel from the data it is given, and
 * ChatManager events append sent or received messages to the matching view. Each frame, Update
 * ticks all three views and, on the private channel, enables sending only while
 * privateChatView.isTalking is true.
 */
using UnityEngine;
using UnityEngine.UI;



public class ChatPanel : AppModule
{


    /// <summary>
    /// 子面板索引
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// 团队频道
        /// </summary>
        TeamChat = 0,
        /// <summary>
        /// 私聊频道
        /// </summary>
        PrivateChat = 0x1,
        /// <summary>
        /// 世界频道
        /// </summary>
        WorldChat = 0x2,
        /// <summary>
        /// 广播频道   
        /// </summary>
        Broadcast = 0x3
    }

    /// <summary>
    /// The field starts on the world channel and is set directly, so no UpdateStatus call runs
    /// before OnInit has created the views.
    /// </summary>
    Status m_status = Status.WorldChat;
    /// <summary>
    /// The setter calls UpdateStatus even when the value is unchanged, so nothing may assign status
    /// before OnInit has filled the view and toggle fields.
    /// </summary>
    Status status
    {
        get { return m_status; }
        set
        {
            m_status = value;
            UpdateStatus();
        }
    }

    ToggleGroup toggleGroup;
    Toggle worldChatBtn;
    Toggle privateChatBtn;
    CDButton sendBtn;
    InputField inputField;
    Button closeBtn;
    WorldChatView worldChatView;
    PrivateChatView privateChatView;
    TeamChatView teamChatView;
    /// <summary>
    /// These static templates are read through the class name rather than through an instance, and
    /// each OnInit overwrites them with objects found under that panel.
    /// </summary>
    internal static GameObject WORLD_MESSAGE_PREFAB_INSTANCE;
    internal static GameObject PRIVATE_MESSAGE_PREFAB_INSTANCE;
    internal static GameObject FRIEND_TOGGLE_PREFAB_INSTANCE;
    internal static GameObject PRIVATE_MESSAGE_SCROLLVIEW_INSTANCE;

    protected override void OnInit()
    {
        // Every lookup uses a fixed child path, so renaming a child in the prefab makes FindChild
        // return null and the chained GetComponent call throw.
        toggleGroup = transform.FindChild("pages").GetComponent<ToggleGroup>();
        worldChatBtn = toggleGroup.transform.FindChild("WorldChat").GetComponent<Toggle>();
        privateChatBtn = toggleGroup.transform.FindChild("PrivateChat").GetComponent<Toggle>();
        inputField = transform.FindChild("InputField").GetComponent<InputField>();
        // The CDButton is added at runtime rather than found on the prefab, so its targetGraphic
        // has to be assigned here for colour transitions to show.
        sendBtn = transform.FindChild("SendBtn").gameObject.AddComponent<CDButton>();
        sendBtn.targetGraphic = sendBtn.GetComponent<Image>();
        // CDButton multiplies CD by 0.001 to get seconds, so 300 blocks repeat clicks for 0.3
        // seconds.
        sendBtn.CD = 300;
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();

        worldChatView = new WorldChatView(transform.FindChild("WorldChatView"));
        privateChatView = new PrivateChatView(transform.FindChild("PrivateChatView"));
        teamChatView = new TeamChatView(transform.FindChild("TeamChatView"));

        WORLD_MESSAGE_PREFAB_INSTANCE = transform.FindChild("WorldMessageCell").gameObject;
        PRIVATE_MESSAGE_PREFAB_INSTANCE = transform.FindChild("PrivateMessageCell").gameObject;
        FRIEND_TOGGLE_PREFAB_INSTANCE = transform.FindChild("FriendToggleCell").gameObject;
        PRIVATE_MESSAGE_SCROLLVIEW_INSTANCE = transform.FindChild("PrivateChatView/PrivateMsgScrollRect").gameObject;
        // Listeners and the first UpdateStatus come after every field above is set, because both
        // use the toggles, the buttons and the views.
        AddEventListeners();
        UpdateStatus();
        InitChatRecordFromChatManager();
    }

    /// <summary>
    /// Replays stored history: the world queue is only read, private messages are added target by
    /// target in privateTargetQueue order, skipping targets that have no entry in privateMsgDic,
    /// and the team queue is drained with Dequeue. After this runs, ChatManager's team queue is
    /// empty, while the world and private records are left in place.
    /// </summary>
    private void InitChatRecordFromChatManager()
    {
        foreach (ChatMessageVO vo in ChatManager.Instance.worldMsgQueue)
        {
            worldChatView.AddWorldMessage(vo);
        }

        foreach (ulong uid in ChatManager.Instance.privateTargetQueue)
        {
            if (ChatManager.Instance.privateMsgDic.ContainsKey(uid))
            {
                foreach (ChatMessageVO vo in ChatManager.Instance.privateMsgDic[uid])
                {
                    privateChatView.AddPrivateMessage(vo);
                }
            }
        }
        // The queue is copied to an array only to reach its last element, which becomes the
        // selected private target.
        ulong[] arr = ChatManager.Instance.privateTargetQueue.ToArray();
        // With no private targets, nothing is selected.
        if (arr.Length > 0)
        {
            privateChatView.SetSelectedToggle(arr[arr.Length - 1]);
        }

        while (ChatManager.Instance.teamMsgQueue.Count > 0)
        {
            teamChatView.AddTeamMessage(ChatManager.Instance.teamMsgQueue.Dequeue());
        }
    }

    /// <summary>
    /// Broadcast hides all three views, and each other status shows exactly one of them. The toggle
    /// row is hidden only for TeamChat. Turning a toggle on fires onValueChanged, which calls
    /// OnPageToggleChange and so the status setter and this method again. The isOn checks end that
    /// loop, because on the second pass the toggle is already on.
    /// </summary>
    private void UpdateStatus()
    {
        switch (status)
        {
            case Status.Broadcast:
                worldChatView.Hide();
                privateChatView.Hide();
                teamChatView.Hide();
                toggleGroup.gameObject.SetActive(true);
                break;
            case Status.WorldChat:
                worldChatView.Show();
                privateChatView.Hide();
                teamChatView.Hide();
                toggleGroup.gameObject.SetActive(true);
                if (!worldChatBtn.isOn)
                {
                    worldChatBtn.isOn = true;
                }
                break;
            case Status.PrivateChat:
                worldChatView.Hide();
                privateChatView.Show();
                teamChatView.Hide();
                toggleGroup.gameObject.SetActive(true);
                if (!privateChatBtn.isOn)
                {
                    privateChatBtn.isOn = true;
                }
                break;
            case Status.TeamChat:
                worldChatView.Hide();
                privateChatView.Hide();
                teamChatView.Show();
                // Team chat has no toggle in the group, so the whole toggle row is hidden while it
                // is shown.
                toggleGroup.gameObject.SetActive(false);
                break;
        }
    }

    private void OnCloseBtnClick()
    {
        ModuleManager.Hide(ModuleType.CHAT_PANEL);
    }

    /// <summary>
    /// Both toggles report to this handler and the bool argument is ignored; status follows
    /// whichever toggle is on now. If neither is on, status keeps its old value.
    /// </summary>
    private void OnPageToggleChange(bool selected)
    {
        if (worldChatBtn.isOn)
        {
            status = Status.WorldChat;
        }
        else if (privateChatBtn.isOn)
        {
            status = Status.PrivateChat;
        }
    }

    /// <summary>
    /// Only an empty string is rejected here. The input box is not cleared on sending: it is
    /// cleared only when a *_SEND_SUCCESS event arrives, so text from a failed send stays in the
    /// box.
    /// </summary>
    private void OnSendBtnClick()
    {
        if (inputField.text.Length <= 0)
        {
            PopManager.ShowSimpleItem("请输入聊天内容", POP_TYPE.INFO, 1.5f);
            return;
        }
        
        // 过滤脏字
        string sendText = DirtyWordConfig.RepleaseDirtyWorld(inputField.text);
        switch (status)
        {
            // Broadcast has no send path, so text typed on that status is discarded without
            // notice.
            case Status.Broadcast:
                break;
            case Status.WorldChat:
                worldChatView.SendMessage(sendText);
                break;
            case Status.PrivateChat:
                privateChatView.SendMessage(sendText);
                break;
            case Status.TeamChat:
                teamChatView.SendMessage(sendText);
                break;
        }
    }

    /// <summary>
    /// Profile, relation and fan records are converted to UserDetail and opened as a private
    /// target, a Status value is applied as is, and a ChatMessageVO picks the channel from its
    /// type. Any other data type, and message types other than private or world, leave status and
    /// the shown view as they were. Null data resets the panel to the world channel.
    /// </summary>
    protected override void OnShow()
    {
        base.gameObject.SetActive(true);
        if (data != null)
        {
            if (data is usercmd.RetSnsDetailInfo)
            {
                // Status is switched before AddPrivateTarget, so the private view is already shown
                // when the target is added.
                status = Status.PrivateChat;
                privateChatView.AddPrivateTarget(ChatUtil.RetSnsDetailInfo_To_UserDetail(data as usercmd.RetSnsDetailInfo), true);
            }
            else if (data is usercmd.RelationUser)
            {
                status = Status.PrivateChat;
                privateChatView.AddPrivateTarget(ChatUtil.RelationUser_To_UserDetail(data as usercmd.RelationUser), true);
            }
            else if (data is usercmd.RetFansList.FanUser)
            {
                status = Status.PrivateChat;
                privateChatView.AddPrivateTarget(ChatUtil.FanUser_To_UserDetail(data as usercmd.RetFansList.FanUser), true);
            }
            else if (data is Status)
            {
                status = (Status)data;
            }
            else if (data is ChatMessageVO)
            {
                ChatMessageVO vo = (ChatMessageVO)data;
                if (vo.type == ChatMessageVO.Type.PRIVATE_REV || vo.type == ChatMessageVO.Type.PRIVATE_SYSTEM)
                {
                    status = Status.PrivateChat;
                    // The sender's entry is selected so the received conversation is the one
                    // shown.
                    privateChatView.SetSelectedToggle(vo.sender.Id);
                }
                else if (vo.type == ChatMessageVO.Type.WORLD_REV)
                {
                    status = Status.WorldChat;
                }
            }
        }
        else
        {
            status = Status.WorldChat;
        }
        // Offline messages are requested on every show, whatever data was passed in.
        ChatManager.Instance.SynOfflineMessage();
    }

    protected override void OnHide()
    {
        base.gameObject.SetActive(false);
        // Hiding the panel tells listeners to reset their unread preview counts.
        ChatManager.DispatchEvent(ChatEvent.CLEAR_CHAT_PREVIEW_COUNT, null);
    }

    /// <summary>
    /// Views are ticked every frame even when hidden, and the send button's state is recomputed
    /// every frame from the current status.
    /// </summary>
    void Update()
    {
        worldChatView.Update();
        privateChatView.Update();
        teamChatView.Update();
        if (status == Status.PrivateChat)
        {
            sendBtn.interactable = privateChatView.isTalking;
        }
        else
        {
            sendBtn.interactable = true;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The views are torn down before the listeners are removed; both happen after the base
        // cleanup.
        privateChatView.OnDestroy();
        worldChatView.OnDestroy();
        teamChatView.OnDestroy();
        RemoveEventListeners();
    }

    /// <summary>
    /// Each listener added here has a matching removal in RemoveEventListeners, so a new event must
    /// be added to both methods.
    /// </summary>
    private void AddEventListeners()
    {
        sendBtn.onClick.AddListener(OnSendBtnClick);
        worldChatBtn.onValueChanged.AddListener(OnPageToggleChange);
        privateChatBtn.onValueChanged.AddListener(OnPageToggleChange);
        closeBtn.onClick.AddListener(OnCloseBtnClick);
        ChatManager.AddEventListener(ChatEvent.PRIVATE_SEND_FAILED, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.PRIVATE_SEND_SUCCESS, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.RECEIVE_PRIVATE_MESSAGE, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.WORLD_SEND_FAILED, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.WORLD_SEND_SUCCESS, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.RECEIVE_WORLD_MESSAGE, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.TEAM_SEND_SUCCESS, OnChatHandler);
        ChatManager.AddEventListener(ChatEvent.QUIT_TEAM_SUCCESS, OnQuitTeamHandler);
        ChatManager.AddEventListener(ChatEvent.JOIN_TEAM_SUCCESS, OnJoinTeamHandler);
    }

    /// <summary>
    /// The cast assumes every event routed here carries a ChatMessageVO. Failure events change
    /// nothing, so the typed text survives. The team checks form a second if chain, but an event
    /// has only one Type, so at most one branch of either chain acts.
    /// </summary>
    private void OnChatHandler(BaseEvent obj)
    {
        ChatMessageVO vo = (ChatMessageVO)(obj.EventObj);
        if (obj.Type == ChatEvent.PRIVATE_SEND_FAILED)
        {
            // 私聊消息发送失败
        }
        else if (obj.Type == ChatEvent.PRIVATE_SEND_SUCCESS)
        {
            // The input box is cleared only after the send is confirmed, and the message is shown
            // from the event rather than from the typed text.
            inputField.text = string.Empty;
            privateChatView.AddPrivateMessage(vo);
        }
        else if (obj.Type == ChatEvent.RECEIVE_PRIVATE_MESSAGE)
        {
            privateChatView.AddPrivateMessage(vo);
        }
        else if (obj.Type == ChatEvent.WORLD_SEND_FAILED)
        {
            // 世界消息发送失败
        }
        else if (obj.Type == ChatEvent.WORLD_SEND_SUCCESS)
        {
            inputField.text = string.Empty;
            worldChatView.AddWorldMessage(vo);
        }
        else if (obj.Type == ChatEvent.RECEIVE_WORLD_MESSAGE)
        {
            worldChatView.AddWorldMessage(vo);
        }

        if (obj.Type == ChatEvent.TEAM_SEND_SUCCESS)
        {
            inputField.text = string.Empty;
            teamChatView.AddTeamMessage(vo);
        }
        else if (obj.Type == ChatEvent.RECEIVE_TEAM_MESSAGE)
        {
            teamChatView.AddTeamMessage(vo);
        }
    }

    private void OnQuitTeamHandler(BaseEvent obj)
    {
        // Leaving a team clears the team history; joining one clears it too and then refreshes the
        // title.
        teamChatView.Clear();
    }

    private void OnJoinTeamHandler(BaseEvent obj)
    {
        teamChatView.Clear();
        teamChatView.UpdateTitle();
    }

    private void RemoveEventListeners()
    {
        sendBtn.onClick.RemoveListener(OnSendBtnClick);
        worldChatBtn.onValueChanged.RemoveListener(OnPageToggleChange);
        privateChatBtn.onValueChanged.RemoveListener(OnPageToggleChange);
        closeBtn.onClick.RemoveListener(OnCloseBtnClick);
        ChatManager.RemoveEventListener(ChatEvent.PRIVATE_SEND_FAILED, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.PRIVATE_SEND_SUCCESS, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.RECEIVE_PRIVATE_MESSAGE, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.WORLD_SEND_FAILED, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.WORLD_SEND_SUCCESS, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.RECEIVE_WORLD_MESSAGE, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.RECEIVE_TEAM_MESSAGE, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.TEAM_SEND_SUCCESS, OnChatHandler);
        ChatManager.RemoveEventListener(ChatEvent.QUIT_TEAM_SUCCESS, OnQuitTeamHandler);
        ChatManager.RemoveEventListener(ChatEvent.JOIN_TEAM_SUCCESS, OnJoinTeamHandler);
    }
}
