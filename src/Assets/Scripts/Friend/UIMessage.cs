/// <summary>
/// Holds one public string, JumpBack, with no behaviour of its own.
/// </summary>
public class UIMessage
{
    public string JumpBack;
}
