/// <summary>
/// Event payload with a string type key and an optional object; COMPLETE and UPDATE are predefined
/// keys.
/// </summary>
public class BaseEvent
{
    public const string COMPLETE = "complete";
    public const string UPDATE = "update";

    public string Type;
    public object EventObj;

    public BaseEvent(string type, object eventObj = null)
    {
        Type = type;
        EventObj = eventObj;
    }
}
