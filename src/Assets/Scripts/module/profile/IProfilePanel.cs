/// <summary>
/// 个人信息界面的分页
/// </summary>
public interface IProfilePanel
{
    void Show();

    void Hide();

    void Destroy();

    void SetIsMine(bool b);
}
