/*
 * Holds static, process-wide settings and flags that the rest of the program reads and changes.
 */
using UnityEngine;

public class Global {
    
    public static readonly int china = 156;
	public static bool IsDebug = true;
	public static bool IsUseAB = true;
	public static bool isShowFlag = true;
    public static bool isFirstLogin = true;

	public static bool isLeftHand = true;

	//是否显示
	public static bool IsShowMicphone = true;
    //是否有操作
	public static bool IsMicphoneOp = true;

	public static string VersionTime = "20170216";

    public static bool IsTraceSocketLog;

    /// <summary>
    /// Null or empty identity counts as unverified, and any other string, even whitespace, counts
    /// as verified.
    /// </summary>
    public static bool IsIdentityVerify
    {
        get
        {
            return !string.IsNullOrEmpty(identity);
        }
    }

    //Joystick是否跟随手指移动切换位置
    public static bool isJoystickFollow = false;

    public static Font font;

    public static string identity;
}
