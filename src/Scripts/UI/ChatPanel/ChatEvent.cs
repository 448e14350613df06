/// <summary>
/// Event type names for ChatManager's static dispatcher. They cover send results and incoming
/// messages for private, world and team chat, team join and quit (both of which clear stored team
/// messages), and showing, hiding and resetting the chat preview count.
/// </summary>
public static class ChatEvent
{
    public static readonly string PRIVATE_SEND_SUCCESS = "privateSendSuccess";
    public static readonly string PRIVATE_SEND_FAILED = "privateSendFailed";
    public static readonly string RECEIVE_PRIVATE_MESSAGE = "receivePrivateMessage";
    public static readonly string WORLD_SEND_SUCCESS = "worldSendSuccess";
    public static readonly string WORLD_SEND_FAILED = "worldSendFailed";
    public static readonly string RECEIVE_WORLD_MESSAGE = "receiveWorldMessage";
    public static readonly string TEAM_SEND_SUCCESS = "teamSendSuccess";
    public static readonly string RECEIVE_TEAM_MESSAGE = "receiveTeamMessage";
    public static readonly string JOIN_TEAM_SUCCESS = "joinTeamSuccess";
    public static readonly string QUIT_TEAM_SUCCESS = "quitTeamSuccess";
    public static readonly string SHOW_CHAT_PREVIEW = "showChatPreview";
    public static readonly string HIDE_CHAT_PREVIEW = "hideChatPreview";
    public static readonly string CLEAR_CHAT_PREVIEW_COUNT = "clearChatPreviewCount";
}
