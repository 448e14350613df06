/// <summary>
/// Maps login-server error codes 1 to 6 to fixed tip strings for the user; any other code returns a
/// generic failure text with the number appended, so code 9 yields that text ending in 9.
/// </summary>
public static class LoginServerErrorCode
{
    public static readonly uint ErrorCodePass = 1;
    public static readonly uint ErrorCodeNotExist = 2;
    public static readonly uint ErrorCodeMaxErr = 3;
    public static readonly uint ErrorCodeWhiteList = 4;
    public static readonly uint ErrorCodeObjNum = 5;
    public static readonly uint ErrorCodeSurvivalBattleRankError = 6;

    public static string GetTips(uint code)
    {
        if (code == ErrorCodePass)
            return "账号或密码错误";
        if (code == ErrorCodeNotExist)
            return "账号不存在";
        if (code == ErrorCodeMaxErr)
            return "错误次数已达上限，请次日零点后再试";
        if (code == ErrorCodeWhiteList)
            return "服务器维护中，请稍后再试...";
        if (code == ErrorCodeObjNum)
            return "入场券不足";
        if (code == ErrorCodeSurvivalBattleRankError)
            return "段位达到白银V及以才能进入";
        return "操作失败，错误码:" + code;
    }
}
