/// <summary>
/// 举报信息
/// </summary>
public class JubalInfo
{
    public int Category;

    public string Name;

    /// <summary>
    /// pid is a string here, unlike the ulong ids in the usercmd messages.
    /// </summary>
    public string pid;
}
