/*
 * Singleton that stores chat traffic from TeamSocketManager and announces it. The Send methods
 * only send; a message is stored and its success event raised when the server's copy arrives. The
 * handlers split each copy into sent or received by comparing its sender with the logged-in
 * player. The constructor, which runs on first access to Instance, registers the four command
 * listeners. World and team messages go into queues, and private ones into per-peer lists plus a
 * recency queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using usercmd;

/// <summary>
/// 聊天管理：世界、私聊、队伍消息都走组队服务器的长连接，服务器把发出的消息回给自己，也推给其他人
/// </summary>
public class ChatManager
{
    public const string LOCAL_CHATING_PLAYERS_RECORD = "LOCAL_CHATING_PLAYERS_RECORD";

    /// <summary>
    /// Command ids cast from raw numbers; world, private and team chat all use RetChatPrivate as
    /// their body.
    /// </summary>
    private const TeamCmd WORLD_CHAT = (TeamCmd)60;
    private const TeamCmd PRIVATE_CHAT = (TeamCmd)61;
    private const TeamCmd TEAM_CHAT = (TeamCmd)62;
    private const TeamCmd CHAT_SYN = (TeamCmd)63;

    /// <summary>
    /// Static, so listeners can subscribe before the singleton exists.
    /// </summary>
    private static EventDispatcher _dispatcher = new EventDispatcher();
    private static ChatManager _instance;

    public static ChatManager Instance
    {
        get
        {
            // The socket listeners are registered only when this first creates the instance.
            if (_instance == null)
            {
                _instance = new ChatManager();
            }
            return _instance;
        }
    }

    public bool IsAutoBuySpeaker { get; set; }
    public string leader;
    /// <summary>
    /// Keyed by the other party's id, whether a message was sent or received.
    /// </summary>
    public Dictionary<ulong, List<ChatMessageVO>> privateMsgDic = new Dictionary<ulong, List<ChatMessageVO>>();
    public Queue<ulong> privateTargetQueue = new Queue<ulong>();
    public Queue<ChatMessageVO> teamMsgQueue = new Queue<ChatMessageVO>();
    /// <summary>
    /// teamMsgQueue is emptied on team join or quit; nothing here empties worldMsgQueue.
    /// </summary>
    public Queue<ChatMessageVO> worldMsgQueue = new Queue<ChatMessageVO>();

    private ChatManager()
    {
        TeamSocketManager.AddCmdListener<RetChatPrivate>(WORLD_CHAT, OnWorldMessage);
        TeamSocketManager.AddCmdListener<RetChatPrivate>(PRIVATE_CHAT, OnPrivateMessage);
        TeamSocketManager.AddCmdListener<RetChatPrivate>(TEAM_CHAT, OnTeamMessage);
        TeamSocketManager.AddCmdListener<RetChatSyn>(CHAT_SYN, OnChatSyn);
        // Joining or leaving a team drops the previous team's history.
        AddEventListener(ChatEvent.JOIN_TEAM_SUCCESS, OnTeamChange);
        AddEventListener(ChatEvent.QUIT_TEAM_SUCCESS, OnTeamChange);
    }

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }

    public static void DispatchEvent(string type, object eventObj = null)
    {
        _dispatcher.DispatchEvent(type, eventObj);
    }

    public void SendWorldMessage(string msg)
    {
        TeamSocketManager.Send(WORLD_CHAT, new RetChatPrivate { Text = msg });
    }

    public void SendTeamMessage(string msg)
    {
        TeamSocketManager.Send(TEAM_CHAT, new RetChatPrivate { Text = msg });
    }

    public void SendPrivateMessage(string msg, ulong targetId)
    {
        // Only the target id is filled in ToDetail; the server's copy carries both FromDetail and
        // ToDetail.
        TeamSocketManager.Send(PRIVATE_CHAT, new RetChatPrivate { Text = msg, ToDetail = new UserDetail { Id = targetId } });
    }

    /// <summary>
    /// 同步离线期间收到的私聊
    /// </summary>
    public void SynOfflineMessage()
    {
        TeamSocketManager.Send(CHAT_SYN);
    }

    private static bool IsMine(RetChatPrivate ret)
    {
        // A message with no FromDetail counts as someone else's and is filed as received.
        return ret.FromDetail != null && ret.FromDetail.Id == LoginManager.playerId;
    }

    private void OnWorldMessage(object obj)
    {
        RetChatPrivate ret = obj as RetChatPrivate;
        if (IsMine(ret))
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.WORLD_SEND);
            worldMsgQueue.Enqueue(vo);
            // 每条世界消息消耗一个小喇叭
            LoginManager.speeker.Value = LoginManager.speeker.Value - 1;
            DispatchEvent(ChatEvent.WORLD_SEND_SUCCESS, vo);
        }
        else
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.WORLD_REV);
            worldMsgQueue.Enqueue(vo);
            DispatchEvent(ChatEvent.RECEIVE_WORLD_MESSAGE, vo);
        }
    }

    private void OnTeamMessage(object obj)
    {
        RetChatPrivate ret = obj as RetChatPrivate;
        if (IsMine(ret))
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.TEAM_SEND);
            teamMsgQueue.Enqueue(vo);
            DispatchEvent(ChatEvent.TEAM_SEND_SUCCESS, vo);
        }
        else
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.TEAM_REV);
            teamMsgQueue.Enqueue(vo);
            DispatchEvent(ChatEvent.RECEIVE_TEAM_MESSAGE, vo);
        }
    }

    private void OnPrivateMessage(object obj)
    {
        RetChatPrivate ret = obj as RetChatPrivate;
        if (IsMine(ret))
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.PRIVATE_SEND);
            // Own messages are filed under the recipient and others' under the sender, so both
            // directions of a conversation share one list.
            AddPrivateMessage(ret.ToDetail.Id, vo);
            DispatchEvent(ChatEvent.PRIVATE_SEND_SUCCESS, vo);
        }
        else
        {
            ChatMessageVO vo = new ChatMessageVO(ret, ChatMessageVO.Type.PRIVATE_REV);
            AddPrivateMessage(ret.FromDetail.Id, vo);
            DispatchEvent(ChatEvent.RECEIVE_PRIVATE_MESSAGE, vo);
        }
    }

    private void OnChatSyn(object obj)
    {
        RetChatSyn syn = obj as RetChatSyn;
        foreach (MsgChatTalk chat in syn.Talks)
        {
            // Each batch finds its sender in Detail by UserId; every talk in it is filed under
            // that sender and announced like a live received private message.
            UserDetail sender = syn.Detail.Find(d => d.Id == chat.UserId);
            foreach (MsgChatTalk.Talk talk in chat.Talks)
            {
                ChatMessageVO vo = new ChatMessageVO(talk, sender);
                AddPrivateMessage(sender.Id, vo);
                DispatchEvent(ChatEvent.RECEIVE_PRIVATE_MESSAGE, vo);
            }
        }
    }

    /// <summary>
    /// 按聊天对象保存私聊，最近聊过的对象排在队尾
    /// </summary>
    private void AddPrivateMessage(ulong targetId, ChatMessageVO vo)
    {
        if (!privateMsgDic.ContainsKey(targetId))
        {
            // The first message with a peer creates that peer's list.
            privateMsgDic[targetId] = new List<ChatMessageVO>();
        }
        privateMsgDic[targetId].Add(vo);
        // The peer is removed wherever it is and then re-enqueued; for example, queue [5,7,9] with
        // a message from 7 becomes [5,9,7].
        privateTargetQueue = new Queue<ulong>(privateTargetQueue.Where(id => id != targetId));
        privateTargetQueue.Enqueue(targetId);
    }

    private void OnTeamChange(BaseEvent evt)
    {
        // Join and quit both clear only team history; private and world messages stay.
        teamMsgQueue.Clear();
    }
}
