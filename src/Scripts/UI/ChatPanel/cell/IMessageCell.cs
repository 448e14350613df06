/// <summary>
/// Two hooks, OnShow and OnHide, that a message cell implements.
/// </summary>
public interface IMessageCell
{
    void OnShow();
    void OnHide();
}
