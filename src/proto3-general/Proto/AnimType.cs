/// <summary>
/// String ids for the idle, run, dead and attack animation states.
/// </summary>
public class AnimType
{
    public static string IDLE = "101";
    public static string RUN = "201";
    public static string DEAD = "301";
    public static string ATTACK = "501";
}
