/// <summary>
/// Header kind passed to HttpManager.Request, which defaults to Message.
/// </summary>
public enum EnumHTTPHead
{
    Message,
    AddFriend,
}
