/// <summary>
/// Holds the numeric battle mode ids and maps each one to its display name.
/// </summary>
public class BattleModeType
{
    public static readonly int TEAM = 4;

    public static readonly int LIMIT_TIME = 5;

    public static readonly int UNLIMIT_TIME = 0;

    public static string GetName(int type)
    {
        string name = string.Empty;
        // Case labels repeat the values as literals because static readonly fields are not
        // compile-time constants and cannot be case labels. Unknown types give an empty string.
        switch (type)
        {
            case 0: // UNLIMIT_TIME
                name = "无尽模式";
                break;
            case 4: // TEAM
                name = "团战模式";
                break;
            case 5: // LIMIT_TIME
                name = "限时模式";
                break;
        }
        return name;
    }
}
