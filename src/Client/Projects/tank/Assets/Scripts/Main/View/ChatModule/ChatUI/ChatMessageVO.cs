/*
 * Holds one chat entry and builds it from three kinds of server reply: a follow notice, a private
 * or world chat reply, and a talk record. Each constructor sets two fields that matter later. type
 * decides which view and which bubble shows the entry. unRead feeds the unread counters.
 * ToLocalData and FromLocalData turn the object into Base64-wrapped JSON and back, so entries can
 * be kept as strings.
 */
using LitJson;
using System;
using usercmd;

public class ChatMessageVO
{
    public enum Type
    {
        SYSTEM = 0,//系统通知
        PRIVATE_REV = 1,//私聊收到
        PRIVATE_SEND = 2,//私聊发出
        PRIVATE_SYSTEM = 3,//私聊系统通知
        WORLD_SEND = 4,//世界发送
        WORLD_REV = 5,//世界收到
        TEAM_SEND = 6,//小队发送
        TEAM_REV = 7,//小队收到
    }

    public Type type;
    public UserDetail sender;//发送者
    public UserDetail receiver;//接收者
    public string message;
    public UInt64 taklId;
    public uint time;//发送时间,服务器返回
    /// <summary>
    /// Starts true. Only the RetChatPrivate constructor clears it here, for PRIVATE_SEND and
    /// WORLD_SEND; the views set it false once the entry is on screen.
    /// </summary>
    public bool unRead = true;//是否已读

    public ChatMessageVO() { }

    public ChatMessageVO(RetMessageAddFollow ret, UserDetail detail)
    {
        sender = detail;//好友信息
        taklId = 0;//只是显示所以占位为0

        // A true ret.type gives a system line in the private chat, saying the two are now mutual
        // follows. False shows a thanks line as if the friend had sent it. Neither branch sets
        // time or receiver, so they stay 0 and null.
        if (ret.type)
        {
            type = Type.PRIVATE_SYSTEM;
            message = "我们已经是互关好友了，可以在这里聊天了哦！";
        }
        else
        {
            type = Type.PRIVATE_REV;
            message = "感谢你关注我，现在我们可以开始聊天啦！";
        }
    }

    public ChatMessageVO(RetChatPrivate ret, Type tp)
    {
        message = ret.Text;
        taklId = ret.TalkId;
        time = ret.Time;
        type = tp;
        receiver = ret.ToDetail;
        sender = ret.FromDetail;
        // Types not listed here, such as TEAM_REV, keep the default unRead of true.
        switch (tp)
        {
            case Type.PRIVATE_REV:
                //只有收的消息
                unRead = true;
                break;
            case Type.PRIVATE_SEND:
                //只有自己的消息
                unRead = false;
                break;
            case Type.WORLD_REV:
                unRead = true;
                break;
            case Type.WORLD_SEND:
                unRead = false;
                break;
            default: break;
        }
    }

    /// <summary>
    /// Talk records always come in as received private messages, with no receiver and with unRead
    /// left true.
    /// </summary>
    public ChatMessageVO(MsgChatTalk.Talk talk, UserDetail senderValue)
    {
        type = Type.PRIVATE_REV;
        this.sender = senderValue;
        this.receiver = null;
        taklId = talk.TalkId;
        message = talk.Text;
        time = talk.Time;
    }


    public string ToLocalData()
    {
        // LitJson writes every public field, including both UserDetail objects. Encoding.Default
        // is used on both sides, so the bytes decode as they were encoded.
        byte[] data = System.Text.Encoding.Default.GetBytes(JsonMapper.ToJson(this));
        return Convert.ToBase64String(data);
    }

    public static ChatMessageVO FromLocalData(string data)
    {
        byte[] source = Convert.FromBase64String(data);

        string json = System.Text.Encoding.Default.GetString(source);
        // Gives LitJson a long-to-ulong conversion, so a long read from the JSON can fill the
        // ulong field taklId.
        JsonMapper.RegisterImporter<long, ulong>((value) => { return (ulong)value; });
        return JsonMapper.ToObject<ChatMessageVO>(json);
    }
}
