/// <summary>
/// An event type string plus an optional payload. The static strings name the clicks that sign-in
/// panel cells dispatch.
/// </summary>
public class SignEvent : BaseEvent
{
    public SignEvent(string type, object eventObj = null) : base(type, eventObj)
    { }
    //点击
    public static readonly string ClickDayItem = "ClickDayItem";

    public static readonly string ClickContinueDaysItem = "ClickContinueDaysItem";

    // 点击关闭
    public static readonly string ClickCloseBtn = "ClickCloseBtn";

  
}
